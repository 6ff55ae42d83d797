/*
 * Holds a club code and numeric club id as settable properties.
 */
using Xamarin.Forms;

namespace Torrera
{
    public class ClsValues
    {
        public ClsValues()
        {
        }
        public string ClubCode { get; set; }
        public int ClubId { get; set; }
    }
}

// Stand-in for Xam.Plugin.Connectivity, which no registry here serves.
using System.Net.NetworkInformation;

namespace Plugin.Connectivity
{
    public class CrossConnectivity
    {
        public static CrossConnectivity Current { get; } = new CrossConnectivity();
        public bool IsConnected => NetworkInterface.GetIsNetworkAvailable();
    }
}

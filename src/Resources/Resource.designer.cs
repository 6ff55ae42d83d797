namespace Torrera
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int webview = 2131165184;
        }

        public partial class Layout
        {
            public const int Main = 2130903040;
        }
    }
}

/*
 * Hosts a portrait-only web page inside an Android WebView as the app's launch screen. On creation
 * it checks connectivity. With no network it loads a bundled offline page; otherwise it loads a
 * remote index page. In each case it attaches a client that keeps navigation inside the view and
 * hands phone and text links to other apps. The back button steps back through page history, or on
 * pages treated as top-level it asks whether to exit.
 */
using System;
using System.Linq;

using System.Net.Http;
using System.Net.Http.Headers;
using System.IO;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

using Xamarin.Forms;


using Android.Webkit;
using Plugin.Connectivity;

using Android.Net;

using WebView = Android.Webkit.WebView;

namespace Torrera
{
    /// <summary>
    /// Listing screen size and orientation as handled configuration changes stops Android from
    /// recreating the activity, which would reload the page.
    /// </summary>
    [Activity(Label = "Alririx", MainLauncher = true, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation)]
    public class MainActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Window features must be requested before SetContentView, or Android throws.
            RequestWindowFeature(WindowFeatures.NoTitle);

            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.Main);
            WebView webview = FindViewById<WebView>(Resource.Id.webview);
            webview.Settings.SetSupportZoom(false);
            webview.Settings.BuiltInZoomControls = false;
            webview.Settings.JavaScriptEnabled = true;
            webview.Settings.LoadWithOverviewMode = true;
            webview.Settings.UseWideViewPort = false;
            webview.RefreshPlugins(true);

            if (!CrossConnectivity.Current.IsConnected)
            {
                webview.LoadUrl("file:///android_asset/nointernet.html");
                webview.SetWebViewClient(new MyWebViewClient());                
                return ;
            }
            try
            {
                webview.LoadUrl("http://203.0.113.10:336/index.html");
                webview.SetWebViewClient(new MyWebViewClient());
            }
            catch (System.Exception)
            {
                webview.LoadUrl("file:///android_asset/error.html");
                webview.SetWebViewClient(new MyWebViewClient());                
            }

        }

        private void OnWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {

        }

        public override void OnBackPressed()
        {
            WebView webview = FindViewById<WebView>(Resource.Id.webview);

            // The URL is upper-cased, so matching is case-insensitive; any of these names, such as
            // ".../Home.aspx", marks a root page where Back offers to exit instead of going back
            // in history.
            if (webview.Url.ToUpper().IndexOf("INDEX.HTML") > 0 || webview.Url.ToUpper().IndexOf("INDEX.ASPX") > 0 || webview.Url.ToUpper().IndexOf("ERROR.HTML") > 0 ||  webview.Url.ToUpper().IndexOf("NOINTERNET.HTML") > 0 ||  webview.Url.ToUpper().IndexOf("AVAILABILITY.HTML") > 0 || webview.Url.ToUpper().IndexOf("AVAILABILITY.ASPX") > 0 || webview.Url.ToUpper().IndexOf("HOME.HTML") > 0 || webview.Url.ToUpper().IndexOf("HOME.ASPX") > 0 || webview.Url.ToUpper().IndexOf("LOGIN") > 0 || webview.Url.ToUpper().IndexOf("DASHBOARD") > 0)
            {                
                AlertDialog alert = new AlertDialog.Builder(this).Create();
                alert.SetTitle("Alririx?");
                alert.SetIcon(Android.Resource.Drawable.IcDialogAlert);
                alert.SetMessage("Do you want to exit");
                alert.SetButton("Yes", (s, ev) => {
                    Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                    this.Finish();  
                });
                // Choosing No only closes the dialog and leaves the current page as it is.
                alert.SetButton2("No", (s, ev) => { });
                alert.Show();
            }
            else
            {
                webview.GoBack();     
            }
        }


        public class MyWebViewClient : WebViewClient
        {
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                // Phone and SMS links go to whatever app handles ACTION_VIEW; if none exists, the
                // exception is swallowed and the page stays.
                if (url.StartsWith("tel:") || url.StartsWith("sms:") )
                {
                    Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                    try
                    {
                        view.Context.StartActivity(intent);
                    }
                    catch (ActivityNotFoundException)
                    {
                    }
                }
                else
                {
                    view.LoadUrl(url);
                }

                // Returning true tells the WebView this client handled the URL, so links never
                // open an external browser.
                return true;
            }
        }
    }
}

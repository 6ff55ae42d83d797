// Stand-in for the Android host (Mono.Android): the device and its renderer, whose screen is the console. It fetches nothing over the network. With NO_PHONE_APPS set, it has no app for links it hands on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;

namespace Android
{
    /// <summary>
    /// Plays the Android host on the console: Main builds the activity marked MainLauncher, calls
    /// OnCreate, then prints the web view's URL and passes each input line to the view's client as
    /// a link, or to OnBackPressed on "back".
    /// </summary>
    public class Resource
    {
        public class Drawable
        {
            public const int IcDialogAlert = 1;
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    public static class Process
    {
        public static int MyPid() => Environment.ProcessId;
        public static void KillProcess(int pid) => System.Diagnostics.Process.GetProcessById(pid).Kill();
    }
}

namespace Android.Net
{
    public class Uri
    {
        string text;
        public static Uri Parse(string uriString) => new Uri { text = uriString };
        public override string ToString() => text;
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Portrait }
    public enum ConfigChanges { Orientation = 1, ScreenSize = 2 }
}

namespace Android.Content
{
    public class Context
    {
        /// <summary>
        /// Prints the intent instead of starting an app; with NO_PHONE_APPS set it throws
        /// ActivityNotFoundException, as Android does when no app matches.
        /// </summary>
        public void StartActivity(Intent intent) => Console.WriteLine(Environment.GetEnvironmentVariable("NO_PHONE_APPS") == null ? intent : throw new ActivityNotFoundException());
    }

    public class ActivityNotFoundException : Exception
    {
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        readonly string action;
        readonly Android.Net.Uri data;
        public Intent(string action, Android.Net.Uri uri) => (this.action, data) = (action, uri);
        public override string ToString() => $"Intent {{ act={action} dat={data} }}";
    }
}

namespace Android.Views
{
    public enum WindowFeatures { NoTitle = 1 }

    public class View
    {
        public View(Context context) => Context = context;
        public Context Context { get; }
    }
}

namespace Android.Webkit
{
    public class WebSettings
    {
        public bool BuiltInZoomControls, JavaScriptEnabled, LoadWithOverviewMode, UseWideViewPort;
        public void SetSupportZoom(bool support) { }
    }

    public class WebViewClient
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
    }

    public class WebView : View
    {
        readonly Stack<string> pages = new Stack<string>();
        public WebView(Context context) : base(context) { }
        public WebSettings Settings { get; } = new WebSettings();
        public WebViewClient WebViewClient { get; private set; }
        public string Url => pages.TryPeek(out var url) ? url : null;
        public void RefreshPlugins(bool reloadOpenPages) { }
        public void SetWebViewClient(WebViewClient client) => WebViewClient = client;
        public void LoadUrl(string url) => pages.Push(url);
        public void GoBack() { if (pages.Count > 1) pages.Pop(); }
    }
}

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label;
        public bool MainLauncher;
        public ScreenOrientation ScreenOrientation;
        public ConfigChanges ConfigurationChanges;
    }

    public class Activity : Context
    {
        View content;
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        public void RequestWindowFeature(WindowFeatures featureId) { }
        /// <summary>
        /// Ignores the layout id and always makes one WebView, which FindViewById returns for any
        /// id, unlike Android, which inflates the layout and looks views up by id.
        /// </summary>
        public void SetContentView(int layoutResID) => content = new WebView(this);
        public T FindViewById<T>(int id) where T : View => content as T;
        public virtual void OnBackPressed() { }
        public void Finish() { }

        public static void Main()
        {
            var activity = (Activity)Activator.CreateInstance(typeof(Activity).Assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
            activity.OnCreate(null);
            var webview = (WebView)activity.content;
            Console.WriteLine(webview.Url);
            for (string line; (line = Console.ReadLine()) != null; Console.WriteLine(webview.Url))
            {
                if (line == "back")
                    activity.OnBackPressed();
                else
                    webview.WebViewClient.ShouldOverrideUrlLoading(webview, line);
            }
        }
    }

    public class AlertDialog
    {
        readonly (string Text, EventHandler Click)[] buttons = new (string, EventHandler)[2];
        string title, message;
        public class Builder
        {
            public Builder(Context context) { }
            public AlertDialog Create() => new AlertDialog();
        }
        public void SetTitle(string title) => this.title = title;
        public void SetIcon(int iconId) { }
        public void SetMessage(string message) => this.message = message;
        public void SetButton(string text, EventHandler handler) => buttons[0] = (text, handler);
        public void SetButton2(string text, EventHandler handler) => buttons[1] = (text, handler);
        public void Show()
        {
            Console.WriteLine($"{title} {message} [{string.Join("/", buttons.Select(b => b.Text))}]");
            var text = Console.ReadLine();
            buttons.FirstOrDefault(b => b.Text == text).Click?.Invoke(this, EventArgs.Empty);
        }
    }
}

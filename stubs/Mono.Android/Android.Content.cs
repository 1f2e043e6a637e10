// Stand-in for Mono.Android (Android.Content): a context that keeps the last intent it was asked to start.
using System;
using System.Reflection;
using Android.Content.Res;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public string PackageName => Assembly.GetEntryAssembly()?.GetName().Name ?? "FrontSeat";
        public Resources Resources { get; } = new Resources();

        // Nothing is installed to answer an intent: the last one asked is kept.
        public Intent StartedIntent { get; private set; }

        public void StartActivity(Intent intent)
        {
            StartedIntent = intent;
        }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        private readonly string action;
        private readonly Android.Net.Uri uri;
        private ActivityFlags flags;

        public Intent(string action, Android.Net.Uri uri)
        {
            this.action = action;
            this.uri = uri;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            this.flags |= flags;
            return this;
        }

        public override string ToString() => "Intent { act=" + action + " dat=" + uri + " flg=0x" + ((int)flags).ToString("x") + " }";
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000
    }

    public class ActivityNotFoundException : Exception { }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal Resources() { }

        // The stand-in has no resource table.
        public int GetIdentifier(string name, string defType, string defPackage) => 0;
    }
}

// Stand-in for Mono.Android (Java.Lang): Java objects with no VM behind them, so every handle is zero.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public IntPtr Handle => IntPtr.Zero;

        public void Dispose() => Dispose(true);

        protected virtual void Dispose(bool disposing)
        {
        }

        // No handle ever points at a Java object here: there is no VM.
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class => null;
    }

    public sealed class String : Object
    {
        private readonly string text;

        public String(string text)
        {
            this.text = text;
        }

        public override string ToString() => text;
    }
}

// Stand-in for Mono.Android (Android.Runtime): JNI calls with no VM behind them do nothing and return IntPtr.Zero.
using System;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    public struct JValue
    {
        /// <summary>
        /// The value is dropped, while a real JValue holds the object's JNI handle.
        /// </summary>
        public JValue(Java.Lang.Object value) { }
    }

    public static class JNIEnv
    {
        public static IntPtr GetObjectClass(IntPtr jobject) => IntPtr.Zero;
        public static IntPtr GetMethodID(IntPtr jclass, string name, string signature) => IntPtr.Zero;
        public static IntPtr FindClass(string classname) => IntPtr.Zero;
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => IntPtr.Zero;
        public static IntPtr NewObject(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => IntPtr.Zero;

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { }
    }
}

// Stand-in for Mono.Android (Android.Util): the log writes its lines to standard output.
using System;

namespace Android.Util
{
    public static class Log
    {
        public static void Info(string tag, string msg)
        {
            Console.WriteLine("I/" + tag + ": " + msg);
        }
    }
}

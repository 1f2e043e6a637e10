// Stand-in for Mono.Android (Android.OS): saved state and this process.
using System;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }

    public static class Process
    {
        public static int MyPid() => Environment.ProcessId;

        public static void KillProcess(int pid)
        {
            if (pid == Environment.ProcessId)
            {
                Environment.Exit(0);
            }
        }
    }
}

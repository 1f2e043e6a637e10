// Stand-in for Xamarin.Essentials (DeviceInfo, Connectivity): plain facts of this machine, run as Android.
using System;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public struct DevicePlatform
    {
        private readonly string name;

        private DevicePlatform(string name)
        {
            this.name = name;
        }

        public static DevicePlatform Android => new DevicePlatform("Android");

        public override string ToString() => name ?? string.Empty;
    }

    public static class DeviceInfo
    {
        public static string Manufacturer => "Generic";

        public static string Model => Environment.MachineName;

        public static DevicePlatform Platform => DevicePlatform.Android;
    }

    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public static class Connectivity
    {
        /// <summary>
        /// Gives only Internet or None, and any available network counts as Internet, while
        /// Essentials also reports Local and ConstrainedInternet.
        /// </summary>
        public static NetworkAccess NetworkAccess =>
            NetworkInterface.GetIsNetworkAvailable() ? NetworkAccess.Internet : NetworkAccess.None;
    }
}

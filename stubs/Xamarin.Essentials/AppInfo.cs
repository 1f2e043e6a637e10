// Stand-in for Xamarin.Essentials (AppInfo): the version and name of the app's own assembly.
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string VersionString => AppAssembly()?.GetName().Version?.ToString();

        public static string PackageName => AppAssembly()?.GetName().Name;

        private static Assembly AppAssembly() => Xamarin.Forms.Application.Current?.GetType().Assembly;
    }
}

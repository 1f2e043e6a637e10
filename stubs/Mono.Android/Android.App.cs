// Stand-in for Mono.Android (Android.App): an activity whose life-cycle calls come from the launcher or a test.
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class Activity : Context
    {
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnPause() { }
        protected virtual void OnResume() { }

        // The framework's entry points, called as Android would.
        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        public void PerformPause() => OnPause();
        public void PerformResume() => OnResume();
    }

    public class Application : Context
    {
        private Application() { }

        public static Context Context { get; } = new Application();
    }
}

// Stand-in for Xamarin.GooglePlayServices.Ads (Android.Gms.Ads.Initialization): the SDK's start-up callback.
namespace Android.Gms.Ads.Initialization
{
    public interface IInitializationStatus { }

    public interface IOnInitializationCompleteListener
    {
        void OnInitializationComplete(IInitializationStatus p0);
    }

    internal sealed class InitializationStatus : Java.Lang.Object, IInitializationStatus { }
}

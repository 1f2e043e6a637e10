/*
 * Starts the app on Android by creating the base activity, initialising Xamarin.Forms and the two
 * library setups, then loading App.
 */
using Android.OS;
using SelraDex.Admob.droid.Ads;
using SelraDex.Core;
using Xamarin.Forms.Platform.Android;

namespace FrontSeat.Droid
{
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            Initialize.Init(this);
            DroidInit.Initialise(this);
            LoadApplication(new App());
        }
    }
}

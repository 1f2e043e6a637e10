/*
 * Empty completion listener for MobileAds.Initialize; the initialization status it receives is
 * ignored.
 */
using System;
using Android.Gms.Ads.Initialization;
using Java.Lang;

namespace SelraDex.Admob.droid.Ads
{
    class InitializationListener : Java.Lang.Object, IOnInitializationCompleteListener
    {
        public void OnInitializationComplete(IInitializationStatus p0)
        {
        }
    }
}

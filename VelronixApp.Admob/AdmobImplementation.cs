/*
 * Implements IAdmob using InterstitialDroid and Acr.UserDialogs. LoadInterstitial records the unit
 * id in AdController before loading the ad, and ShowInterstitial passes straight through. OnStart
 * uses a usage count to decide whether to ask the user about removing ads.
 */
using Acr.UserDialogs;
using System.Threading.Tasks;
using SelraDex.Admob;
using SelraDex.Admob.droid.Ads.Interstitial;

namespace SelraDex.Admob
{
    public class AdmobImplementation : IAdmob
    {
        public async Task LoadInterstitial(string AdUnitId)
        {
            AdController.AndroidInterstitialUnitId = AdUnitId;

            await InterstitialDroid.Load(AdUnitId);
        }

        /// <summary>
        /// Returns true only when a dialog was shown and the user chose "Remove Ads Now"; it
        /// returns false whenever AllAdsRemoved is set. Counts 0 and 8 get the first dialog, counts
        /// like 5 or 10 get the second, and a count like 3 gets none.
        /// </summary>
        public async Task<bool> OnStart(long AppUsageCount)
        {
            if (!AdController.AllAdsRemoved)
            {
                if (AppUsageCount == 0 || AppUsageCount == 8)
                {
                    return await UserDialogs.Instance.ConfirmAsync("We use Ads on this App to generate funds, which supports & maintains this App.\nWe try our best to bring you Ads that are relevant to you.\n\nIf you do not want to see Ads, please navigate to Settings to purchase the Ad-free version.", "Use of Ads", "Remove Ads Now", "Keep Ads");
                }
            }

            // Counts 0 and 8 have already returned, and the > 0 test also turns away negative
            // multiples such as -5.
            if (!AdController.AllAdsRemoved && AppUsageCount % 5 == 0 && AppUsageCount > 0)
            {
                return await UserDialogs.Instance.ConfirmAsync("Take it from us, the App looks and feels much more great without Ads.You can easily remove Ads anytime.", "You can remove Ads", "Remove Ads Now", "Not Now");
            }

            return false;
        }

        public async Task ShowInterstitial()
        {
            await InterstitialDroid.ShowAd();
        }
    }
}

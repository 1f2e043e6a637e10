/*
 * Contract for starting ads with a usage count, then loading and showing interstitials.
 */
using System.Threading.Tasks;

namespace SelraDex.Admob
{
    public  interface IAdmob
    {
        Task<bool> OnStart(long AppUsageCount);
        Task LoadInterstitial(string AdUnitId);
        Task ShowInterstitial();
    }
}

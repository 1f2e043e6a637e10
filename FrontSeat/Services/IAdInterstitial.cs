namespace FrontSeat.Services
{
    /// <summary>
    /// Contract to load an ad by id, report whether it loaded, and show it.
    /// </summary>
    public interface IAdInterstitial
    {
        System.Threading.Tasks.Task Load(string AdId);
        bool IsLoaded();
        System.Threading.Tasks.Task ShowAd();
    }
}

namespace FrontSeat.Models
{
    /// <summary>
    /// Nine province values, numbered from NorthWest as 0 to EasternCape as 8.
    /// </summary>
    public enum Provinces
    {
        NorthWest,
        Gauteng,
        Mpumalanga,
        FreeState,
        WesternCape,
        NothernCape,
        Limpopo,
        KwaZuluNatal,
        EasternCape
    }
}

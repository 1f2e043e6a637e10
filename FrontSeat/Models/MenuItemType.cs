namespace FrontSeat.Models
{
    /// <summary>
    /// Two menu entry kinds: Browse has value 0 and About has value 1.
    /// </summary>
    public enum MenuItemType
    {
        Browse,
        About,
    }
}

/*
 * Three message kinds as enum values: SongNumber, MenuSelection and BackPage.
 */
namespace FrontSeat.Helper
{
    public enum MessageContracts
    {
        SongNumber,
        MenuSelection,
        BackPage
    }
}

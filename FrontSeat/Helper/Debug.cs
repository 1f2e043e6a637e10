/*
 * Supplies the Print method that the other helpers call with diagnostic text and exceptions.
 */
using Xamarin.Essentials;

namespace FrontSeat.Helper
{
    public static class Debug
    {
        public static void Print(object str)
        {
        }
    }
}

/*
 * Subclasses the Xamarin.Forms Entry control without adding any state or behavior.
 */
using Xamarin.Forms;

namespace FrontSeat.Controls
{
    public class NumericEntry : Entry
    {
        public NumericEntry()
        {
        }
    }
}

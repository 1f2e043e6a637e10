/*
 * Renders the shared NumericEntry control on Android by swapping the stock entry's digits key
 * listener for one that follows the device locale.
 */
using Android.Content;
using Android.Text;
using Android.Text.Method;
using FrontSeat.Droid.Control;

[assembly: Xamarin.Forms.ExportRenderer(typeof(FrontSeat.Controls.NumericEntry), typeof(NumericEntryDroid))]

namespace FrontSeat.Droid.Control
{
    // Android  Custom NumericEntry Renderer
    public class NumericEntryDroid : Xamarin.Forms.Platform.Android.EntryRenderer
    {
        public NumericEntryDroid(Context context) : base(context)
        {
        }

        /// <summary>
        /// Sign and decimal characters are accepted only when the entry's input type carries the
        /// matching flag, and Locale.Default decides which separator counts as decimal.
        /// </summary>
        protected override NumberKeyListener GetDigitsKeyListener(InputTypes inputTypes)
        {
            return DigitsKeyListener.GetInstance(Java.Util.Locale.Default, inputTypes.HasFlag(InputTypes.NumberFlagSigned),

                inputTypes.HasFlag(InputTypes.NumberFlagDecimal));

        }
    }
}

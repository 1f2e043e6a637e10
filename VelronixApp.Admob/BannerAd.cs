/*
 * Defines a Xamarin.Forms view whose only state is a bindable ad unit id that defaults to an empty
 * string; the class has no layout or drawing code of its own.
 */
using Xamarin.Forms;

namespace SelraDex.Admob
{
    public class BannerAd : View
    {
        public static readonly BindableProperty AdUnitIdProperty = BindableProperty.Create(nameof(AdUnitId), typeof(string), typeof(BannerAd), string.Empty);

        public BannerAd()
        {

        }

        /// <summary>
        /// Reads and writes go through AdUnitIdProperty, so bindings and direct assignment share
        /// one stored value.
        /// </summary>
        public string AdUnitId
        {
            get
            {
                return (string)GetValue(AdUnitIdProperty);
            }
            set
            {
                SetValue(AdUnitIdProperty, value);
            }
        }
    }
}

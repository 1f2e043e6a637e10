/*
 * Makes the background of the platform search plate inside the native search view transparent,
 * leaving the plate with no colour of its own. The assembly attribute in the Entry renderer file
 * registers this renderer.
 */
using Xamarin.Forms.Platform.Android;
using AG = Android.Graphics;
using AGD = Android.Graphics.Drawables;
using Xamarin.Forms;
using SelraDex.Core.Droid.UI;

namespace SelraDex.Core.Droid.UI
{
    class VelronixSearchBarDroid : SearchBarRenderer
    {
        public VelronixSearchBarDroid(Android.Content.Context context) : base(context)
        {
        }
        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<SearchBar> e)
        {
            base.OnElementChanged(e);
            // The plate is found by its Android framework id name. If Control is null, or the id
            // lookup or the search finds nothing, searchPlate is null and no change is made.
            int linearlayout_id = Resources.GetIdentifier("android:id/search_plate", null, null);

            var searchPlate = Control?.FindViewById(linearlayout_id);
            if (searchPlate != null)
                searchPlate.SetBackgroundColor(AG.Color.Transparent);
        }
    }
}

/*
 * Android renderers are registered for the base Xamarin.Forms Entry and SearchBar types. Once the
 * element is attached, the Entry renderer replaces the native control's background with a
 * transparent GradientDrawable, so the platform background is no longer drawn.
 */
using Xamarin.Forms.Platform.Android;
using SelraDex.Core.Droid.UI;
using AG = Android.Graphics;
using AGD = Android.Graphics.Drawables;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Entry), typeof(VelronixEntryDroid))]
[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.SearchBar), typeof(VelronixSearchBarDroid))]
namespace SelraDex.Core.Droid.UI
{
    public class VelronixEntryDroid : EntryRenderer
    {
        public VelronixEntryDroid(Android.Content.Context context) : base(context)
        {
        }
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);
            // Control is only set after the base call has created the native view, so the
            // background is swapped only when that view exists.
            if (Control != null)
            {
                var gd = new AGD.GradientDrawable();
                gd.SetColor((int)AG.Color.Transparent);
                Control.SetBackgroundDrawable(gd);
            }
        }
    }
}

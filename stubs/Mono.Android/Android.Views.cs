// Stand-in for Mono.Android (Android.Views): views that keep what is set on them; nothing is drawn.
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
    public enum LayerType
    {
        None,
        Software,
        Hardware
    }

    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public Resources Resources => Context.Resources;

        // Android's View.NO_ID until one is set.
        public int Id { get; set; } = -1;
        public Drawable Background { get; private set; }
        public LayerType LayerType { get; private set; }
        public View FindViewById(int id) => id == Id ? this : null;

        public void SetBackgroundColor(Color color)
        {
            Background = new ColorDrawable(color);
        }

        public void SetBackgroundDrawable(Drawable d)
        {
            Background = d;
        }

        public void SetLayerType(LayerType type, Paint paint)
        {
            LayerType = type;
        }
    }

    /// <summary>
    /// Holds no children, so FindViewById finds only the group itself, unlike Android, which
    /// searches descendants.
    /// </summary>
    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context) { }
    }
}

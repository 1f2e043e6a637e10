// Stand-in for Mono.Android (Android.Graphics, Android.Graphics.Drawables): colours and drawables that keep their colour.
namespace Android.Graphics
{
    public struct Color
    {
        private readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public static readonly Color Transparent = new Color(0);
        public int ToArgb() => argb;
        public static explicit operator int(Color color) => color.argb;
    }

    public class Paint : Java.Lang.Object { }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object { }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        /// <summary>
        /// This property is get-only here, while Android's ColorDrawable also lets its colour be
        /// set.
        /// </summary>
        public Color Color { get; }
    }

    public class GradientDrawable : Drawable
    {
        public int Color { get; private set; }

        public void SetColor(int argb)
        {
            Color = argb;
        }
    }
}

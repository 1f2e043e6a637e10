// Stand-in for Xamarin.Forms (values and services): colours, sizes, layout values, Device, OnPlatform,
// MessagingCenter, DependencyService and the attributes the code and the XAML use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Xamarin.Forms
{
    public struct Color
    {
        private readonly int argb;

        private Color(int argb)
        {
            this.argb = argb;
        }

        public static readonly Color Transparent = FromHex("#00FFFFFF");
        public static readonly Color Black = FromHex("#000000");
        public static readonly Color White = FromHex("#FFFFFF");
        public static readonly Color Red = FromHex("#FF0000");
        public static readonly Color Green = FromHex("#008000");
        public static readonly Color Gray = FromHex("#808080");
        public static readonly Color LightGray = FromHex("#D3D3D3");
        public static readonly Color DimGray = FromHex("#696969");
        public static readonly Color Orange = FromHex("#FFA500");

        // "#RGB", "#ARGB", "#RRGGBB" or "#AARRGGBB".
        public static Color FromHex(string hex)
        {
            var digits = hex.TrimStart('#');
            // One to four digits are doubled and any other length is parsed as it stands, so "#F"
            // gives an ARGB value of 000000FF and "#" throws from int.Parse, whereas Xamarin.Forms
            // returns Color.Default for too short a string.
            if (digits.Length <= 4)
            {
                digits = string.Concat(digits.Select(c => new string(c, 2)));
            }
            if (digits.Length == 6)
            {
                digits = "FF" + digits;
            }
            return new Color(int.Parse(digits, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
        }

        public string ToHex()
        {
            return "#" + argb.ToString("X8", CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return ToHex();
        }
    }

    public struct Thickness
    {
        public Thickness(double uniformSize) : this(uniformSize, uniformSize, uniformSize, uniformSize)
        {
        }

        public Thickness(double horizontalSize, double verticalSize) : this(horizontalSize, verticalSize, horizontalSize, verticalSize)
        {
        }

        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; }
        public double Top { get; }
        public double Right { get; }
        public double Bottom { get; }
    }

    public struct Size
    {
        public Size(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; }
        public double Height { get; }
    }

    public enum LayoutAlignment
    {
        Start,
        Center,
        End,
        Fill
    }

    public struct LayoutOptions
    {
        public LayoutOptions(LayoutAlignment alignment, bool expands)
        {
            Alignment = alignment;
            Expands = expands;
        }

        public LayoutAlignment Alignment { get; }
        public bool Expands { get; }

        public static readonly LayoutOptions Start = new LayoutOptions(LayoutAlignment.Start, false);
        public static readonly LayoutOptions Center = new LayoutOptions(LayoutAlignment.Center, false);
        public static readonly LayoutOptions End = new LayoutOptions(LayoutAlignment.End, false);
        public static readonly LayoutOptions Fill = new LayoutOptions(LayoutAlignment.Fill, false);
        public static readonly LayoutOptions StartAndExpand = new LayoutOptions(LayoutAlignment.Start, true);
        public static readonly LayoutOptions CenterAndExpand = new LayoutOptions(LayoutAlignment.Center, true);
        public static readonly LayoutOptions EndAndExpand = new LayoutOptions(LayoutAlignment.End, true);
        public static readonly LayoutOptions FillAndExpand = new LayoutOptions(LayoutAlignment.Fill, true);
    }

    public enum GridUnitType
    {
        Absolute,
        Star,
        Auto
    }

    public struct GridLength
    {
        public static readonly GridLength Auto = new GridLength(1, GridUnitType.Auto);
        public static readonly GridLength Star = new GridLength(1, GridUnitType.Star);

        public GridLength(double value) : this(value, GridUnitType.Absolute)
        {
        }

        public GridLength(double value, GridUnitType type)
        {
            Value = value;
            GridUnitType = type;
        }

        public double Value { get; }
        public GridUnitType GridUnitType { get; }

        // "auto", "*", "2*" or a number.
        internal static GridLength Parse(string text)
        {
            if (text.Equals("auto", StringComparison.OrdinalIgnoreCase))
            {
                return Auto;
            }
            if (text.EndsWith("*"))
            {
                var factor = text.TrimEnd('*');
                return new GridLength(factor.Length == 0 ? 1 : double.Parse(factor, CultureInfo.InvariantCulture), GridUnitType.Star);
            }
            return new GridLength(double.Parse(text, CultureInfo.InvariantCulture));
        }
    }

    public class Keyboard
    {
        public static readonly Keyboard Default = new Keyboard();
        public static readonly Keyboard Numeric = new Keyboard();
    }

    public abstract class ImageSource
    {
        /// <summary>
        /// Every string becomes a file source here, while Xamarin.Forms turns an absolute URI with
        /// a scheme other than file into a URI image source.
        /// </summary>
        public static implicit operator ImageSource(string file) => new FileImageSource { File = file };
    }

    public sealed class FileImageSource : ImageSource
    {
        public string File { get; set; }
    }

    public enum StackOrientation
    {
        Vertical,
        Horizontal
    }

    [Flags]
    public enum FontAttributes
    {
        None = 0,
        Bold = 1,
        Italic = 2
    }

    public enum TextAlignment
    {
        Start,
        Center,
        End
    }

    public enum TextTransform
    {
        None,
        Default,
        Lowercase,
        Uppercase
    }

    public enum ListViewCachingStrategy
    {
        RetainElement = 0,
        RecycleElement = 1
    }

    public enum ListViewSelectionMode
    {
        None,
        Single
    }

    public enum NamedSize
    {
        Default,
        Micro,
        Small,
        Medium,
        Large,
        Title
    }

    public static class Device
    {
        public const string Android = "Android";
        public const string iOS = "iOS";

        // Set by the platform's Forms.Init.
        public static string RuntimePlatform { get; internal set; }

        // Android's sizes, in device-independent units.
        public static double GetNamedSize(NamedSize size, Type targetElementType)
        {
            // The element type and RuntimePlatform are ignored, so Small and Default both give 14;
            // in Xamarin.Forms the sizes differ by platform.
            switch (size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Medium:
                    return 17;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Title:
                    return 24;
                default:
                    return 14;
            }
        }

        // There is one thread: the action runs at once.
        public static void BeginInvokeOnMainThread(Action action)
        {
            // Code after the call therefore already sees the action's effects, while Xamarin.Forms
            // queues the action.
            action();
        }
    }

    [ContentProperty("Platforms")]
    public class OnPlatform<T>
    {
        public IList<On> Platforms { get; } = new List<On>();
        public T Default { get; set; }

        // The value given for the running platform, as the XAML loader unwraps it.
        internal object Value
        {
            get
            {
                var on = Platforms.FirstOrDefault(p => p.Platform.Contains(Device.RuntimePlatform));
                return on == null ? Default : TypeConversion.Convert(on.Value, typeof(T));
            }
        }
    }

    public sealed class On
    {
        public IList<string> Platform { get; set; }
        public object Value { get; set; }
    }

    /// <summary>
    /// Send ignores all its arguments and returns at once, where Xamarin.Forms invokes the callback
    /// of each matching subscriber.
    /// </summary>
    public static class MessagingCenter
    {
        // Nothing in the app subscribes, so a message reaches no one.
        public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class
        {
        }
    }

    public static class DependencyService
    {
        // The implementation registered with [assembly: Dependency(typeof(...))].
        public static T Get<T>() where T : class
        {
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => a.GetCustomAttributes(typeof(DependencyAttribute), false).Cast<DependencyAttribute>())
                .Select(d => d.Implementor)
                .FirstOrDefault(t => typeof(T).IsAssignableFrom(t));
            // Each call creates a new instance, whereas Xamarin.Forms by default hands out one
            // shared instance per type.
            return type == null ? null : (T)Activator.CreateInstance(type);
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class DependencyAttribute : Attribute
    {
        public DependencyAttribute(Type implementorType)
        {
            Implementor = implementorType;
        }

        public Type Implementor { get; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : Attribute
    {
        public ExportRendererAttribute(Type handler, Type target)
        {
            Handler = handler;
            Target = target;
        }

        public Type Handler { get; }
        public Type Target { get; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace Xamarin.Forms.Xaml
{
    public enum XamlCompilationOptions
    {
        Skip = 1,
        Compile = 2
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions)
        {
            XamlCompilationOptions = xamlCompilationOptions;
        }

        public XamlCompilationOptions XamlCompilationOptions { get; }
    }
}

// Stand-in for Xamarin.CommunityToolkit (Popup, ShowPopupAsync, IconTintColorEffect, InvertedBoolConverter): a popup
// is shown on top until it is dismissed, and its task ends with the dismiss result.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    [ContentProperty("Content")]
    public abstract class BasePopup : VisualElement
    {
        private View content;

        public View Content
        {
            get => content;
            set => content = Adopt(value);
        }

        public Size Size { get; set; }
        /// <summary>
        /// Only stored: nothing dismisses a popup on an outside tap here, which the toolkit does
        /// while this is true.
        /// </summary>
        public bool IsLightDismissEnabled { get; set; } = true;

        internal override IEnumerable<Element> ChildElements() => new Element[] { content };
    }

    public abstract class Popup<T> : BasePopup
    {
        internal readonly TaskCompletionSource<T> Result = new TaskCompletionSource<T>();

        public void Dismiss(T result)
        {
            Extensions.NavigationExtensions.OpenPopups.Remove(this);
            Result.TrySetResult(result);
        }
    }

    public abstract class Popup : Popup<object>
    {
    }
}

namespace Xamarin.CommunityToolkit.Extensions
{
    public static class NavigationExtensions
    {
        // The popups shown and not yet dismissed, the last on top.
        public static List<BasePopup> OpenPopups { get; } = new List<BasePopup>();

        public static Task<T> ShowPopupAsync<T>(this INavigation navigation, Popup<T> popup)
        {
            OpenPopups.Add(popup);
            Application.Shown?.Invoke(popup);
            return popup.Result.Task;
        }
    }
}

namespace Xamarin.CommunityToolkit.Effects
{
    public static class IconTintColorEffect
    {
        /// <summary>
        /// Only the attached property exists; setting it tints nothing, as no effect is applied.
        /// </summary>
        public static readonly BindableProperty TintColorProperty = BindableProperty.CreateAttached("TintColor", typeof(Color), typeof(IconTintColorEffect), null);
    }
}

namespace Xamarin.CommunityToolkit.Converters
{
    public class InvertedBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;
    }
}

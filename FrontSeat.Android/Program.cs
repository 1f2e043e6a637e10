// Stand-in for Android's launcher: it creates the activity, runs its OnCreate, and prints what the screen
// would show (the page on top, its visible texts, an open popup or dialog).
using System;
using System.Linq;
using Acr.UserDialogs;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;

namespace FrontSeat.Droid
{
    public static class Program
    {
        public static void Main()
        {
            // The bundle is null, so OnCreate runs with no saved state, and everything printed
            // below is the state left after this one call.
            new MainActivity().PerformCreate(null);

            // Output order is the Shell's current page, then each open popup, then each dialog
            // that is still open.
            Show(Shell.Current.CurrentPage);
            foreach (var popup in NavigationExtensions.OpenPopups)
            {
                Show(popup);
            }
            // The cast requires UserDialogs.Instance to be a UserDialogsImpl; closed dialogs are
            // filtered out.
            foreach (var dialog in ((UserDialogsImpl)UserDialogs.Instance).Dialogs.Where(d => d.IsOpen))
            {
                Console.WriteLine("== " + dialog.Title + ": " + dialog.Message + " [" + string.Join("] [", dialog.Buttons) + "]");
            }
        }

        private static void Show(VisualElement shown)
        {
            // A page prints its Title, and a popup or a page with a null title prints its type
            // name.
            Console.WriteLine("== " + ((shown as Page)?.Title ?? shown.GetType().Name));
            // Keeps only descendants that are visible and give non-blank text, so a plain layout
            // or image yields nothing.
            foreach (var text in shown.Descendants().Where(Visible).Select(Text).Where(t => !string.IsNullOrWhiteSpace(t)))
            {
                Console.WriteLine("   " + text);
            }
        }

        private static bool Visible(Element element)
        {
            // An element counts as visible only if it and every ancestor up the Parent chain has
            // IsVisible set, so a hidden StackLayout hides all its children.
            for (var e = element; e != null; e = e.Parent)
            {
                if (e is VisualElement visual && !visual.IsVisible)
                {
                    return false;
                }
            }
            return true;
        }

        private static string Text(Element element)
        {
            switch (element)
            {
                case Label label:
                    return label.Text;
                case Button button:
                    return "[" + button.Text + "]";
                case Entry entry:
                    // An entry shows its text, or its placeholder when the text is null or empty.
                    // For example, an empty entry with placeholder Fare prints <Fare>.
                    return "<" + (string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.Text) + ">";
                case Switch toggle:
                    return toggle.IsToggled ? "(on)" : "(off)";
                default:
                    // Any other element type gives null, which Show drops.
                    return null;
            }
        }
    }
}

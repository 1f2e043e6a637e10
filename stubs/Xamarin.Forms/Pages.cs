// Stand-in for Xamarin.Forms (pages, Application, Shell, navigation): the page on top gets OnAppearing,
// the shell keeps tabs, pushed pages and modal pages; routes make pages by type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public class Page : VisualElement
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Page), null);

        // The titles of the alerts pages have shown.
        public static List<string> DisplayedAlerts { get; } = new List<string>();

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

        // An alert with one button returns at once.
        public Task DisplayAlert(string title, string message, string cancel)
        {
            // The stub shows nothing and only records the title; in Xamarin.Forms the alert is
            // displayed on screen and the returned task completes when the user dismisses it.
            DisplayedAlerts.Add(title);
            return Task.CompletedTask;
        }

        protected virtual void OnAppearing()
        {
        }

        protected virtual bool OnBackButtonPressed()
        {
            return false;
        }

        internal void SendAppearing() => OnAppearing();
    }

    public class TemplatedPage : Page
    {
        public static readonly BindableProperty ControlTemplateProperty = BindableProperty.Create(nameof(ControlTemplate), typeof(ControlTemplate), typeof(TemplatedPage), null,
            propertyChanged: (b, o, n) => ((TemplatedPage)b).ApplyTemplate());
        private View templateRoot;

        public ControlTemplate ControlTemplate { get => (ControlTemplate)GetValue(ControlTemplateProperty); set => SetValue(ControlTemplateProperty, value); }

        internal virtual View PresentedContent => null;

        // The template's tree stands in for the content, which its ContentPresenter shows.
        internal void ApplyTemplate()
        {
            templateRoot = Adopt(ControlTemplate?.CreateFor(this));
            if (templateRoot != null)
            {
                foreach (var presenter in templateRoot.Descendants().OfType<ContentPresenter>())
                {
                    presenter.Content = PresentedContent;
                }
            }
        }

        internal override IEnumerable<Element> ChildElements() => new Element[] { templateRoot ?? PresentedContent };
    }

    [ContentProperty("Content")]
    public class ContentPage : TemplatedPage
    {
        private View content;

        public View Content
        {
            get => content;
            set
            {
                content = Adopt(value);
                ApplyTemplate();
            }
        }

        internal override View PresentedContent => content;
    }

    /// <summary>
    /// Unlike the Xamarin.Forms NavigationPage, which holds and shows a stack of pushed pages, this
    /// stub class has no stack and does no navigation; it only declares the bar colour properties
    /// and the attached HasBackButton property.
    /// </summary>
    public class NavigationPage : Page
    {
        public static readonly BindableProperty BarBackgroundColorProperty = BindableProperty.Create("BarBackgroundColor", typeof(Color), typeof(NavigationPage), null);
        public static readonly BindableProperty BarTextColorProperty = BindableProperty.Create("BarTextColor", typeof(Color), typeof(NavigationPage), null);
        public static readonly BindableProperty HasBackButtonProperty = BindableProperty.CreateAttached("HasBackButton", typeof(bool), typeof(NavigationPage), true);

        public static void SetHasBackButton(Page page, bool value) => page.SetValue(HasBackButtonProperty, value);
    }

    public class Application : Element
    {
        private ResourceDictionary resources;
        private Page mainPage;

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; set; }

        // Raised when the current application's resources change, for dynamic resources.
        internal static event EventHandler ResourcesChanged;

        // Set by the platform: makes the renderers of a page or popup being shown.
        internal static Action<Element> Shown;

        // Set by the platform: disposes the renderers of a page taken off the screen.
        internal static Action<Element> Closed;

        public ResourceDictionary Resources
        {
            get
            {
                if (resources == null)
                {
                    Resources = new ResourceDictionary();
                }
                return resources;
            }
            set
            {
                resources = value;
                value.Changed += (s, e) =>
                {
                    if (Current == this)
                    {
                        ResourcesChanged?.Invoke(this, EventArgs.Empty);
                    }
                };
                ResourcesChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Page MainPage
        {
            get => mainPage;
            set => mainPage = Adopt(value);
        }

        internal override IEnumerable<Element> ChildElements() => new Element[] { mainPage };

        protected virtual void OnStart()
        {
        }

        protected virtual void OnSleep()
        {
        }

        protected virtual void OnResume()
        {
        }

        internal void SendStart() => OnStart();

        internal void SendSleep() => OnSleep();

        internal void SendResume() => OnResume();
    }

    /// <summary>
    /// The Xamarin.Forms INavigation also has PushModalAsync, PopToRootAsync, InsertPageBefore,
    /// RemovePage and the navigation and modal stacks; this stub interface declares only these
    /// three methods.
    /// </summary>
    public interface INavigation
    {
        Task PushAsync(Page page);
        Task<Page> PopAsync();
        Task<Page> PopModalAsync();
    }

    [Flags]
    public enum PresentationMode
    {
        NotAnimated = 1,
        Animated = 2,
        Modal = 4,
        ModalAnimated = Animated | Modal,
        ModalNotAnimated = NotAnimated | Modal
    }

    public static class Routing
    {
        private static readonly Dictionary<string, Type> routes = new Dictionary<string, Type>();

        public static void RegisterRoute(string route, Type type)
        {
            routes[route] = type;
        }

        internal static Page Create(string route)
        {
            if (!routes.TryGetValue(route, out var type))
            {
                throw new ArgumentException("unable to figure out route for: " + route, nameof(route));
            }
            return (Page)Activator.CreateInstance(type);
        }
    }

    public class BaseShellItem : Element
    {
        public string Title { get; set; }
        public string Route { get; set; }
        public ImageSource Icon { get; set; }

        internal Shell Shell => Parent as Shell ?? (Parent as BaseShellItem)?.Shell;
    }

    [ContentProperty("Items")]
    public class ShellItem : BaseShellItem
    {
        private ShellSection currentItem;

        public ShellItem()
        {
            Items = new ChildList<ShellSection>(this, section => CurrentItem = CurrentItem ?? section);
        }

        public IList<ShellSection> Items { get; }

        // Selecting a tab.
        public ShellSection CurrentItem
        {
            get => currentItem;
            set
            {
                currentItem = value;
                Shell?.UpdateTop();
            }
        }

        internal override IEnumerable<Element> ChildElements() => Items;
    }

    public class TabBar : ShellItem
    {
    }

    public class FlyoutItem : ShellItem
    {
    }

    [ContentProperty("Items")]
    public class ShellSection : BaseShellItem
    {
        internal readonly List<Page> Stack = new List<Page>();

        public ShellSection()
        {
            Items = new ChildList<ShellContent>(this, content => CurrentItem = CurrentItem ?? content);
        }

        public IList<ShellContent> Items { get; }
        public ShellContent CurrentItem { get; set; }

        internal Page CurrentPage => Stack.Count > 0 ? Stack[Stack.Count - 1] : CurrentItem?.Page;

        internal override IEnumerable<Element> ChildElements() => Items.Cast<Element>().Concat(Stack);
    }

    public class Tab : ShellSection
    {
    }

    public class ShellContent : BaseShellItem
    {
        private Page page;

        public DataTemplate ContentTemplate { get; set; }

        // The page is made from its template when first shown.
        internal Page Page
        {
            get
            {
                if (page == null && ContentTemplate != null)
                {
                    page = Adopt((Page)ContentTemplate.CreateContent());
                }
                return page;
            }
        }

        internal override IEnumerable<Element> ChildElements() => new Element[] { page };
    }

    [ContentProperty("Items")]
    public class Shell : Page
    {
        public static readonly BindableProperty NavBarIsVisibleProperty = BindableProperty.CreateAttached("NavBarIsVisible", typeof(bool), typeof(Shell), true);
        public static readonly BindableProperty PresentationModeProperty = BindableProperty.CreateAttached("PresentationMode", typeof(PresentationMode), typeof(Shell), PresentationMode.Animated);
        public static new readonly BindableProperty BackgroundColorProperty = ColorProperty("BackgroundColor");
        public static readonly BindableProperty ForegroundColorProperty = ColorProperty("ForegroundColor");
        public static readonly BindableProperty TitleColorProperty = ColorProperty("TitleColor");
        public static readonly BindableProperty DisabledColorProperty = ColorProperty("DisabledColor");
        public static readonly BindableProperty UnselectedColorProperty = ColorProperty("UnselectedColor");
        public static readonly BindableProperty TabBarBackgroundColorProperty = ColorProperty("TabBarBackgroundColor");
        public static readonly BindableProperty TabBarForegroundColorProperty = ColorProperty("TabBarForegroundColor");
        public static readonly BindableProperty TabBarUnselectedColorProperty = ColorProperty("TabBarUnselectedColor");
        public static readonly BindableProperty TabBarTitleColorProperty = ColorProperty("TabBarTitleColor");
        private readonly List<Page> modals = new List<Page>();
        private ShellItem currentItem;
        private bool shown;
        private Page top;

        public Shell()
        {
            Items = new ChildList<ShellItem>(this, item => CurrentItem = CurrentItem ?? item);
            ShellNavigation = new Navigator(this);
        }

        public static Shell Current => Application.Current?.MainPage as Shell;

        public IList<ShellItem> Items { get; }

        public ShellItem CurrentItem
        {
            get => currentItem;
            set
            {
                currentItem = value;
                UpdateTop();
            }
        }

        // The modal page on top, else the selected tab's top page.
        public Page CurrentPage => modals.Count > 0 ? modals[modals.Count - 1] : currentItem?.CurrentItem?.CurrentPage;

        internal INavigation ShellNavigation { get; }

        public static void SetNavBarIsVisible(BindableObject obj, bool value) => obj.SetValue(NavBarIsVisibleProperty, value);

        public static PresentationMode GetPresentationMode(BindableObject obj) => (PresentationMode)obj.GetValue(PresentationModeProperty);

        public Task GoToAsync(string route)
        {
            // The whole string is looked up as one registered route key, so "//" absolute routes,
            // ".." and query parameters are not understood here; Xamarin.Forms Shell parses the
            // route as a URI and supports them.
            var page = Routing.Create(route);
            return GetPresentationMode(page).HasFlag(PresentationMode.Modal) ? Push(page, modals) : ShellNavigation.PushAsync(page);
        }

        internal override IEnumerable<Element> ChildElements() => Items.Cast<Element>().Concat(modals);

        internal void Show()
        {
            shown = true;
            UpdateTop();
        }

        internal void UpdateTop()
        {
            var page = CurrentPage;
            if (!shown || page == top)
            {
                return;
            }
            top = page;
            Application.Shown?.Invoke(page);
            // Only the new top page is told it is appearing, and the page it replaced gets no
            // call, whereas Xamarin.Forms also calls OnDisappearing on the page that leaves the
            // screen.
            page?.SendAppearing();
        }

        private Task Push(Page page, List<Page> stack)
        {
            stack.Add(page);
            Adopt(page);
            UpdateTop();
            // The page is in place as soon as this returns and the task is already complete, with
            // no animation whatever the presentation mode; in Xamarin.Forms an animated push
            // completes its task only after the transition.
            return Task.CompletedTask;
        }

        private Task<Page> Pop(List<Page> stack)
        {
            if (stack.Count == 0)
            {
                return Task.FromResult<Page>(null);
            }
            var page = stack[stack.Count - 1];
            stack.RemoveAt(stack.Count - 1);
            UpdateTop();
            Application.Closed?.Invoke(page);
            return Task.FromResult(page);
        }

        private static BindableProperty ColorProperty(string name)
        {
            return BindableProperty.CreateAttached(name, typeof(Color), typeof(Shell), null);
        }

        private sealed class Navigator : INavigation
        {
            private readonly Shell shell;

            public Navigator(Shell shell)
            {
                this.shell = shell;
            }

            public Task PushAsync(Page page) => shell.Push(page, shell.currentItem.CurrentItem.Stack);

            public Task<Page> PopAsync() => shell.Pop(shell.currentItem.CurrentItem.Stack);

            public Task<Page> PopModalAsync() => shell.Pop(shell.modals);
        }
    }
}

// Stand-in for Xamarin.Forms.Platform.Android: the activity that runs a Forms app, and renderers made for
// the elements of each page or popup shown, from the [assembly: ExportRenderer] registrations, and disposed
// when a page is popped.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Widget;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.RuntimePlatform = Device.Android;
            var seen = new HashSet<string>();
            Read(activity.GetType().Assembly, seen);
        }

        // The registrations of the app's assembly and of every assembly it references.
        private static void Read(Assembly assembly, HashSet<string> seen)
        {
            if (!seen.Add(assembly.FullName))
            {
                return;
            }
            // Only ExportRenderer attributes are read; Forms.Init also registers effects, fonts
            // and Dependency services.
            foreach (ExportRendererAttribute export in assembly.GetCustomAttributes(typeof(ExportRendererAttribute), false))
            {
                Platform.Android.Platform.Renderers[export.Handler] = export.Target;
            }
            foreach (var reference in assembly.GetReferencedAssemblies().Where(r => !r.Name.StartsWith("System") && !r.Name.StartsWith("Microsoft") && r.Name != "netstandard"))
            {
                Read(Assembly.Load(reference), seen);
            }
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        private Application application;

        // Shows the app's main page, then starts the app.
        protected void LoadApplication(Application application)
        {
            // Only a Shell main page is shown here; Forms displays any MainPage.
            this.application = application;
            Application.Shown = element => Platform.CreateRenderers(element, this);
            Application.Closed = Platform.DisposeRenderers;
            (application.MainPage as Shell)?.Show();
            application.SendStart();
        }

        protected override void OnPause()
        {
            base.OnPause();
            application?.SendSleep();
        }

        protected override void OnResume()
        {
            base.OnResume();
            application?.SendResume();
        }
    }

    public interface IVisualElementRenderer
    {
        void SetElement(VisualElement element);
    }

    public static class Platform
    {
        internal static readonly Dictionary<Type, Type> Renderers = new Dictionary<Type, Type>();
        internal static readonly BindableProperty RendererProperty = BindableProperty.CreateAttached("Renderer", typeof(IVisualElementRenderer), typeof(Platform), null);

        public static IVisualElementRenderer GetRenderer(VisualElement element)
        {
            return (IVisualElementRenderer)element.GetValue(RendererProperty);
        }

        // Each element shown whose type, or nearest base type, has a registered renderer gets one.
        internal static void CreateRenderers(Element shown, Context context)
        {
            foreach (var element in new[] { shown }.Concat(shown.Descendants()).OfType<VisualElement>().ToList())
            {
                if (GetRenderer(element) != null)
                {
                    continue;
                }
                // Types without an exported renderer get none here; Forms falls back to its
                // built-in renderers for them.
                for (var type = element.GetType(); type != null; type = type.BaseType)
                {
                    if (Renderers.TryGetValue(type, out var rendererType))
                    {
                        var renderer = (IVisualElementRenderer)Activator.CreateInstance(rendererType, context);
                        renderer.SetElement(element);
                        element.SetValue(RendererProperty, renderer);
                        break;
                    }
                }
            }
        }

        internal static void DisposeRenderers(Element closed)
        {
            foreach (var element in new[] { closed }.Concat(closed.Descendants()).OfType<VisualElement>())
            {
                (GetRenderer(element) as IDisposable)?.Dispose();
            }
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public class ViewRenderer<TView, TNativeView> : global::Android.Views.ViewGroup, IVisualElementRenderer
        where TView : View where TNativeView : global::Android.Views.View
    {
        public ViewRenderer(Context context) : base(context)
        {
        }

        public TView Element { get; private set; }
        public TNativeView Control { get; private set; }

        public void SetElement(VisualElement element)
        {
            var old = Element;
            Element = (TView)element;
            // The handler is never unhooked from an earlier element, unlike Forms, which detaches
            // the old element in SetElement.
            element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TView>(old, Element));
        }

        protected void SetNativeControl(TNativeView control)
        {
            // Only stored; Forms also adds the control as this renderer's child view.
            Control = control;
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, EditText>
    {
        public EntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (Control == null)
            {
                SetNativeControl(new EditText(Context));
            }
            // Only the numeric keyboard is mapped; Forms also copies Text, Placeholder, colors and
            // the other keyboards to the EditText.
            if (e.NewElement.Keyboard == Keyboard.Numeric)
            {
                Control.KeyListener = GetDigitsKeyListener(InputTypes.ClassNumber | InputTypes.NumberFlagDecimal | InputTypes.NumberFlagSigned);
            }
        }

        // Digits with no locale of their own.
        protected virtual NumberKeyListener GetDigitsKeyListener(InputTypes inputTypes)
        {
            // Forms returns its LocalizedDigitsKeyListener, which accepts the culture's decimal
            // separator; this uses DigitsKeyListener's fixed set.
            return DigitsKeyListener.GetInstance(null, inputTypes.HasFlag(InputTypes.NumberFlagSigned), inputTypes.HasFlag(InputTypes.NumberFlagDecimal));
        }
    }

    public class SearchBarRenderer : ViewRenderer<SearchBar, SearchView>
    {
        public SearchBarRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<SearchBar> e)
        {
            base.OnElementChanged(e);
            if (Control == null)
            {
                SetNativeControl(new SearchView(Context));
            }
        }
    }
}

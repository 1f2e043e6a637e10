// Stand-in for Xamarin.Forms (Element tree, layouts, resources, styles, templates): the logical tree with
// parents, inherited binding contexts and name scopes; nothing is measured or drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace Xamarin.Forms
{
    public class Element : BindableObject
    {
        private Element parent;
        internal Dictionary<string, object> NameScope;

        public Element Parent
        {
            get => parent;
            set
            {
                parent = value;
                InheritBindingContext(value?.BindingContext);
                OnPropertyChanged(nameof(Parent));
            }
        }

        public IReadOnlyList<Element> LogicalChildren => ChildElements().Where(c => c != null).ToList();

        // Every element below this one, depth first.
        public IEnumerable<Element> Descendants()
        {
            foreach (var child in LogicalChildren)
            {
                yield return child;
                foreach (var below in child.Descendants())
                {
                    yield return below;
                }
            }
        }

        internal virtual IEnumerable<Element> ChildElements()
        {
            return Enumerable.Empty<Element>();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var child in LogicalChildren)
            {
                child.InheritBindingContext(BindingContext);
            }
        }

        internal T Adopt<T>(T child) where T : Element
        {
            if (child != null)
            {
                child.Parent = this;
            }
            return child;
        }

        internal object FindName(string name)
        {
            for (var element = this; element != null; element = element.Parent)
            {
                if (element.NameScope != null)
                {
                    return element.NameScope.TryGetValue(name, out var found) ? found : null;
                }
            }
            return null;
        }
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name)
        {
            return (T)element.FindName(name);
        }
    }

    public class VisualElement : Element
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty OpacityProperty = BindableProperty.Create(nameof(Opacity), typeof(double), typeof(VisualElement), 1.0);
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(VisualElement), null);
        public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create(nameof(HeightRequest), typeof(double), typeof(VisualElement), -1.0);
        public static readonly BindableProperty ScaleProperty = BindableProperty.Create(nameof(Scale), typeof(double), typeof(VisualElement), 1.0);
        public static readonly BindableProperty RotationProperty = BindableProperty.Create(nameof(Rotation), typeof(double), typeof(VisualElement), null);
        /// <summary>
        /// Only the new style is applied: values set by the previous style stay, and setting null
        /// reverts nothing, whereas Xamarin.Forms takes the old style's values off before applying
        /// the new one.
        /// </summary>
        public static readonly BindableProperty StyleProperty = BindableProperty.Create(nameof(Style), typeof(Style), typeof(VisualElement), null,
            propertyChanged: (b, o, n) => ((Style)n)?.Apply(b));
        private ResourceDictionary resources;

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public double Opacity { get => (double)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }
        public Color BackgroundColor { get => (Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }
        public double HeightRequest { get => (double)GetValue(HeightRequestProperty); set => SetValue(HeightRequestProperty, value); }
        public double Scale { get => (double)GetValue(ScaleProperty); set => SetValue(ScaleProperty, value); }
        public double Rotation { get => (double)GetValue(RotationProperty); set => SetValue(RotationProperty, value); }
        public Style Style { get => (Style)GetValue(StyleProperty); set => SetValue(StyleProperty, value); }

        public ResourceDictionary Resources { get => resources ?? (resources = new ResourceDictionary()); set => resources = value; }

        // Every page and popup navigates through the shell.
        public INavigation Navigation => Shell.Current?.ShellNavigation;
    }

    public class View : VisualElement
    {
        public static readonly BindableProperty MarginProperty = BindableProperty.Create(nameof(Margin), typeof(Thickness), typeof(View), null);
        public static readonly BindableProperty HorizontalOptionsProperty = BindableProperty.Create(nameof(HorizontalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);
        public static readonly BindableProperty VerticalOptionsProperty = BindableProperty.Create(nameof(VerticalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);

        public Thickness Margin { get => (Thickness)GetValue(MarginProperty); set => SetValue(MarginProperty, value); }
        public LayoutOptions HorizontalOptions { get => (LayoutOptions)GetValue(HorizontalOptionsProperty); set => SetValue(HorizontalOptionsProperty, value); }
        public LayoutOptions VerticalOptions { get => (LayoutOptions)GetValue(VerticalOptionsProperty); set => SetValue(VerticalOptionsProperty, value); }
        public IList<TapGestureRecognizer> GestureRecognizers { get; } = new List<TapGestureRecognizer>();
    }

    // A list whose items become children of its owner as they are added.
    internal sealed class ChildList<T> : ObservableCollection<T> where T : Element
    {
        public ChildList(Element owner, Action<T> added = null)
        {
            // Only added items are handled here: an item removed from the list keeps this owner as
            // its Parent, whereas Xamarin.Forms clears the parent of a child taken out of a
            // layout. A Reset, as from Clear, has no NewItems, so nothing is adopted.
            CollectionChanged += (s, e) =>
            {
                foreach (T item in e.NewItems ?? new T[0])
                {
                    owner.Adopt(item);
                    added?.Invoke(item);
                }
            };
        }
    }

    [ContentProperty("Children")]
    public abstract class Layout<T> : View where T : View
    {
        protected Layout()
        {
            Children = new ChildList<T>(this);
        }

        public Thickness Padding { get; set; }
        public IList<T> Children { get; }

        internal override IEnumerable<Element> ChildElements() => Children;
    }

    public class StackLayout : Layout<View>
    {
        public StackOrientation Orientation { get; set; }
        public double Spacing { get; set; } = 6;
    }

    public class Grid : Layout<View>
    {
        public static readonly BindableProperty RowProperty = BindableProperty.CreateAttached("Row", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty ColumnProperty = BindableProperty.CreateAttached("Column", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty RowSpanProperty = BindableProperty.CreateAttached("RowSpan", typeof(int), typeof(Grid), 1);
        public static readonly BindableProperty ColumnSpanProperty = BindableProperty.CreateAttached("ColumnSpan", typeof(int), typeof(Grid), 1);

        public RowDefinitionCollection RowDefinitions { get; set; } = new RowDefinitionCollection();
        public ColumnDefinitionCollection ColumnDefinitions { get; set; } = new ColumnDefinitionCollection();
        public double RowSpacing { get; set; } = 6;

        public static void SetRow(BindableObject view, int value) => view.SetValue(RowProperty, value);
        public static void SetColumn(BindableObject view, int value) => view.SetValue(ColumnProperty, value);
        public static void SetRowSpan(BindableObject view, int value) => view.SetValue(RowSpanProperty, value);
        public static void SetColumnSpan(BindableObject view, int value) => view.SetValue(ColumnSpanProperty, value);
    }

    public sealed class RowDefinition
    {
        public GridLength Height { get; set; } = GridLength.Star;
    }

    public sealed class ColumnDefinition
    {
        public GridLength Width { get; set; } = GridLength.Star;
    }

    public sealed class RowDefinitionCollection : List<RowDefinition>
    {
    }

    public sealed class ColumnDefinitionCollection : List<ColumnDefinition>
    {
    }

    [ContentProperty("Content")]
    public class ContentView : View
    {
        private View content;

        public View Content
        {
            get => content;
            // The old content keeps this view as its Parent when replaced, whereas Xamarin.Forms
            // detaches a removed child; ViewCell.View behaves the same here.
            set => content = Adopt(value);
        }

        internal override IEnumerable<Element> ChildElements() => new Element[] { content };
    }

    public class Frame : ContentView
    {
        public Thickness Padding { get; set; } = new Thickness(20);
        public bool HasShadow { get; set; } = true;
        public float CornerRadius { get; set; } = -1;
        public Color BorderColor { get; set; }
    }

    public class ScrollView : ContentView
    {
    }

    // Shows the content of the page whose control template holds it.
    public class ContentPresenter : View
    {
        internal View Content { get; set; }

        internal override IEnumerable<Element> ChildElements() => new Element[] { Content };
    }

    public class Cell : Element
    {
    }

    [ContentProperty("View")]
    public class ViewCell : Cell
    {
        private View view;

        public View View
        {
            get => view;
            set => view = Adopt(value);
        }

        internal override IEnumerable<Element> ChildElements() => new Element[] { view };
    }

    public class ResourceDictionary : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly Dictionary<string, object> entries = new Dictionary<string, object>();
        private readonly ObservableCollection<ResourceDictionary> merged = new ObservableCollection<ResourceDictionary>();

        public ResourceDictionary()
        {
            merged.CollectionChanged += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
        }

        internal event EventHandler Changed;

        public ICollection<ResourceDictionary> MergedDictionaries => merged;

        public object this[string key]
        {
            get => TryGetValue(key, out var value) ? value : throw new KeyNotFoundException("The resource '" + key + "' is not present in the dictionary.");
            set
            {
                entries[key] = value;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Add(string key, object value)
        {
            entries.Add(key, value);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        // An implicit style, kept under its target type's name.
        public void Add(Style implicitStyle)
        {
            Add(implicitStyle.TargetType.FullName, implicitStyle);
        }

        // Its own entries first, then the merged dictionaries, the last added first.
        public bool TryGetValue(string key, out object value)
        {
            if (entries.TryGetValue(key, out value))
            {
                return true;
            }
            foreach (var dictionary in merged.Reverse())
            {
                if (dictionary.TryGetValue(key, out value))
                {
                    return true;
                }
            }
            return false;
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    [ContentProperty("Setters")]
    public sealed class Style
    {
        public Type TargetType { get; set; }
        public bool ApplyToDerivedTypes { get; set; }
        public Style BasedOn { get; set; }
        public IList<Setter> Setters { get; } = new List<Setter>();

        internal void Apply(BindableObject target)
        {
            BasedOn?.Apply(target);
            foreach (var setter in Setters)
            {
                if (target.HasLocalValue(setter.Property))
                {
                    continue;
                }
                if (setter.Value is DynamicResource dynamic)
                {
                    target.SetDynamicResource(setter.Property, dynamic.Key, true);
                }
                else
                {
                    target.SetValueCore(setter.Property, TypeConversion.Convert(setter.Value, setter.Property.ReturnType), true);
                }
            }
        }
    }

    public sealed class Setter
    {
        public BindableProperty Property { get; set; }
        public object Value { get; set; }
    }

    // A setter's {DynamicResource key}.
    internal sealed class DynamicResource
    {
        public DynamicResource(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }

    public class DataTemplate
    {
        private readonly Func<object> loadTemplate;

        public DataTemplate(Func<object> loadTemplate)
        {
            this.loadTemplate = loadTemplate;
        }

        public DataTemplate(Type type) : this(() => Activator.CreateInstance(type))
        {
        }

        public object CreateContent() => loadTemplate();
    }

    public class ControlTemplate
    {
        private readonly Func<object> loadTemplate;

        internal ControlTemplate(Func<object> loadTemplate)
        {
            this.loadTemplate = loadTemplate;
        }

        // The page whose template is being made, for {TemplateBinding}.
        [ThreadStatic]
        internal static Element TemplatedParent;

        internal View CreateFor(Element templatedParent)
        {
            var previous = TemplatedParent;
            TemplatedParent = templatedParent;
            try
            {
                return (View)loadTemplate();
            }
            finally
            {
                TemplatedParent = previous;
            }
        }
    }
}

// Stand-in for Xamarin.Forms (controls): the properties the app sets, and the events a finger or the
// keyboard raises in Xamarin (SendClicked, SendTapped, setting Text, IsToggled, IsChecked, SelectedIndex).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Forms
{
    public class Label : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Label), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Label), null);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(Label), null);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontAttributes FontAttributes { get; set; }
        public TextAlignment HorizontalTextAlignment { get; set; }
    }

    public class Button : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Button), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Button), null);

        public event EventHandler Clicked;

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get; set; }
        public FontAttributes FontAttributes { get; set; }
        public double BorderWidth { get; set; }
        public Color BorderColor { get; set; }
        public int CornerRadius { get; set; }
        public Thickness Padding { get; set; }
        public TextTransform TextTransform { get; set; }

        /// <summary>
        /// Raises Clicked even when the button is disabled, and runs no Command, whereas
        /// Xamarin.Forms raises Clicked only while the button is enabled and also executes its
        /// Command.
        /// </summary>
        public void SendClicked() => Clicked?.Invoke(this, EventArgs.Empty);
    }

    public class ImageButton : View
    {
        public event EventHandler Clicked;

        public ImageSource Source { get; set; }

        /// <summary>
        /// Like Button.SendClicked here, this ignores whether the control is enabled and executes
        /// no Command, unlike Xamarin.Forms.
        /// </summary>
        public void SendClicked() => Clicked?.Invoke(this, EventArgs.Empty);
    }

    public class Image : View
    {
        public ImageSource Source { get; set; }
    }

    public class BoxView : View
    {
    }

    public class Entry : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Entry), null,
            propertyChanged: (b, o, n) => ((Entry)b).TextChanged?.Invoke(b, new TextChangedEventArgs((string)n)));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Entry), null);
        public static readonly BindableProperty PlaceholderColorProperty = BindableProperty.Create(nameof(PlaceholderColor), typeof(Color), typeof(Entry), null);

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public Color PlaceholderColor { get => (Color)GetValue(PlaceholderColorProperty); set => SetValue(PlaceholderColorProperty, value); }
        public string Placeholder { get; set; }
        public double FontSize { get; set; }
        public TextAlignment HorizontalTextAlignment { get; set; }
        public Keyboard Keyboard { get; set; } = Keyboard.Default;
    }

    public class SearchBar : View
    {
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SearchBar), null);

        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
    }

    public class Switch : View
    {
        public static readonly BindableProperty IsToggledProperty = BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(Switch), false,
            propertyChanged: (b, o, n) => ((Switch)b).Toggled?.Invoke(b, new ToggledEventArgs((bool)n)));
        public static readonly BindableProperty OnColorProperty = BindableProperty.Create(nameof(OnColor), typeof(Color), typeof(Switch), null);
        public static readonly BindableProperty ThumbColorProperty = BindableProperty.Create(nameof(ThumbColor), typeof(Color), typeof(Switch), null);

        public event EventHandler<ToggledEventArgs> Toggled;

        public bool IsToggled { get => (bool)GetValue(IsToggledProperty); set => SetValue(IsToggledProperty, value); }
        public Color OnColor { get => (Color)GetValue(OnColorProperty); set => SetValue(OnColorProperty, value); }
        public Color ThumbColor { get => (Color)GetValue(ThumbColorProperty); set => SetValue(ThumbColorProperty, value); }
    }

    public class CheckBox : View
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CheckBox), false,
            propertyChanged: (b, o, n) => ((CheckBox)b).CheckedChanged?.Invoke(b, new CheckedChangedEventArgs((bool)n)));

        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
    }

    public class Picker : View
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(Picker), -1,
            propertyChanged: (b, o, n) => ((Picker)b).OnSelectedIndexChanged());
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Picker), null);
        public static readonly BindableProperty TitleColorProperty = BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(Picker), null);

        public event EventHandler SelectedIndexChanged;

        public IList ItemsSource { get; set; }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public object SelectedItem { get; private set; }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public Color TitleColor { get => (Color)GetValue(TitleColorProperty); set => SetValue(TitleColorProperty, value); }
        public string Title { get; set; }
        public double FontSize { get; set; }
        public TextAlignment HorizontalTextAlignment { get; set; }

        /// <summary>
        /// The index is not clamped, so an out-of-range value stays set with a null SelectedItem,
        /// whereas Xamarin.Forms coerces SelectedIndex into the range from -1 to the last item.
        /// </summary>
        private void OnSelectedIndexChanged()
        {
            SelectedItem = SelectedIndex >= 0 && ItemsSource != null && SelectedIndex < ItemsSource.Count ? ItemsSource[SelectedIndex] : null;
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ListView : View
    {
        public static readonly BindableProperty RefreshCommandProperty = BindableProperty.Create(nameof(RefreshCommand), typeof(System.Windows.Input.ICommand), typeof(ListView), null);
        private IEnumerable itemsSource;
        private DataTemplate itemTemplate;
        private object selectedItem;
        private object header;
        private readonly List<Cell> cells = new List<Cell>();

        public ListView()
        {
        }

        public ListView(ListViewCachingStrategy cachingStrategy)
        {
            CachingStrategy = cachingStrategy;
        }

        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;

        public System.Windows.Input.ICommand RefreshCommand { get => (System.Windows.Input.ICommand)GetValue(RefreshCommandProperty); set => SetValue(RefreshCommandProperty, value); }
        public ListViewCachingStrategy CachingStrategy { get; set; }
        public Color SeparatorColor { get; set; }
        public bool HasUnevenRows { get; set; }
        public ListViewSelectionMode SelectionMode { get; set; } = ListViewSelectionMode.Single;

        public object Header
        {
            get => header;
            set
            {
                header = value;
                Adopt(value as Element);
            }
        }

        /// <summary>
        /// Cells are made once for each assignment, and later changes to an observable collection
        /// are not followed, unlike Xamarin.Forms, which updates its items when the collection
        /// changes.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get => itemsSource;
            set
            {
                itemsSource = value;
                MakeCells();
            }
        }

        public DataTemplate ItemTemplate
        {
            get => itemTemplate;
            set
            {
                itemTemplate = value;
                MakeCells();
            }
        }

        // One cell per item, made from ItemTemplate with the item as its binding context.
        public IReadOnlyList<Cell> TemplatedItems => cells;

        public object SelectedItem
        {
            get => selectedItem;
            set
            {
                if (Equals(selectedItem, value))
                {
                    return;
                }
                selectedItem = value;
                ItemSelected?.Invoke(this, new SelectedItemChangedEventArgs(value));
            }
        }

        internal override IEnumerable<Element> ChildElements() => new[] { header as Element }.Concat(cells);

        private void MakeCells()
        {
            cells.Clear();
            if (itemsSource == null || itemTemplate == null)
            {
                return;
            }
            foreach (var item in itemsSource)
            {
                var cell = (Cell)itemTemplate.CreateContent();
                cell.BindingContext = item;
                Adopt(cell);
                cells.Add(cell);
            }
        }
    }

    public sealed class TapGestureRecognizer : Element
    {
        public event EventHandler Tapped;

        /// <summary>
        /// Passes empty EventArgs and executes no Command, while Xamarin.Forms passes
        /// TappedEventArgs carrying the CommandParameter and also executes the Command.
        /// </summary>
        public void SendTapped(View sender) => Tapped?.Invoke(sender, EventArgs.Empty);
    }

    /// <summary>
    /// Carries only the new text, while the Xamarin.Forms class also has OldTextValue.
    /// </summary>
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string newTextValue)
        {
            NewTextValue = newTextValue;
        }

        public string NewTextValue { get; }
    }

    public class ToggledEventArgs : EventArgs
    {
        public ToggledEventArgs(bool value)
        {
            Value = value;
        }

        public bool Value { get; }
    }

    public class CheckedChangedEventArgs : EventArgs
    {
        public CheckedChangedEventArgs(bool value)
        {
            Value = value;
        }

        public bool Value { get; }
    }

    public class SelectedItemChangedEventArgs : EventArgs
    {
        public SelectedItemChangedEventArgs(object selectedItem)
        {
            SelectedItem = selectedItem;
        }

        public object SelectedItem { get; }
    }
}

namespace Xamarin.Forms.Shapes
{
    public class Line : View
    {
        public double StrokeThickness { get; set; }
        public double X2 { get; set; }
    }
}

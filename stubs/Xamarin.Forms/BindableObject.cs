// Stand-in for Xamarin.Forms (BindableObject, BindableProperty, Binding): values with change notification,
// bindings to paths of the binding context, and dynamic resources that follow Application.Current.Resources.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms
{
    public enum BindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneWayToSource,
        OneTime
    }

    public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);

    public sealed class BindableProperty
    {
        private BindableProperty() { }

        public string PropertyName { get; private set; }
        public Type ReturnType { get; private set; }
        public Type DeclaringType { get; private set; }
        public object DefaultValue { get; private set; }
        internal BindingPropertyChangedDelegate PropertyChanged { get; private set; }

        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, BindingPropertyChangedDelegate propertyChanged = null)
        {
            if (defaultValue == null && returnType.IsValueType)
            {
                defaultValue = Activator.CreateInstance(returnType);
            }
            return new BindableProperty { PropertyName = propertyName, ReturnType = returnType, DeclaringType = declaringType, DefaultValue = defaultValue, PropertyChanged = propertyChanged };
        }

        public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, BindingPropertyChangedDelegate propertyChanged = null)
        {
            return Create(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, propertyChanged);
        }

        // The "NameProperty" field of the type or one of its bases, as the XAML loader looks it up.
        internal static BindableProperty Find(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var field = t.GetField(name + "Property", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (field != null && field.FieldType == typeof(BindableProperty))
                {
                    return (BindableProperty)field.GetValue(null);
                }
            }
            return null;
        }
    }

    public class BindableObject : INotifyPropertyChanged
    {
        private readonly Dictionary<BindableProperty, object> values = new Dictionary<BindableProperty, object>();
        private readonly HashSet<BindableProperty> styled = new HashSet<BindableProperty>();
        private readonly Dictionary<BindableProperty, BindingExpression> bindings = new Dictionary<BindableProperty, BindingExpression>();
        private readonly Dictionary<BindableProperty, string> dynamicResources = new Dictionary<BindableProperty, string>();
        private object bindingContext;
        private bool bindingContextIsLocal;

        public event PropertyChangedEventHandler PropertyChanged;

        public object BindingContext
        {
            get => bindingContext;
            set
            {
                bindingContextIsLocal = true;
                ChangeBindingContext(value);
            }
        }

        public object GetValue(BindableProperty property)
        {
            return values.TryGetValue(property, out var value) ? value : property.DefaultValue;
        }

        // A value set by the code or the XAML: it replaces one-way bindings and dynamic resources.
        public void SetValue(BindableProperty property, object value)
        {
            if (bindings.TryGetValue(property, out var binding) && !binding.IsTwoWay)
            {
                binding.Detach();
                bindings.Remove(property);
            }
            dynamicResources.Remove(property);
            SetValueCore(property, value, false);
            if (bindings.TryGetValue(property, out binding))
            {
                binding.WriteBack();
            }
        }

        public void SetBinding(BindableProperty property, BindingBase binding)
        {
            if (bindings.TryGetValue(property, out var old))
            {
                old.Detach();
            }
            dynamicResources.Remove(property);
            var expression = new BindingExpression(this, property, (Binding)binding);
            bindings[property] = expression;
            expression.Apply();
        }

        public void SetBinding(BindableProperty property, string path)
        {
            SetBinding(property, new Binding(path));
        }

        public void SetDynamicResource(BindableProperty property, string key)
        {
            SetDynamicResource(property, key, false);
        }

        internal void SetDynamicResource(BindableProperty property, string key, bool fromStyle)
        {
            if (dynamicResources.Count == 0)
            {
                Application.ResourcesChanged += OnResourcesChanged;
            }
            dynamicResources[property] = key;
            ApplyDynamicResource(property, key, fromStyle);
        }

        private void OnResourcesChanged(object sender, EventArgs e)
        {
            foreach (var pair in dynamicResources.ToList())
            {
                ApplyDynamicResource(pair.Key, pair.Value, styled.Contains(pair.Key));
            }
        }

        private void ApplyDynamicResource(BindableProperty property, string key, bool fromStyle)
        {
            // Only the application's resources are searched; Forms looks first in the element's
            // own and its parents' resource dictionaries.
            var resources = Application.Current?.Resources;
            if (resources != null && resources.TryGetValue(key, out var value))
            {
                SetValueCore(property, TypeConversion.Convert(value, property.ReturnType), fromStyle);
            }
        }

        // A style only sets what has no value of its own.
        internal bool HasLocalValue(BindableProperty property)
        {
            return (values.ContainsKey(property) || dynamicResources.ContainsKey(property)) && !styled.Contains(property);
        }

        internal void SetValueCore(BindableProperty property, object value, bool fromStyle)
        {
            var old = GetValue(property);
            values[property] = value;
            if (fromStyle)
            {
                styled.Add(property);
            }
            else
            {
                styled.Remove(property);
            }
            if (!Equals(old, value))
            {
                OnPropertyChanged(property.PropertyName);
                property.PropertyChanged?.Invoke(this, old, value);
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnBindingContextChanged()
        {
        }

        // A context handed down from the parent, unless one was set on this object itself.
        internal void InheritBindingContext(object context)
        {
            if (!bindingContextIsLocal)
            {
                ChangeBindingContext(context);
            }
        }

        private void ChangeBindingContext(object value)
        {
            if (ReferenceEquals(bindingContext, value))
            {
                return;
            }
            bindingContext = value;
            foreach (var binding in bindings.Values.ToList())
            {
                binding.Apply();
            }
            OnBindingContextChanged();
            OnPropertyChanged(nameof(BindingContext));
        }
    }

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class BindingBase
    {
        public BindingMode Mode { get; set; }
        public string StringFormat { get; set; }
        public IValueConverter Converter { get; set; }
    }

    public sealed class Binding : BindingBase
    {
        public Binding()
        {
        }

        public Binding(string path, BindingMode mode = BindingMode.Default, object source = null, string stringFormat = null)
        {
            Path = path;
            Mode = mode;
            Source = source;
            StringFormat = stringFormat;
        }

        public string Path { get; set; }
        public object Source { get; set; }
    }

    // One binding at work: it follows every object along its path and sets the target when one changes.
    internal sealed class BindingExpression
    {
        private readonly BindableObject target;
        private readonly BindableProperty property;
        private readonly Binding binding;
        private readonly List<INotifyPropertyChanged> followed = new List<INotifyPropertyChanged>();
        private object leaf;
        private PropertyInfo leafProperty;

        public BindingExpression(BindableObject target, BindableProperty property, Binding binding)
        {
            this.target = target;
            this.property = property;
            this.binding = binding;
        }

        /// <summary>
        /// BindingMode.Default counts as one-way here, because Create drops defaultBindingMode;
        /// Forms resolves Default to the property's own mode, two-way for Entry.Text.
        /// </summary>
        public bool IsTwoWay => binding.Mode == BindingMode.TwoWay || binding.Mode == BindingMode.OneWayToSource;

        public void Apply()
        {
            Detach();
            object value = binding.Source ?? target.BindingContext;
            if (value == null)
            {
                return;
            }
            var parts = string.IsNullOrEmpty(binding.Path) || binding.Path == "." ? new string[0] : binding.Path.Split('.');
            leafProperty = null;
            foreach (var part in parts)
            {
                if (value == null)
                {
                    return;
                }
                // OneTime is treated like OneWay and keeps following changes; Forms sets a OneTime
                // target only when the binding context changes.
                if (value is INotifyPropertyChanged notifier)
                {
                    notifier.PropertyChanged += OnSourceChanged;
                    followed.Add(notifier);
                }
                leaf = value;
                // Indexer parts such as Items[0] find no property, so the target is left as it
                // was; Forms bindings support indexers.
                leafProperty = value.GetType().GetProperty(part);
                if (leafProperty == null)
                {
                    return;
                }
                value = leafProperty.GetValue(value);
            }
            if (binding.Mode == BindingMode.OneWayToSource)
            {
                return;
            }
            if (binding.Converter != null)
            {
                // No ConverterParameter exists in this stub, so null is passed; Forms passes the
                // binding's ConverterParameter.
                value = binding.Converter.Convert(value, property.ReturnType, null, CultureInfo.CurrentCulture);
            }
            if (binding.StringFormat != null && value != null)
            {
                value = string.Format(CultureInfo.CurrentCulture, binding.StringFormat, value);
            }
            target.SetValueCore(property, TypeConversion.Convert(value, property.ReturnType), false);
        }

        public void WriteBack()
        {
            if (leafProperty != null && leafProperty.CanWrite)
            {
                // The value is not converted back: IValueConverter here lacks ConvertBack, which
                // Forms calls before writing to the source.
                leafProperty.SetValue(leaf, TypeConversion.Convert(target.GetValue(property), leafProperty.PropertyType));
            }
        }

        public void Detach()
        {
            foreach (var notifier in followed)
            {
                notifier.PropertyChanged -= OnSourceChanged;
            }
            followed.Clear();
        }

        /// <summary>
        /// Any change on a followed object re-reads the whole path, whatever property it names;
        /// Forms reacts only to properties on the path.
        /// </summary>
        private void OnSourceChanged(object sender, PropertyChangedEventArgs e)
        {
            Apply();
        }
    }

    // The text converters of the XAML loader, also used for bound and resource values.
    internal static class TypeConversion
    {
        public static object Convert(object value, Type type)
        {
            if (value == null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type == typeof(string))
            {
                return System.Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            if (!(value is string text))
            {
                return value is IConvertible && typeof(IConvertible).IsAssignableFrom(type) ? System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture) : value;
            }
            text = text.Trim();
            if (type == typeof(Color))
            {
                return text.StartsWith("#") ? Color.FromHex(text) : Named(type, text);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text, true);
            }
            if (type == typeof(double) && char.IsLetter(text[0]) && Enum.TryParse(text, out NamedSize size))
            {
                return Device.GetNamedSize(size, (Type)null);
            }
            if (type == typeof(Thickness))
            {
                var n = Numbers(text);
                return n.Length == 1 ? new Thickness(n[0]) : n.Length == 2 ? new Thickness(n[0], n[1]) : new Thickness(n[0], n[1], n[2], n[3]);
            }
            if (type == typeof(Size))
            {
                var n = Numbers(text);
                return new Size(n[0], n[1]);
            }
            if (type == typeof(GridLength))
            {
                return GridLength.Parse(text);
            }
            var lengths = text.Split(',').Select(part => GridLength.Parse(part.Trim()));
            if (type == typeof(RowDefinitionCollection))
            {
                var rows = new RowDefinitionCollection();
                rows.AddRange(lengths.Select(length => new RowDefinition { Height = length }));
                return rows;
            }
            if (type == typeof(ColumnDefinitionCollection))
            {
                var columns = new ColumnDefinitionCollection();
                columns.AddRange(lengths.Select(length => new ColumnDefinition { Width = length }));
                return columns;
            }
            if (type == typeof(ImageSource))
            {
                return (ImageSource)text;
            }
            if (type == typeof(IList<string>))
            {
                return text.Split(',').Select(s => s.Trim()).ToList();
            }
            var named = Named(type, text);
            if (named != null)
            {
                return named;
            }
            return System.Convert.ChangeType(text, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture);
        }

        // Named values such as Color.Green, LayoutOptions.Center or Keyboard.Numeric.
        private static object Named(Type type, string name)
        {
            var field = type.GetField(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            if (field != null && field.FieldType == type)
            {
                return field.GetValue(null);
            }
            var prop = type.GetProperty(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            return prop != null && prop.PropertyType == type ? prop.GetValue(null) : null;
        }

        private static double[] Numbers(string text)
        {
            return text.Split(',').Select(s => double.Parse(s.Trim(), CultureInfo.InvariantCulture)).ToArray();
        }
    }
}

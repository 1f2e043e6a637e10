// Stand-in for Xamarin.Forms.Xaml (LoadFromXaml): builds the tree of an embedded XAML file at run time, as
// Xamarin's runtime loader does, for the namespaces, markup extensions and converters the app's XAML uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    public static class Extensions
    {
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            new XamlLoader(view, callingType.Assembly).Load(XamlLoader.Find(callingType));
            return view;
        }
    }

    internal sealed class XamlLoader
    {
        private const string FormsNs = "http://xamarin.com/schemas/2014/forms";
        private const string ToolkitNs = "http://xamarin.com/schemas/2020/toolkit";
        private const string XNs = "http://schemas.microsoft.com/winfx/2009/xaml";
        private static readonly Dictionary<string, XElement> documents = new Dictionary<string, XElement>();
        private static readonly HashSet<Assembly> read = new HashSet<Assembly>();
        private readonly object root;
        private readonly Assembly assembly;
        private readonly Dictionary<string, object> names = new Dictionary<string, object>();
        private readonly Stack<ResourceDictionary> scopes = new Stack<ResourceDictionary>();
        private readonly Stack<object> parents = new Stack<object>();

        public XamlLoader(object root, Assembly assembly)
        {
            this.root = root;
            this.assembly = assembly;
        }

        // The embedded XAML whose x:Class is the type's full name.
        public static XElement Find(Type type)
        {
            lock (documents)
            {
                if (read.Add(type.Assembly))
                {
                    foreach (var resource in type.Assembly.GetManifestResourceNames().Where(n => n.EndsWith(".xaml")))
                    {
                        using (var stream = type.Assembly.GetManifestResourceStream(resource))
                        {
                            var element = XDocument.Load(stream).Root;
                            var name = element.Attribute(XName.Get("Class", XNs))?.Value;
                            if (name != null)
                            {
                                documents[name] = element;
                            }
                        }
                    }
                }
                return documents.TryGetValue(type.FullName, out var found) ? found : throw new FileNotFoundException("No embedded XAML has x:Class " + type.FullName);
            }
        }

        public void Load(XElement element)
        {
            if (root is Element rootElement)
            {
                rootElement.NameScope = names;
            }
            Fill(root, element);
        }

        // A template's body gets a name scope of its own.
        private object CreateScoped(XElement element)
        {
            var made = Create(element);
            if (made is Element scoped)
            {
                scoped.NameScope = names;
            }
            return made;
        }

        private object Create(XElement element)
        {
            var typeArguments = element.Attribute(XName.Get("TypeArguments", XNs))?.Value;
            var type = typeArguments == null
                ? ResolveType(element.Name.NamespaceName, element.Name.LocalName)
                : ResolveType(element.Name.NamespaceName, element.Name.LocalName + "`1").MakeGenericType(ResolveTypeName(typeArguments, element));
            if (type == typeof(DataTemplate) || type == typeof(ControlTemplate))
            {
                var body = element.Elements().First();
                Func<object> load = () => new XamlLoader(root, assembly).CreateScoped(body);
                return type == typeof(DataTemplate) ? new DataTemplate(load) : new ControlTemplate(load);
            }
            if (!element.HasElements && !string.IsNullOrWhiteSpace(element.Value))
            {
                return TypeConversion.Convert(element.Value, type);
            }
            var made = Activator.CreateInstance(type);
            Fill(made, element);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(OnPlatform<>))
            {
                return type.GetProperty("Value", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(made);
            }
            return made;
        }

        private void Fill(object target, XElement element)
        {
            parents.Push(target);
            if (target is ResourceDictionary dictionary)
            {
                scopes.Push(dictionary);
            }
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                var ns = attribute.Name.NamespaceName;
                if (ns == XNs)
                {
                    if (attribute.Name.LocalName == "Name")
                    {
                        names[attribute.Value] = target;
                    }
                }
                else if (ns == "" || ns == FormsNs || ns == ToolkitNs || ns.StartsWith("clr-namespace:"))
                {
                    SetAttribute(target, attribute.Name, attribute.Value, element);
                }
            }
            foreach (var child in element.Elements())
            {
                var local = child.Name.LocalName;
                if (local.Contains("."))
                {
                    SetPropertyElement(target, local.Substring(local.IndexOf('.') + 1), child);
                }
                else if (target is ResourceDictionary resources)
                {
                    AddResource(resources, child);
                }
                else
                {
                    AddContent(target, child);
                }
            }
            if (target is ResourceDictionary)
            {
                scopes.Pop();
            }
            parents.Pop();
        }

        private void SetAttribute(object target, XName name, string text, XElement context)
        {
            var local = name.LocalName;
            var type = target.GetType();
            if (local.Contains("."))
            {
                var owner = ResolveType(name.NamespaceName == "" ? FormsNs : name.NamespaceName, local.Substring(0, local.IndexOf('.')));
                Assign(target, BindableProperty.Find(owner, local.Substring(local.IndexOf('.') + 1)), null, text, context);
                return;
            }
            var handlerEvent = type.GetEvent(local);
            if (handlerEvent != null)
            {
                handlerEvent.AddEventHandler(target, Delegate.CreateDelegate(handlerEvent.EventHandlerType, root, FindMethod(root.GetType(), text)));
                return;
            }
            if (target is Setter setter && local == "Property")
            {
                setter.Property = ResolveSetterProperty(text, context);
                return;
            }
            Assign(target, BindableProperty.Find(type, local), Property(type, local), text, context);
        }

        private void Assign(object target, BindableProperty property, PropertyInfo clr, string text, XElement context)
        {
            // A value starting with "{}" is converted with the "{}" still in it; in Xamarin.Forms
            // XAML "{}" is an escape and is removed before the rest of the text is used.
            if (text.StartsWith("{") && !text.StartsWith("{}"))
            {
                ApplyMarkup(target, property, clr, text, context);
                return;
            }
            var type = property?.ReturnType ?? clr.PropertyType;
            SetValue(target, property, clr, type == typeof(Type) ? ResolveTypeName(text, context) : TypeConversion.Convert(text, type));
        }

        private static void SetValue(object target, BindableProperty property, PropertyInfo clr, object value)
        {
            if (property != null && target is BindableObject bindable)
            {
                bindable.SetValue(property, TypeConversion.Convert(value, property.ReturnType));
            }
            else
            {
                clr.SetValue(target, TypeConversion.Convert(value, clr.PropertyType));
            }
        }

        private void ApplyMarkup(object target, BindableProperty property, PropertyInfo clr, string text, XElement context)
        {
            var arguments = ParseMarkup(text, out var kind);
            arguments.TryGetValue("", out var first);
            switch (kind)
            {
                case "Binding":
                case "TemplateBinding":
                    var binding = new Binding(first ?? (arguments.TryGetValue("Path", out var path) ? path : null));
                    if (arguments.TryGetValue("Mode", out var mode))
                    {
                        binding.Mode = (BindingMode)Enum.Parse(typeof(BindingMode), mode);
                    }
                    if (arguments.TryGetValue("StringFormat", out var format))
                    {
                        binding.StringFormat = format;
                    }
                    if (arguments.TryGetValue("Converter", out var converter))
                    {
                        // The text inside the braces is read as a converter type name and a new
                        // instance is made; Xamarin.Forms evaluates it as a nested markup
                        // extension, so a form such as Converter={StaticResource key} resolves a
                        // resource there but names no type here.
                        binding.Converter = (IValueConverter)Activator.CreateInstance(ResolveTypeName(converter.Trim('{', '}'), context));
                    }
                    if (kind == "TemplateBinding")
                    {
                        binding.Source = ControlTemplate.TemplatedParent;
                    }
                    ((BindableObject)target).SetBinding(property, binding);
                    break;
                case "StaticResource":
                    SetValue(target, property, clr, FindResource(first));
                    break;
                case "DynamicResource":
                    if (property != null)
                    {
                        ((BindableObject)target).SetDynamicResource(property, first);
                    }
                    else
                    {
                        clr.SetValue(target, new DynamicResource(first));
                    }
                    break;
                case "Reference":
                    SetValue(target, property, clr, names[first]);
                    break;
                case "DataTemplate":
                    SetValue(target, property, clr, new DataTemplate(ResolveTypeName(first, context)));
                    break;
                default:
                    // Other markup extensions, such as x:Static, x:Type or OnPlatform in markup
                    // form, throw here; the Xamarin.Forms XAML loader supports them.
                    throw new NotSupportedException("Markup extension " + kind);
            }
        }

        // "{Name positional, Key=Value, Key='quoted, value'}"
        private static Dictionary<string, string> ParseMarkup(string text, out string kind)
        {
            var inner = text.Substring(1, text.Length - 2).Trim();
            var space = inner.IndexOf(' ');
            kind = space < 0 ? inner : inner.Substring(0, space);
            kind = kind.Substring(kind.IndexOf(':') + 1);
            var arguments = new Dictionary<string, string>();
            var parts = new List<string>();
            var quoted = false;
            var start = space < 0 ? inner.Length : space + 1;
            for (var i = start; i <= inner.Length; i++)
            {
                if (i == inner.Length || (inner[i] == ',' && !quoted))
                {
                    parts.Add(inner.Substring(start, i - start).Trim());
                    start = i + 1;
                }
                else if (inner[i] == '\'')
                {
                    quoted = !quoted;
                }
            }
            foreach (var part in parts.Where(p => p.Length > 0))
            {
                var equals = part.IndexOf('=');
                var key = equals < 0 || part.StartsWith("'") ? "" : part.Substring(0, equals).Trim();
                arguments[key] = (key == "" ? part : part.Substring(equals + 1)).Trim().Trim('\'');
            }
            return arguments;
        }

        private object FindResource(string key)
        {
            foreach (var scope in scopes)
            {
                if (scope.TryGetValue(key, out var value))
                {
                    return value;
                }
            }
            // The lookup covers only the dictionaries still open on the scope stack, innermost
            // first, and then the application's resources. Xamarin.Forms also searches the
            // resources of the element's ancestors, including dictionaries that were finished
            // earlier in the same page.
            return Application.Current.Resources[key];
        }

        private void SetPropertyElement(object target, string name, XElement element)
        {
            var clr = Property(target.GetType(), name);
            var property = BindableProperty.Find(target.GetType(), name);
            foreach (var child in element.Elements())
            {
                var current = clr.GetValue(target);
                if (current is ResourceDictionary resources && !typeof(ResourceDictionary).IsAssignableFrom(ResolveType(child.Name.NamespaceName, child.Name.LocalName)))
                {
                    scopes.Push(resources);
                    AddResource(resources, child);
                    scopes.Pop();
                    continue;
                }
                var value = Create(child);
                if (current is IList list && !(value is IList))
                {
                    list.Add(value);
                }
                else
                {
                    SetValue(target, property, clr, value);
                }
            }
        }

        private void AddContent(object target, XElement element)
        {
            var value = Create(element);
            var name = ((ContentPropertyAttribute)Attribute.GetCustomAttribute(target.GetType(), typeof(ContentPropertyAttribute), true)).Name;
            var clr = Property(target.GetType(), name);
            if (clr.GetValue(target) is IList list)
            {
                list.Add(value);
            }
            else
            {
                SetValue(target, BindableProperty.Find(target.GetType(), name), clr, value);
            }
        }

        private void AddResource(ResourceDictionary resources, XElement element)
        {
            var key = element.Attribute(XName.Get("Key", XNs))?.Value;
            var value = Create(element);
            if (key == null)
            {
                resources.Add((Style)value);
            }
            else
            {
                resources.Add(key, value);
            }
        }

        // "TextColor" of the style's target type, or an owner's "Shell.TitleColor" / "xct:IconTintColorEffect.TintColor".
        private BindableProperty ResolveSetterProperty(string text, XElement context)
        {
            var dot = text.LastIndexOf('.');
            var owner = dot < 0 ? ((Style)parents.ElementAt(1)).TargetType : ResolveTypeName(text.Substring(0, dot), context);
            return BindableProperty.Find(owner, text.Substring(dot + 1));
        }

        private Type ResolveTypeName(string text, XElement context)
        {
            var colon = text.IndexOf(':');
            var ns = colon < 0 ? context.GetDefaultNamespace() : context.GetNamespaceOfPrefix(text.Substring(0, colon));
            return ResolveType(ns.NamespaceName, text.Substring(colon + 1));
        }

        private Type ResolveType(string ns, string local)
        {
            var stubs = typeof(XamlLoader).Assembly;
            IEnumerable<Type> candidates;
            if (ns == FormsNs)
            {
                candidates = new[] { "Xamarin.Forms.", "Xamarin.Forms.Shapes." }.Select(n => stubs.GetType(n + local));
            }
            else if (ns == ToolkitNs)
            {
                candidates = new[] { "Xamarin.CommunityToolkit.UI.Views.", "Xamarin.CommunityToolkit.Effects.", "Xamarin.CommunityToolkit.Converters." }.Select(n => stubs.GetType(n + local));
            }
            else
            {
                // clr-namespace:Name.Space;assembly=Assembly
                var parts = ns.Substring("clr-namespace:".Length).Split(';');
                var owner = parts.Length > 1 ? Assembly.Load(parts[1].Substring("assembly=".Length)) : assembly;
                candidates = new[] { owner.GetType(parts[0] + "." + local) };
            }
            return candidates.FirstOrDefault(t => t != null) ?? throw new TypeLoadException("No type for " + ns + ":" + local);
        }

        private static PropertyInfo Property(Type type, string name)
        {
            // A name with no matching property throws InvalidOperationException from First, and an
            // unknown type throws TypeLoadException in ResolveType; Xamarin.Forms reports both as
            // a XamlParseException.
            return type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).First(p => p.Name == name);
        }

        private static MethodInfo FindMethod(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var method = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    return method;
                }
            }
            throw new MissingMethodException(type.FullName, name);
        }
    }
}

// Stand-in for Xamarin.Forms' XAML loader: builds a page's elements from its embedded .xaml,
// registers its x:Name elements, wires its event handlers to the page's methods and resolves
// {StaticResource}, {Binding} (with StringFormat and TargetNullValue) and {OnPlatform}.
// Attached layout properties, triggers and properties that only style an element are ignored.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    /// <summary>
    /// Loads the embedded .xaml whose x:Class equals the calling type's full name, then create and
    /// fill walk its elements recursively. Attributes go through setValue, child elements through
    /// setContent, and each DataTemplate item gets its own name scope.
    /// </summary>
    public static class Extensions
    {
        private static readonly XNamespace x = "http://schemas.microsoft.com/winfx/2009/xaml";

        public static T LoadFromXaml<T>(this T view, Type callingType)
        {
            Assembly assembly = callingType.Assembly;
            foreach (string name in assembly.GetManifestResourceNames().Where(T => T.EndsWith(".xaml")))
            {
                using (Stream stream = assembly.GetManifestResourceStream(name))
                {
                    XElement root = XDocument.Load(stream).Root;
                    if ((string)root.Attribute(x + "Class") == callingType.FullName)
                    {
                        fill(view, root, (Element)(object)view, (Element)(object)view);
                        return view;
                    }
                }
            }
            throw new InvalidOperationException("No XAML for " + callingType.FullName);
        }

        /// <summary>An element of the XAML: its handlers are the root's methods, its x:Name goes to the scope.</summary>
        private static object create(XElement element, Element root, Element scope)
        {
            if (element.Name.LocalName == "DataTemplate")
            {
                XElement content = element.Elements().Single();
                return new DataTemplate(() =>
                {
                    Element itemScope = new Element();
                    Element item = (Element)create(content, root, itemScope);
                    foreach (var name in itemScope.Names)
                        item.Names[name.Key] = name.Value;
                    return item;
                });
            }
            Type type = typeof(Element).Assembly.GetType("Xamarin.Forms." + element.Name.LocalName);
            // An unknown element type throws InvalidOperationException in this stub, where
            // Xamarin.Forms raises a XamlParseException.
            if (type == null)
                throw new InvalidOperationException("Unknown XAML element " + element.Name.LocalName);
            object value = Activator.CreateInstance(type);
            if (value is Color color)
                color.Value = element.Value.Trim();
            fill(value, element, root, scope);
            return value;
        }

        private static void fill(object target, XElement element, Element root, Element scope)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                if (attribute.IsNamespaceDeclaration || attribute.Name.Namespace != XNamespace.None || name.Contains('.'))
                {
                    if (attribute.Name == x + "Name")
                        scope.Names[attribute.Value] = target;
                    continue;
                }
                EventInfo handler = target.GetType().GetEvent(name);
                if (handler != null)
                {
                    MethodInfo method = root.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, root, method));
                    continue;
                }
                PropertyInfo property = target.GetType().GetProperty(name);
                // A missing or read-only property is skipped silently here, unlike Xamarin.Forms,
                // which throws a XamlParseException.
                if (property != null && property.CanWrite)
                    setValue(target, property, attribute.Value);
            }

            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                if (name.Contains('.'))
                {
                    PropertyInfo property = target.GetType().GetProperty(name.Substring(name.IndexOf('.') + 1));
                    if (property == null)
                        continue;
                    foreach (XElement value in child.Elements())
                        setContent(target, property, create(value, root, scope));
                }
                else if (target is ResourceDictionary resources)
                    resources[(string)child.Attribute(x + "Key")] = create(child, root, scope);
                else
                    setContent(target, target.GetType().GetProperty(target is Layout ? "Children" : "Content"), create(child, root, scope));
            }
        }

        private static void setContent(object target, PropertyInfo property, object value)
        {
            if (property.GetValue(target) is IList list && !(value is IList))
                list.Add(value);
            else if (property.CanWrite)
                property.SetValue(target, value);
        }

        private static void setValue(object target, PropertyInfo property, string text)
        {
            Match extension = Regex.Match(text, @"^\{(\w+)\s*(.*)\}$");
            if (extension.Success)
            {
                string arguments = extension.Groups[2].Value;
                switch (extension.Groups[1].Value)
                {
                    case "StaticResource":
                        // Only the application's resources are searched and a missing key gives
                        // null; Xamarin.Forms first searches enclosing elements' resources and
                        // throws when no key matches.
                        Application.Current.Resources.TryGetValue(arguments.Trim(), out object resource);
                        if (resource == null || property.PropertyType.IsInstanceOfType(resource))
                            property.SetValue(target, resource);
                        return;
                    case "Binding":
                        // Binding arguments other than the path, StringFormat and TargetNullValue,
                        // such as Mode or Converter, are ignored here, unlike Xamarin.Forms.
                        Binding binding = new Binding() { Path = arguments.Split(',')[0].Trim() };
                        Match format = Regex.Match(arguments, @"StringFormat='([^']*)'");
                        if (format.Success) binding.StringFormat = format.Groups[1].Value;
                        Match nullValue = Regex.Match(arguments, @"TargetNullValue='([^']*)'");
                        if (nullValue.Success) binding.TargetNullValue = nullValue.Groups[1].Value;
                        ((BindableObject)target).Bindings[property.Name] = binding;
                        return;
                    case "OnPlatform":
                        var choices = arguments.Split(',').Select(T => T.Split('=')).ToDictionary(T => T[0].Trim(), T => T[1].Trim());
                        if (!choices.TryGetValue(Xamarin.Essentials.DeviceInfo.Platform.ToString(), out text))
                            choices.TryGetValue("Default", out text);
                        break;
                }
            }

            Type type = property.PropertyType;
            if (type == typeof(string) || type == typeof(object))
                property.SetValue(target, text);
            else if (type == typeof(bool))
                property.SetValue(target, bool.Parse(text));
            else if (type == typeof(double))
                property.SetValue(target, double.Parse(text, System.Globalization.CultureInfo.InvariantCulture));
            else if (type == typeof(ImageSource))
                property.SetValue(target, (ImageSource)text);
            else if (type == typeof(WebViewSource))
                property.SetValue(target, string.IsNullOrEmpty(text) ? null : (WebViewSource)text);
        }
    }
}

// Stand-in for Silverlight's System.Windows on Windows Phone: the application object, the element
// base classes and the page loader. Only the members that the project calls; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        private static readonly XNamespace XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static readonly XNamespace PresentationNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        /* Reads the XAML of a component ("/Assembly;component/Path") from its assembly's resources,
         * creates its elements, registers their x:Name in the component's name scope, sets their
         * text properties and wires their events to the component's methods of the given names. */
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] {";component/"}, StringSplitOptions.None);
            XElement root;
            using (Stream stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
            {
                root = XElement.Load(stream);
            }
            var page = (FrameworkElement)component;
            page.NameScope = new Dictionary<string, FrameworkElement>();
            LoadElement(page, root, page);
        }

        private static void LoadElement(FrameworkElement page, XElement xml, FrameworkElement element)
        {
            element.NameScope = page.NameScope;
            foreach (XAttribute attribute in xml.Attributes())
            {
                if (attribute.Name == XamlNamespace + "Name")
                {
                    element.Name = attribute.Value;
                    page.NameScope[attribute.Value] = element;
                }
                else if (attribute.Name.Namespace == XNamespace.None)
                {
                    PropertyInfo property = element.GetType().GetProperty(attribute.Name.LocalName);
                    if (property != null && (property.PropertyType == typeof(string) || property.PropertyType == typeof(object)))
                    {
                        property.SetValue(element, attribute.Value, null);
                    }
                    EventInfo handlerEvent = element.GetType().GetEvent(attribute.Name.LocalName);
                    if (handlerEvent != null)
                    {
                        handlerEvent.AddEventHandler(element, Delegate.CreateDelegate(handlerEvent.EventHandlerType, page, attribute.Value));
                    }
                }
            }

            // Property elements such as Grid.RowDefinitions, and elements with no stand-in here
            // (shapes), are layout and drawing only: they are skipped.
            foreach (XElement childXml in xml.Elements())
            {
                Type type = typeof(Application).Assembly.GetType("System.Windows.Controls." + childXml.Name.LocalName);
                if (childXml.Name.Namespace != PresentationNamespace || type == null)
                {
                    continue;
                }
                var child = (FrameworkElement)Activator.CreateInstance(type);
                var panel = element as Panel;
                if (panel != null)
                {
                    panel.Children.Add(child);
                }
                else
                {
                    ((UserControl)element).Content = child;
                }
                LoadElement(page, childXml, child);
            }
        }
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        internal Dictionary<string, FrameworkElement> NameScope;

        public string Name { get; set; }

        public object FindName(string name)
        {
            FrameworkElement element = null;
            if (NameScope != null)
            {
                NameScope.TryGetValue(name, out element);
            }
            return element;
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public enum TextAlignment
    {
        Center,
        Left,
        Right,
        Justify
    }
}

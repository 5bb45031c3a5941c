// Stand-in for Silverlight's System.Windows.Controls and Microsoft.Phone.Controls on Windows Phone:
// the controls that the calculator page holds, and the page's base chain. Nothing is drawn.
using System.Collections.Generic;
using System.Windows;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        /* Raised by a touch on the button */
        internal void OnClick()
        {
            if (Click != null)
            {
                Click(this, new RoutedEventArgs());
            }
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }

        public TextAlignment TextAlignment { get; set; }
    }

    public class Panel : FrameworkElement
    {
        private readonly List<UIElement> children = new List<UIElement>();

        public List<UIElement> Children
        {
            get { return children; }
        }
    }

    public class Grid : Panel
    {
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public class Page : UserControl
    {
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : System.Windows.Controls.Page
    {
    }
}

// Stand-in for the phone's touch screen: taps a key of the shown page by its label, and reads
// what the page's text blocks show.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Phone.Controls
{
    public static class Touch
    {
        /* Taps the button labelled so, as a finger would; false when the page shows none */
        public static bool Tap(string label)
        {
            Button button = Elements(Application.Current.RootVisual).OfType<Button>()
                .FirstOrDefault(candidate => label.Equals(candidate.Content));
            if (button == null)
            {
                return false;
            }
            button.OnClick();
            return true;
        }

        /* One line for each text block of the page: its name and its text */
        public static string Screen()
        {
            var screen = new StringBuilder();
            foreach (TextBlock textBlock in Elements(Application.Current.RootVisual).OfType<TextBlock>())
            {
                screen.AppendLine(textBlock.Name + ": " + textBlock.Text);
            }
            return screen.ToString();
        }

        private static IEnumerable<UIElement> Elements(UIElement element)
        {
            yield return element;
            var panel = element as Panel;
            var control = element as UserControl;
            IEnumerable<UIElement> children = panel != null ? panel.Children
                : control != null ? new[] {control.Content} : Enumerable.Empty<UIElement>();
            foreach (UIElement child in children)
            {
                foreach (UIElement descendant in Elements(child))
                {
                    yield return descendant;
                }
            }
        }
    }
}

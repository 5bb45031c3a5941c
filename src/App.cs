using System.Windows;

namespace ScientificCalculator
{
    public class App : Application
    {
        /* The phone creates the application, which shows the calculator page */
        public App()
        {
            RootVisual = new MainPage();
        }
    }
}

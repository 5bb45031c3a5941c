// Stand-in for the phone's XAML compiler output: what it generates from src/MainPage.xaml,
// written by hand. It declares the named elements that the code-behind uses and loads the page.
using System;
using System.Windows;
using System.Windows.Controls;

namespace ScientificCalculator
{
    public partial class MainPage
    {
        internal Grid LayoutRoot;
        internal TextBlock ShiftPressedDisplay;
        internal TextBlock DegreeOrRadianDisplay;
        internal TextBlock MemoryDisplay;
        internal TextBlock SecondaryDisplayBox;
        internal TextBlock PrimaryDisplayBox;
        internal Button ButtonDEGRAD;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("/ScientificCalculator;component/MainPage.xaml", UriKind.Relative));
            LayoutRoot = (Grid)FindName("LayoutRoot");
            ShiftPressedDisplay = (TextBlock)FindName("ShiftPressedDisplay");
            DegreeOrRadianDisplay = (TextBlock)FindName("DegreeOrRadianDisplay");
            MemoryDisplay = (TextBlock)FindName("MemoryDisplay");
            SecondaryDisplayBox = (TextBlock)FindName("SecondaryDisplayBox");
            PrimaryDisplayBox = (TextBlock)FindName("PrimaryDisplayBox");
            ButtonDEGRAD = (Button)FindName("ButtonDEGRAD");
        }
    }
}

// Stand-in for the phone that runs the app: it creates the App, then reads lines of key labels from
// standard input, taps each key, and after each line prints what the screen shows.
using System;
using Microsoft.Phone.Controls;
using ScientificCalculator;

namespace Phone
{
    public static class Program
    {
        public static void Main()
        {
            new App();
            Console.WriteLine(Touch.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                foreach (string label in line.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!Touch.Tap(label))
                    {
                        Console.WriteLine("no key labelled " + label);
                    }
                }
                Console.WriteLine(Touch.Screen());
            }
        }
    }
}

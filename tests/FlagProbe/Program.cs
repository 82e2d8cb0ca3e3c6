using System;
using Lanlavik.Progiciel.Configuration;

namespace Lanlavik.Tests.FlagProbe
{
    /// <summary>
    /// Prints, one per line, what a program reads from its command line at start.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            Console.WriteLine(CommandLineHelper.GetValueFlag("Mode", "none"));
            Console.WriteLine(CommandLineHelper.GetBooleanFlag("Debug", false));
            Console.WriteLine(new StartupTaskSection().Token);
        }
    }
}

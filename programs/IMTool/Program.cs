using System;
using Lanlavik.Zenrolin.Common;

namespace Lanlavik.Zenrolin.Tool
{
    /// <summary>
    /// Start of the IM maintenance tool: the IM application (its start registers the plug-ins found beside the
    /// library, then shows the main window).
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            new IMApplication().Run();
        }
    }
}

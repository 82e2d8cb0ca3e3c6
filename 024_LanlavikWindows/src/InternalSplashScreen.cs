using System;
using System.Reflection;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Shows the start image of the application: hands on to WPF's own splash screen, which reads the image from the
    /// manifest resources of the given assembly.
    /// </summary>
    internal class InternalSplashScreen
    {
        private readonly System.Windows.SplashScreen _splashScreen;

        public InternalSplashScreen(Assembly resourceAssembly, string resourceName)
        {
            _splashScreen = new System.Windows.SplashScreen(resourceAssembly, resourceName);
        }

        /// <summary>
        /// Shows the image; with <paramref name="autoClose"/>, it closes when the main window first shows.
        /// </summary>
        public void Show(bool autoClose)
        {
            _splashScreen.Show(autoClose);
        }

        /// <summary>
        /// Fades the image out over <paramref name="fadeoutDuration"/>.
        /// </summary>
        public void Close(TimeSpan fadeoutDuration)
        {
            _splashScreen.Close(fadeoutDuration);
        }
    }
}

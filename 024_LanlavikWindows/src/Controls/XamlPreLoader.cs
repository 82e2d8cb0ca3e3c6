using System;
using System.Windows;
using System.Windows.Threading;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// The XamlPreLoader used to preload WPF control library assemblies
	/// </summary>
    public class XamlPreLoader
    {
        /// <summary>
        /// Preloads control assembliies
        /// </summary>
        public static void Load()
        {
            // This runs at ApplicationIdle so that creating the window does not delay startup
            // work. Creating and closing the window loads the control assemblies and their XAML.
            ApplicationBase.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                ControlsPreLoader controlFwkLibrary = new ControlsPreLoader();
                controlFwkLibrary.Title = "PreLoader";
                controlFwkLibrary.Close();
            }), DispatcherPriority.ApplicationIdle);
         }
    }
}

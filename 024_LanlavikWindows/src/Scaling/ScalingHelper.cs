using System;
using System.Windows;
using System.Windows.Media;

namespace Lanlavik.Windows.Scaling
{
    /// <summary>
    /// The zoom of the application's windows. <see cref="ScaleFactor"/> is the user's zoom in percent,
    /// <see cref="StartupScaleFactor"/> the ratio fixed at start for the screen; their product
    /// (<see cref="TotalScaleFactor"/>) is applied as a layout transform to the main window and to the dialogs marked
    /// as scaled. An element can be kept at its natural size (<see cref="DisableScaling"/>).
    /// </summary>
    public static class ScalingHelper
    {
        public const double DefaultScaleFactor = 100d;

        internal static double _scaleFactor = DefaultScaleFactor;
        internal static double _startupScaleFactor = 1d;

        public static readonly DependencyProperty IsModalScaledProperty = DependencyProperty.RegisterAttached(
            "IsModalScaled", typeof(bool), typeof(ScalingHelper), new PropertyMetadata(false));

        private static readonly DependencyProperty IsScalingDisabledProperty = DependencyProperty.RegisterAttached(
            "IsScalingDisabled", typeof(bool), typeof(ScalingHelper), new PropertyMetadata(false));

        /// <summary>True once <see cref="Initialize"/> ran.</summary>
        public static bool IsInitialized { get; private set; }

        /// <summary>The user's zoom in percent (100: none); a change rescales the open windows once initialized.</summary>
        public static double ScaleFactor
        {
            get { return _scaleFactor; }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                _scaleFactor = value;
                if (IsInitialized)
                {
                    ScaleAllWindows();
                }
            }
        }

        /// <summary>The ratio fixed at start (1: none).</summary>
        public static double StartupScaleFactor
        {
            get { return _startupScaleFactor; }
        }

        /// <summary>The ratio applied to the windows.</summary>
        public static double TotalScaleFactor
        {
            get { return _scaleFactor / 100d * _startupScaleFactor; }
        }

        public static bool GetIsModalScaled(DependencyObject element)
        {
            return (bool)element.GetValue(IsModalScaledProperty);
        }

        public static void SetIsModalScaled(DependencyObject element, bool value)
        {
            element.SetValue(IsModalScaledProperty, value);
        }

        /// <summary>
        /// Starts the scaling: no startup ratio, and the open windows take the current zoom.
        /// </summary>
        public static void Initialize()
        {
            _startupScaleFactor = 1d;
            IsInitialized = true;
            ScaleAllWindows();
        }

        /// <summary>
        /// Applies the zoom to the main window and to every dialog marked as scaled.
        /// </summary>
        public static void ScaleAllWindows()
        {
            if (Application.Current == null)
            {
                return;
            }
            foreach (Window window in Application.Current.Windows)
            {
                if (window == Application.Current.MainWindow || GetIsModalScaled(window))
                {
                    Scale(window);
                }
            }
        }

        /// <summary>
        /// Applies the zoom to the content of <paramref name="window"/>.
        /// </summary>
        public static void Scale(Window window)
        {
            var content = window == null ? null : window.Content as FrameworkElement;
            if (content != null && !(bool)content.GetValue(IsScalingDisabledProperty))
            {
                double total = TotalScaleFactor;
                content.LayoutTransform = total == 1d ? Transform.Identity : new ScaleTransform(total, total);
            }
        }

        /// <summary>
        /// Makes the main window show the screen as it would look at <paramref name="targetWidth"/> x
        /// <paramref name="targetHeight"/>: the window takes that size in the current screen's units and the startup
        /// ratio shrinks the content by as much.
        /// </summary>
        public static void ScaleMainWindowToTargetResolution(double targetWidth, double targetHeight)
        {
            Window mainWindow = Application.Current == null ? null : Application.Current.MainWindow;
            if (mainWindow == null || targetWidth <= 0 || targetHeight <= 0)
            {
                return;
            }
            double ratio = Math.Min(SystemParameters.PrimaryScreenWidth / targetWidth, SystemParameters.PrimaryScreenHeight / targetHeight);
            mainWindow.WindowState = WindowState.Normal;
            mainWindow.Width = targetWidth * ratio;
            mainWindow.Height = targetHeight * ratio;
            mainWindow.Left = 0;
            mainWindow.Top = 0;
            _startupScaleFactor = ratio;
            ScaleAllWindows();
        }

        /// <summary>
        /// Keeps <paramref name="element"/> at its natural size inside a zoomed window.
        /// </summary>
        public static void DisableScaling(FrameworkElement element)
        {
            if (element != null)
            {
                element.SetValue(IsScalingDisabledProperty, true);
                double total = TotalScaleFactor;
                element.LayoutTransform = total == 1d ? Transform.Identity : new ScaleTransform(1d / total, 1d / total);
            }
        }

        /// <summary>
        /// Lets <paramref name="element"/> follow the zoom of its window again.
        /// </summary>
        public static void EnableScaling(FrameworkElement element)
        {
            if (element != null)
            {
                element.ClearValue(IsScalingDisabledProperty);
                element.LayoutTransform = Transform.Identity;
            }
        }

        /// <summary>
        /// A zoomed dialog never gets larger than the work area, and opens centred on the screen unless placed.
        /// </summary>
        public static void DefineDialogWindowMaxSizeAndDefaultLocation(Window window)
        {
            if (window == null)
            {
                return;
            }
            Rect workArea = SystemParameters.WorkArea;
            window.MaxWidth = workArea.Width;
            window.MaxHeight = workArea.Height;
            if (double.IsNaN(window.Left) || double.IsNaN(window.Top))
            {
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
        }
    }
}

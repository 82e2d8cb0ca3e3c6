using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lanlavik.Windows.Scaling;

namespace Lanlavik.Windows.Host
{
    /// <summary>
    /// Form of the scaling options: the zoom (in percent) of the application's windows, applied as it is moved.
    /// </summary>
    public class ScreenSizeUserControl : UIFormBase
    {
        private static ScreenSizeUserControl _instance;

        private readonly Slider _scaleFactorSlider = new Slider
        {
            Minimum = 50,
            Maximum = 200,
            TickFrequency = 10,
            IsSnapToTickEnabled = true,
            TickPlacement = TickPlacement.BottomRight,
            AutoToolTipPlacement = AutoToolTipPlacement.TopLeft
        };

        private ScreenSizeUserControl()
        {
            Content = _scaleFactorSlider;
            // The zoom may have been changed elsewhere (settings reset) since the form was last shown.
            Loaded += (sender, e) => _scaleFactorSlider.Value = ScalingHelper.ScaleFactor;
            _scaleFactorSlider.ValueChanged += (sender, e) => ScalingHelper.ScaleFactor = e.NewValue;
        }

        /// <summary>The one instance of the form, created on first use.</summary>
        public static ScreenSizeUserControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ScreenSizeUserControl();
                }
                return _instance;
            }
        }
    }
}

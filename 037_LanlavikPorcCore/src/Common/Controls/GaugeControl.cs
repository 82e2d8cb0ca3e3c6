/*
 * Shows a decimal on a nine-position scale. Setting Value fires Value_PropertyChanged, which maps
 * the value through ConvertValueToColumn to a column index from 0 to 8 and stores it in
 * ValueColumn. The nine static ColorColumn brushes read integer colours from application
 * resources, one per column.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lanlavik.Porc.Core.Common.Controls
{
    /// <summary>
    /// Custom control pour gauge logarithmique
    /// 8 colonnes sur une échelle de -128 à + 128
    /// </summary>
    public class GaugeControl : Control
    {
        public int ValueColumn
        {
            get { return (int)GetValue(ValueColumnProperty); }
            set { SetValue(ValueColumnProperty, value); }
        }

        public decimal Value
        {
            get { return (decimal)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Runs on every change of Value, as registered in ValueProperty's metadata. It does not
        /// run for the initial default, so ValueColumn keeps its own default of 4. That matches
        /// ConvertValueToColumn(0) = 4.
        /// </summary>
        private static void Value_PropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var gaugeControl = (GaugeControl)obj;
            gaugeControl.ValueColumn = ConvertValueToColumn(gaugeControl.Value);
        }

        /// <summary>
        /// Retourne le n° de colonne de valeur correspondant à la valeur (entre -128 et 128)
        /// </summary>
        public static int ConvertValueToColumn(decimal value)
        {
            // The thresholds are symmetric: ±0.25, ±0.52, ±0.84 and ±1.28. Below zero a band
            // includes its lower bound, above zero it includes its upper bound, and column 4
            // includes both ±0.25. For example, -1.28 gives 1, -0.52 gives 3, 0.52 gives 5, 1.28
            // gives 7 and 1.281 gives 8.
            if (value < -1.28M)
            {
                return 0;
            }
            if (value >= -1.28M && value < -0.84M)
            {
                return 1;
            }
            if (value >= -0.84M && value < -0.52M)
            {
                return 2;
            }
            if (value >= -0.52M && value < -0.25M)
            {
                return 3;
            }
            if (value >= -0.25M && value <= 0.25M)
            {
                return 4;
            }
            if (value > 0.25M && value <= 0.52M)
            {
                return 5;
            }
            if (value > 0.52M && value <= 0.84M)
            {
                return 6;
            }
            if (value > 0.84M && value <= 1.28M)
            {
                return 7;
            }
            
            // Reached only for values above 1.28.
            return 8;
        }

        /// <summary>
        /// Each access reads the resource again and builds a new SolidColorBrush.
        /// </summary>
        public static Brush ColorColumn0 { get { return GetColorBrushFromResources("Core.Common.Controls.GaugeControl.ColorColumn0"); } }
        public static Brush ColorColumn1 { get { return GetColorBrushFromResources("Core.Common.Controls.GaugeControl.ColorColumn1"); } }
        public static Brush ColorColumn2 { get { return GetColorBrushFromResources("Core.Common.Controls.GaugeControl.ColorColumn2"); } }
        public static Brush ColorColumn3 { get { return GetColorBrushFromResources("Core.Common.Controls.GaugeControl.ColorColumn3"); } }
        public static Brush ColorColumn4 { get { return GetColorBrushFromResources("Core.Common.Controls.GaugeControl.ColorColumn4"); } }
        public static Brush ColorColumn5 { get { return GetColorBrushFromResources("Core.Common.Controls.GaugeControl.ColorColumn5"); } }
        public static Brush ColorColumn6 { get { return GetColorBrushFromResources("Core.Common.Controls.GaugeControl.ColorColumn6"); } }
        public static Brush ColorColumn7 { get { return GetColorBrushFromResources("Core.Common.Controls.GaugeControl.ColorColumn7"); } }
        public static Brush ColorColumn8 { get { return GetColorBrushFromResources("Core.Common.Controls.GaugeControl.ColorColumn8"); } }

        private static Brush GetColorBrushFromResources(string resourceId)
        {
            // The resource integer is read as 0xRRGGBB. On little-endian machines, BitConverter
            // puts the lowest byte first, so color[2] is red, color[1] is green and color[0] is
            // blue; the top byte is ignored. For example, 0x00FF8000 gives R=255, G=128, B=0.
            // FromRgb makes the brush fully opaque.
            Byte[] color = BitConverter.GetBytes(ApplicationResources.Instance.GetInteger(resourceId));
            return new SolidColorBrush(Color.FromRgb(color[2], color[1], color[0]));
        }

        /// <summary>
        /// Defaults to 4, the centre column for a zero value.
        /// </summary>
        public static readonly DependencyProperty ValueColumnProperty =
            DependencyProperty.Register("ValueColumn", typeof(int), typeof(GaugeControl), new UIPropertyMetadata(4));

        /// <summary>
        /// Defaults to 0. The registered callback keeps ValueColumn in step with Value.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(decimal), typeof(GaugeControl), new UIPropertyMetadata(0.0M, Value_PropertyChanged));
    }
}

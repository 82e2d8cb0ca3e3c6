using System.Windows.Media;

using Lanlavik.Windows;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Common.Input
{
    /// <summary>
    /// The display modes of the Porc result forms: a grid of the results or their charts. Built
    /// once, on first access, as the base display modes are.
    /// </summary>
    public static class PODisplayDataModesAvailables
    {
        /// <summary>
        /// The results shown as a grid.
        /// </summary>
        public static readonly DisplayDataMode Grid = new DisplayDataMode("Grid",
            FindIcon("IconeTableau"), "//Ribbon.DisplayDataModeGrid", "//Ribbon.DisplayDataModeGridTooltip", null, ResourcesSource.Framework);

        /// <summary>
        /// The results shown as charts.
        /// </summary>
        public static readonly DisplayDataMode Chart = new DisplayDataMode("Chart",
            FindIcon("IconeGraphique"), "//Ribbon.DisplayDataModeChart", "//Ribbon.DisplayDataModeChartTooltip", null, ResourcesSource.Framework);

        private static ImageSource FindIcon(string key)
        {
            return ApplicationBase.Current == null ? null : ApplicationBase.Current.Resources[key] as ImageSource;
        }
    }
}

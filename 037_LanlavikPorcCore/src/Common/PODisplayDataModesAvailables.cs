using System.Windows.Media;

using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core
{
    /// <summary>
    /// The display modes of the PO result forms: their data as a grid or as charts. Built once, at the start of the
    /// application (the display mode toolbar builds its buttons from the modes known when it is made).
    /// </summary>
    public static class PODisplayDataModesAvailables
    {
        private static bool _isRegistred;

        /// <summary>The data shown in a grid.</summary>
        public static DisplayDataMode Grid;

        /// <summary>The data shown in charts.</summary>
        public static DisplayDataMode Chart;

        static PODisplayDataModesAvailables()
        {
            Initialize();
        }

        /// <summary>
        /// Builds the two modes once; their icons are the application's resources.
        /// </summary>
        public static void Initialize()
        {
            if (!_isRegistred)
            {
                var resources = Lanlavik.Windows.ApplicationBase.Current == null ? null : Lanlavik.Windows.ApplicationBase.Current.Resources;
                Grid = new DisplayDataMode("Grid",
                                           resources == null ? null : resources["IconeTableau"] as ImageSource,
                                           "//Ribbon.DisplayDataModeGrid",
                                           "//Ribbon.DisplayDataModeGridTooltip",
                                           null, Lanlavik.Windows.ResourcesSource.Framework);
                Chart = new DisplayDataMode("Chart",
                                            resources == null ? null : resources["IconeGraphique"] as ImageSource,
                                            "//Ribbon.DisplayDataModeChart",
                                            "//Ribbon.DisplayDataModeChartTooltip",
                                            null, Lanlavik.Windows.ResourcesSource.Framework);
                _isRegistred = true;
            }
        }
    }
}

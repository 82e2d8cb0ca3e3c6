using System.Windows;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Default sizes and delays shared by the controls of the framework.
    /// </summary>
    public static class ExtendedConst
    {
        /// <summary>Height of a one-line input control (text box, date picker, lookup).</summary>
        public const double DefaultHeightLine = 22d;

        /// <summary>Height of a row of a grid or of a drop-down list.</summary>
        public const double DefaultGridHeightLine = 20d;

        /// <summary>Step of the increment/decrement of a numeric value.</summary>
        public const double DefaultIncrementStep = 1d;

        /// <summary>Whether a list inserts its new items where they are added, sorting them only later.</summary>
        public const bool DefaultCanDeferredIndexing = true;

        /// <summary>Delay (ms) before the tooltip of a grid cell shows.</summary>
        public const int ToolTipInitialShowDelay = 400;

        /// <summary>Delay (ms) before the tooltip of a cell being edited shows, longer so as not to hide the input.</summary>
        public const int ToolTipInitialShowDelayCellEditing = 1500;

        /// <summary>Width of a vertical scroll bar.</summary>
        public static readonly double ScrollBarVerticalWidth = SystemParameters.VerticalScrollBarWidth;
    }
}

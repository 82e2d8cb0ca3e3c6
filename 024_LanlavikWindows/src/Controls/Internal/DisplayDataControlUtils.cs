/*
 * Looks up the named row and column definitions in a DisplayDataControl's applied template. It
 * also sets minimum sizes on rows and columns from whether the containers they hold are shown.
 * Each Find method passes one fixed part name to FindPart. The Configure methods choose between a
 * header minimum, the container's own minimum, or zero.
 */
namespace Lanlavik.Windows.Controls.Internal
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Finds the rows and columns of a DisplayDataControl's layout template (named PART_ like its containers) and sets
    /// their minimum sizes from the containers they hold.
    /// </summary>
    internal static class DisplayDataControlUtils
    {
        /// <summary>
        /// Null when the template lacks PART_FilterRow or that part is not an
        /// ExtendedRowDefinition; the other Find methods behave the same way.
        /// </summary>
        public static ExtendedRowDefinition FindFilterRow(this DisplayDataControl displayControl)
        {
            return FindPart<ExtendedRowDefinition>(displayControl, "PART_FilterRow");
        }

        public static ExtendedRowDefinition FindMasterRow(this DisplayDataControl displayControl)
        {
            return FindPart<ExtendedRowDefinition>(displayControl, "PART_MasterRow");
        }

        public static ExtendedRowDefinition FindSlaveRow(this DisplayDataControl displayControl)
        {
            return FindPart<ExtendedRowDefinition>(displayControl, "PART_SlaveRow");
        }

        public static ExtendedRowDefinition FindFilterSplitterRow(this DisplayDataControl displayControl)
        {
            return FindPart<ExtendedRowDefinition>(displayControl, "PART_FilterGridSplitterRow");
        }

        public static ExtendedRowDefinition FindSlaveSplitterRow(this DisplayDataControl displayControl)
        {
            return FindPart<ExtendedRowDefinition>(displayControl, "PART_SlaveGridSplitterRow");
        }

        public static ExtendedColumnDefinition FindFilterColumn(this DisplayDataControl displayControl)
        {
            return FindPart<ExtendedColumnDefinition>(displayControl, "PART_FilterColumn");
        }

        public static ExtendedColumnDefinition FindMasterColumn(this DisplayDataControl displayControl)
        {
            return FindPart<ExtendedColumnDefinition>(displayControl, "PART_MasterColumn");
        }

        public static ExtendedColumnDefinition FindSlaveColumn(this DisplayDataControl displayControl)
        {
            return FindPart<ExtendedColumnDefinition>(displayControl, "PART_SlaveColumn");
        }

        public static ExtendedColumnDefinition FindFilterSplitterColumn(this DisplayDataControl displayControl)
        {
            return FindPart<ExtendedColumnDefinition>(displayControl, "PART_FilterGridSplitterColumn");
        }

        public static ExtendedColumnDefinition FindSlaveSplitterColumn(this DisplayDataControl displayControl)
        {
            return FindPart<ExtendedColumnDefinition>(displayControl, "PART_SlaveGridSplitterColumn");
        }

        /// <summary>
        /// A shown expander keeps at least its header: the row cannot be dragged below it.
        /// </summary>
        public static void ConfigureMinHeightForExpander(ContentControl container, Visibility visibility, RowDefinition row, double minHeaderSize)
        {
            // A null row is ignored, so the result of a failed Find can be passed straight in.
            if (row != null)
            {
                // A hidden or missing container gives 0, which lets the row shrink fully; a shown
                // one gives exactly minHeaderSize, whatever the content's own minimum is.
                row.MinHeight = IsShown(container, visibility) ? minHeaderSize : 0;
            }
        }

        /// <summary>
        /// A shown container keeps at least its own minimum height, and never less than a header.
        /// </summary>
        public static void ConfigureMinHeightForContainer(ContentControl container, Visibility visibility, RowDefinition row, double minHeaderSize)
        {
            if (row != null)
            {
                // Example: a minHeaderSize of 25 with a container MinHeight of 120 gives 120; with
                // a MinHeight of 0 it gives 25.
                row.MinHeight = IsShown(container, visibility) ? Math.Max(minHeaderSize, container.MinHeight) : 0;
            }
        }

        /// <summary>
        /// Width counterpart of ConfigureMinHeightForExpander: a shown container holds the column
        /// at no less than minHeaderSize, and anything else releases it to 0.
        /// </summary>
        public static void ConfigureMinWidthForExpander(ContentControl container, Visibility visibility, ColumnDefinition column, double minHeaderSize)
        {
            if (column != null)
            {
                column.MinWidth = IsShown(container, visibility) ? minHeaderSize : 0;
            }
        }

        /// <summary>
        /// Width counterpart of ConfigureMinHeightForContainer, taking the larger of minHeaderSize
        /// and the container's MinWidth.
        /// </summary>
        public static void ConfigureMinWidthForContainer(ContentControl container, Visibility visibility, ColumnDefinition column, double minHeaderSize)
        {
            if (column != null)
            {
                column.MinWidth = IsShown(container, visibility) ? Math.Max(minHeaderSize, container.MinWidth) : 0;
            }
        }

        private static bool IsShown(ContentControl container, Visibility visibility)
        {
            // Only Visible counts as shown; Hidden and Collapsed both give a zero minimum, as does
            // a null container.
            return container != null && visibility == Visibility.Visible;
        }

        private static T FindPart<T>(DisplayDataControl displayControl, string name) where T : class
        {
            if (displayControl == null)
            {
                // A null control throws, while a control without a template only yields null.
                throw new ArgumentNullException("displayControl");
            }
            // FindName resolves the name inside the template instance applied to displayControl;
            // the as cast turns a part of another type into null.
            return displayControl.Template == null ? null : displayControl.Template.FindName(name, displayControl) as T;
        }
    }
}

/*
 * Lays out children in a grid of fixed-width columns and auto-height rows. Each TableRow lists its
 * elements in column order, and those elements sit directly in the panel's Children.
 * MeasureOverride walks rows and columns in step: it fills in missing widths from the column
 * widths, records each visible row's tallest child in the row's height field, and sums column
 * widths and row heights. ArrangeOverride repeats the same walk and uses those stored heights to
 * place each element, with half-margins on each side and the element's or column's alignment. A
 * red Path child draws cell borders while DebugMode is on, and the inherited dev-mode property
 * switches DebugMode.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Data.Internal;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;


namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Rows and columns are created lazily, and layout reads the backing fields directly, so an
    /// unused panel measures to a width and height of zero.
    /// </summary>
    public class TablePanel : Panel
    {

        #region TableColumnDefinitions

        /// <summary>
        /// Created lazily by the getter; the layout overrides read this field directly, and while it
        /// is null their row loops place no child.
        /// </summary>
        private TableColumnDefinitionCollection _columnDefinitions;

        /// <summary>
        /// Content serialization makes designers write the columns as child items instead of
        /// replacing the collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableColumnDefinitionCollection TableColumnDefinitions
        {
            get
            {
                if (_columnDefinitions == null)
                {
                    _columnDefinitions = new TableColumnDefinitionCollection(this);
                }
                return _columnDefinitions;
            }
        }

        #endregion

        #region ColSpan

        /// <summary>
        /// A span of 0 (the default) or 1 both mean a single column, because the span loops in
        /// layout start counting at 1. A span of 3 starting at index 2 of a four-column table is
        /// cut to indexes 2 and 3.
        /// </summary>
        public static readonly DependencyProperty ColSpanProperty =
            DependencyProperty.RegisterAttached("ColSpan", typeof(Int32), typeof(TablePanel), new UIPropertyMetadata(0));

        #endregion

        #region iWidth

        internal static readonly DependencyProperty iWidthProperty =
            DependencyProperty.RegisterAttached("iWidth", typeof(Boolean), typeof(TablePanel), new FrameworkPropertyMetadata(false));

        #endregion

        #region iHAlign

        internal static readonly DependencyProperty iHAlignProperty =
            DependencyProperty.RegisterAttached("iHAlign", typeof(Boolean), typeof(TablePanel), new FrameworkPropertyMetadata(false));

        #endregion

        #region iVAlign

        internal static readonly DependencyProperty iVAlignProperty =
            DependencyProperty.RegisterAttached("iVAlign", typeof(Boolean), typeof(TablePanel), new FrameworkPropertyMetadata(false));

        #endregion

        #region TableRows

        /// <summary>
        /// Backing list of rows, created by the TableRows getter; both layout passes skip rows
        /// entirely while it is null.
        /// </summary>
        private TableRowCollection _rows;

        /// <summary>
        /// Adding a row through this collection sets the row's Owner, which moves the row's
        /// elements into this panel's Children.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableRowCollection TableRows
        {
            get
            {
                if (_rows == null)
                {
                    _rows = new TableRowCollection(this);
                }
                return _rows;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The debug Path is the first child, added before any row elements, and it stays in
        /// Children with no Data until DebugMode is on.
        /// </summary>
        public TablePanel()
        {
            myPath = new System.Windows.Shapes.Path();    // Draw lines for debugging
            Children.Add(myPath);

            geoGroup = new GeometryGroup();

            myPath.Stroke = System.Windows.Media.Brushes.Red;
            myPath.StrokeThickness = 1;

            // finalRect1 is reused by every arrange pass to stretch the Path over the whole panel.
            finalRect1 = new Rect();
            finalRect1.Location = new Point(0, 0);
        }
        #endregion

        #region DependencyProperty : VerticalMargin

        /// <summary>
        /// Vertical gap between rows: ArrangeOverride puts half above and half below each visible
        /// row, so the default 4 gives 2 units on each side.
        /// </summary>
        public static readonly DependencyProperty VerticalMarginProperty =
            DependencyProperty.Register("VerticalMargin", typeof(double), typeof(TablePanel),
                new UIPropertyMetadata(4.0));

        public double VerticalMargin
        {
            get { return (double)GetValue(VerticalMarginProperty); }
            set { SetValue(VerticalMarginProperty, value); }
        }

        /// <summary>
        /// Top offset given to CheckBox, TextBlock and RadioButton cells aligned to the top;
        /// MeasureOverride adds a matching literal 3 to their height so the offset stays inside the
        /// row.
        /// </summary>
        internal const Int32 _labelVerticalMargin = 3;

        #endregion

        #region DependencyProperty : HorizontalMargin

        /// <summary>
        /// Horizontal gap between cells: each cell is inset by half of it on both sides of its
        /// column span, so the element gets the span width minus the full margin.
        /// </summary>
        public static readonly DependencyProperty HorizontalMarginProperty =
            DependencyProperty.Register("HorizontalMargin", typeof(double), typeof(TablePanel),
                new UIPropertyMetadata(4.0));

        public double HorizontalMargin
        {
            get { return (double)GetValue(HorizontalMarginProperty); }
            set { SetValue(HorizontalMarginProperty, value); }
        }

        #endregion

        #region DesignModePropertyChanged

        /// <summary>
        /// Copies the inherited dev-mode flag into DebugMode. InvalidateVisual forces a new layout
        /// pass, so ArrangeOverride then rebuilds the debug lines or drops them.
        /// </summary>
        private static void IsDevModePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var panel = sender as TablePanel;
            if (panel != null)
            {
                panel.DebugMode = (bool)e.NewValue;
                panel.InvalidateVisual();
            }
        }

        #endregion

        #region ColSpanUtils

        /// <summary>
        /// Layout calls this once per span step for each cell, so any value below 2 keeps the cell
        /// in one column.
        /// </summary>
        [AttachedPropertyBrowsableForChildren]
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public static int GetColSpan(UIElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            return (int)element.GetValue(ColSpanProperty);
        }

        /// <summary>
        /// The value is not range-checked; only the number of columns left to the right of the cell
        /// limits it.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public static void SetColSpan(UIElement element, int value)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            element.SetValue(ColSpanProperty, value);
        }

        #endregion

        #region Measure Override

        /// <summary>
        /// Measures each child against the full availableSize, but the returned size ignores that
        /// size: width is the sum of column widths and height is the stacked row heights plus
        /// margins. For each visible row, each loop step takes one child and at least one column,
        /// so the loop stops when either children or columns run out.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            string exceptionMessage = null;
            double height = 0;
            #region Rows

            if (_rows != null)
            {
                for (int i = 0; i < _rows.Count; i++)
                {
                    // Hidden rows are measured like visible ones and keep their space. Collapsed
                    // rows add no height and keep their previously stored height.
                    if (TableRows[i].Visibility != Visibility.Collapsed)
                    {
                        double maxHeight = 0;
                        int currentColTableRow = 0;
                        int currentColTablePanel = 0;
                        int nbChildren = TableRows[i].Count;

                        // With no columns the loop never runs, and the row adds only its lower
                        // half-margin with a stored height of 0.
                        while (currentColTableRow < nbChildren && _columnDefinitions != null &&
                            currentColTablePanel < _columnDefinitions.Count())
                        {
                            //Extract control design size
                            UIElement child = TableRows[i][currentColTableRow];
                            var currentFrameworkElement = child as FrameworkElement;
                            // Only elements with automatic (NaN) Width are sized here. After this
                            // assignment Width is a number, so later passes leave it as set.
                            if (currentFrameworkElement != null && double.IsNaN(currentFrameworkElement.Width))
                            {
                                currentFrameworkElement.Width = TableColumnDefinition.GetWidth(_columnDefinitions[currentColTablePanel]);
                                // A span past the last column stops at the last column.
                                for (int j = 1; j < GetColSpan(child) && currentColTablePanel + j < _columnDefinitions.Count; j++)
                                {
                                    currentFrameworkElement.Width += TableColumnDefinition.GetWidth(_columnDefinitions[currentColTablePanel + j]);
                                }

                                // Example: columns of 100 and 50 with ColSpan 2 and margin 4 give
                                // 150, then 146. A total below the margin is kept as it is, so it
                                // never goes negative.
                                if (currentFrameworkElement.Width >= HorizontalMargin)
                                {
                                    currentFrameworkElement.Width -= HorizontalMargin;
                                }
                            }

                            //Extract control SpanCount
                            for (int s = 1; s < GetColSpan(child) && currentColTablePanel + 1 < _columnDefinitions.Count; s++)
                            {
                                currentColTablePanel++;
                            }

                            // Perform base class logic but actually only need to measure
                            child.Measure(availableSize);
                            Size sz = child.DesiredSize;

                            var checkBox = child as CheckBox;
                            var textBlock = child as TextBlock;
                            var ratioBtn = child as RadioButton;

                            // Label-like controls get 3 extra units so the top offset applied in
                            // ArrangeOverride fits within the row height.
                            if (checkBox != null || textBlock != null || ratioBtn != null)
                            {
                                VerticalAlignment verticalAlignment =
                                    TableColumnDefinition.GetVerticalAlignment(_columnDefinitions[currentColTablePanel]);
                                sz.Height += 3;
                            }

                            // The upper half-margin is added once per row, on its first child.
                            if (currentColTableRow == 0)
                            {
                                height += VerticalMargin / 2.0;
                            }

                            maxHeight = System.Math.Max(maxHeight, sz.Height);

                            currentColTableRow++;
                            currentColTablePanel++;
                            // More children remain but the columns are used up. The row index is
                            // recorded, and the loop then ends on its own condition, so the rest
                            // of the row is not measured.
                            if (currentColTableRow < nbChildren && currentColTablePanel >=
                                _columnDefinitions.Count())
                            {
                                // no more way to accomodate components
                                exceptionMessage += "- TableRow " + i + "\r\n";
                            }
                        }

                        // store max row height back in row for use in arrange
                        TableRows[i].height = maxHeight;
                        // A row's total is its tallest cell plus both half-margins. For example,
                        // cells of 20 and 23 with margin 4 give 2 + 23 + 2 = 27.
                        height += maxHeight;
                        height += VerticalMargin / 2.0;
                    }
                }
            }

            #endregion

            #region Columns

            // Width comes only from the column definitions, for example 100 + 50 + 80 = 230,
            // whatever size the children want.
            double width = 0;
            if (_columnDefinitions != null)
            {
                for (int i = 0; i < _columnDefinitions.Count; i++)
                {
                    width += TableColumnDefinition.GetWidth(_columnDefinitions[i]);
                }
            }
            #endregion

            // The warning is shown only outside design mode and only when at least one row ran out
            // of columns. It comes up on each measure pass that finds such a row.
            if (!DesignModeHelper.IsInDesignMode && !String.IsNullOrEmpty(exceptionMessage))
            {
                DialogBox.WarningDispatched(
                    "Some Components couldn't be showned in TablePanel because there 's not enough TableColumns \r\n" +
                    exceptionMessage);
            }
            return new Size(width, height);
        }

        #endregion

        #region Arrange Override

        /// <summary>
        /// Debug geometry is rebuilt on every arrange pass: one vertical line at each cell's right
        /// boundary and one horizontal line under each visible row.
        /// </summary>
        GeometryGroup geoGroup = null;
        Rect finalRect1;
        System.Windows.Shapes.Path myPath;

        /// <summary>
        /// Places children with the same row and column walk as MeasureOverride and relies on the
        /// row heights stored there. It returns finalSize unchanged.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            geoGroup.Children.Clear();            // clear lines that's used for debuging (red verticals lines between all components)
            double maxWidthComponent = 0;
            double vOffset = 0;
            if (_rows != null)
            {
                for (int i = 0; i < _rows.Count; i++)
                {
                    int j = 0;
                    int count = TableRows[i].Count;

                    // apply access rights on the TableRow now because it needs to have its Owner property set
                    if (FunctionManager.GetMustRaiseFunctionWhenRendered(TableRows[i]) &&
                        !TableRows[i].IsDefaultValue(FunctionManager.FunctionProperty))
                    {
                        // the row is the focused component, raise the rights
                        FunctionManager.RefreshComponent(TableRows[i]);

                        // apply access rights on the potential children
                        for (int l = 0; l < count; l++)
                        {
                            DependencyObject child = TableRows[i][l];
                            // Children with their own local FunctionProperty value are left alone;
                            // all the others are refreshed.
                            if (child != null && child.ReadLocalValue(FunctionManager.FunctionProperty) == DependencyProperty.UnsetValue)
                            {
                                FunctionManager.RefreshComponent(child);
                            }
                        }

                        // Clearing the flag means the refresh runs once per request, not on every
                        // arrange pass.
                        FunctionManager.SetMustRaiseFunctionWhenRendered(TableRows[i], false);
                    }

                    // Collapsed rows arrange every child, including those past the last column,
                    // into an empty rect at the origin, and they add no vertical offset.
                    if (TableRows[i].Visibility == Visibility.Collapsed)
                    {
                        while (j < count)
                        {
                            UIElement element = TableRows[i][j];
                            var rect = new Rect();
                            rect.Location = new Point(0, 0);
                            rect.Width = 0;
                            rect.Height = 0;
                            element.Arrange(rect);

                            j++;
                        }
                    }
                    else
                    {
                        // hOffset is the running x position and k is the column cursor; k moves
                        // ahead of j when a cell spans several columns.
                        double hOffset = 0;
                        int k = 0;
                        vOffset += VerticalMargin / 2.0;
                        while (j < count && _columnDefinitions != null && k < _columnDefinitions.Count())
                        {
                            double top = 0;
                            UIElement child = TableRows[i][j];
                            var currentFrameworkElement = child as FrameworkElement;

                            Size size = new Size();
                            // Cell width is the sum of the spanned column widths, and height is
                            // the child's desired height unless Stretch changes it below.
                            size.Width = TableColumnDefinition.GetWidth(_columnDefinitions[k]);
                            size.Height = child.DesiredSize.Height;

                            for (int s = 1; s < GetColSpan(child) && k + 1 < _columnDefinitions.Count; s++)
                            {
                                k++;
                                size.Width += TableColumnDefinition.GetWidth(_columnDefinitions[k]);
                            }

                            // Uses the span's last column, because the span loop just above has
                            // already advanced k.
                            ComputeHorizontalAlignement(currentFrameworkElement, _columnDefinitions[k]);

                            // Example: in a 100-wide column with margin 4, the element starts at
                            // 2, has width 96, and the trailing 2 leaves hOffset at 100, the next
                            // column's boundary.
                            hOffset += HorizontalMargin / 2.0;

                            VerticalAlignment verticalAlignment;

                            // A non-default VerticalAlignment on the element wins over the
                            // column's setting.
                            if (currentFrameworkElement != null && !currentFrameworkElement.IsDefaultValue(FrameworkElement.VerticalAlignmentProperty))
                            {
                                verticalAlignment = currentFrameworkElement.VerticalAlignment;
                            }
                            else
                            {
                                verticalAlignment = TableColumnDefinition.GetVerticalAlignment(_columnDefinitions[k]);
                            };

                            switch (verticalAlignment)
                            {
                                // Offsets are cut to whole numbers: a row height of 30 and an
                                // element of 21 give (30 - 21) / 2 = 4.5, stored as 4.
                                case VerticalAlignment.Center:
                                    {
                                        top = (int)((TableRows[i].height - size.Height) / 2.0);
                                        break;
                                    }
                                case VerticalAlignment.Bottom:
                                    {
                                        top = (int)(TableRows[i].height - size.Height);
                                        break;
                                    }
                                // Stretch keeps top at 0 and gives the element the full stored row
                                // height.
                                case VerticalAlignment.Stretch:
                                    {
                                        size.Height = TableRows[i].height;
                                        break;
                                    }
                                case VerticalAlignment.Top:
                                default:
                                    {
                                        var checkBox = child as CheckBox;
                                        var ratioBtn = child as RadioButton;

                                        var textBlock = currentFrameworkElement as TextBlock;
                                        // Only label-like controls get the 3-unit top offset;
                                        // other controls stay flush with the row top.
                                        if (checkBox != null || textBlock != null || ratioBtn != null)
                                        {
                                            top = _labelVerticalMargin;
                                        }
                                        break;
                                    }
                            }

                            var position = new Rect();
                            position.Location = new Point(hOffset, vOffset + top);

                            // Clamped at 0 when the span is narrower than the horizontal margin.
                            position.Width = Math.Max(size.Width - HorizontalMargin, 0);
                            position.Height = size.Height;

                            // Hidden rows hide their cells by giving them an empty rect, but the
                            // offsets below still advance, so the row keeps its space.
                            if (TableRows[i].Visibility == Visibility.Hidden)
                            {
                                var rect = new Rect();
                                rect.Location = new Point(0, 0);
                                rect.Width = 0;
                                rect.Height = 0;
                                child.Arrange(rect);
                            }
                            else
                            {
                                child.Arrange(position);
                            }
                            hOffset += position.Width + HorizontalMargin / 2.0;

                            if (maxWidthComponent < hOffset)
                            {
                                maxWidthComponent = hOffset;
                            }

                            j++;
                            k++;

                            // The vertical line runs from the top of the cell area down past the
                            // row's lower half-margin.
                            if (DebugMode)
                            {
                                var line = new LineGeometry();
                                line.StartPoint = new Point(hOffset, vOffset);
                                line.EndPoint = new Point(hOffset, vOffset + VerticalMargin / 2.0 + TableRows[i].height);
                                geoGroup.Children.Add(line);
                            }
                        }

                        // vOffset now sits at the next row's top edge: the upper half-margin was
                        // added at the start of the row, and this adds the row height and the
                        // lower half.
                        vOffset += VerticalMargin / 2.0;
                        vOffset += TableRows[i].height;

                        if (DebugMode)
                        {
                            var line1 = new LineGeometry();
                            line1.StartPoint = new Point(0, vOffset);
                            line1.EndPoint = new Point(finalSize.Width, vOffset);
                            geoGroup.Children.Add(line1);
                        }
                    }
                }

            }

            // The Path is arranged over the whole panel in both cases; with no Data it draws
            // nothing.
            if (DebugMode)
            {
                myPath.Data = geoGroup;
            }
            else
            {
                myPath.Data = null;
            }

            finalRect1.Width = finalSize.Width;
            finalRect1.Height = finalSize.Height;
            myPath.Arrange(finalRect1);

            return finalSize;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Picks the element's horizontal alignment in this order: its own non-default value, then
        /// the column's non-default value, else Right for a TextBlock and Left for anything else.
        /// In the last two cases the choice is written back to the element. A TextBlock also gets a
        /// matching TextAlignment, with Stretch treated as Left. A null element is ignored.
        /// </summary>
        private static void ComputeHorizontalAlignement(FrameworkElement currentFrameworkElement, TableColumnDefinition column)
        {
            var cTextBlock = currentFrameworkElement as TextBlock;
            if (currentFrameworkElement != null)
            {

                HorizontalAlignment alignement = cTextBlock == null ? HorizontalAlignment.Left : HorizontalAlignment.Right;

                if (!currentFrameworkElement.IsDefaultValue(FrameworkElement.HorizontalAlignmentProperty))
                {
                    alignement = currentFrameworkElement.HorizontalAlignment;
                }
                else
                {
                    if (!column.IsDefaultValue(TableColumnDefinition.HorizontalAlignmentProperty))
                    {
                        alignement = TableColumnDefinition.GetHorizontalAlignment(column);
                    }

                    currentFrameworkElement.HorizontalAlignment = alignement;
                }

                if (cTextBlock != null)
                {
                    switch (alignement)
                    {
                        case HorizontalAlignment.Right:
                            cTextBlock.TextAlignment = TextAlignment.Right;
                            return;

                        case HorizontalAlignment.Center:
                            cTextBlock.TextAlignment = TextAlignment.Center;
                            return;

                        case HorizontalAlignment.Stretch:
                            cTextBlock.TextAlignment = TextAlignment.Left;
                            return;

                        case HorizontalAlignment.Left:
                        default:
                            cTextBlock.TextAlignment = TextAlignment.Left;
                            break;
                    }


                }
            }
        }

        /// <summary>
        /// Set by the dev-mode property callback; ArrangeOverride reads it to decide whether the
        /// debug lines are built and shown.
        /// </summary>
        public bool DebugMode
        { get; set; }

        #endregion
        #region OnPropertyChanged

        /// <summary>
        /// Only a change to a column's Width triggers a new measure and arrange; any other property
        /// passed in is ignored.
        /// </summary>
        internal void NotifyPropertyChanged(DependencyProperty dependencyProperty)
        {
            if (dependencyProperty == TableColumnDefinition.WidthProperty)
            {
                InvalidateMeasure();
                InvalidateArrange();
            }
        }

        /// <summary>
        /// Registers the dev-mode change callback for this type, which is how DebugMode follows the
        /// inherited flag.
        /// </summary>
        static TablePanel()
        {
            DevModeHelper.IsDevModeProperty.OverrideMetadata(typeof(TablePanel), new FrameworkPropertyMetadata(IsDevModePropertyChanged));
        }
        #endregion
    }
}

/*
 * A text column that also builds its tooltip content: a left-aligned text block with a resource
 * brush, bound like the cell text. It also applies a per-column horizontal alignment to the cells'
 * display elements.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Extended Text column control that provides information tooltip.
    /// </summary>
    public class DisplayDataTextColumn : ExtendedDataGridTextColumn, IDisplayDataColumn
    {
        #region IDisplayDataColumn Members

        FrameworkElement IDisplayDataColumn.PrepareTypeTooltip()
        {
            ExtendedTextBlock textBlock = new ExtendedTextBlock();

            textBlock.HorizontalAlignment = HorizontalAlignment.Left;
            textBlock.Foreground = (Brush)(Application.Current.Resources["FontColor23"]);
            ApplyElementBinding(textBlock, TextBlock.TextProperty);
            return textBlock;
        }

        #endregion

        #region IExtendedDataGridColumn Members
        /// <summary>
        /// The IExtendedDataGridColumn Foreground and CanUserSort members forward to the base
        /// column's own properties.
        /// </summary>
        Brush IExtendedDataGridColumn.Foreground
        {
            get
            {
                return base.Foreground;
            }
            set
            {
                base.Foreground = value;
            }
        }

        bool IExtendedDataGridColumn.CanUserSort
        {
            get
            {
                return base.CanUserSort;
            }
            set
            {
                base.CanUserSort = value;
            }
        }
        #endregion

        /// <summary>Gets or sets the horizontal alignment of the cells' content.</summary>
        public HorizontalAlignment HorizontalContentAlignment { get; set; }

        /// <summary>
        /// The cell's text block, aligned as <see cref="HorizontalContentAlignment"/> tells.
        /// </summary>
        protected override FrameworkElement GenerateElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            FrameworkElement element = base.GenerateElement(cell, dataItem);
            // Read only when a display element is generated, so a later change to this plain
            // property affects only cells generated afterwards. The editing element is not changed
            // here, and Left applies when nothing is set.
            element.HorizontalAlignment = HorizontalContentAlignment;
            return element;
        }
    }
}

using System.Windows;
using System.Windows.Controls;
using DataGridCell = System.Windows.Controls.DataGridCell;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Image column of the <see cref="ExtendedDataGrid"/>: its cells show the image the binding gives (a path, a
    /// stream or an image source); the image is not edited in the cell.
    /// </summary>
    public class ExtendedDataGridImageColumn : ExtendedDataGridHyperlinkColumn
    {
        /// <summary>
        /// An image bound to the value.
        /// </summary>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var image = new Image();
            ExtendedDataGridUtils.ApplyStyle(this, false, false, image);
            ExtendedDataGridUtils.ApplyBinding(this, image, Image.SourceProperty);
            ExtendedDataGridUtils.InitializeCellElement((Microsoft.Windows.Controls.DataGridCell)cell, this);
            return image;
        }

        /// <summary>
        /// The same image: an image cell is not edited.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            return GenerateElement(cell, dataItem);
        }
    }
}

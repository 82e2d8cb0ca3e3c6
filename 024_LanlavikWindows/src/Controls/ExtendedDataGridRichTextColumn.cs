using System.Windows;
using DataGridCell = System.Windows.Controls.DataGridCell;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Rich text column of the <see cref="ExtendedDataGrid"/>: its cells show the RTF text the binding gives in a
    /// read-only <see cref="ExtendedRichTextBox"/>, an editable one when editing.
    /// </summary>
    public class ExtendedDataGridRichTextColumn : ExtendedDataGridHyperlinkColumn
    {
        /// <summary>
        /// A read-only rich text box bound to the value.
        /// </summary>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            ExtendedRichTextBox richTextBox = GenerateRichTextBox(false);
            ExtendedDataGridUtils.InitializeCellElement((Microsoft.Windows.Controls.DataGridCell)cell, this);
            return richTextBox;
        }

        /// <summary>
        /// A rich text box bound to the value.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            ExtendedRichTextBox richTextBox = GenerateRichTextBox(true);
            ExtendedDataGridUtils.InitializeCellEditingElement((Microsoft.Windows.Controls.DataGridCell)cell);
            return richTextBox;
        }

        private ExtendedRichTextBox GenerateRichTextBox(bool isEditing)
        {
            var richTextBox = new ExtendedRichTextBox { IsReadOnly = !isEditing, ShowMenu = isEditing, Focusable = isEditing };
            ExtendedDataGridUtils.ApplyStyle(this, isEditing, true, richTextBox);
            ExtendedDataGridUtils.ApplyBinding(this, richTextBox, ExtendedRichTextBox.FormatedTextProperty);
            return richTextBox;
        }
    }
}

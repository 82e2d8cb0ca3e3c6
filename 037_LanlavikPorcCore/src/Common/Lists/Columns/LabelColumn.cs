using Lanlavik.Windows.Controls.GridControls;

namespace Lanlavik.Porc.Core.Common.Lists.Columns
{
    /// <summary>
    /// A read-only column showing a text of its items: the member <see cref="DataContextPath"/> of the item type its
    /// data context names.
    /// </summary>
    public class LabelColumn : GridColumn
    {
        /// <summary>
        /// The path of the text shown, in the item.
        /// </summary>
        public string DataContextPath { get; set; }
    }
}

namespace Lanlavik.Windows.Controls{
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;



/// <summary>
/// A text component of a summary row that sits over the columns without a total. ColumnIndex picks
/// the spanned section it is placed in, from 0 up.
/// </summary>
[ContentProperty("Cells")]
public class ExtendedDataGridInformationLabel:ExtendedDataGridInformationComponent
{
    private readonly List<ExtendedDataGridInformationCell> _cells = new List<ExtendedDataGridInformationCell>();

    /// <summary>
    /// The text of the label under the name the forms' markup gives it (<see cref="ExtendedDataGridInformationComponent.Text"/>).
    /// </summary>
    public string Content
    {
        get { return Text; }
        set { Text = value; }
    }

    /// <summary>
    /// The cells the markup puts in the label: they follow it in its footer row (<see cref="ExtendedDataGrid.InformationLabels"/>).
    /// </summary>
    public List<ExtendedDataGridInformationCell> Cells
    {
        get { return _cells; }
    }

    /// <summary>
    /// The default 0 places the label in the first spanned section.
    /// </summary>
    public static readonly DependencyProperty ColumnIndexProperty = DependencyProperty.Register("ColumnIndex", typeof(int), typeof(ExtendedDataGridInformationLabel), new UIPropertyMetadata(0));
    public int ColumnIndex
    {
        get
        {
            return (int) GetValue(ColumnIndexProperty);
        }
        set
        {
            SetValue(ColumnIndexProperty, value);
        }
    }
}

}

namespace Lanlavik.Windows.Controls{
using System.Windows;
using System.Windows.Controls;



/// <summary>
/// A text component of a summary row that sits over the columns without a total. ColumnIndex picks
/// the spanned section it is placed in, from 0 up.
/// </summary>
public class ExtendedDataGridInformationLabel:ExtendedDataGridInformationComponent
{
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

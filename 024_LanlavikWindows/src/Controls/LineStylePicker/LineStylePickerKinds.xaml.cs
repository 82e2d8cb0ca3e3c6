/*
 * Declares a partial class whose only member here is a public parameterless constructor with an
 * empty body.
 */
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows.Controls.LineStylePicker
{
	/// <summary>
	/// Interaction logic for LineStylePickerKinds.xaml
	/// </summary>
    public partial class LineStylePickerKinds
	{
        #region Constructors

        public LineStylePickerKinds()
        {
        }

        #endregion Constructors
    }
}

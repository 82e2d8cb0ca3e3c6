using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
	/// <summary>
	/// Panel of the static parameters of the selected partnership, on the domain tab of
	/// <see cref="InputPartnershipParameterForm"/>.
	/// </summary>
	public class PartnershipStaticParameterControl : UserControl
	{
	}

	/// <summary>
	/// Panel of the user parameters of the selected partnership, on each level's tab of
	/// <see cref="InputPartnershipParameterForm"/>.
	/// </summary>
	public class PartnershipUserParameterControl : UserControl
	{
	}
}

namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UIAccess
{
	using System;
	using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities;

	/// <summary>
	/// Event args for Remap control event
	/// </summary>
	public class RemapEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the control information.
		/// </summary>
		/// <value>
		/// The control information.
		/// </value>
		internal UIControlInformation ControlInformation { get; set; }

		/// <summary>
		/// Gets or sets the selected orphan.
		/// </summary>
		/// <value>
		/// The selected orphan.
		/// </value>
		internal ControlInformation SelectedOrphan { get; set; }
	}
}

namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UIAccess
{
	using System;
	using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities;

	/// <summary>
	/// Event Args for save control
	/// </summary>
	public class SaveControlEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the control information.
		/// </summary>
		/// <value>
		/// The control information.
		/// </value>
		internal UIControlInformation ControlInformation { get; set; }
	}
}

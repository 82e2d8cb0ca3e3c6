namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UIAccess
{
	using System;
	using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities;

	/// <summary>
	/// Event args for target control event
	/// </summary>
	public class ControlTargetedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the targeted control.
		/// </summary>
		/// <value>
		/// The targeted control.
		/// </value>
		internal UIItem TargetedControl { get; set; }

		/// <summary>
		/// Gets or sets the previous targeted control.
		/// </summary>
		/// <value>
		/// The previous targeted control.
		/// </value>
		internal UIItem PreviousTargetedControl { get; set; }
	}
}

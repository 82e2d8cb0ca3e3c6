namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities
{
	/// <summary>
	/// Data for a control
	/// </summary>
	public class UIControlInformation
	{
		#region Identification

		/// <summary>
		/// Gets or sets the control information.
		/// </summary>
		/// <value>
		/// The control information.
		/// </value>
		public ControlInformation ControlInformation { get; set; }

		/// <summary>
		/// Gets or sets the visual element.
		/// </summary>
		/// <value>
		/// The visual element.
		/// </value>
		public UIItem VisualElement { get; set; }

		#endregion Identification
	}
}

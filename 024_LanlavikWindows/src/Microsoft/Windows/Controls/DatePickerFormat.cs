namespace Microsoft.Windows.Controls
{
	/// <summary>
	/// Options for setting the DateTimePicker drop down format
	/// </summary>
	public enum DatePickerFormat
	{
		/// <summary>
		/// Long is the zero value, so it is the default for an unset DatePickerFormat.
		/// </summary>
		Long = 0,
		Short = 1,
	}
}

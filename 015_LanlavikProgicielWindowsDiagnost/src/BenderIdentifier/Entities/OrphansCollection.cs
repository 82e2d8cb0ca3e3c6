namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities
{
	using System.Collections.ObjectModel;

	/// <summary>
	/// Collection of orphans items
	/// </summary>
	public class OrphansCollection : ObservableCollection<ControlInformation>
	{
	}
}

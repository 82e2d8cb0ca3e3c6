using System.Windows;

namespace Lanlavik.Windows.Data.Internal
{
	/// <summary>
	/// Gestionnaire des liens de totaux par propriété de dépendance
	/// </summary>
	public interface IDataTotalManager
	{
		/// <summary>
		/// Links a total to a dependency property, which is later looked up by the same property.
		/// </summary>
		void InitDataTotalLink(DependencyProperty property, DataTotalLink link);
		DataTotalLink GetDataTotalLink(DependencyProperty dependencyProperty);
	}
}

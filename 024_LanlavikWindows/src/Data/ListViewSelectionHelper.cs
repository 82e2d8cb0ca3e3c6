using System.Windows;
using System.Windows.Controls;

using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Classe utilitaire pour gérer les SelectedItems.
	/// </summary>
	internal static class ListViewSelectionHelper
	{
		/// <summary>
		/// Détermine si on doit forcer le blocage de la suppression sur tous les update de la liste (par tout les RefreshAll()).
		/// Par défaut false.
		/// </summary>
		private static bool _forceBlockSelectionClearInAllRefresh = false;
		/// <summary>
		/// Static, so setting it affects every list in the application until it is reset.
		/// </summary>
		internal static bool ForceBlockSelectionClearInAllRefresh
		{
			get { return _forceBlockSelectionClearInAllRefresh; }
			set { _forceBlockSelectionClearInAllRefresh = value; }
		}
	}
}

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Liste de vues
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    public interface IDynamicListView : IListView, IList<DynamicView>
	{
		// Indexeur typé sur DynamicView
		#region Index
		new DynamicView this[int index] { get; set; }
		#endregion Index

		// Création d'une DynamicView ajoutée à la fin de la liste courante
		#region Methods
		DynamicView Add();
		#endregion Methods

		// Ajout des méthodes spécifiques aux DynamicView
		#region New DynamicEntityList's methods
		new int Count { get; }
		/// <summary>
		/// new hides IList.Insert(int, T) with a parameterless insert returning the created
		/// DynamicView.
		/// </summary>
		new DynamicView Insert();
		DynamicView CurrentItem { get; }
		/// <summary>
		/// Settable here, unlike the read-only IsReadOnly of ICollection.
		/// </summary>
		new bool IsReadOnly { get; set; }
		#endregion New DynamicEntityList's methods
	}
}

using System.Collections.Generic;
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Interface pour les objets des valeurs de groupe de la collection
	/// </summary>
    internal interface IGroupEntityView
	{

		/// <summary>
		/// Initialise la collection de CollectionViewGroup
		/// </summary>
		void Initialize(IListViewInternal listView, System.Windows.Data.CollectionViewGroup internalCollection, IList<object> criterias, object entity, IConvertedValueColumn column);

		/// <summary>
		/// Charge un groupe dans la collection
		/// </summary>
		void Load();

		/// <summary>
		/// Décharge un groupe dans la collection
		/// </summary>
		void UnLoad();
	}
}

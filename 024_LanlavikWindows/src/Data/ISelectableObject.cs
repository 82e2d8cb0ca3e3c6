using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Objet occupant une rangée dans un liste d'objets métiers.
	/// </summary>
    public interface ISelectableObject
	{

		/// <summary>
		/// Accesseur de l'Etat de la sélection d'un objet métier
		/// </summary>
		bool IsSelected { get; set; }

		/// <summary>
		/// Méthode appelée lors de la modification de l'etat de la sélection d'un objet métier
		/// </summary>
		void IsSelectedChange();
	}
}

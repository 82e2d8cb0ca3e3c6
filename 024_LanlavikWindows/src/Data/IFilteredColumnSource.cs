using System;

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Permet de filtrer les objets d'une colonne selon un prédicat
	/// </summary>
	internal interface IFilteredColumnSource
	{
		/// <summary>
		/// Permet de gérer l'appartenenance à la collection d'un element de la colonne
		/// </summary>
		Predicate<object> ColumnFilter { get; set; }

		/// <summary>
		/// Oblige à effactuer un nouveau filtratge en actualisant le predicat référencé par ColumnFilter
		/// </summary>
		void Refresh();

		/// <summary>
		/// Evenement levé avant le rafraîchissement
		/// </summary>
		event EventHandler<EventArgs> RefreshBegins;
	}
}

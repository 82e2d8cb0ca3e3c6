using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Company.Navigations {
	/// <summary>
	/// Représente les arguments de l'événement demandant si le changement de navigation doit être effectué.
	/// </summary>
	public class NavigationCanExecuteEventArgs : System.EventArgs {
		/// <summary>
		/// Obtient ou définit si le changement de navigation doit être effectué.
		/// </summary>
		public bool CanExecute { get; set; }

		/// <summary>
		/// Obtient ou définit l'unité de production concernée par le changement de navigation.
		/// </summary>
		public Guid? ProductionUnit { get; set; }
	}
}

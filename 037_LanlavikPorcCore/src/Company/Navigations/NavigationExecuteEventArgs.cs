using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Company.Navigations {
	/// <summary>
	/// Représente les arguments de l'événement demandant d'effectuer le changement de navigation.
	/// </summary>
	public class NavigationExecuteEventArgs : System.EventArgs {
		/// <summary>
		/// Obtient ou définit l'unité de production concernée par la navigation.
		/// </summary>
		public Guid? ProductionUnit { get; set; }
	}
}

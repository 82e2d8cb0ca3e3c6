namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UIAccess
{
	using System;
	using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities;

	/// <summary>
	/// Get Orphans Event Args
	/// </summary>
	public class GetOrphansEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the root item.
		/// </summary>
		/// <value>
		/// The root item.
		/// </value>
		internal UIItem RootItem { get; set; }

		/// <summary>
		/// Gets or sets the orphans collection.
		/// </summary>
		/// <value>
		/// The orphans collection.
		/// </value>
		internal OrphansCollection OrphansCollection { get; set; }
	}
}

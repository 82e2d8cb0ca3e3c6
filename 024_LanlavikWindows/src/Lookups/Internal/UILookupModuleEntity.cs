using System.Diagnostics.CodeAnalysis;
using System.Collections;

namespace Lanlavik.Windows.Lookups.Internal
{
	/// <summary>
	/// UI Lookup Module Entity Class.
	/// </summary>
	/// <typeparam name="TEntity">Type d'objet métier à utiliser comme source.</typeparam>
	/// <typeparam name="TParams">Type d'objet de filtre à utiliser comme paramètres</typeparam>
	public class UILookupModuleEntity<TEntity, TParams>
		where TEntity : class
		where TParams : class
	{
		/// <summary>
		/// Module must be set before any member is read, because every property goes through
		/// Module.CurrentManager.
		/// </summary>
		private ILookupModule _module;

		internal ILookupModule Module
		{
			get { return _module; }
			set { _module = value; }
		}

		/// <summary>
		/// Obtient les valeurs du paramètre de requête.
		/// </summary>
		/// <value>
		/// Les valeurs du paramètre de requête.
		/// </value>
		public TParams Params
		{
			// With a params object of another type this yields null rather than throwing.
			get { return Module.CurrentManager.Params as TParams; }
		}

		/// <summary>
		/// Obtient les paramètres d'affichage.
		/// </summary>
		/// <value>
		/// Les paramètres d'affichage.
		/// </value>
		public LookupKindBase Kind
		{
			get { return Module.CurrentManager.Kind; }
		}

		/// <summary>
		/// Obtient les données que le LookupManager a pris en charge.
		/// </summary>
		/// <value>
		/// Les données que le LookupManager a pris en charge.
		/// </value>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public System.Collections.Generic.IList<TEntity> Items
		{
			// If the manager's items are not an IList<TEntity>, this yields null.
			get { return Module.CurrentManager.Items as System.Collections.Generic.IList<TEntity>; }
		}

		/// <summary>
		/// Obtient/Définit les valeurs (Non commitées) des clés pour les mutliselection
		/// </summary>
		/// <value>
		/// Les valeurs des clés pour la multisélection (Non commitées)
		/// </value>
		public IList SelectedKeys
		{
			// These keys are not committed yet. Changes made here affect only the pending
			// selection.
			get { return Module.CurrentManager.UncommitedSelectedKeys; }
		}
	}
}

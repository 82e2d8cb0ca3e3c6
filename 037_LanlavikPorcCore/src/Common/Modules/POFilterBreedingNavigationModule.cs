/*
 * Adds production-unit navigation to a breeding filter module. OnInitialized builds the navigation
 * manager, shows it for editing only when the shared navigation context has many breeding
 * production units, seeds it with the context's unit and listens for its change event. A change
 * writes the chosen unit into the shared context, pushes that context to the global one, and flips
 * ProductionUnitChanged so anything bound to that property sees a new value. Initialize records an
 * owning module, whose handlers repository becomes the parent one. Setting a default filter keeps
 * the manager's unit in step with the filter's.
 */
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;


namespace Lanlavik.Porc.Core.Common.Modules
{
	/// <summary>
	/// POFilterBreedingNavigationModule
	/// </summary>
	/// <typeparam name="TEntity"></typeparam>
	/// <typeparam name="TEntityView"></typeparam>
	public class POFilterBreedingNavigationModule<TEntity, TEntityView> : POFilterBreedingNavigationModule<TEntity, TEntityView, NavigationManager>
		where TEntity : class, IProductionUnit, new()
		where TEntityView : ViewBase<TEntity>
	{
	}

	/// <summary>
	/// POFilterBreedingNavigationModule
	/// </summary>
	/// <typeparam name="TEntity"></typeparam>
	/// <typeparam name="TEntityView"></typeparam>
	public class POFilterBreedingNavigationModule<TEntity, TEntityView, TNavigationManager> : POFilterBreedingModule<TEntity, TEntityView>
		where TEntity : class, IProductionUnit, new()
		where TEntityView : ViewBase<TEntity>
		where TNavigationManager : NavigationManager, new()
	{
		#region Variables

		private IUIModule _moduleOwner;

		#endregion

		#region Properties

		/// <summary>
		/// Gestionnaire de navigation entre les exploitations
		/// </summary>
		public TNavigationManager NavigationManager { get; set; }

		/// <summary>
		/// Module donné à Initialize (null avant l'appel)
		/// </summary>
		internal IUIModule ModuleOwner
		{
			get
			{
				return _moduleOwner;
			}
		}

		#endregion

		#region Propriétés et commandes de navigation


		#region Production Unit Changed

		/// <summary>
		/// Unité de production modifié
		/// </summary>
		public static readonly ViewValueProperty<POFilterBreedingNavigationModule<TEntity, TEntityView, TNavigationManager>, bool> ProductionUnitChangedProperty =
			new ViewValueProperty<POFilterBreedingNavigationModule<TEntity, TEntityView, TNavigationManager>, bool>("ProductionUnitChanged");

		/// <summary>
		/// Obtient ou définit la valeur de la propriété ProductionUnitChanged
		/// </summary>
		public bool ProductionUnitChanged
		{
			get
			{
				return GetValue<bool>(ProductionUnitChangedProperty);
			}
			set
			{
				SetValue<bool>(ProductionUnitChangedProperty, value);
			}
		}

		#endregion	


		#region Proporiétés privées
		
		/// <summary>
		/// Noeud du handlers repository parent
		/// </summary>
		protected override IHandlersRepository ParentHandlersRepository
		{
			get
			{
				// The as-cast gives null when Initialize was never called or the owner is not an
				// IHandlersRepository.
				return _moduleOwner as IHandlersRepository;
			}
		}
		#endregion		
		#endregion

		#region Constructeurs

		/// <summary>
		/// Constructeur
		/// </summary>
		public POFilterBreedingNavigationModule()
			: base(UIModuleBaseOptions.NotNotifyEditing)
		{
		}

		#endregion

		#region Gestion de la navigation

		/// <summary>
		/// Initialisation du module
		/// </summary>
		public override void OnInitialized()
		{
			base.OnInitialized();
			
			NavigationManager = new TNavigationManager();
			
			// Edition when the context has many breeding units, otherwise Hidden.
			NavigationManager.NavigationRightType = InstanceFor<NavigationDataProvider>().CurrentNavigationContext.HasManyBreedingProductionUnit
														? RightType.Edition : RightType.Hidden;
			// A context without a unit seeds the manager with 0 through GetValueOrDefault.
			NavigationManager.ProductionUnitId = InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.GetValueOrDefault();
			NavigationManager.ChangeExecute += NavigationManager_ChangeExecute;
		}

		public virtual void Initialize(IUIModule module)
		{
			// Only stored here; ModuleOwner and ParentHandlersRepository read it later.
			_moduleOwner = module;
		}

		/// <summary>
		/// Change l'exploitation
		/// </summary>
		private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
		{
			InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId = e.ProductionUnit;
			// The unit is set on the current context first so the global update carries the new
			// value.
			InstanceFor<NavigationDataProvider>().UpdateGlobalNavigationContext(InstanceFor<NavigationDataProvider>().CurrentNavigationContext);

			// Toggling rather than setting true gives a different value on every change, including
			// consecutive ones.
			ProductionUnitChanged = !ProductionUnitChanged;
		}
		#endregion

		#region Gestion du filtre
		
		public override void SetDefaultFilter(TEntity defaultFilter)
		{
			
			base.SetDefaultFilter(defaultFilter);

			// NavigationManager is null until OnInitialized runs; the base filter is still applied
			// in that case.
			if (NavigationManager != null)
			{
				NavigationManager.ProductionUnitId = defaultFilter.ProductionUnitId;
			}
		}
		#endregion
	}
}

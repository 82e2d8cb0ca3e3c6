/*
 * Manages the editable list of production units for one farm, in a list module that saves each
 * item on its own. The farm sits in CurrentFarm, which UpdateFarm fills and which Load also fills
 * on demand when only the navigation context's farm id is known; Load then returns that farm's
 * ProductionUnits or an empty list. Handlers hooked in the constructor reject duplicate names and
 * a second main unit, and prefill a new unit from the farm. Add, Update and Delete go through
 * FarmDataProvider and, on success, clear SiteDataProvider and reinitialise default preference
 * contexts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Porc.Core.Company.InputProductionUnit;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Porc.Core.Genetic.Preferences;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.Porc.Core.Company
{
	/// <summary>Input production unit module.</summary>
	public class InputProductionUnitModule : POInputListModule<ProductionUnit, ProductionUnitView>
	{
		#region Constructeur
		/// <summary>Constructeur de <see cref="InputProductionUnitModule"/></summary>
		public InputProductionUnitModule()
			: base(UIListModuleOptions.ItemSaveMode)
		{
			// The handlers are attached to static members of ProductionUnitView, and each one
			// checks against this module's CurrentItems and CurrentFarm.
			ProductionUnitView.ProductionUnitViewInstance.Validating += ProductionUnitViewInstance_Validating;
			ProductionUnitView.ProductionUnitViewInstance.SetDefaultValues += ProductionUnitViewInstance_SetDefaultValues;
			ProductionUnitView.IsMainProperty.Changing += IsMainProperty_Changing;
		}

		#endregion Constructeur

		#region Méthodes évènementielles

		private void ProductionUnitViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ProductionUnit, ProductionUnitView> e)
		{
            // Each other row is compared with the edited view; the Id test skips the row itself,
            // so saving a unit under its own name is not reported. For example, with rows "A" and
            // "B", renaming B to "A" raises ProductionUnitExist on Name.
            foreach (var view in CurrentItems)
			{
                if (!view.Id.IsEqual(e.EntityView.Id) && e.EntityView.Name.AreEqual(view.Name))
				{
                    e.EntityView.CheckBusinessError(() => e.EntityView.Name, BusinessErrorKindsCore.ProductionUnitExist, "//Core.Company.Errors.ProductionUnitExist", e.EntityView.Name);
                    // The first duplicate is enough, so the loop stops after one error.
                    return;
				}
			}
		}

        private void IsMainProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ProductionUnit, ProductionUnitView, bool?> e)
        {
            // Runs before IsMain changes. If any other row has IsMain equal to true,
            // ProductionUnitOnlyOneMain is raised with that row's name. Rows whose IsMain is null
            // or false do not count as main.
            foreach (var view in CurrentItems)
            {
                if (!view.Id.IsEqual(e.EntityView.Id) && view.IsMain == true)
                {
                    var entity = e.EntityView.Entity;
                    // The error is bound to the IsMain member of the entity captured just above,
                    // not to the Name used by the other handler.
                    e.EntityView.CheckBusinessError(() => entity.IsMain, BusinessErrorKindsCore.ProductionUnitOnlyOneMain, "//Core.Company.Errors.ProductionUnitOnlyOneMain", view.Name);
                    return;
                }
            }
        }
		#endregion Méthodes évènementielles

		#region Méthodes

		/// <summary>Met à jour la <see cref="Farm"/> sur laquelle les unités de production sont filtrées; </summary>
        public void UpdateFarm(Guid farmId)
		{
            // The farm is loaded with the POContext of this module's navigation context, not the
            // global one.
            var br = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(CurrentNavigationContext.POContext, farmId);
			
			// CurrentFarm is set before the result is checked, and it is reset to null on failure.
			// A failed load therefore leaves no farm, and Load then yields an empty list.
			CurrentFarm = br.Value;
            CheckBusinessResult(br);
            if(br.IsSuccess)
            {
                // This runs only after a successful load, so the list is reloaded against the new
                // farm.
                Manager.LoadExecutedDefault(this);
            }
            else
            {
                CurrentFarm = null;
            }
             
		}

		#endregion Méthodes

		#region Propriétés

		/// <summary>La ferme dont il faut lister les unités de production</summary>
		public Farm CurrentFarm
		{
			get
			{
				// The value is stored through CurrentFarmProperty, the static view property
				// registered under the name "CurrentFarm".
				return GetValue<Farm>(CurrentFarmProperty);
			}
			set
			{
				SetValue<Farm>(CurrentFarmProperty, value);
			}
		}

		/// <summary><b>Propriété</b> <see cref="CurrentFarm"/></summary>
        public static readonly ViewBase<ListOfEntities<ProductionUnit>>.ViewValueProperty<InputProductionUnitModule, Farm> CurrentFarmProperty = new ViewBase<ListOfEntities<ProductionUnit>>.ViewValueProperty<InputProductionUnitModule, Farm>("CurrentFarm");

		#endregion Propriétés

		#region Surcharges

        /// <summary>Charge les données</summary>
		/// <returns></returns>
        protected override BusinessResult<IList<ProductionUnit>> Load()
        {
            BusinessResult<IList<ProductionUnit>> br = new BusinessResult<IList<ProductionUnit>>();

            // Cas où la ferme n'est pas initialisée, mais l'identifiant de ferme est connu (cas de la saisie en arbre)
            if (CurrentFarm == null)
            {
                if (CurrentNavigationContext.FarmId.HasValue)
                {
                    // UpdateFarm can still leave CurrentFarm null when the load fails, which is
                    // why the null test below is repeated.
                    UpdateFarm(CurrentNavigationContext.FarmId.Value);
                }
            }

            if (CurrentFarm != null)
            {
                // The farm's own ProductionUnits collection is handed back as the list value.
                br.Value = CurrentFarm.ProductionUnits;
            }
            else
            {
                br.Value = new List<ProductionUnit>();
            }
            
            return br;
        }

        /// <summary>Calcul des valeurs par défaut</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProductionUnitViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ProductionUnit, ProductionUnitView> e)
        {
            // Without a farm, a new unit gets no FarmId and no defaults.
            if (CurrentFarm != null)
            { 
                e.NewEntity.FarmId = CurrentFarm.Id;

                // Defaults are copied only when the farm has no units yet; a second unit starts
                // empty apart from FarmId.
                if (CurrentFarm.ProductionUnits.Count == 0)
                {
                    // Si c'est la première unité insérée pour la ferme, c'est celle par défaut.
                    e.NewEntity.IsMain = true;
                    e.NewEntity.Name = CurrentFarm.Name;
                    // The farm's address is deep-copied, and a null result is replaced by an empty
                    // PostalAddress, so the unit never shares the farm's address object.
                    e.NewEntity.Address = CurrentFarm.Address.DeepCopy();
                    if (e.NewEntity.Address == null)
                        e.NewEntity.Address = new PostalAddress();

                    // The copy gets a fresh Id so it is kept as a separate address from the
                    // farm's.
                    e.NewEntity.Address.Id = Guid.NewGuid();
                    e.NewEntity.Tel = CurrentFarm.Tel;
                    e.NewEntity.Fax = CurrentFarm.Fax;
                    e.NewEntity.Mobile = CurrentFarm.Mobile;
                    e.NewEntity.EMail = CurrentFarm.EMail;
                }
            }
        }
            

        /// <summary>Ajout d'un elemnt</summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected override BusinessResult Add(ProductionUnit entity)
        {
            // On success the site cache is cleared and the breeding defaults are rebuilt for the
            // global navigation context. The health and genetic defaults are rebuilt only when
            // that global context has a farm id.
            BusinessResult br = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).AddProductionUnit(entity);
            if (br.IsSuccess)
            {
                InstanceFor<SiteDataProvider>(SiteDataProvider.Description).Clear();
                
                BreedingPreferenceContext.InitDefaultContext(UserContext.Current.Specification.Id, NavigationDataProvider.GlobalNavigationContext.POContext, true);
                if (NavigationDataProvider.GlobalNavigationContext.FarmId.HasValue)
                {
                    PreferenceHealthContext.InitDefaultContext(UserContext.Current.Specification.Id, NavigationDataProvider.GlobalNavigationContext.FarmId.Value);
                    PreferenceGeneticContext.InitDefaultContext(UserContext.Current.Specification.Id, NavigationDataProvider.GlobalNavigationContext.FarmId.Value);
                }
            }
                
            return br;
        }

        /// <summary>Met à jour un élément</summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected override BusinessResult Update(ProductionUnit entity)
        {
            // Update passes the current specification id. On success only the site cache and the
            // breeding defaults are refreshed; the health and genetic contexts are left as they
            // are.
            BusinessResult br = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).UpdateProductionUnit(UserContext.Current.Specification.Id, entity);

            if (br.IsSuccess)
            { 
                InstanceFor<SiteDataProvider>(SiteDataProvider.Description).Clear();
                // Si on modifie une unité de production, il faut toujours avoir une prefence d'insertion correcte
                BreedingPreferenceContext.InitDefaultContext(UserContext.Current.Specification.Id, NavigationDataProvider.GlobalNavigationContext.POContext, true);
            }
            return br;
        }

        /// <summary>Suppression d'une liste d'elements</summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        protected override BusinessResult<IList<ProductionUnit>> Delete(IList<ProductionUnit> entities)
        {
            // Value starts as null, so a failed delete or a missing id list returns no entities
            // rather than the entities that were requested.
            BusinessResult<IList<ProductionUnit>> br = new BusinessResult<IList<ProductionUnit>>() { Value = null };

            List<Guid> ids = (from entity in entities
                              select entity.Id).ToList();

            var brDelete = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).DeleteProductionUnits(UserContext.Current.Specification.Id, ids);
            br.Merge(brDelete);

            if (brDelete.IsSuccess && brDelete.Value != null)
            {
                // Only the entities whose Id the provider reports as deleted are returned. For
                // example, if ids {1,2,3} are requested and {1,3} come back, Value holds units 1
                // and 3.
                br.Value = entities.Where<ProductionUnit>(entity => brDelete.Value.Contains(entity.Id)).ToList();
            }
            
            // After Merge, br.IsSuccess follows the outcome of the delete call.
            if(br.IsSuccess)
            {
                // Mono : supprimer l'unité principale du site
                // Client/serveur : Si on a supprimé une production unit il faut la supprimer du Site
                if (ClientContext.Current.InstalledLicence.ClientKind == ClientKind.Mono || ClientContext.Current.InstalledLicence.ClientKind == ClientKind.ClientServer)
                {
                    InstanceFor<SiteDataProvider>(SiteDataProvider.Description).Clear();
                }
            }

            if(br.IsSuccess)
            {
                // The preferences are rebuilt in the same way as after Add, with the health and
                // genetic contexts only when the global context has a farm id.
                BreedingPreferenceContext.InitDefaultContext(UserContext.Current.Specification.Id, NavigationDataProvider.GlobalNavigationContext.POContext, true);
                if (NavigationDataProvider.GlobalNavigationContext.FarmId.HasValue)
                {
                    PreferenceHealthContext.InitDefaultContext(UserContext.Current.Specification.Id, NavigationDataProvider.GlobalNavigationContext.FarmId.Value);
                    PreferenceGeneticContext.InitDefaultContext(UserContext.Current.Specification.Id, NavigationDataProvider.GlobalNavigationContext.FarmId.Value);
                }
            }
 
            return br;
        }

        /// <summary>
        /// Retourne la chaine de caractére correspondant à l'entite
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected override string EntityToText(ProductionUnit entity)
        {
            // A null entity throws ArgumentNullException; otherwise the unit's Name is its display
            // text.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            return entity.Name;
        }
		#endregion Surcharges
	}
}

/*
 * Manages the list of dynamic sows groups for the current production unit, loading, adding,
 * updating and deleting them through SowsGroupDataProvider. The static constructor hooks Code and
 * Name changes and default values on SowsGroupView once for the whole type. Each hook acts only
 * when the view belongs to this module; code and name edits are then checked against the unit's
 * existing groups. The Criteria command clears the criterion and the group's sows. The View
 * command asks ISowsGroupService for the sows matching the criterion as of today and adds those
 * not yet in the group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data.PropertyDescription;

using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    /// <summary>
    /// Module de liste de saisie pour les lots
    /// </summary>
    public class InputDynamicSowsGroupModule : POInputListModule<SowsGroup, SowsGroupView>
    {
	    #region Attributes
		public static readonly ViewCommandProperty<InputDynamicSowsGroupModule> CriteriaCommandProperty = new ViewCommandProperty<InputDynamicSowsGroupModule>("CriteriaCommand", CriteriaCommandProperty_Execute);
		/// <summary>
		/// Nothing is merged into br, so CheckBusinessResult has no new error to report here. The
		/// handler only resets the current group's criterion and empties its sow list.
		/// </summary>
		private static void CriteriaCommandProperty_Execute( object sender, ViewCommandExecutedEventArgs<InputDynamicSowsGroupModule> e )
		{
			BusinessResult br = new BusinessResult();

			// Remise a zéro des resultats
			e.EntityView.CurrentItems.CurrentItem.Criteria = null;

            // Iterating over a copied list lets each sow be removed from the real collection
            // without altering the sequence being enumerated.
            foreach (SowsGroupSowView sow in new List<SowsGroupSowView>(e.EntityView.CurrentItems.CurrentItem.SowsGroupSows))
            {
                // Suppression des truies du lot
                e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.Remove(sow);
            }

			 e.EntityView.CheckBusinessResult(br);
		}
		
		public static readonly ViewCommandProperty<InputDynamicSowsGroupModule> ViewCommandProperty = new ViewCommandProperty<InputDynamicSowsGroupModule>("ViewCommand", ViewCommandProperty_Execute);
		private static void ViewCommandProperty_Execute( object sender, ViewCommandExecutedEventArgs<InputDynamicSowsGroupModule> e )
		{
			BusinessResult br = new BusinessResult();

			// Ajouter les truies qui correspondent au critère dans les truies du lot

			BusinessResult<List<Guid>> brGuid = Lanlavik.ServiceModel.ServiceProviderHelper<ISowsGroupService>.Instance.LoadSowsOfCriteria(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, e.EntityView.CurrentItems.CurrentItem.Criteria, DateTime.Today);
			// Service errors are carried into br, so a failed query skips the adding loop and is
			// still reported at the end.
			br.Merge(brGuid);
		    if (br.IsSuccess)
		    {
                // Ajout des truies obtenues au résultat de la requête passée via le critère
                SowsGroup so = (SowsGroup)e.EntityView.CurrentItems.CurrentItem.UpdatedEntity;

                foreach (Guid sow in brGuid.Value)
                {
                    // A sow already in the group is skipped. For example, if the group holds A and
                    // B and the service returns B and C, only C is added.
                    if (!so.SowsGroupSows.Exists(sowsGroupSow => GuidHelper.IsEqual(sowsGroupSow.Id, sow)))
                    {
                        e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.AddEntity(new SowsGroupSow { Id = sow });
                    }
                }
		    }
		    
		    e.EntityView.CheckBusinessResult(br);
		}

		#endregion

		#region Constuctor
		/// <summary>
		/// ItemSaveMode is the only option handed to the base list module.
		/// </summary>
		public InputDynamicSowsGroupModule() : base(new UIModuleOption[] { UIListModuleOptions.ItemSaveMode })
        {
        }

		/// <summary>
		/// Runs once for the type, so these handlers are shared by every SowsGroupView. That is why
		/// each handler first checks which module owns the view.
		/// </summary>
		static InputDynamicSowsGroupModule()
        {
            #region Abonnement aux propriétés
			
            // The handlers are attached once to the static properties of SowsGroupView; each
            // forwards to the dynamic group module that holds the view.
            SowsGroupView.CodeProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<SowsGroup, Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup.SowsGroupView, string>>(OnCodeProperty_Changing);
            SowsGroupView.NameProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<SowsGroup, Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup.SowsGroupView, string>>(OnNameProperty_Changing);
            #endregion

            #region Initialisation par défaut
			
	        SowsGroupView.SowsGroupViewInstance.SetDefaultValues += SowsGroupViewInstance_SetDefaultValues;
            #endregion
        }

        static void SowsGroupViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<SowsGroup, SowsGroupView> e)
        {
            // New groups default to Dynamic only when created from this module; views owned by
            // other modules keep their own defaults.
            if (e.EntityView.Module is InputDynamicSowsGroupModule)
            {
                e.NewEntity.SowsGroupType = SowsGroupType.Dynamic;
            }
        }
       	#endregion

        #region Overriden methods
        /// <summary>
        /// Only Dynamic groups of the navigation context's production unit are listed.
        /// </summary>
        protected override BusinessResult<IList<SowsGroup>> Load()
        {
            return this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroups(this.CurrentNavigationContext.ProductionUnitId.Value, SowsGroupType.Dynamic);
        }

        protected override BusinessResult Add(SowsGroup entity)
        {
            return this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).AddSowsGroup(entity);
        }

        protected override BusinessResult Update(SowsGroup entity)
        {
            return this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).UpdateSowsGroup(entity);
        }

        protected override BusinessResult<IList<SowsGroup>> Delete(IList<SowsGroup> entities)
        {
            // Value is set only when the delete succeeds and returns ids; otherwise it keeps its
            // default.
            BusinessResult<IList<SowsGroup>> brResult = new BusinessResult<IList<SowsGroup>>();

            List<Guid> ids = entities.Select(entity => entity.Id).ToList();

            BusinessResult<List<Guid>> br = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).DeleteSowsGroups(ids);
            
            if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(br.Value))
            {
                // On retourne la liste d'entités correspondant aux identifiants retournés par le service
                brResult.Value = entities.Where(entity => br.Value.Contains(entity.Id)).ToList();
            }

            // Errors from the delete call are merged into this result.
            brResult.Merge(br);
            return brResult;
        }

        protected override string EntityToText(SowsGroup entity)
        {
            // The group's name is the text shown for an entity.
            if (entity == null) throw new ArgumentNullException("entity");

            return entity.Name;
        }

        #endregion

        #region Property changing
        private static void OnCodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowsGroup, SowsGroupView, string> e)
        {
            // The handler is static and shared across modules; a view owned by another module is
            // ignored.
            var module = e.EntityView.Module as InputDynamicSowsGroupModule;
            if (module != null)
            {
                module.CodeProperty_Changing(sender, e);
            }
        }

        private static void OnNameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowsGroup, SowsGroupView, string> e)
        {
            var module = e.EntityView.Module as InputDynamicSowsGroupModule;
            if (module != null)
            {
                module.NameProperty_Changing(sender, e);
            }
        }

        private void CodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowsGroup, SowsGroupView, string> e)
        {
            // Groups are loaded with a null type filter, whereas Load passes Dynamic. A failed
            // load skips validation but is still reported through CheckBusinessResult.
            BusinessResult<IList<SowsGroup>> br = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroups(this.CurrentNavigationContext.ProductionUnitId.Value, null);

            if (br.IsSuccess && br.Value != null)
            {
                // Contrôle du code saisi par rapport aux lots existants
                br.Merge(SowsGroupRule.IsCodeOrNameValid(e.EntityView.Entity, e.ProposedValue, e.EntityView.Name, br.Value.ToList()));
            }

            e.EntityView.CheckBusinessResult(br);
        }

        private void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowsGroup, SowsGroupView, string> e)
        {
            BusinessResult<IList<SowsGroup>> br = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroups(this.CurrentNavigationContext.ProductionUnitId.Value, null);

            if (br.IsSuccess && br.Value != null)
            {
                // Contrôle du nom saisi par rapport aux lots existants
                br.Merge(SowsGroupRule.IsCodeOrNameValid(e.EntityView.Entity, e.EntityView.Code, e.ProposedValue, br.Value.ToList()));
            }

            e.EntityView.CheckBusinessResult(br);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Propriété de type <see cref="bool"/>. 
        /// </summary>
        [DependOn("CurrentItems.CurrentItem.SowsGroupSows.IsEmpty")]
		[DependOn("CurrentItems.CurrentPosition")]
		public  bool IsSowsExist
        {
			// False when there is no current item. A static group always counts as having sows; a
			// dynamic one does only when its sow list is not empty. The DependOn attributes
			// refresh this value when that emptiness or the current position changes.
			get { return (this.CurrentItems != null && this.CurrentItems.CurrentItem != null &&
                    (this.CurrentItems.CurrentItem.SowsGroupType == SowsGroupType.Static || 
                    !this.CurrentItems.CurrentItem.SowsGroupSows.IsEmpty)); }
		}

		/// <summary>
		/// Commande de type <see cref="IViewCommand"/> qui est affichée sous forme de bouton
		/// Cette dernière est de type <see cref="ViewCommand"/> 
		/// </summary>
		public ViewCommand CriteriaCommand
		{
			// Returns the command registered under CriteriaCommandProperty, which clears the
			// criterion and the sows.
			get { return base.GetValue(CriteriaCommandProperty); }
		}

		/// <summary>
		/// Commande de type <see cref="IViewCommand"/> qui est affichée sous forme de bouton
		/// Cette dernière est de type <see cref="ViewCommand"/> 
		/// </summary>
		public ViewCommand ViewCommand
		{
			// Returns the command registered under ViewCommandProperty, which adds the sows
			// matching the criterion.
			get { return base.GetValue(ViewCommandProperty); }
		}
        #endregion
    }
}

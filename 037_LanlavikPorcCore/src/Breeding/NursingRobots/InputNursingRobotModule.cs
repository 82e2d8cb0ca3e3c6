/*
 * Editable list of the nursing robots in the current production unit, backed by
 * INursingRobotService. The base list module calls Load, Add, Update and Delete. Each of them
 * passes the navigation context's ProductionUnitId.Value, which throws if no unit is selected. The
 * shared NursingRobotDataProvider is cleared on every load and after each successful change,
 * because the lookup module reads robots through that provider. OnInitialized hooks Changing
 * handlers on the view's Code and Name properties, which reject a value already used by another
 * row of the list.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.NursingRobots;
using Lanlavik.Porc.Core.Breeding.NursingRobots.InputNursingRobot;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Microsoft.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.NursingRobots
{
    public class InputNursingRobotModule : POInputListModule<NursingRobot, NursingRobotView>
    {
        public IInputPropertyDescriptor AddPropertyCaller { get; set; }
        public Object AddSourceCaller { get; set; }
        /// <summary>
        /// Reading when the navigation context has many breeding production units, otherwise
        /// Writing.
        /// </summary>
        public RightType ProductionUnitIdsRightType
        {
            get
            {
                RightType rightType;
                if (this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit)
                    rightType = RightType.Reading;
                else
                    rightType = RightType.Writing;
                return rightType;
            }
        }
        /// <summary>
        /// Single-add mode lets the user pick one row; otherwise the grid allows extended
        /// multi-selection.
        /// </summary>
        public DataGridSelectionMode SelectionMode
        {
            get
            {
                DataGridSelectionMode result;
                if (this.IsSingleAddMode)
                    result = DataGridSelectionMode.Single;
                else
                    result = DataGridSelectionMode.Extended;
                return result;
            }
        }
        /// <summary>
        /// The default options save item by item with navigation enabled. The module description at
        /// the end of the class uses SingleAddMode instead.
        /// </summary>
        public InputNursingRobotModule() : this(new UIModuleOption[]
		{
			UIListModuleOptions.ItemSaveMode,
			POModuleOptions.EnableNavigation
		})
        {
        }
        public InputNursingRobotModule(params UIModuleOption[] moduleOptions) : base(moduleOptions)
        {
        }
        public override void OnInitialized()
        {
            base.OnInitialized();
            // CodeProperty and NameProperty are static, so these handlers are attached to the
            // shared descriptors and not to a single view.
            NursingRobotView.CodeProperty.Changing += this.CodeProperty_Changing;
            NursingRobotView.NameProperty.Changing += this.NameProperty_Changing;
        }
        
        /// <summary>
        /// Vérifie que le code est bien unique pour ce bâtiment
        /// </summary>
        private void CodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<NursingRobot, NursingRobotView, string> e)
        {
            // A null or empty code is not checked, so several rows may share it at this stage.
            if (string.IsNullOrEmpty(e.ProposedValue))
                return;

            // Attention, ne pas oublier de considérer comme vrai, le code de l'entité en cours de traitement
            // En effet, dans le cadre de la multi-sélection, un utilisateur peut modifier le code d'un animal pour y mettre celui d'un autre entité de la page
            foreach (var entity in base.CurrentItems)
            {
                // Codes are compared with ordinal ==, so "r1" and "R1" do not clash, and rows are
                // told apart by Id. Example: with row A at "R1" and row B at "R2", setting B to
                // "R1" finds A and raises the error. Setting A to "R1" only meets A itself, so it
                // passes.
                if (!GuidHelper.IsEqual(entity.Id, e.EntityView.Id) && entity.Code == e.ProposedValue)
                {
                    // The error is attached to UpdatingEntity.Code with the proposed value as its
                    // argument. The return stops at the first clash, so only one error is raised.
                    e.EntityView.CheckBusinessError<String>(() => e.EntityView.UpdatingEntity.Code, BusinessErrorKindsCore.NursingRobot.NursingRobotCodeAllreadyUsed, "Core.Breeding.Errors.CodeAllreadyExists", e.ProposedValue);
                    return;
                }
            }
        }

        private void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<NursingRobot, NursingRobotView, string> e)
        {
            if (string.IsNullOrEmpty(e.ProposedValue))
                return;

            foreach (var entity in base.CurrentItems)
            {
                // Same check as for the code, but names are compared through
                // POStringHelper.AreEqual rather than ==.
                if (!GuidHelper.IsEqual(entity.Id, e.EntityView.Id) && POStringHelper.AreEqual(entity.Name, e.ProposedValue))
                {
                    e.EntityView.CheckBusinessError<String>(() => e.EntityView.UpdatingEntity.Name, BusinessErrorKindsCore.NursingRobot.NursingRobotNameAllreadyUsed, "Core.Breeding.Errors.NameAllreadyExists", e.ProposedValue);
                    return;
                }
            }
        }

        protected override BusinessResult<IList<NursingRobot>> Load()
        {
            BusinessResult<IList<NursingRobot>> result = new BusinessResult<IList<NursingRobot>>();
            // The service result is merged so its errors carry over. Its value is copied only on
            // success and stays unset otherwise.
            var nursingRobotsResult = ServiceProviderHelper<INursingRobotService>.Instance.LoadNursingRobots(this.CurrentNavigationContext.ProductionUnitId.Value);
            result.Merge(nursingRobotsResult);
            if (result.IsSuccess)
                result.Value = nursingRobotsResult.Value;
            // The provider is cleared even when the load failed.
            this.InstanceFor<NursingRobotDataProvider>(NursingRobotDataProvider.Description).Clear();
            return result;
        }
        protected override BusinessResult Add(NursingRobot entity)
        {
            BusinessResult result = ServiceProviderHelper<INursingRobotService>.Instance.AddNursingRobot(this.CurrentNavigationContext.ProductionUnitId.Value, entity);
            if (result.IsSuccess)
            {
                this.InstanceFor<NursingRobotDataProvider>(NursingRobotDataProvider.Description).Clear();
                // On success in single-add mode, the notifier sends the added entity together with
                // AddPropertyCaller and AddSourceCaller. In list mode no notification is sent.
                if (this.IsSingleAddMode)
                    this.InstanceFor<UINotifier<UINotifierAddedEventArgs<NursingRobot>>>(UINotifierDescriptions.NursingRobotAddedUINotifierDescription).Notify(new UINotifierAddedEventArgs<NursingRobot>
                    {
                        Value = entity,
                        PropertyCaller = this.AddPropertyCaller,
                        SourceCaller = this.AddSourceCaller
                    });
            }
            return result;
        }
        protected override BusinessResult Update(NursingRobot entity)
        {
            BusinessResult result = ServiceProviderHelper<INursingRobotService>.Instance.UpdateNursingRobot(this.CurrentNavigationContext.ProductionUnitId.Value, entity);
            if (result.IsSuccess)
                this.InstanceFor<NursingRobotDataProvider>(NursingRobotDataProvider.Description).Clear();
            return result;
        }
        protected override BusinessResult<IList<NursingRobot>> Delete(IList<NursingRobot> entities)
        {
            BusinessResult<IList<NursingRobot>> result = new BusinessResult<IList<NursingRobot>>();

            // Only the ids are sent to the service.
            var entitiesIds = entities.Select(entity => entity.Id).ToList();

            var brDelete = ServiceProviderHelper<INursingRobotService>.Instance.DeleteNursingRobots(this.CurrentNavigationContext.ProductionUnitId.Value, entitiesIds);
            result.Merge(brDelete);

            if (brDelete.IsSuccess)
                this.InstanceFor<NursingRobotDataProvider>(NursingRobotDataProvider.Description).Clear();

            // The service returns the ids it actually deleted, and Value keeps only the matching
            // entities. Example: a request for a, b and c that returns a and c yields entities a
            // and c. If the returned list is null, Value is left unset.
            if (result.IsSuccess && brDelete.Value != null)
            {
                result.Value = entities.Where(entity => brDelete.Value.Contains(entity.Id)).ToList();
            }

            return result;
        }

        protected override String EntityToText(NursingRobot entity)
        {
            // Rows are shown by Name here, while the lookup module's ViewToText shows Code.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            return entity.Name;
        }

        /// <summary>
        /// Registered at ObjectScope.Group with SingleAddMode, which switches SelectionMode to
        /// Single and makes Add send the added notification.
        /// </summary>
        public static readonly ModuleDescription<InputNursingRobotModule> InputNursingRobotModuleDescription = new ModuleDescription<InputNursingRobotModule>(ObjectScope.Group, new UIModuleOption[]
		{
			POModuleOptions.SingleAddMode
		});
    }
}

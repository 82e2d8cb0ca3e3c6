/*
 * Lists the last breeding information for one selected production unit. A NavigationManager holds
 * that unit. The constructor seeds it from the current navigation context, subscribes to unit
 * changes and to refreshes, and runs the first load. Each unit change reloads the list and flips
 * ProductionUnitChanged, which the DependOn properties (batch preference and column rights) name
 * so they are re-read. Load asks the breeding result service for the selected unit and falls back
 * to an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights; //LanlavikRights.dll
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common; //PO.Core.contracts.dll
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;
using Lanlavik.Porc.Core.Common.Imports;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Batches;

namespace Lanlavik.Porc.Core.Breeding.Results.LastInformations
{
    public class ResultBreedingLastInformationModule : POListModule<BreedingLastInformation, ResultBreedingLastInformation.BreedingLastInformationView>
    {
        /// <summary>
        /// The ChangeExecute handler is attached to the instance created in the constructor.
        /// Assigning a new NavigationManager later would leave the new one without that handler.
        /// </summary>
        public NavigationManager NavigationManager { get; set; }
        
        /// <summary>
        ///  Bascule à chaque changement d'unité de production
        /// </summary>
        public readonly static ViewValueProperty<ResultBreedingLastInformationModule, bool> ProductionUnitChangedProperty = new ViewValueProperty<ResultBreedingLastInformationModule, bool>("ProductionUnitChanged");
        /// <summary>
        /// Only the flip matters, not whether it is true or false. Each change toggles it, and
        /// properties marked DependOn("ProductionUnitChanged") are tied to it.
        /// </summary>
        public bool ProductionUnitChanged
        {
            get { return GetValue<bool>(ProductionUnitChangedProperty); }
            set { SetValue<bool>(ProductionUnitChangedProperty, value); }
        }

        /// <summary>
        ///  Préférence sur le mode de gestion des bandes pour l'exploitation sélectionnée
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            // Read afresh for the selected unit on every access.
            // NavigationManager.ProductionUnitId must hold a value, or .Value throws.
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(NavigationManager.ProductionUnitId.Value); }
        }

        /// <summary>
        /// Possibilité de modifier le champ Bande
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        public RightType BatchColumnRightType
        {
            get
            {
                // Under NoBatch the batch column gets RightType.None. In every other mode it is
                // ReadOnly, so this module never makes the batch editable.
                if (this.PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.NoBatch)
                {
                    return RightType.None;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Possibilité de modifier le champ Lieu
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        public RightType LocalizationColumnRightType
        {
            get
            {
                // Gives Input only when the unit's input preference has IsInputLocalization set,
                // and None otherwise.
                if (!BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this.NavigationManager.ProductionUnitId.Value).IsInputLocalization)
                {
                    return RightType.None;
                }
                else
                {
                    return RightType.Input;
                }
            }
        }

        public ResultBreedingLastInformationModule()
        {
            NavigationManager = new NavigationManager();
            // The unit selector is Input only when the navigation context reports more than one
            // breeding production unit. Otherwise it is None.
            NavigationManager.NavigationRightType = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit ? RightType.Input : RightType.None;
            NavigationManager.ProductionUnitId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
            // Both handlers are wired before the first LoadExecutedDefault call below.
            NavigationManager.ChangeExecute += new EventHandler<NavigationExecuteEventArgs>(NavigationManager_ChangeExecute);
            Manager.RefreshExecuted += Manager_RefreshExecuted;
            Manager.LoadExecutedDefault(this);
        }

        void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            // Reloads for the new unit first, then toggles ProductionUnitChanged so the dependent
            // preference and rights are re-read.
            Manager.LoadExecutedDefault(this);
            //On précise que l'unité de production à changé
            ProductionUnitChanged = !ProductionUnitChanged;
        }

        protected override BusinessResult<IList<BreedingLastInformation>> Load()
        {
            BusinessResult<IList<BreedingLastInformation>> bResult = new BusinessResult<IList<BreedingLastInformation>>();
            // Starts with an empty list, so an empty unit id or a failed call still returns a
            // non-null list.
            bResult.Value = new List<BreedingLastInformation>();
            // The service is called only when GuidHelper does not report the selected unit id as
            // null or empty.
            if (GuidHelper.IsNullOrEmpty(NavigationManager.ProductionUnitId.Value) == false)
            {
                Wait.ShowWaitStatus();
                BusinessResult<List<BreedingLastInformation>> loadResult = ServiceModel.ServiceProviderHelper<IBreedingResultService>.Instance.LoadBreedingLastInformation(UserContext.Current.Specification.Id, NavigationManager.ProductionUnitId.Value);
                // The service result is merged into bResult before IsSuccess is checked. Its list
                // replaces the empty one only on success.
                bResult.Merge(loadResult);
                if (bResult.IsSuccess)
                {
                    bResult.Value = loadResult.Value;
                }
            }
            return bResult;
        }

        /// <summary>
        /// A refresh reruns the same default load path used at construction and on unit change.
        /// </summary>
        private void Manager_RefreshExecuted(object sender, ExecutedEventArgs e)
        {
            Manager.LoadExecutedDefault(this);
        }
    }
}

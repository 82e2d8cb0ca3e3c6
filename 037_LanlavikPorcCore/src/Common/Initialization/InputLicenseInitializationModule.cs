namespace Lanlavik.Porc.Core.Common.Initialization
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Rights;

    /// <summary>
    /// Input license initialization module.
    /// </summary>
    public class InputLicenseInitializationModule : POInputItemModule<LicenseInitialization, InputLicenseInitialization.LicenseInitializationView>
    {
        #region Fields

        /// <summary>
        /// Backing field for WizardManager; it is assigned once in the constructor, through the
        /// private setter.
        /// </summary>
        private WizardManager _wizardManager;

        /// <summary> The InputFarmData step.</summary>
        public static readonly WizardStepId InputFarmDataStep = new WizardStepId("InputFarmDataStep");

        /// <summary> The InputFarmAddress step.</summary>
        public static readonly WizardStepId InputFarmAddressStep = new WizardStepId("InputFarmAddressStep");

        /// <summary> The InputProductionUnitData step.</summary>
        public static readonly WizardStepId InputProductionUnitDataStep = new WizardStepId("InputProductionUnitDataStep");

        /// <summary> The InputProductionUnitAddress step.</summary>
        public static readonly WizardStepId InputProductionUnitAddressStep = new WizardStepId("InputProductionUnitAddressStep");

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InputLicenseInitializationModule"/> class.
        /// </summary>
        public InputLicenseInitializationModule()
        {
            // Enregistre les evenements à intercepter
            this.Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_SaveExecuted);
            // The wizard manager is created and its handlers attached before GotoStep is called,
            // so the first step already gets the Next and Finish checks.
            this.WizardManager = new WizardManager();
            this.WizardManager.NextExecuted += new EventHandler(this.WizardManager_NextExecuted);
            this.WizardManager.CanNextExecute += new EventHandler<WizardCanExecuteEventArgs>(this.WizardManager_CanNextExecute);
            this.WizardManager.CanFinishExecute += new EventHandler<WizardCanExecuteEventArgs>(this.WizardManager_CanFinishExecute);
            this.WizardManager.CancelExecuted += new EventHandler<WizardFinishEventArgs>(this.WizardManager_CancelExecuted);

            // Creation d'une nouvelle entité
            base.Manager.Add();

            // Navigation dans les steps
            this.WizardManager.GotoStep(InputFarmDataStep);
        }

        #endregion Constructors

        #region Events Handling

        /// <summary>
        /// Handles the CancelExecuted event of the wizardManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Data.WizardFinishEventArgs"/> instance containing the event data.</param>
        private void WizardManager_CancelExecuted(object sender, Lanlavik.Data.WizardFinishEventArgs e)
        {
            // Cancel detaches every wizard handler, including itself, so the wizard manager no
            // longer calls back into this module afterwards. The save handler on Manager stays
            // attached.
            this.WizardManager.NextExecuted -= new EventHandler(this.WizardManager_NextExecuted);
            this.WizardManager.CanNextExecute -= new EventHandler<WizardCanExecuteEventArgs>(this.WizardManager_CanNextExecute);
            this.WizardManager.CanFinishExecute -= new EventHandler<WizardCanExecuteEventArgs>(this.WizardManager_CanFinishExecute);
            this.WizardManager.CancelExecuted -= new EventHandler<WizardFinishEventArgs>(this.WizardManager_CancelExecuted);
        }

        /// <summary>
        /// Gets or sets the wizard manager to handles the wizard commands set.
        /// </summary>
        /// <value>The wizard manager.</value>
        public WizardManager WizardManager
        {
            get { return this._wizardManager; }
            private set { this._wizardManager = value; }
        }

        #endregion Events Handlings

        #region Private Events Handling

        /// <summary>
        /// Handles the SaveExecuted event of the Manager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.ExecutedEventArgs"/> instance containing the event data.</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Enregistre les données saisies
            BusinessResult result = ServiceModel.ServiceProviderHelper<ILicenseInitializationService>.Instance.SaveLicenseInitialization(new Guid(ClientContext.Current.UserId), this.CurrentEntity);

            // The cached farm group and farm lists are cleared only after a successful save; on
            // failure they still match the stored data.
            if (result.IsSuccess)
            {
                // Invalide les informations de nom d'exploitation (nécessitant un nouveau script pour la récupération des informations) et
                //  d'exploitation (nécessitant un nouveau script pour la récupération des informations)
                this.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).Clear();
                // Both providers are cleared because the save may create a farm group as well as a
                // farm.
                this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).Clear();
            }

            // The result is checked after the caches are handled, so any report of the outcome
            // happens with the lists already invalidated.
            this.CheckBusinessResult(result);
        }

        #endregion Private Events Handling

        #region Wizard & Finish Page

        /// <summary>
        /// Checks whether mandatory field group is completed: farm group name and farm name.
        /// </summary>
        /// <param name="updatingEntity">The updating entity.</param>
        /// <returns>Whether mandatory field group is completed.</returns>
        private static bool IsInputFarmDataMandatoryField(LicenseInitialization updatingEntity)
        {
            // Un nom d'exploitation (en gestion multi-exploitations) et nom d'exploitation doivent être saisis
            if (LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, Porc.Common.Administration.LicenseModule.FarmType) && string.IsNullOrEmpty(updatingEntity.FarmGroup.Name) ||
                string.IsNullOrEmpty(updatingEntity.Farm.Name))
            {
                // Les deux Step "Données de l'exploitation" et "Adresse de l'exploitation" ne seront pas cases à cocher
                return false;
            }

            // Mandatory saisis, les step peuvent être considérés comme cochés
            return true;
        }

        /// <summary>
        /// Checks whether mandatory field group is completed:
        /// Production unit name, site number, type and at least activity.
        /// </summary>
        /// <param name="updatingEntity">The updating entity.</param>
        /// <returns>Whether mandatory field group is completed.</returns>
        private static bool IsInputProductionUnitDataMandatoryField(LicenseInitialization updatingEntity)
        {
            // Un nom d'unité de production et un numéro de site doivent être saisis ainsi qu'au moins une activité et un type
            if (string.IsNullOrEmpty(updatingEntity.Farm.ProductionUnits[0].Name) ||
                string.IsNullOrEmpty(updatingEntity.Farm.ProductionUnits[0].SiteNumber) ||
                updatingEntity.Farm.ProductionUnits[0].Activities.Count <= 0 ||
                updatingEntity.Farm.ProductionUnits[0].ProductionUnitType == 0)
            {
                // Le Step "Données de l'unité de production" ne sera pas coché
                return false;
            }

            // Mandatory saisis, le step peut être considéré comme coché
            return true;
        }

        /// <summary>
        /// Handles the NextExecuted event of the wizardManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void WizardManager_NextExecuted(object sender, EventArgs e)
        {
            BusinessResult result = new BusinessResult();
            WizardStep currentStep = this.WizardManager.CurrentStep;
            if (currentStep != null)
            {
                // Only the farm data and production unit data steps are validated on Next; the
                // farm address step passes through with an empty BusinessResult, so its fields are
                // never checked here.
                if (currentStep.Id == InputFarmDataStep)
                {
                    // Un nom est nécessaire en multi-exploitations lors de l'identification de l'exploitation
                    result = InitializationRule.CheckFarmGroup(LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, Porc.Common.Administration.LicenseModule.FarmType), ((EditableAdapterBase<FarmGroup>)this.CurrentItem.FarmGroup).UpdatingEntity);

                    // Vérification des informations saisies au niveau de l'exploitation
                    result.Merge(InitializationRule.CheckFarm(((EditableAdapterBase<Farm>)this.CurrentItem.Farm).UpdatingEntity));
                }
                else if (currentStep.Id == InputProductionUnitDataStep)
                {
                    // les informations saisies au niveau de l'unité de production
                    result = InitializationRule.CheckProductionUnit(((EditableAdapterBase<ProductionUnit>)this.CurrentItem.Farm.ProductionUnits[0]).UpdatingEntity, ClientContext.Current.InstalledLicence.Country);
                }
            }

            // The result is reported before moving on, and GoToNextStep is called only on
            // success, so a failing rule check keeps the wizard on the current step.
            this.CheckBusinessResult(result);

            // Advancing is done here rather than by the wizard manager, so the step order lives
            // entirely in GoToNextStep.
            if (result.IsSuccess)
            {
                this.GoToNextStep();
            }
        }

        /// <summary>
        /// Determines if the step is completed (true), or not (false).
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Data.WizardCanExecuteEventArgs"/> instance containing the event data.</param>
        private void WizardManager_CanNextExecute(object sender, WizardCanExecuteEventArgs e)
        {
            WizardStep currentStep = this.WizardManager.CurrentStep;

            // CurrentEntity.FarmGroup is tested before any step check because
            // IsInputFarmDataMandatoryField reads FarmGroup.Name without a null check; a missing
            // farm group would otherwise throw instead of just disabling Next.
            if (this.CurrentItem == null || this.CurrentEntity.FarmGroup == null || currentStep == null)
            {
                // Aucune entité courante ou la step courante est null
                e.CanExecute = false;
            }
            else if (currentStep.Id == InputFarmDataStep)
            {
                // The mandatory check reads the editable adapter's UpdatingEntity, meaning the
                // values being typed rather than the last committed ones, so Next enables as soon
                // as the fields are filled.
                e.CanExecute = IsInputFarmDataMandatoryField(((EditableAdapterBase<LicenseInitialization>)this.CurrentItem).UpdatingEntity);
            }
            else if (currentStep.Id == InputProductionUnitDataStep)
            {
                // Only the first production unit is checked; the screen assumes the new farm holds
                // at least one unit at index 0, otherwise the indexer throws.
                e.CanExecute = IsInputProductionUnitDataMandatoryField(((EditableAdapterBase<LicenseInitialization>)this.CurrentItem).UpdatingEntity);
            }
            else if (currentStep.Id == InputProductionUnitAddressStep)
            {
                // On doit pouvoir finir
                e.CanExecute = false;
            }
            else
            {
                // Par défaut, on peut passer à l'étape suivante
                e.CanExecute = true;
            }
        }

        /// <summary>
        /// Determines whether finish can be executed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Data.WizardCanExecuteEventArgs"/> instance containing the event data.</param>
        private void WizardManager_CanFinishExecute(object sender, WizardCanExecuteEventArgs e)
        {
            WizardStep currentStep = this.WizardManager.CurrentStep;
            // Finish is offered from the production unit data step as well as its address step, so
            // the unit address is optional; either way the first unit's mandatory fields must be
            // filled.
            e.CanExecute = currentStep != null &&
                (currentStep.Id == InputProductionUnitDataStep || currentStep.Id == InputProductionUnitAddressStep) &&
                IsInputProductionUnitDataMandatoryField(((EditableAdapterBase<LicenseInitialization>)this.CurrentItem).UpdatingEntity);
        }

        /// <summary>
        /// Gets to next step.
        /// </summary>
        private void GoToNextStep()
        {
            // Fixed order: farm data, farm address, production unit data, production unit address.
            // A null current step restarts at farm data; the last step has no successor, so Next
            // there does nothing.
            WizardStep currentStep = this.WizardManager.CurrentStep;
            if (currentStep == null)
            {
                this.GoToStep(InputFarmDataStep);
            }
            else if (currentStep.Id == InputFarmDataStep)
            {
                this.GoToStep(InputFarmAddressStep);
            }
            else if (currentStep.Id == InputFarmAddressStep)
            {
                this.GoToStep(InputProductionUnitDataStep);
            }
            else if (currentStep.Id == InputProductionUnitDataStep)
            {
                this.GoToStep(InputProductionUnitAddressStep);
            }
        }

        /// <summary>
        /// Gets to step.
        /// </summary>
        /// <param name="wizardStepId">The step id.</param>
        private void GoToStep(WizardStepId wizardStepId)
        {
            this.WizardManager.GotoStep(wizardStepId);
        }

        /// <summary>
        /// Gets whether the FarmGroupComment label and control has to be display.
        /// </summary>
        /// <value>The is visible FarmGroup comment.</value>
        [Browsable(false)]
        public static RightType IsVisibleFarmGroupComment
        {
            get
            {
                // The farm group comment is shown only when the licence has both the FarmType and
                // Management modules; otherwise the right type hides it.
                return RightTypeHelper.VisibilityToRightType(
                    LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, Porc.Common.Administration.LicenseModule.FarmType) &&
                    LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, Porc.Common.Administration.LicenseModule.Management));
            }
        }

        /// <summary>
        /// Gets the InputFarmDataTitle value.
        /// </summary>
        /// <value>The input farm data title.</value>
        [Browsable(false)]
        public static string InputFarmDataTitle
        {
            get
            {
                // A multi-farm licence titles the first step for the farm group rather than the
                // single farm, matching the group name being required in that case.
                if (SessionValues.IsMultiFarmLicense)
                {
                    return ApplicationResources.Instance.GetString("//Core.Common.Initialization.InputLicenseInitializationForm.InputFarmGroupDataTitle");
                }

                return ApplicationResources.Instance.GetString("//Core.Common.Initialization.InputLicenseInitializationForm.InputFarmDataTitle");
            }
        }

        #endregion Wizard & Finish Page
    }
}

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Batches;
using System.CodeDom.Compiler;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.Preferences.InputPreferenceInput
{
	/// <summary>
	/// Définit une vue pour modifier les préférences de gestion des lots
	/// </summary>
    public partial class PreferenceBatchesManagementView : EntityViewBase<PreferenceBatchesManagement>
    {
        /// <summary>
        /// Accès au Navigation courante grâce au NavigationDataProvider.
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                return Module.InstanceFor<NavigationDataProvider>().CurrentNavigationContext;
            }
        }

        /// <summary>
        /// Définit s'il y une calendrier pour la filière.
        /// </summary>
        public bool? BatchExist { get; set; }

        /// <summary>
        /// Définit que le mode de saisie est sans lot.
        /// </summary>
        public static readonly ViewValueProperty<PreferenceBatchesManagementView, bool> IsInputBatchesManagementModeProperty =
            new ViewValueProperty<PreferenceBatchesManagementView, bool>("IsInputBatchesManagementMode", ViewPropertyOptions.InputOnly);

        /// <summary>
        /// Définit ou modifie le mode de saisie sans lot.
        /// </summary>
        public bool IsInputBatchesManagementMode
        {
            get { return GetValue(IsInputBatchesManagementModeProperty); }
            set { SetValue(IsInputBatchesManagementModeProperty, value); }
        }

        /// <summary>
        /// Retourne le droit que l'on doit donner au module gérant la mise à jour de toutes ces préférences.
        /// </summary>
        [DependOn("BatchesManagementMode")]
        public RightType UseBatchesManagementWithSchedule
        {
            get 
            {
                // Si les lots ne sont pas gérés ou si la préférence est en lecture seule
                // alors on attribut un droit en lecture seule.
                bool defaultRight = BatchesManagementMode == BatchesManagementMode.None;
                
                // La gestion des lots suivant la destination doit pouvoir être lue dans tous les cas (même en lecture seule)
                // elle permet de savoir si le module en écriture doit avoir des champs lecture seule ou non
                BusinessResult<PreferenceDefinition> preferenceDefinition = Module.InstanceFor<PreferenceDataProvider>().LoadPreferenceDefinition(Preference.BatchesManagementDestination);
                // If the definition cannot be loaded, only the mode decides the right, so a failed
                // load never forces read-only.
                if (preferenceDefinition.IsSuccess && preferenceDefinition.Value != null)
                {
                    defaultRight = defaultRight || preferenceDefinition.Value.ReadOnly;
                }

                if (defaultRight)
                    return RightType.Read;

                return RightType.Write;
            }
        }

        /// <summary>
        /// Constructeur de la vue
        /// </summary>
        static PreferenceBatchesManagementView()
        {
            // The property descriptors are static, so their handlers are attached once for the type
            // and each works on the view that raises the event.
            PreferenceBatchesManagementViewInstance.Initialized += PreferenceBatchesManagementViewInstance_Initialized;
            PreferenceBatchesManagementViewInstance.Validating += PreferenceBatchesManagementViewInstance_Validating;
            IsInputBatchesManagementModeProperty.Changing += IsInputBatchesManagementModeProperty_Changing;
            IsInputBatchesManagementModeProperty.Changed += IsInputBatchesManagementModeProperty_Changed;
            BatchesManagementModeProperty.Changing += BatchesManagementModeProperty_Changing;
        }

        /// <summary>
        /// Validation des informations avant enregistrement
        /// </summary>
        private static void PreferenceBatchesManagementViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PreferenceBatchesManagement, PreferenceBatchesManagementView> e)
        {
            // Si les lots sont gérés : obligation de choisir un mode de gestion autre que Aucune
            if (e.EntityView.IsInputBatchesManagementMode && e.EntityView.BatchesManagementMode == BatchesManagementMode.None)
            {
                // Blocks saving with batch management on but no mode chosen, for example after the
                // user enables it without picking a mode.
                e.EntityView.CheckBusinessError(() => e.EntityView.BatchesManagementMode, BusinessErrorKindsCore.PreferenceBatchesManagementError, "\\Core.Breeding.Preferences.InputPreferenceInputForm.PreferenceBatchesManagementError");
            }
        }

        /// <summary>
        /// BEFORE Changing du mode d'input who 
        /// </summary>
        private static void IsInputBatchesManagementModeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceBatchesManagement, PreferenceBatchesManagementView, bool> e)
        {
            //s'il y a un calendrier pour la filière on doit demander une confirmation.
            if (e.ProposedValue == false)
            {
                // Only switching batch management off needs the schedule check; switching it on
                // never asks.
                e.EntityView.ComputeBatchExist();
                if (e.EntityView.BatchExist == true)
                {
                    //demande de confirmation 
                    string message = ApplicationResources.Instance.GetString("{\\Core.Breeding.Preferences.InputPreferenceInputForm.ConfirmNotBatchSchedule");

                    // Two confirmations are needed: the first accepts dropping the schedule, the
                    // second accepts losing batches already entered. Refusing either cancels the
                    // change.
                    if (DialogBox.Confirm(message) == System.Windows.MessageBoxResult.OK)
                    {
                        //s'il y a du travail en cours on laisse le choix à l'utilisateur
                        message = ApplicationResources.Instance.GetString("\\Core.Breeding.Preferences.InputPreferenceInputForm.ConfirmToDeleteBatchesAlreadyInput");
                        if (DialogBox.Confirm(message) == System.Windows.MessageBoxResult.OK)
                        {
                            e.CancelValue = false;
                        }
                        else
                        {
                            e.CancelValue = true;
                        }
                    }
                    else
                    {
                        e.CancelValue = true;
                    }

                    // Keeps the cached schedule flag unless the user confirmed both dialogs, so
                    // accepting the change resets it to false and later changes in the same
                    // session skip the questions.
                    e.EntityView.BatchExist = e.CancelValue ? e.EntityView.BatchExist : false;
                }
            }
        }

        /// <summary>
        /// After Changing mode d'input who
        /// </summary>
        private static void IsInputBatchesManagementModeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceBatchesManagement, PreferenceBatchesManagementView, bool> e)
        {
            //s'il n'y a pas de gestion des lots on positionne le mode de gestion des lots à aucun
            if (e.CurrentValue == false)
            {
                 // Setting the mode to None here fires BatchesManagementModeProperty_Changing,
                 // which skips its checks for None, so the user is not asked a second time.
                 e.EntityView.BeginEdit();
                e.EntityView.BatchesManagementMode = BatchesManagementMode.None;
            }
        }

        /// <summary>
        /// Modification de la gestion des lots suivant la destination
        /// </summary>
        private static void BatchesManagementModeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceBatchesManagement, PreferenceBatchesManagementView, BatchesManagementMode> e)
        {
            // Any change to a mode other than None goes through the same two confirmations when a
            // schedule is in use, even a change between two non-None modes.
            if (e.ProposedValue != BatchesManagementMode.None)
            {
                e.EntityView.ComputeBatchExist();
                if (e.EntityView.BatchExist == true)
                {
                    string message = ApplicationResources.Instance.GetString("\\Core.Breeding.Preferences.InputPreferenceInputForm.ConfirmUpdateEvent");

                    if (DialogBox.Confirm(message) == System.Windows.MessageBoxResult.OK)
                    {
                        //s'il y a du travail en cours on laisse le choix à l'utilisateur
                        message = ApplicationResources.Instance.GetString("\\Core.Breeding.Preferences.InputPreferenceInputForm.ConfirmToDeleteBatchesAlreadyInput");
                        if (DialogBox.Confirm(message) == System.Windows.MessageBoxResult.OK)
                        {
                            e.CancelValue = false;
                        }
                        else
                        {
                            e.CancelValue = true;
                        }
                    }
                    else
                    {
                        e.CancelValue = true;
                    }

                    e.EntityView.BatchExist = e.CancelValue ? e.EntityView.BatchExist : false;
                }
            }
        }

        /// <summary>
        /// Indique s'il y a en utilisé actuellement dans la fillère un calendrier classique avec calcul des dates d'entrée en lot ou non
        /// </summary>
        private void ComputeBatchExist()
        {
            // The service is called at most once per view initialization: once BatchExist holds a
            // value, it is reused. On a failed call it stays null, so the next change tries again
            // and no confirmation is asked this time.
            if (!BatchExist.HasValue)
            {
                // Requires the current navigation context to carry a production unit; Value throws
                // if ProductionUnitId is null.
                BusinessResult<bool> result = Lanlavik.ServiceModel.ServiceProviderHelper<IBatchService>.Instance.IsUsedBatchSchedule(CurrentNavigationContext.ProductionUnitId.Value);
                
                if (result.IsSuccess)
                {
                    BatchExist = result.Value;
                }
            }
        }
        /// <summary>
        /// Initialisation de la vue
        /// </summary>
        private static void PreferenceBatchesManagementViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PreferenceBatchesManagement, PreferenceBatchesManagementView> e)
        {
            // Clears the cached flag so each newly loaded entity asks the service again instead of
            // reusing an earlier answer.
            e.EntityView.BatchExist = null;
            //Les lots sont gérés si un mode de gestion est choisi
            e.EntityView.IsInputBatchesManagementMode = e.EntityView.BatchesManagementMode != BatchesManagementMode.None;
        }
    }
}

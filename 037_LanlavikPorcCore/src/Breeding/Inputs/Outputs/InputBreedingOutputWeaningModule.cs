namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
    using System;
    using Lanlavik.ComponentModel;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Rights;

    /// <summary>
    /// Gestion du module d'ouverture de l'écran de sevrages d'une page de production.
    /// </summary>
    public class InputBreedingOutputWeaningModule : POInputItemModule<BreedingWeaning, InputBreedingOutput.BreedingWeaningView>
    {
        /// <summary>
        /// Description du motif.
        /// </summary>
        public static readonly IObjectDescription<InputBreedingOutputWeaningModule> Description = new ObjectDescription<InputBreedingOutputWeaningModule>(ObjectScope.TransientWithState);

        /// <summary>
        /// Description de la propriété <see cref="SowLabel"/>.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<BreedingWeaning>>.ViewValueProperty<InputBreedingOutputWeaningModule, string> SowLabelProperty = new ViewBase<ItemOfEntity<BreedingWeaning>>.ViewValueProperty<InputBreedingOutputWeaningModule, string>("SowLabel");

        #region Propriétés

        /// <summary>
        /// Obtient ou définit le libellé de la truie en cours.
        /// </summary>
        public string SowLabel
        {
            get { return GetValue(SowLabelProperty); }
            set { SetValue(SowLabelProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit les paramètres associés à l'interaction.
        /// </summary>
        public BreedingOutputWeaningParameter OutputParameter { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Initialiser une nouvelle instance de la classe <see cref="InputBreedingOutputWeaningModule"/>.
        /// </summary>
        public InputBreedingOutputWeaningModule()
        {
            // Subscribing here means every save run through the manager also calls the supplied
            // handler. The subscription lasts as long as the module does.
            this.Manager.SaveExecuted += this.Manager_SaveExecuted;
        }

        #endregion

        #region Private methods

        #region EventHandlers

        /// <summary>
        /// Méthode associée à l'action de validation.
        /// </summary>
        /// <param name="sender">
        /// L'instance { <see cref="object"/>} qui a déclenché l'événement.
        /// </param>
        /// <param name="e">
        /// Les paramêtres { <see cref="ExecutedEventArgs"/>}.
        /// </param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // With no parameter or no handler, e.Success is left as the manager set it, and
            // nothing extra is saved.
            if (this.OutputParameter != null && this.OutputParameter.SaveHandler != null)
            {
                // The handler receives the entity under edit, which Load set to the supplied
                // weaning.
                var saveResult = this.OutputParameter.SaveHandler(this.CurrentEntity);
                // The result is checked before its success flag is copied, so a failed handler
                // result marks the save as failed.
                this.CheckBusinessResult(saveResult);

                e.Success = saveResult.IsSuccess;
            }
        }

        #endregion

        #endregion

        #region Public methods

        /// <summary>
        /// Initialiser l'interaction à partir des paramètres.
        /// </summary>
        /// <param name="outputParameter">
        /// Les paramètres à charger.
        /// </param>
        public void Load(BreedingOutputWeaningParameter outputParameter)
        {
            // A null parameter is rejected before any state changes, so the module keeps its
            // previous parameter and entity.
            if (outputParameter == null)
            {
                throw new ArgumentNullException("outputParameter");
            }

            this.OutputParameter = outputParameter;
            this.SowLabel = ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Outputs.InputBreedingOutputForm.WeaningSow", outputParameter.SowRegisterNo);
            // The entity is assigned before BeginEdit, so the edit applies to the supplied
            // weaning.
            this.CurrentEntity = outputParameter.Weaning;
            this.BeginEdit();
        }

        /// <summary>
        /// Récupérer le droit utilisateur sur la saisie par lot.
        /// </summary>
        /// <value>
        /// Le droit utilisateur associé à la saisie par lot déduit de la préférence de saisie par lot.
        /// </value>
        public RightType WeaningBatchRightType
        {
            get
            {
                BreedingPreferenceContext preferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
                // This needs a navigation context with ProductionUnitId set; .Value throws
                // InvalidOperationException when it is null.
                PreferenceBatchesManagement preferenceBatch = preferenceContext.GetPreferenceBatchesManagement(this.CurrentNavigationContext.ProductionUnitId.Value);
                // Any batch management mode other than None gives a visible right.
                return RightTypeHelper.VisibilityToRightType(preferenceBatch.BatchesManagementMode != Preferences.BatchesManagementMode.None);
            }
        }
        #endregion
    }
}

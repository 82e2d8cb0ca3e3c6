namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
    using System.Windows;
    using Lanlavik.ComponentModel;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Rights;
    using Lanlavik.Porc.Core.Common.Modules;

    /// <summary>
    /// Interaction with user for breeding weaning.
    /// </summary>
    public partial class InputBreedingWeaningForm : UIForm
    {
        #region Properties

        /// <summary>
        /// Obtenir le module principal.
        /// </summary>
        /// <value>
        /// {<see cref="InputBreedingOutputWeaningModule"/>}.
        /// </value>
        public InputBreedingOutputWeaningModule Module
        {
            // The cast throws InvalidCastException if InternalModule holds another module type. A
            // null module is returned as null.
            get { return (InputBreedingOutputWeaningModule)InternalModule; }
        }
        #endregion

        #region Contructors 

        /// <summary>
        /// Initialise une nouvelle instance de la classe { <see cref="InputBreedingWeaningForm"/>}.
        /// </summary>
        public InputBreedingWeaningForm()
        {
            this.InitializeComponent();
            this.PrepareParamChanged += this.InputBreedingWeaningForm_PrepareParamChanged;
        }
        #endregion

        #region Event

        /// <summary>
        /// Méthode associée à l'événement {<see cref="UIForm.PrepareParamChanged"/>}.
        /// </summary>
        /// <param name="sender">Instance source de l'événement {<see cref="object"/>}.</param>
        /// <param name="e">Argmunent de l'événement {<see cref="ParamChangeEventArgs"/>}.</param>
        private void InputBreedingWeaningForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Any other parameter type gives null here and falls through to the default module.
            BreedingOutputWeaningParameter breedingOutputParam = e.Param as BreedingOutputWeaningParameter;
            // Context is required because the module is built from it. A parameter without Context
            // gets the default module, and Load is never called, so there is no save handler and
            // no sow label.
            if (breedingOutputParam != null && breedingOutputParam.Context != null)
            {
                // Construire le module en utilisant le context donné
                InputBreedingOutputWeaningModule weaningModule = breedingOutputParam.Context.InstanceFor<InputBreedingOutputWeaningModule>(InputBreedingOutputWeaningModule.Description);
                // InternalModule must be set before Load, because Module reads it.
                this.InternalModule = weaningModule;
                this.Module.Load(breedingOutputParam);
            }
            else
            {
                // Construire le module par défaut
                this.InitializeModule();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initialiser le module principal.
        /// </summary>
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputBreedingOutputWeaningModule>();
        }
        #endregion
    }
}

/*
 * A form for adding a localization. Its module is created when the form is built, and it passes a
 * Localization parameter to that module's Load when one arrives through PrepareParamChanged.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Formulaire d'ajout d'une localisation
    /// </summary>
    public partial class InputAddLocalizationForm : UIForm
    {
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputAddLocalizationModule>();
        }

        /// <summary>
        /// Module
        /// </summary>
        public new InputAddLocalizationModule Module
        {
            // The cast holds because InitializeModule stores an InputAddLocalizationModule in
            // InternalModule.
            get { return (InputAddLocalizationModule)this.InternalModule; }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public InputAddLocalizationForm()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, before the parameter handler is attached, so Module
            // is set by the time any parameter is handled.
            InitializeModule();

            this.PrepareParamChanged += InputAddLocalizationForm_PrepareParamChanged;
            ((System.Windows.UIElement)this.xInputLocalization.xInputLocalizationCode).Focus();
        }

        private void InputAddLocalizationForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Parameters of any other type are ignored.
            if (e.Param is Localization)
            {
                // Charge données de la localisation
                this.Module.Load((Localization)e.Param);
            }
        }
    }
}

namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.Preferences
{
using System;
using System.Windows;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Progiciel.Windows;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using DefaultValueSowInputDelay = Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.DefaultValueSowInputDelay;
/// <summary>
/// Formulaire de modification des paramètres de saisie par défaut des délais de saisie
/// </summary>
public partial class InputPreferenceSowInputDelayForm : UIForm
 {
		/// <summary>
		/// Initialise le module associé
		/// </summary>
			private void InitializeModule()
			{
				// This must run before any access to Module, because the Module getter casts
				// InternalModule and would return null until the module exists.
				this.InternalModule = UIModuleFactory.CreateModule<InputPreferenceSowInputDelayModule>();
			}
		
		/// <summary>
		/// Module associé
		/// </summary>
		public InputPreferenceSowInputDelayModule Module
		{
			get { return (InputPreferenceSowInputDelayModule)InternalModule; }
			set { this.InternalModule = value; }
		}
		
        /// <summary>
        /// Fenêtre des paramètres de saisie des délais
        /// </summary>
        public InputPreferenceSowInputDelayForm() : this(Guid.Empty)
        {
        }
        
        /// <summary>
        /// Fenêtre des paramètres de saisie des délais
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'exploitation</param>
        public InputPreferenceSowInputDelayForm(Guid productionUnitId)
        {
            // Order matters: the components are built first, then the module is created, then it
            // is given the production unit. Initialize needs the module to already exist.
            this.InitializeComponent();
            this.InitializeModule();
            // The parameterless constructor passes Guid.Empty, and that value is used unchanged
            // both for loading the defaults and for saving them.
            this.Module.Initialize(productionUnitId);
        }
    }
}

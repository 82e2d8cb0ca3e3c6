using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using PreferenceLivestockInventoryView=Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory.PreferenceLivestockInventoryView;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
    /// <summary>
    /// Saisie des préférences de bilan (formulaire principal) : <see cref="InputPreferenceLivestockInventoryForm"/>
    /// </summary>
    public partial class InputPreferenceLivestockInventoryForm
    {
        #region Méthodes / Fonctions

        #region Méthodes / Fonctions prédéfinies

        /// <summary>
        /// Initialisation du module
        /// </summary>
        private void InitializeModule()
        {
            // Builds the presentation module through the factory; the Module property reads it
            // back from InternalModule, so this must run before Module is used.
            InternalModule = UIModuleFactory.CreateModule<InputPreferenceLivestockInventoryModule>();
        }

        #endregion

        #endregion
        #region Propriétés

        /// <summary>
        /// Propriété du module
        /// </summary>
        public InputPreferenceLivestockInventoryModule Module
        {
            get
            {
                // Cast is only valid while InternalModule holds an
                // InputPreferenceLivestockInventoryModule; the setter accepts any such module and
                // replaces the factory one.
                return (InputPreferenceLivestockInventoryModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur de la feuille
        /// </summary>
        public InputPreferenceLivestockInventoryForm()
        {
            // Controls are created first, then the module, so the module exists before the dialog
            // is shown.
            InitializeComponent();
            InitializeModule();
        }
        #endregion

        #region Méthodes / Fonctions prédéfinies

        /// <summary>
        /// Apparition de la fenêtre modale pour la consultation/modification/création d'une préférence de bilan
        /// </summary>
        /// <param name="preferenceLivestockInventory"> Préférence de bilan</param>
        /// <returns> Valeur de validation de la boîte de dialogue</returns>
        public DialogResult ShowModal(object preferenceLivestockInventory)
        {
            // Any other argument, including null, leaves CurrentEntity as it was and still opens
            // the dialog.
            if (preferenceLivestockInventory is PreferenceLivestockInventory)
            {
                Module.CurrentEntity = (PreferenceLivestockInventory)preferenceLivestockInventory;
            }
            // Blocks until the user closes it; only OK and Cancel are offered, and the caller
            // receives which one.
            return ShowDialog(DialogHostButton.OKCancel);
        }

        #endregion
    }
}

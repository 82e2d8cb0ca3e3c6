using System;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Interaction logic for InputComputeWeaningAgeForm.xaml
    /// </summary>
    public partial class InputComputeWeaningAgeForm : UIForm
    {
        /// <summary>
        /// Initialisation du module pour InputComputeWeaningAgeForm
        /// </summary>
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputComputeWeaningAgeModule>();
        }

        /// <summary>
        /// Pour l'InputComputeWeaningAgeForm, module d'entrées de données
        /// </summary>
        public InputComputeWeaningAgeModule Module
        {
            get { return this.InternalModule as InputComputeWeaningAgeModule; }
            set { this.InternalModule = value; }
        }

        /// <summary>
        /// Pas de barre de défilement verticale pour les formulaires de saisie
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>
        /// Constructeur par défaut de InputComputeWeaningAgeForm
        /// </summary>
        public InputComputeWeaningAgeForm()
        {
            this.InitializeComponent();
            this.InitializeModule();

        }

        /// <summary>
        /// Returns null when the parameter is not a BatchSchedule or the dialog is not
        /// validated, so callers can tell a cancel from a computed age of zero.
        /// </summary>
        public byte? ShowModal(object parameters)
        {
            var batchSchedule =  parameters as BatchSchedule;
            byte? result = null;
            if (batchSchedule != null)
            {
                this.Module.BatchSchedule = batchSchedule;
                // Named constant only documents the boolean passed to ShowDialog; the dialog edits
                // rather than inserts.
                const bool insertionMode = false;
                if (this.ShowDialog(insertionMode) == DialogResult.Validate)
                {
                    result = this.Module.CurrentItem.WeaningAge;
                }
            }
            return result;
        }
    
        /// <summary>
        /// Méthode d'initialisation proxy opener pour form ext
        /// </summary>
        [Lanlavik.ComponentModel.UIFormProxyOpenerInitializeMethodAttribute()]
        public void UIFormProxyOpenerTest()
        {
            // Gives the module a non-null schedule with an empty format so the form can be opened
            // without a caller-supplied schedule.
            Module.BatchSchedule = new BatchSchedule() {BatchFormat = String.Empty};
        }
    }
}

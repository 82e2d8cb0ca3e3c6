/*
 * Sets up the weaning weight change form: it builds the controls, then creates the module through
 * the factory and stores it as the form's internal module, which the typed Module property
 * returns.
 */
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges.UtilWeaningWeightChange;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges
{
    /// <summary>
    /// Interaction logic for UtilWeaningWeightChangeForm.xaml
    /// </summary>
    public partial class UtilWeaningWeightChangeForm : Lanlavik.Progiciel.Windows.UIForm
    {
        //==========================================
        // Constructeur
        //==========================================

        /// <summary>
        /// Constructeur
        /// </summary>
        public UtilWeaningWeightChangeForm()
        {
            InitializeComponent();
            // Called after InitializeComponent, so the controls already exist when the module is
            // attached.
            InitializeModule();
        }

        /// <summary>
        /// Initialisation du module
        /// </summary>
        private void InitializeModule()
        {
            // The module's constructor subscribes to its manager's first-run and save events and
            // moves to the first item.
            this.InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<UtilWeaningWeightChangeModule>();
        }

        /// <summary>
        /// Module
        /// </summary>
        public UtilWeaningWeightChangeModule Module
        {
            // The cast holds because InitializeModule stores an UtilWeaningWeightChangeModule; any
            // other InternalModule type would throw InvalidCastException here.
            get { return (UtilWeaningWeightChangeModule)this.InternalModule; }
        }     
    }    
}

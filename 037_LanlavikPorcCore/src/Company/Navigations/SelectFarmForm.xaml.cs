using KEY = System.Windows.Input.Key;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using System.Windows.Input;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Company.Navigations {
    /// <summary>
    /// Représente le formulaire de sélection de l'exploitation de la composition de menu
    /// </summary>
    public partial class SelectFarmForm {
        #region Properties
        /// <summary>
        /// Initialise le module
        /// </summary>
        private void InitializeModule() {
            // The form works through InternalModule, so this must run before Module is read.
            InternalModule = UIModuleFactory.CreateModule<SelectFarmModule>();
        }
        /// <summary>
        /// Obtient ou définit le module de présentation rattaché au formulaire
        /// </summary>
        public SelectFarmModule Module {
            get {
                // The cast fails if InternalModule has been set to anything other than a
                // SelectFarmModule.
                return (SelectFarmModule)InternalModule;
            }
            set {
                InternalModule = value;
            }
        }
        /// <summary>
        /// Obtient ou définit si le formulaire est défilable par défaut
        /// </summary>
        public override bool IsScrollableDefault {
            get {
                return false;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SelectFarmForm() {
            InitializeComponent();
            // InitializeModule must come after InitializeComponent and before Module.FilterModule
            // is read on the next line.
            InitializeModule();
            xFilterControl.DataContext = Module.FilterModule;
            // The handler is attached to the content area only, so pressing Return in the filter
            // control does not confirm.
            xContentDDC.PreviewKeyDown += new KeyEventHandler(SelectFarmForm_PreviewKeyDown);
        }
        #endregion

        #region Private Methods
        void SelectFarmForm_PreviewKeyDown(object sender, KeyEventArgs e) {
            if (e.Key == KEY.Return) {
                Module.OkCommand.Execute(null);
                // Marking the key as handled stops Return from reaching the grid, which would
                // otherwise move to the next row.
                e.Handled = true;
            }
        }
        #endregion
    }
}

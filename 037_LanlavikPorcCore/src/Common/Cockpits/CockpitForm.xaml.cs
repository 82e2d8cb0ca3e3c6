namespace Lanlavik.Porc.Core.Common.Cockpits
{
    /// <summary>
    /// Représente un formulaire de tableau de bord.
    /// </summary>
    public partial class CockpitForm : Lanlavik.Progiciel.Windows.UIForm
    {
        /// <summary>
        /// Obtient une valeur indiquant si le défilement du formulaire est actif par défaut.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        #region InitializeModule
        /// <summary>
        /// Permet d'initialiser le module d'interface du formulaire.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = Windows.Data.UIModuleFactory.CreateModule<CockpitModule>();
        }
        #endregion

        /// <summary>
        /// Retourne le module d'interface de ce formulaire.
        /// </summary>
        public CockpitModule Module
        {
            get { return (CockpitModule)InternalModule; }
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe CockpitForm.
        /// </summary>
        public CockpitForm()
        {
            this.InitializeComponent();
            // InitializeModule must run first: Module only casts InternalModule, so before this
            // call reading NavigationManager would throw a NullReferenceException.
            this.InitializeModule();
            this.xNavigation.NavigationManager = this.Module.NavigationManager;
            this.xNotes.Focus();
            this.Closing += (sender, e) =>
                {
                    // Pushes the focused control's pending value into its source before closing,
                    // so an edit not yet committed by losing focus, such as in the notes box, is
                    // not lost.
                    Lanlavik.Windows.Data.BindingHelper.UpdateSourceFromFocusedElement();
                };
            this.Module.CloseForm += (sender, e) =>
                {
                    this.Close();
                };
        }
    }
}

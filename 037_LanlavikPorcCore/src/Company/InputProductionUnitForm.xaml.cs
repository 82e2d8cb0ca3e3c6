using Lanlavik.Progiciel.Windows;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Production unit input form.
    /// </summary>
    public partial class InputProductionUnitForm : UIForm
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the InputProductionUnitForm class.
        /// </summary>
        public InputProductionUnitForm()
        {
            // Subscribed before InitializeComponent so a parameter pushed while the form is being
            // built is not missed.
            this.ParamChanged += new System.EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(this.InputProductionUnitForm_ParamChanged);
            this.InitializeComponent();
            this.InitializeModule();
        }
        #endregion

        #region Interface

        /// <summary>
        /// Initialize the module of this Form
        /// </summary>
        private void InitializeModule()
        {
            // The Module property casts InternalModule to this type, so any module assigned here
            // or through the setter must be an InputProductionUnitModule.
            this.InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<InputProductionUnitModule>();
        }

        #endregion

        #region Public Property

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        public InputProductionUnitModule Module
        {
            get
            {
                return (InputProductionUnitModule)this.InternalModule;
            }
            set
            {
                this.InternalModule = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is scrollable default.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// Gère les évènements de changement de paramètre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputProductionUnitForm_ParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            // Only a Guid parameter is handled; any other parameter type, or null, leaves the farm
            // and the title unchanged.
            if (e.Param is System.Guid)
            {
                // The farm is updated before the title is read, because the title uses the
                // CurrentFarm this call sets.
                this.Module.UpdateFarm((System.Guid)e.Param);

                // Mise à jour du titre de la fenêtre avec le nom de l'exploitation
                if (Module.CurrentFarm != null)
                {
                    // When no farm matches the Guid, the previous title is kept rather than
                    // cleared.
                    this.Title = Lanlavik.ApplicationResources.Instance.GetString("Core.Company.InputProductionUnitForm.FormTitleFarmName", this.Module.CurrentFarm.Name);
                }
            }
        }
        #endregion
    }
}

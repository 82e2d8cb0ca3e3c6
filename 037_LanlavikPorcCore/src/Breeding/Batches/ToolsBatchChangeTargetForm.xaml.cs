using Lanlavik.Porc.Core.Breeding.Batches.ToolsBatchChange;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
	/// <summary>
	/// Logique d'interaction pour ToolsBatchChangeTargetForm.xaml
	/// </summary>
	public partial class ToolsBatchChangeTargetForm : UIForm
	{
		#region Module Management
		/// <summary>
		/// The module is created here and not in XAML; the constructor calls this right after
		/// InitializeComponent.
		/// </summary>
		private void InitializeModule()
		{
			this.InternalModule = Windows.Data.UIModuleFactory.CreateModule<ToolsBatchChangeTargetModule>();
		}
		/// <summary>
		/// Return business module
		/// </summary>
		public ToolsBatchChangeTargetModule Module
		{
			get { return (ToolsBatchChangeTargetModule)this.InternalModule; }
			set { this.InternalModule = value; }
		}
        #endregion

        #region Properties

        /// <summary>
        /// Detect if  scrollable property must be set to true by default
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        #endregion

        /// <summary>
		/// Initializes a new instance of the <see cref="ToolsBatchChangeTargetForm"/> class.
		/// </summary>
		public ToolsBatchChangeTargetForm()
		{
			this.InitializeComponent();
			this.InitializeModule();
            this.ParamChanged += new System.EventHandler<ParamChangeEventArgs>(ToolsBatchChangeTargetForm_ParamChanged);
        }

        /// <summary>
        /// The caller hands over a UIToolsBatchChangeTarget as the dialog parameter; any other
        /// parameter type is ignored and the module is not initialized.
        /// </summary>
        private void ToolsBatchChangeTargetForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            UIToolsBatchChangeTarget item = e.Param as UIToolsBatchChangeTarget;
            if (item != null)
            {
                // Gives the target module the source batch, the allowed batches and the selected
                // sows.
                this.Module.InitializeEntity(item);
            }
        }
    }
}

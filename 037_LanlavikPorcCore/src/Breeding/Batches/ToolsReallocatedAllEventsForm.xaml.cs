/*
 * Dialog form hosting a ToolsReallocatedAllEventsModule. When the dialog's Validate button is
 * pressed, it calls the module's ReallocateAllEvents and closes with OK; any other button action
 * closes with Cancel.
 */
using Lanlavik.Progiciel.Windows;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
	/// <summary>
	/// Logique d'interaction pour ToolsReallocatedAllEventsForm.xaml
	/// </summary>
    public partial class ToolsReallocatedAllEventsForm : UIForm
	{
		#region Module Management
		private void InitializeModule()
		{
            // The module is created through the factory after InitializeComponent has run in the
            // constructor.
            this.InternalModule = Windows.Data.UIModuleFactory.CreateModule<ToolsReallocatedAllEventsModule>();
		}
		/// <summary>
        /// Return business module
		/// </summary>
		public ToolsReallocatedAllEventsModule Module
		{
            get { return (ToolsReallocatedAllEventsModule)this.InternalModule; }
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
                // Always returns false, so the form is not scrollable by default.
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolsReallocatedAllEventsForm"/> class.
        /// </summary>
        public ToolsReallocatedAllEventsForm()
		{
			this.InitializeComponent();
			this.InitializeModule();
            this.DialogButtonClick += new Windows.Host.DialogHostButtonClickEventHandler(ToolsReallocatedAllEventsForm_DialogButtonClick);
        }

        /// <summary>
        /// The OK result is set only after ReallocateAllEvents has returned.
        /// </summary>
        private void ToolsReallocatedAllEventsForm_DialogButtonClick(object sender, Windows.Host.DialogHostButtonClickEventArgs e)
        {
            switch (e.Action)
            {
                case Windows.Host.DialogHostFlags.Validate:
                    this.Module.ReallocateAllEvents();
                    e.DialogResult = Windows.DialogResult.OK;
                    break;
                default:
                    e.DialogResult = Windows.DialogResult.Cancel;
                    break;
            }
        }
    }
}

#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Breeding.Preferences {
    
    
    /// <summary>
    /// InputPreferenceTargetAlertForm
    /// </summary>
    public partial class InputPreferenceTargetAlertForm : Lanlavik.Progiciel.Windows.UIForm, System.Windows.Markup.IComponentConnector {
        // The named elements, InitializeComponent and Connect are built from InputPreferenceTargetAlertForm.xaml.

        private void InitializeModule() {
            base.InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<InputPreferenceTargetAlertModule>();
        }
        
        /// <summary>
        /// InternalModule
        /// </summary>
        public InputPreferenceTargetAlertModule Module {
            get {
                return ((InputPreferenceTargetAlertModule)(InternalModule));
            }
            set {
                InternalModule = value;
            }
        }
        
        public override bool IsScrollableDefault {
            get {
                return false;
            }
        }
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public InputPreferenceTargetAlertForm() {
            this.InitializeComponent();
        	this.InitializeModule();
            base.PrepareParamChanged += new System.EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(InputPreferenceTargetAlertForm_PrepareParamChanged);
            this.xNavigation.NavigationManager = this.Module.NavigationManager;
            this.xTabControl.SelectionChanging += new Lanlavik.Windows.Controls.SelectionChangingEventHandler(this.xTabControl_SelectionChanging);
        }
        
        private void InputPreferenceTargetAlertForm_PrepareParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            InputPreferenceTargetAlertTabItem? TabItemToDisplay = e.Param as InputPreferenceTargetAlertTabItem?;
            this.Module.SelectTabItem(TabItemToDisplay);
        }
        
        private void xTabControl_SelectionChanging(object sender, Lanlavik.Windows.Controls.SelectionChangingEventArgs e)
        {
            e.Cancel = !this.Module.CheckTabControl(Lanlavik.Data.EnumHelper.GetValueOfEnum<InputPreferenceTargetAlertTabItem>(((System.Windows.FrameworkElement)(e.CurrentTabItem)).Name));
        }
    }
}

#pragma warning restore 1591

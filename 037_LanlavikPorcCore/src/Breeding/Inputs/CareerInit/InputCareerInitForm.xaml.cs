#region Usings

using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit
{
    /// <summary>
    /// Interaction logic for InputCareerInitForm.xaml
    /// </summary>
    public partial class InputCareerInitForm : UIForm
    {
        #region Private methods

        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputCareerInitModule>();
        }

        #endregion

        #region Properties

        ///<summary>
        /// Module of the form
        ///</summary>
        public InputCareerInitModule Module
        {
            // Throws an InvalidCastException if InternalModule was set to a module of another
            // type.
            get { return (InputCareerInitModule)this.InternalModule; }
            set { InternalModule = value; }
        }

        ///<summary>
        /// Tells whether or not the form is scrollable by default
        ///</summary>
        public override bool IsScrollableDefault
        {
            // The grid manages its own scrolling, so the form itself is not scrollable.
            get { return false; }
        }

        #endregion

        #region Constructors

        ///<summary>
        /// Constructor
        ///</summary>
        public InputCareerInitForm()
        {
            this.InitializeComponent();

            InitializeModule();

            // Must come after InitializeComponent, which creates xNavigation, and after
            // InitializeModule, since Module is null until then.
            this.xNavigation.NavigationManager = Module.NavigationManager;
        }

        #endregion
    }
}

/*
 * Shows a LicenceUnlockModule in a form: the constructor builds the XAML components and then
 * creates the module.
 */
using Lanlavik.Progiciel.Windows;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Interaction logic for LicenceUnlockForm.xaml
    /// </summary>
    public partial class LicenceUnlockForm : UIForm
    {

        #region Member methods
        void InitializeModule()
        {
            Module = new LicenceUnlockModule() ;
        }
        #endregion

        #region Member properties

        /// <summary>
        /// Reads the base InternalModule cast to LicenceUnlockModule; if another module type were
        /// stored there, the cast would throw.
        /// </summary>
        public new LicenceUnlockModule Module
        {
            get { return (LicenceUnlockModule)InternalModule; }
            set { InternalModule = value; }

        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructeur
        /// </summary>
        public LicenceUnlockForm()
            : base()
        {
            this.InitializeComponent();
            // Called after InitializeComponent, so the module is set only once the form's controls
            // exist.
            this.InitializeModule();
        }
        #endregion
    }
}

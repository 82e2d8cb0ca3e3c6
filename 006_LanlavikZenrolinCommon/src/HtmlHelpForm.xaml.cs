/*
 * Shows HtmlHelpModule, the editable list of allowed help URLs, in a form; building the form
 * creates the module at once.
 */
using Lanlavik.Progiciel.Windows;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Interaction logic for HtmlHelpForm.xaml
    /// </summary> 
    public partial class HtmlHelpForm : UIForm
    {
        #region Member methods

        void InitializeModule()
        {
            Module = new HtmlHelpModule();
        }

        #endregion

        #region Member properties

        /// <summary>
        /// Casts the base InternalModule back to HtmlHelpModule, so callers get the typed module
        /// that InitializeModule stored.
        /// </summary>
        public new HtmlHelpModule Module
        {
            get { return (HtmlHelpModule)InternalModule; }
            set { InternalModule = value; }
        }
        #endregion

        #region Constructors

        /// <summary> 
        /// Constructeur 
        /// </summary> 
        public HtmlHelpForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the module is attached only once the XAML
            // components exist.
            InitializeModule();
        }
        #endregion
    }
}

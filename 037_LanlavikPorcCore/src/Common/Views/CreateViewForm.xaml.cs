using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Logique d'interaction pour CreateViewForm.xaml
    /// </summary>
    public partial class CreateViewForm : UIForm
    {
        #region Methods

        private void InitializeModule()
        {
            base.InternalModule = UIModuleFactory.CreateModule<CreateViewModule>();
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Recupere ou definit le module associe.
        /// </summary>
        public CreateViewModule Module
        {
            get
            {
                return (CreateViewModule)base.InternalModule;
            }

            set
            {
                base.InternalModule = value;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Créé une instance de la classe <see cref="CreateViewForm"/>
        /// </summary>
        public CreateViewForm()
            : base()
        {
            InitializeComponent();
            InitializeModule();
        }

        #endregion Constructors

        #region Statics Methods

        /// <summary>
        /// Permet d'afficher modalement le formulaire de creation de vue et retourne le resultat.
        /// </summary>
        /// <param name="createParam">Parametres</param>
        /// <returns>Retourne le resultat de la creation.</returns>
        public static object ShowModal(object createParam)
        {
            // Stays null when the dialog is cancelled or the argument is not a UICreateParams, so
            // callers get null rather than an exception.
            UICreate uiCreate = null;
            if (createParam is UICreateParams)
            {
                // The form is disposed on leaving this block, so the entity to return must be read
                // from the module before then.
                using (CreateViewForm createViewFormProxy = new CreateViewForm())
                {
                    // Initialize has to run before ShowDialog, because it sets the parameters that
                    // the default-value and validation handlers read.
                    createViewFormProxy.Module.Initialize(createParam as UICreateParams);
                    if (createViewFormProxy.ShowDialog() == DialogResult.OK)
                    {
                        // The created entity is returned only when the dialog closes with OK; any
                        // other result returns null.
                        uiCreate = createViewFormProxy.Module.CurrentEntity;
                    }
                }
            }

            return uiCreate;
        }

        #endregion Statics Methods
    }
}

using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups.Internal;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Gestion des Tiers
    /// </summary>
    /// <date>30/01/2015 16:32</date>
    public partial class InputThirdForm : UIForm
    {
        #region Constructeurs
        /// <summary>
        /// Initializes a new instance of the InputThirdForm class.
        /// </summary>
        /// <date>06/02/2015 16:04</date>
        public InputThirdForm()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InputThirdForm class.
        /// </summary>
        /// <param name="objectProvider">Le fournisseur d'objets</param>
        /// <date>06/02/2015 16:04</date>
        public InputThirdForm(Lanlavik.Windows.Data.Internal.IUIModule objectProvider)
        {
            this.InitializeComponent();
            // Without a provider, the form builds its own module.
            if (objectProvider == null)
            {
                this.InitializeModule();
            }
            else
            {
                // The module comes from the provider and must be set before the two callers below
                // are written to it.
                Module = objectProvider.InstanceFor<InputThirdModule>(InputThirdModule.InputThirdModuleDescription);
                // The provider must implement ILookupModule. Otherwise the cast yields null and
                // this line throws.
                Module.AddPropertyCaller = (objectProvider as ILookupModule).CurrentManager.SelectionProperty;
                Module.AddSourceCaller = (objectProvider as ILookupModule).CurrentManager.SelectionPropertySource;
            }
        }
        #endregion Constructeurs

        #region Properties
        /// <summary>
        /// Module instancié
        /// </summary>
        /// <date>06/02/2015 16:04</date>
        public InputThirdModule Module
        {
            get { return (InputThirdModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Gets a value indicating whether IsScrollableDefault
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                // The form is never scrollable by default, whatever the base class default is.
                return false;
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Initialisation du module utilisé directement
        /// </summary>
        /// <date>06/02/2015 16:04</date>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputThirdModule>();
        }
        #endregion Methods
    }
}

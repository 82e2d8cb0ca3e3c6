using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Data;
using System.Reflection;
using Lanlavik.Data.Internal;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Gestion des élements de type ThirdDriver
    /// </summary>
    /// <date>30/01/2016 16:20</date>
    public partial class InputThirdDriverForm : UIForm
    {
        /// <summary>
        /// Initialisation du module utilisé directement
        /// </summary>
        /// <date>30/01/2016 16:20</date>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputThirdDriverModule>();
        }

        #region Propriétés
        /// <summary>
        /// Module instancié
        /// </summary>
        public InputThirdDriverModule Module
        {
            // The cast fails if InternalModule holds another module type. The property is null
            // until a parameter arrives or InitializeModule runs.
            get { return (InputThirdDriverModule)InternalModule; }
        }
        #endregion Propriétés

        #region Constructeur
        /// <summary>
        /// Initializes a new instance of the InputThirdDriverForm class.
        /// </summary>
        /// <date>30/01/2016 16:20</date>
        public InputThirdDriverForm()
        {
            this.InitializeComponent();
            // The constructor creates no module. One is set only when a parameter is prepared.
            this.PrepareParamChanged += new System.EventHandler<ParamChangeEventArgs>(this.InputThirdDriverForm_PrepareParamChanged);
        }
        #endregion Constructeur

        #region Methods
        /// <summary>
        /// Préparation à l'ouverture de la fenêtre fonction de paramétre chargé
        /// </summary>
        /// <param name="sender">L'expéditeur</param>
        /// <param name="e">Les arguments de l'évènement</param>
        /// <date>30/01/2016 16:20</date>
        private void InputThirdDriverForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            ThirdDriverParameter thirdDriverParam = e.Param as ThirdDriverParameter;
            // A parameter with a context takes its module from that context and loads it. Any
            // other parameter gets a fresh module that is not loaded.
            if (thirdDriverParam != null && thirdDriverParam.Context != null)
            {
                InputThirdDriverModule module = thirdDriverParam.Context.InstanceFor<InputThirdDriverModule>(InputThirdDriverModule.Description);
                // InternalModule must be assigned before Load, because Module reads it.
                InternalModule = module;
                this.Module.Load(thirdDriverParam);
            }
            else
            {
                this.InitializeModule();
            }
        }
        #endregion Methods
    }
}

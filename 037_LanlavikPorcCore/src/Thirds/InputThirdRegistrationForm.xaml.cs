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
    /// Gestion des élements de type ThirdRegistration
    /// </summary>
    /// <date>09/05/2016 10:20</date>
    public partial class InputThirdRegistrationForm : UIForm
    {
        /// <summary>
        /// Initialisation du module utilisé directement
        /// </summary>
        /// <date>09/05/2016 10:20</date>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputThirdRegistrationModule>();
        }

        #region Propriétés
        /// <summary>
        /// Module instancié
        /// </summary>
        public InputThirdRegistrationModule Module
        {
            // The cast fails if InternalModule holds another module type. The property is null
            // until a parameter is prepared.
            get { return (InputThirdRegistrationModule)InternalModule; }
        }
        #endregion Propriétés

        #region Constructeur
        /// <summary>
        /// Initializes a new instance of the InputThirdRegistrationForm class.
        /// </summary>
        /// <date>09/05/2016 10:20</date>
        public InputThirdRegistrationForm()
        {
            this.InitializeComponent();
            // No module exists after construction. It is assigned when PrepareParamChanged fires.
            this.PrepareParamChanged += new System.EventHandler<ParamChangeEventArgs>(this.InputThirdRegistrationForm_PrepareParamChanged);
        }
        #endregion Constructeur

        #region Methods
        /// <summary>
        /// Préparation à l'ouverture de la fenêtre fonction de paramétre chargé
        /// </summary>
        /// <param name="sender">L'expéditeur</param>
        /// <param name="e">Les arguments de l'évènement</param>
        /// <date>09/05/2016 10:20</date>
        private void InputThirdRegistrationForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            ThirdRegistrationParameter thirdRegistrationParam = e.Param as ThirdRegistrationParameter;
            // The module is reused from the parameter's context and loaded with that parameter.
            // With no parameter or no context, a new module is created and nothing is loaded.
            if (thirdRegistrationParam != null && thirdRegistrationParam.Context != null)
            {
                InputThirdRegistrationModule module = thirdRegistrationParam.Context.InstanceFor<InputThirdRegistrationModule>(InputThirdRegistrationModule.Description);
                // Module reads InternalModule, so this assignment must come first.
                InternalModule = module;
                this.Module.Load(thirdRegistrationParam);
            }
            else
            {
                this.InitializeModule();
            }
        }
        #endregion Methods
    }
}

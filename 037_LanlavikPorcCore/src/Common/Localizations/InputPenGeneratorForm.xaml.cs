using System.Windows;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Interaction logic for InputPenGeneratorForm.xaml
    /// </summary>
    public partial class InputPenGeneratorForm : UIForm
    {
        /// <summary>
        /// Initialise le module associé.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputPenGeneratorModule>();
        }

        /// <summary>
        /// Module associé à cette vue.
        /// </summary>
        public InputPenGeneratorModule Module
        {
            get
            {
                // This cast only holds while InitializeModule creates an InputPenGeneratorModule.
                return (InputPenGeneratorModule)InternalModule;
            }
        }

        /// <summary>
        /// Initialise un nouvel objet <see cref="InputPenGeneratorForm"/>
        /// </summary>
        public InputPenGeneratorForm()
        {
            InitializeComponent();
            // The module must exist before the constructor subscribes to parameter changes,
            // because the handler reaches it through Module.
            InitializeModule();
            PrepareParamChanged += InputPenGeneratorForm_PrepareParamChanged;
            xFirstPenCode.Focus();
        }

        /// <summary>
        /// Se produit lorsque le changement de paramètre est envoyé à la vue.
        /// </summary>
        /// <param name="sender">Expéditeur de l'évènement.</param>
        /// <param name="e">ParamChangeEventArgs</param>
        private void InputPenGeneratorForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Only a Guid parameter, taken as the room id, loads the form. Any other parameter
            // type leaves the current item unchanged.
            if (e.Param is System.Guid)
            {
                Module.Load((System.Guid)e.Param);
            }
        }
    }
}

/*
 * Hosts the default-value input for animal career initialization and picks where its module comes
 * from. With no provider it builds a new module through the factory. Otherwise it takes the module
 * instance the provider holds for this module's description. Only a provider that is an
 * InputCareerInitModule also passes its InputDefaultValue entity to Initialize.
 */
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit
{
    /// <summary>
    /// Interaction logic for InputDefaultValueAnimalCareerInitForm.xaml
    /// </summary>
    public partial class InputDefaultValueAnimalCareerInitForm : UIForm
    {
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputDefaultValueAnimalCareerInitModule>();
        }

        ///<summary>
        /// Module of the form
        ///</summary>
        public InputDefaultValueAnimalCareerInitModule Module
        {
            get { return (InputDefaultValueAnimalCareerInitModule)this.InternalModule; }
            set { InternalModule = value; }
        }

        ///<summary>
        /// Constructor
        ///</summary>
        public InputDefaultValueAnimalCareerInitForm()
            : this(null)
        {
        }

        ///<summary>
        /// Constructor
        ///</summary>
        ///<param name="objectProvider">Object provider</param>
        public InputDefaultValueAnimalCareerInitForm(IUIModule objectProvider)
        {
            this.InitializeComponent();

            // The parameterless constructor passes null, so that path ends here with a
            // factory-built module on which Initialize is never called.
            if (objectProvider == null)
                InitializeModule();
            else
            {
                this.Module = objectProvider.InstanceFor<InputDefaultValueAnimalCareerInitModule>(InputDefaultValueAnimalCareerInitModule.InputDefaultValueAnimalCareerInitModuleDescription);
                if (objectProvider is InputCareerInitModule)
                    this.Module.Initialize(((InputCareerInitModule)objectProvider).InputDefaultValue);
            }
        }
    }
}

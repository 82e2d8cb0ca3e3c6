using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.NursingRobots
{
    /// <summary>
    /// Interaction logic for InputNursingRobotForm.xaml
    /// </summary>
    public partial class InputNursingRobotForm : UIForm
    {
        #region Overrides of Form

        /// <summary>
        /// When overridden in a derived class, gets a value that indicates whether scrolling on the horizontal and vertical axes is enabled.
        /// </summary>
        /// <returns>false in all cases.</returns>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        #endregion


        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputNursingRobotModule>();
        }
		
		public InputNursingRobotModule Module 
        { 
            get 
            { 
                return (InputNursingRobotModule) this.InternalModule; 
            } 
            set 
            { 
                this.InternalModule = value; 
            } 
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:InputNursingRobotForm"/> class.
        /// </summary>
        public InputNursingRobotForm() : this(null)
        {
        }

        public InputNursingRobotForm(IUIModule objectProvider)
        {
            // Called before the module is set so xNavigation exists when it is wired below.
            this.InitializeComponent();

            // A null provider, as passed by the parameterless constructor, gives the form its own
            // module from the factory.
            if (objectProvider == null)
            {
                this.InitializeModule();
            }
            else
            {
                // A supplied module is reused through InstanceFor rather than created; the two
                // caller assignments assume the provider is also an ILookupModule, otherwise the
                // cast yields null and the next access throws.
                this.Module = objectProvider.InstanceFor(InputNursingRobotModule.InputNursingRobotModuleDescription);
                this.Module.AddPropertyCaller = (objectProvider as ILookupModule).CurrentManager.SelectionProperty;
                this.Module.AddSourceCaller = (objectProvider as ILookupModule).CurrentManager.SelectionPropertySource;
            }

            // Must run after either branch has set Module, since the navigation manager is read
            // from it.
            this.xNavigation.NavigationManager = this.Module.NavigationManager;
        }   
    }
}

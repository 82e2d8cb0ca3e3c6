/*
 * Code-behind of the boar AI input form, which attaches an InputBoarAIModule and binds the filter
 * control to that module's filter module. With no provider, the form builds its own module through
 * the factory. Given a provider, it takes the module instance from the provider and records the
 * lookup selection property and source that called it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Lanlavik.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Progiciel.Windows;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Interaction logic for InputBoarAIForm.xaml
    /// </summary>
    public partial class InputBoarAIForm : UIForm
    {
        #region Constructor

        /// <summary>
        /// Initialize modules info
        /// </summary>
        private void InitializeModule()
        {
            base.InternalModule = UIModuleFactory.CreateModule<InputBoarAIModule>();
        }

        public InputBoarAIModule Module
        {
            // The getter casts the same field the setter writes, so Module and InternalModule are
            // always the same object.
            get { return (InputBoarAIModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }

        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        public InputBoarAIForm():this(null)
        {
            
        }

        /// <summary>
        /// Initialize a new instance of <see cref="InputBoarAIForm"/>.
        /// </summary>
        public InputBoarAIForm(IUIModule objectProvider)
        {
            this.InitializeComponent();

            if (objectProvider == null)
            {
                InitializeModule();
            }
            else
            {
                this.Module = objectProvider.InstanceFor<InputBoarAIModule>(InputBoarAIModule.InputBoarAIModuleDescription);
                // The provider must also be an ILookupModule with a CurrentManager, since the
                // as-cast yields null otherwise.
                this.Module.AddPropertyCaller = (objectProvider as ILookupModule).CurrentManager.SelectionProperty;
                this.Module.AddSourceCaller = (objectProvider as ILookupModule).CurrentManager.SelectionPropertySource;


            }
            // This runs after either branch so the filter control binds to whichever module was
            // set. It must follow InitializeComponent, which creates xFilterControl.
            xFilterControl.DataContext = Module.FilterModule;
        }

        #endregion
   
    }
}

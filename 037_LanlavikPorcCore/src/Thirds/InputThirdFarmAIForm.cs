/*
 * Hosts the farm editing module in a window. When parameters arrive through PrepareParamChanged
 * and carry a context, the module is taken from that context by
 * InputThirdFarmAIModule.Description, replaces InternalModule and is loaded with the parameters.
 * Any other parameter, or none, gets a fresh module from UIModuleFactory instead, and that module
 * is left unloaded.
 */
using System;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Interaction logic for InputThirdFarmAIForm.xaml
    /// </summary>
    public partial class InputThirdFarmAIForm : UIForm
    {
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputThirdFarmAIModule>();
        }

        public InputThirdFarmAIModule Module
        {
            get { return (InputThirdFarmAIModule)this.InternalModule; }
        }
         
    #region Constructors

        public InputThirdFarmAIForm()
        {
            this.InitializeComponent();

            PrepareParamChanged += new System.EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(this.InputThirdFarmAIForm_PrepareParamChanged);
        }

        private void InputThirdFarmAIForm_PrepareParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            ThirdFarmAIParameter param = e.Param as ThirdFarmAIParameter;

            if (param != null && param.Context != null)
            {
                InputThirdFarmAIModule module = param.Context.InstanceFor<InputThirdFarmAIModule>(InputThirdFarmAIModule.Description);
                this.InternalModule = module;
                // Module reads InternalModule back, so this call must follow the assignment above.
                Module.Load(param);
            }
            else
            {
                InitializeModule();
            }
        }

    #endregion
    }
}

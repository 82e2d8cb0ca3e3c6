/*
 * Hosts a tattooing-at-farrowing module whose instance is rebuilt each time form parameters are
 * prepared. With a matching parameter, the module comes from the supplied object provider and is
 * loaded from a breeding event id; otherwise a default module comes from the factory. The form
 * then binds its navigation and filter controls to that module and closes when the module raises
 * Close.
 */
namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    using System;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
    using Lanlavik.ComponentModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;

    /// <summary>
    /// Without ObjectProvider the handler fails, since it calls the provider without a null check.
    /// </summary>
    public class InputTattooingFarrowingFormParameter
    {
        public Guid BreedingEventId { get; set; }

        public IObjectProvider ObjectProvider { get; set; }
    }

    public partial class InputTattooingFarrowingForm : Lanlavik.Progiciel.Windows.UIForm
    {
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputTattooingFarrowingModule>();
        }

        private void InitializeModule(UIModuleOption[] options)
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputTattooingFarrowingModule>(options);
        }

        public InputTattooingFarrowingModule Module
        {
            // Null until a parameter change assigns a module.
            get { return (InputTattooingFarrowingModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        public override Boolean IsScrollableDefault
        {
            get { return false; }
        }

        public InputTattooingFarrowingForm()
        {
            InitializeComponent();

            // The module is created only when parameters are prepared, not in the constructor.
            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(InputTattooingFarrowingForm_PrepareParamChanged);
        }

        private void InputTattooingFarrowingForm_PrepareParamChanged(Object sender, ParamChangeEventArgs e)
        {
            if (Module != null)
            {
                // Drops the previous module before the replacement is built.
                Module = null;
            }

            InputTattooingFarrowingFormParameter param = e.Param as InputTattooingFarrowingFormParameter;
            if (param != null)
            {
                Module = param.ObjectProvider.InstanceFor<InputTattooingFarrowingModule>(InputTattooingFarrowingModule.InputTattooingFarrowingModuleDescription);
                Module.InitializeFromBreedingEvent(param.BreedingEventId);
            }
            else
            {
                // Any null or other-typed parameter falls back to a factory module with no
                // breeding event loaded.
                InitializeModule();
            }

            xNavigation.NavigationManager = Module.NavigationManager;
            xFilterControl.DataContext = Module.FilterModule;

            // Subscribed on each new module instance, so closing that module closes the form.
            Module.Close += new EventHandler(Module_Close);
        }

        private void Module_Close(Object sender, EventArgs e)
        {
            Close();
        }
    }
}

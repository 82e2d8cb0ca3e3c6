namespace Lanlavik.Porc.Core.Breeding.PigletMortalityValues
{
    using System.Collections.Generic;
    using Lanlavik.ComponentModel;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Form to input
    /// </summary>
    public partial class InputPigletMortalityValuesForm : Lanlavik.Progiciel.Windows.UIForm
    {
        /// <summary>
        /// Module.
        /// </summary>
        public InputPigletMortalityValuesModule Module
        {
            // This is valid only once InternalModule holds an InputPigletMortalityValuesModule.
            // Before that, the cast fails or returns null.
            get { return (InputPigletMortalityValuesModule)InternalModule; }
        }
                
        /// <summary>
        /// Cree le module associe a l'ecran.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputPigletMortalityValuesModule>();
        }

        /// <see cref="P:Lanlavik.Progiciel.Windows.UIForm.IsScrollableDefault"/>
        public override bool IsScrollableDefault
        {
            // The form turns off default scrolling because its XAML wraps the control in its own
            // vertical ScrollViewer.
            get { return false; }
        }

        /// <summary>
        /// Instancie la form.
        /// </summary>
        public InputPigletMortalityValuesForm()
        {            
            InitializeComponent();
            // Module loading is deferred until parameters arrive, not done in the constructor.
            PrepareParamChanged += InputPigletMortalityValuesForm_PrepareParamChanged;
        }
        
        /// <summary>
        /// Appelee pour charger le module avec les parametres.
        /// </summary>
        void InputPigletMortalityValuesForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            //Si la source est une instance envoyee en parametre
            PigletMortalityValuesParameter pigletMortalityParameter = e.Param as PigletMortalityValuesParameter;
            // A parameter without a Context falls to the default path, so a caller must supply
            // both for its values to be used.
            if (pigletMortalityParameter != null && pigletMortalityParameter.Context != null)
            {
                //On recupere le module telque il a ete instancie lors de l'execution de l'action
                //et on effectue la liaison avec le module de l'interface
                InputPigletMortalityValuesModule module = pigletMortalityParameter.Context.InstanceFor(InputPigletMortalityValuesModule.Description);
                // This module instance comes from the caller's context, so the form and the action
                // that opened it share one module and its state.
                InternalModule = module;
                // Load runs only after InternalModule is replaced, so the parameter, its rows and
                // its save handler go to the module the action created, not to one made by this
                // form.
                Module.Load(pigletMortalityParameter);
            }
            else
            {
                //Cas par defaut ou l'objet transmis est null
                InitializeModule();
                // With no usable parameter, the form still loads with an empty row list. The
                // parameter then has no save handler, so saving does not pass the rows to any
                // caller.
                Module.Load(new PigletMortalityValuesParameter() { PigletMortalityValues = new List<PigletMortalityValue>() });
            }
        }
    }
}

/*
 * Ties the sow filter form to its module. When parameters arrive, a parameter that carries a
 * context supplies the module instance from that context and loads it with the parameter. Any
 * other parameter gets a fresh module from the factory instead. The Module property casts the
 * shared InternalModule back to its concrete type.
 */
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>Fenêtre de filtrage de type résultat truie</summary>
    public partial class SowFilterPeriodResultForm : UIForm
    {
        /// <summary>Crée le module associé à la fenêtre</summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<SowFilterPeriodResultModule>();
        }

        /// <summary>Module associé à la fenêtre</summary>
        public new SowFilterPeriodResultModule Module
        {
            get
            {
                return (SowFilterPeriodResultModule)InternalModule;
            }
        }

        /// <summary>Initialise une nouvelle instance de la classe <see cref="SowFilterPeriodResultForm" />.</summary>
        public SowFilterPeriodResultForm()
        {
            InitializeComponent();

            // The module that the form uses is chosen in this handler, so it has to be hooked up
            // at construction.
            base.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(this.SowFilterPeriodResultForm_PrepareParamChanged);
        }

        private void SowFilterPeriodResultForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            SowFilterPeriodResultParameter param = (e.Param as SowFilterPeriodResultParameter);
            // A parameter of another type, or one with no context, gets a new module with no
            // filter loaded.
            if (param != null && param.Context != null)
            {
                SowFilterPeriodResultModule module = param.Context.InstanceFor(SowFilterPeriodResultModule.Description);
                InternalModule = module;
                // Load stores the parameter that the module's save handler reads later.
                module.Load(param);
            }
            else
            {
                InitializeModule();
            }
        }
    }
}

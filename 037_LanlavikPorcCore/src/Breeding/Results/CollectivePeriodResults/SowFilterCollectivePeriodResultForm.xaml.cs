/*
 * Picks the module behind the sow filter form each time a parameter change is being prepared: a
 * parameter of the expected type that carries a context gets that context's instance of
 * SowFilterCollectivePeriodResultModule, loaded with the parameter, and anything else gets a new
 * module from the factory. The Module property exposes whichever module InternalModule holds at
 * that moment.
 */
using Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    /// <summary>
    /// Logique d'interaction pour SowFilterCollectivePeriodResultForm.xaml
    /// </summary>
    public partial class SowFilterCollectivePeriodResultForm : Lanlavik.Progiciel.Windows.UIForm
    {
        /// <summary>
        /// Initialise le module du composant
        /// </summary>
        private void InitializeModule()
        {
            // Reached only when no usable context came with the parameter, so this module is not
            // shared with any context.
            InternalModule = UIModuleFactory.CreateModule<SowFilterCollectivePeriodResultModule>();
        }

        /// <summary>
        /// Propriété Module de la Form basée sur la propriété InternalModule de la classe UIComponent
        /// </summary>
        public SowFilterCollectivePeriodResultModule Module
        {
            get
            {
                // This is an explicit cast, so InternalModule holding a module of another type
                // raises InvalidCastException here.
                return (SowFilterCollectivePeriodResultModule)InternalModule;
            }
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe
        /// </summary>
        public SowFilterCollectivePeriodResultForm()
        {
            InitializeComponent();

            // Until this event fires with a parameter, nothing in this class assigns
            // InternalModule.
            PrepareParamChanged += SowFilterCollectivePeriodResultForm_PrepareParamChanged;
        }

        private void SowFilterCollectivePeriodResultForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            var param = e.Param as SowFilterCollectivePeriodResultParameter;
            if (param != null && param.Context != null)
            {
                // Description is declared with ObjectScope.Context, so the module is resolved
                // through the parameter's context rather than created here.
                SowFilterCollectivePeriodResultModule module = param.Context.InstanceFor<SowFilterCollectivePeriodResultModule>(SowFilterCollectivePeriodResultModule.Description);
                InternalModule = module;
                // Load stores the parameter for the save handler and makes its SowFilterResult the
                // current item; its null check cannot fail here.
                module.Load(param);
                // Returning here keeps the context module from being replaced by the factory
                // module below.
                return;
            }
            InitializeModule();
        }
    }
}

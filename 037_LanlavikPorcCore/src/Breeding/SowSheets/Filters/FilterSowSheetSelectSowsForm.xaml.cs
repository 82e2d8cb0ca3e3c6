using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Progiciel.Data;

using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.Filters
{
    /// <summary>
    /// Interaction logic for FilterSowSheetSelectSowsForm.xaml
    /// </summary>
    public partial class FilterSowSheetSelectSowsForm : UIForm
    {
        #region Properties
        /// <summary>
        /// Module associé à l'écran
        /// </summary>
        public FilterSowSheetSelectSowsModule Module
        {
            // Holds InternalModule as last set by the param handler.
            get { return (FilterSowSheetSelectSowsModule)InternalModule; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FilterSowSheetSelectSowsForm()
        {
            InitializeComponent();
            // Allow detection of the new context
            PrepareParamChanged += FilterSowSheetSelectSowsForm_PrepareParamChanged;
        }

        /// <summary>
        /// Runs on each PrepareParamChanged. The module is chosen per call, so whatever module the
        /// form held before is replaced every time.
        /// </summary>
        private void FilterSowSheetSelectSowsForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // The context has changed, thus the module has to be updated
            FilterSowSheetSelectSowsParameter param = e.Param as FilterSowSheetSelectSowsParameter;
            if (param != null && param.Context != null)
            {
                // Asks the caller's context for its module instance, so the form attaches to that
                // context's data rather than holding a private one.
                FilterSowSheetSelectSowsModule moduleForThisContext = param.Context.InstanceFor<FilterSowSheetSelectSowsModule>(FilterSowSheetSelectSowsModule.Description);
                // Set this context as the module context and load data
                InternalModule = (Lanlavik.Windows.Data.Internal.IUIModule)moduleForThisContext;
                // Load runs only after InternalModule has been set, so the form is bound to this
                // module while its data loads.
                moduleForThisContext.Load(param);
            }
            else
            {
                // Without a parameter or context, a new module is built from its concrete type and
                // nothing is loaded here.
                InitializeModule();
            }
        }

        /// <summary>
        /// Replace the Lanlavik.Windows.Data.UIModuleAttribute for a Form with a Module generated from concrete type.
        /// </summary>
        void InitializeModule()
        {
            this.InternalModule = (Lanlavik.Windows.Data.Internal.IUIModule)Lanlavik.Windows.Data.UIModuleFactory.CreateModule<Lanlavik.Porc.Core.Breeding.SowSheets.Filters.FilterSowSheetSelectSowsModule>();
        }

        #endregion
    }
}

/*
 * Builds the covering-type input form and its grid of repository columns. The constructor first
 * loads the XAML, then gets its module: a new one from the factory when no provider is given, or
 * an instance from the given provider. In the provider case, the selection property and source of
 * that provider's current lookup manager are also wired into the module. Last, it loads the
 * covering-type repositories and, on success, adds one set of repository columns to the grid for
 * them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.IO;

using Lanlavik.Progiciel;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

using Lanlavik.Windows.Diagnostics;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Controls;

using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Controls;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Interaction logic for InputCoveringTypeForm.xaml
    /// </summary>
    public partial class InputCoveringTypeForm : UIForm
    {
        #region constructor

        /// <summary>
        /// Always false, so this form overrides whatever scrolling default the base form uses.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Only reached when the form is built without a provider; the created module then stands
        /// alone, with no caller selection wired in.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputCoveringTypeModule>();
        }

        /// <summary>
        /// Get the module of this form.
        /// </summary>
        public InputCoveringTypeModule Module
        {
            get
            {
                return (InputCoveringTypeModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        /// <summary>
        /// Passes null, so this path always takes the factory-created module.
        /// </summary>
        public InputCoveringTypeForm()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InputCoveringTypeForm class.
        /// </summary>
        public InputCoveringTypeForm(IUIModule objectProvider)
        {
            InitializeComponent();
            // The module must be set before the repository load below, because that load is
            // resolved through the module.
            if (objectProvider == null)
            {
                InitializeModule();
            }
            else
            {
                Module = objectProvider.InstanceFor<InputCoveringTypeModule>(InputCoveringTypeModule.InputCoveringTypeModuleDescription);
                // Requires the provider to also implement ILookupModule, because the result of the
                // as cast is dereferenced at once. The caller's selection property and source are
                // handed to the module.
                Module.AddPropertyCaller = (objectProvider as ILookupModule).CurrentManager.SelectionProperty;
                Module.AddSourceCaller = (objectProvider as ILookupModule).CurrentManager.SelectionPropertySource;
            }

            // Loads covering-type repositories with all three filter arguments left null.
            BusinessResult<List<Repository>> bizResult = Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.CoveringType, null, null, null);
            // Result checking runs whatever the outcome; on failure no columns are generated and
            // the grid keeps only what its XAML declares.
            Module.CheckBusinessResult(bizResult);
            if (bizResult.IsSuccess)
            {
                // The two strings name a lookup combo and an enabling property that the generated
                // columns use.
                RepositoryColumn.GenerateRepositoryColumns(xDataGridCoveringType, bizResult.Value, "RepositoryCoveringTypeLookupCombo", "IsRepositoryColumnEnabled");
            }
        }

        #endregion
    }
}

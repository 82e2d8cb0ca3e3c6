/*
 * Sets up a form for health reasons whose module is either created fresh or taken from a parent
 * lookup module. With a parent, the module also receives the selection property and its source
 * from the parent's current manager. After the module is in place, the form loads the HealthReason
 * repositories through that module and, when loading succeeds, adds one repository column per
 * entry to the health-reason grid.
 */
#region Directives

using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Progiciel.Windows;

#endregion // using directives.

namespace Lanlavik.Porc.Core.Health.Lists
{
    public partial class InputHealthReasonForm : UIForm
    {
        #region Private methods

        /// <summary>
        /// Initialize the module.
        /// </summary>
        private void InitializeModule()
        {
            // Get a dynamically-instanciated module for this form.
            InternalModule = UIModuleFactory.CreateModule<InputHealthReasonModule>();
        }

        #endregion // Private methods.

        #region Public properties

        /// <summary>
        /// Get the module of the form.
        /// </summary>
        public InputHealthReasonModule Module
        {
            // The cast relies on InternalModule holding an InputHealthReasonModule, whether set by
            // InitializeModule or by this setter.
            get { return (InputHealthReasonModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Overrides the base default so this form reports that it is not scrollable.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        #endregion // Public properties.

        #region Constructor
        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public InputHealthReasonForm()
            : this(null)
        {
        }

        #endregion // Constructor.

        #region Constructor
        /// <summary>
        /// Allow the creation of a form linked to a provider-provider module
        /// </summary>
        /// <param name="objectProvider">a parent module</param>
        public InputHealthReasonForm(Lanlavik.Windows.Data.Internal.IUIModule objectProvider)
        {
            // Must run first, because the grid field used at the end of this constructor is set by
            // the generated component code.
            InitializeComponent();

            // The parameterless constructor always passes null, so it always takes this factory
            // path.
            if (objectProvider == null)
            {
                InitializeModule();
            }
            else
            {
                // The parent is used as an object provider to get the module instance registered
                // under its description.
                Module = ((Lanlavik.ComponentModel.IObjectProvider)objectProvider).InstanceFor(InputHealthReasonModule.InputHealthReasonModuleDescription);
                Module.AddPropertyCaller = (objectProvider as Lanlavik.Windows.Lookups.Internal.ILookupModule).CurrentManager.SelectionProperty;
                Module.AddSourceCaller = (objectProvider as Lanlavik.Windows.Lookups.Internal.ILookupModule).CurrentManager.SelectionPropertySource;
            }

            // The load result is handed to ThrowBusinessResult before its success flag is checked.
            var loadRepositoryResult =
                ((UIModuleBase<ListOfEntities<HealthReason>, UIListModuleManager>)Module).InstanceFor(RepositoryDataProvider.Description)
                    .LoadRepositories(RepositoryKind.HealthReason, null, null, null);
            ((ViewBase<ListOfEntities<HealthReason>>)Module).ThrowBusinessResult(loadRepositoryResult);
            // On failure, no repository columns are generated and the grid keeps only its declared
            // columns.
            if (loadRepositoryResult.IsSuccess)
            {
                // Add repository columns 
                RepositoryColumn.GenerateRepositoryColumns(xDataGridHealthReasons, loadRepositoryResult.Value, "RepositoryHealthReasonLookupCombo", "IsRepositoryColumnEnabled");
            }
        }
        #endregion // Constructor.
    }
}

/*
 * Builds the form's module through the factory, then, when the module finds that some POrc
 * repository holds tattooing remarks, loads the POrc repositories again. It then adds one
 * generated column per repository to the remarks category grid of the embedded user control. The
 * constructor's order matters: the XAML components and the module must both exist before the
 * repository check can run or the grid can be reached.
 */
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Genetic.Lists
{
    /// <summary>
    /// Logique d'interaction pour InputRemarksCategoryTattooingForm.xaml
    /// </summary>
    public partial class InputRemarksCategoryTattooingForm : Lanlavik.Progiciel.Windows.UIForm
    {
        /// <summary>
        /// Initializes the module.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputRemarksCategoryTattooingModule>();
        }

        /// <summary>
        /// Gets the module.
        /// </summary>
        /// <value>The module.</value>
        public InputRemarksCategoryTattooingModule Module
        {
            // The cast only succeeds after InitializeModule has stored an
            // InputRemarksCategoryTattooingModule in InternalModule, so Module must not be read
            // earlier.
            get { return (InputRemarksCategoryTattooingModule)InternalModule; }
        }

        /// <summary>
        /// <c>true</c> si le défilement automatique est activé;
        /// <c>false</c> sinon.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                // Turns off automatic scrolling for this form.
                return false;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputRemarksCategoryTattooingForm"/> class.
        /// </summary>
        public InputRemarksCategoryTattooingForm()
        {
            InitializeComponent();

            // Must follow InitializeComponent and precede the Module use below, since reading
            // Module before this call has no module to cast.
            InitializeModule();

            // ExistRepository makes its own repository and remark queries, so each form creation
            // loads the POrc repositories here and again on the next line.
            if (Module.ExistRepository)
            {
                BusinessResult<System.Collections.Generic.List<Repository>> ResultLoadRepositories = Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.POrc, null, null, null);
                Module.CheckBusinessResult(ResultLoadRepositories);

                // Columns are generated only when the load succeeded; the two names are passed
                // through unchanged to GenerateRepositoryColumns.
                if (ResultLoadRepositories.IsSuccess)
                {
                    RepositoryColumn.GenerateRepositoryColumns(this.xRemarksCategoryUserControl.xRemarksCategoryGrid, ResultLoadRepositories.Value, "RepositoryRemarksCategoryLookupCombo", "IsRepositoryColumnEnabled");
                }
            }
        }
    }
}

using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Internal;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Logique d'interaction pour InputVeterinaryProduct.xaml
    /// </summary>
    public partial class InputVeterinaryProductForm : UIForm
    {
        /// <summary>
        /// Initialise le module
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputVeterinaryProductModule>();
        }

        /// <summary>
        /// Accesseur du module
        /// </summary>
        public InputVeterinaryProductModule Module
        {
            get { return (InputVeterinaryProductModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Permet d'indiquer le type de scrolling pour l'usage standalone de la fenêtre hors processus
        /// Dans un navigateur il est égal à true
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                // Standalone windows do not scroll the form by default.
                return false;
            }
        }

        /// <summary>
        /// Constructeur par défaut nécessaire en cas de standalone
        /// </summary>
        public InputVeterinaryProductForm()
            : this(null)
        {

        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public InputVeterinaryProductForm(IUIModule objectProvider)
            //Constructeur nécessaire pour le lancement en standalone
        {
            InitializeComponent();

            // A null provider means the form runs on its own: it builds its own module and
            // registers the report context itself; the hosted branch sets neither.
            if (objectProvider == null)
            {
                InitializeModule();
                SetCurrentReport();
            }
            else
            {
                Module = objectProvider.InstanceFor<InputVeterinaryProductModule>(InputVeterinaryProductModule.InputVeterinaryProductModuleDescription);
                // Both casts assume the hosted provider also implements ILookupModule; any other
                // provider makes these lines throw a NullReferenceException.
                Module.AddPropertyCaller = (objectProvider as ILookupModule).CurrentManager.SelectionProperty;
                Module.AddSourceCaller = (objectProvider as ILookupModule).CurrentManager.SelectionPropertySource;
            }

            // Runs in both branches, so Module must already be set by the if/else above; moving
            // this earlier would dereference a null module.
            BusinessResult<List<Repository>> repoResult = Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.VeterinaryProduct);
            // Reports a failed load through the module; the repository columns are then skipped
            // and the grid keeps only its XAML columns.
            Module.ThrowBusinessResult(repoResult);
            if (repoResult.IsSuccess)
            {
                // One extra column per loaded repository, appended after the columns declared in
                // XAML; an empty list adds none.
                RepositoryColumn.GenerateRepositoryColumns(xVeterinaryProduct, repoResult.Value, "RepositoryVeterinaryProductLookupCombo", "IsRepositoryColumnEnabled");
            }
        }

        #region "Gestion des états"
        /// <summary>
        /// Génère la liste des états
        /// </summary>
        private void SetCurrentReport()
        {
            // The grid is passed in, so the printable report follows the grid's current columns,
            // including the generated repository columns.
            Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.FrmInputVeterinaryProductList, xVeterinaryProduct);
        }

        #endregion
        /// <summary>
        /// Sauvegarde la liste dans Excel
        /// </summary>
        public void SaveToExcelExecute()
        {
            OfficeHelper.PasteInExcelExecute(Module, xVeterinaryProduct);
        }
    }
}

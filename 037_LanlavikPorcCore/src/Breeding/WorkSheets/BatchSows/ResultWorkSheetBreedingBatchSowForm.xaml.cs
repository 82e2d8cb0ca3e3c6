using System.Diagnostics.CodeAnalysis;

using Lanlavik.Windows;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows {
    /// <summary>
    /// Logique d'interaction pour ResultWorkSheetBreedingBatchSowForm.xaml
    /// </summary>
    public partial class ResultWorkSheetBreedingBatchSowForm {
        #region Propriétés
        /// <summary>
        /// Obtient ou définit le module du formulaire.
        /// </summary>
        /// <value>Module du formulaire.</value>
        public ResultWorkSheetBreedingBatchSowModule Module {
            get {
                return (ResultWorkSheetBreedingBatchSowModule)base.InternalModule;
            }
            set {
                base.InternalModule = value;
            }
        }
        #endregion

        #region Methodes
        private void InitializeModule() {
            // The module is created by the factory rather than with new, and is stored in the base
            // slot that the Module property casts back from.
            base.InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<ResultWorkSheetBreedingBatchSowModule>();
        }
        #endregion

        #region IsScrollableDefault
        /// <summary>
        /// Gets a value indicating whether the form has to be scrollable when initialised.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the form has to be scrollable when initialised; otherwise, <c>false</c>.
        /// </value>
        public override bool IsScrollableDefault {
            get {
                return false;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public ResultWorkSheetBreedingBatchSowForm() {
            this.InitializeComponent();
            // The module must exist before the next lines, which read Module.FilterModule and
            // Module.ReportManager.
            this.InitializeModule();
            this.xViewControl.Form = this;
            // Setting this DataContext is what hands the navigation manager to the filter
            // control's navigation bar.
            this.xFilterControl.DataContext = this.Module.FilterModule;
            this.SetCurrentReport();
        }
        #endregion
        #region Report management
        /// <summary>
        /// Définition du rapport à récupérer par la progression des travaux
        /// </summary>
        private void SetCurrentReport() {
            // The report is bound to the grid itself, so printing follows the rows and columns
            // shown; the title comes from the form's resource string.
            this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.BreedingBatchSowWorkSheetPublished, this.xWorkSheetBreedingBatchSow, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.BatchSows.ResultWorkSheetBreedingBatchSowForm.FormTitle"));
        }
        #endregion
    }
}

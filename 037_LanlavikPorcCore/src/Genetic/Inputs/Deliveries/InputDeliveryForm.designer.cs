using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Genetic.Inputs.Deliveries;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Écran de saisie des livraisons.
    /// </summary>
    public partial class InputDeliveryForm : Lanlavik.Progiciel.Windows.UIForm
    {
        /// <summary>
        /// Initialise le module.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputDeliveryModule>();
        }

        /// <summary>
        /// Obtient le module de l'écran.
        /// </summary>
        public InputDeliveryModule Module
        {
            get { return (InputDeliveryModule)InternalModule; }
        }

        /// <inheritdoc />
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        #region Constructeurs
        
		/// <summary>
        /// Initialise l'écran de saisie des livraisons.
        /// </summary>
        public InputDeliveryForm()
            : base()
        {
            InitializeComponent();
            InitializeModule();
            xNavigation.NavigationManager = Module.NavigationManager;
            xFilterControl.DataContext = Module.FilterModule;
            var remarkValues = Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Delivery, RemarkSubConceptKind.DeliveryTatooing);
            Module.CheckBusinessResult(remarkValues);
            if (remarkValues.IsSuccess)
            {
                RemarkColumnHelper.GeneratePreviewedRemarksInputColumns(xDeliveryTatooings, remarkValues.Value, "RemarkValues");
                RemarkColumnHelper.GenerateOtherRemarksInputColumn(xDeliveryTatooings, "RemarkValues", "Core.Common.Messages.OtherRemarks"); 
            }
            Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.GeneticReportDeliveriesStandard, xDeliveryTatooings, ApplicationResources.Instance.GetString("Core.Genetic.Reports.Deliveries.ReportDeliveryStandard.ReportTitle"));
            Module.FocusOnDeliveryNo += new EventHandler(Module_FocusOnDeliveryNo);
            this.Loaded += InputDeliveryForm_Loaded;
        }

        /// <summary>
        /// Evénement de chargement de l'écran.
        /// </summary>
        /// <param name="sender">Objet source de l'événement.</param>
        /// <param name="e">Argument de l'événement.</param>
        private void InputDeliveryForm_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Module.CurrentItem == null)
            {
                Module.Manager.MoveCurrentToFirst();
            }
        }
        #endregion
        
        /// <summary>
        /// Donne le focus à la zone de saisie du numéro de livraison.
        /// </summary>
        /// <param name="sender">Objet source de l'événement.</param>
        /// <param name="e">Données de l'événement.</param>
        private void Module_FocusOnDeliveryNo(object sender, EventArgs e)
        {
            if (FunctionManager.GetEffectiveRightType(xDeliveryNo) == RightType.ReadWrite)
                UIFocusManager.SetFocus(xDeliveryNo);
            else
                UIFocusManager.SetFocus(xDeliveryDate);
        }        
    }
}

using Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery
{
    /// <summary>
    /// ImportDeliveryWizardView
    /// </summary>
    public class ImportDeliveryWizardView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryWizard>
    {
        #region  ImportDeliveryWizardViewInstance

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryWizard, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryWizardView> ImportDeliveryWizardViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryWizard, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryWizardView>();
        #endregion

        #region File

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryWizard, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryWizardView, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryFile, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryFileView> FileProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryWizard, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryWizardView, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryFile, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryFileView>("File");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ImportDeliveryFileView File
        {
            get { return GetValue(ImportDeliveryWizardView.FileProperty); }
        }
        #endregion
        #region Report

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryWizard, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryWizardView, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryReport, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryReportView> ReportProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryWizard, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryWizardView, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryReport, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryReportView>("Report");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ImportDeliveryReportView Report
        {
            get { return GetValue(ImportDeliveryWizardView.ReportProperty); }
        }
        #endregion
        #region Setting

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryWizard, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryWizardView, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliverySetting, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliverySettingView> SettingProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryWizard, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryWizardView, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliverySetting, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliverySettingView>("Setting");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ImportDeliverySettingView Setting
        {
            get { return GetValue(ImportDeliveryWizardView.SettingProperty); }
        }
        #endregion
        #region DeliveryBreeders

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryWizard, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryWizardView, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryBreeder, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryBreederView> DeliveryBreedersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryWizard, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryWizardView, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryBreeder, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryBreederView>("DeliveryBreeders");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryBreederView> DeliveryBreeders
        {
            get { return GetValue(ImportDeliveryWizardView.DeliveryBreedersProperty); }
        }
        #endregion
        #region Progress

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryWizard, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryWizardView, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryProgress, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryProgressView> ProgressProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryWizard, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryWizardView, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryProgress, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliveryProgressView>("Progress");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ImportDeliveryProgressView Progress
        {
            get { return GetValue(ImportDeliveryWizardView.ProgressProperty); }
        }
        #endregion
    }
}

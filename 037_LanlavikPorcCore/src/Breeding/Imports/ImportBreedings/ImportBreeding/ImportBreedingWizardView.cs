using System;
using System.CodeDom.Compiler;
using System.Text;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.ImportBreeding
{
    public partial class ImportBreedingWizardView : EntityViewBase<ImportBreedingWizard>
    {
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public static readonly EntityInstanceProperty<ImportBreedingWizard, ImportBreedingWizardView> ImportBreedingWizardViewInstance = new EntityInstanceProperty<ImportBreedingWizard, ImportBreedingWizardView>();
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                var dataProvider = Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description);
                return dataProvider.CurrentNavigationContext;
            }
        }

        public String ProductionUnitTargetHeader
        {
            get
            {
                if (POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country) == Lanlavik.Resources.CountryCode.France)
                    return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingProductionUnitDataControl.TargetProductionUnitHeader");
                else
                    return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingProductionUnitDataControl.TargetSiteCodeHeader");
            }
        }
        public Lanlavik.Rights.RightType FarmNameRightType
        {
            get
            {
                return !GuidHelper.IsNullOrEmpty(CurrentNavigationContext.FarmId) ? RightType.Update : RightType.Hidden;
            }
        }
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public static readonly EntityReferenceProperty<ImportBreedingWizard, ImportBreedingWizardView, ImportBreedingFile, ImportBreedingFileView> FileProperty = new EntityReferenceProperty<ImportBreedingWizard, ImportBreedingWizardView, ImportBreedingFile, ImportBreedingFileView>(@"File");
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public static readonly EntityReferenceProperty<ImportBreedingWizard, ImportBreedingWizardView, ImportBreedingReport, ImportBreedingReportView> ReportProperty = new EntityReferenceProperty<ImportBreedingWizard, ImportBreedingWizardView, ImportBreedingReport, ImportBreedingReportView>(@"Report");
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public static readonly EntityListProperty<ImportBreedingWizard, ImportBreedingWizardView, ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView> ProductionUnitsProperty = new EntityListProperty<ImportBreedingWizard, ImportBreedingWizardView, ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView>(@"ProductionUnits");
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public static readonly EntityReferenceProperty<ImportBreedingWizard, ImportBreedingWizardView, ImportBreedingProgress, ImportBreedingProgressView> ProgressProperty = new EntityReferenceProperty<ImportBreedingWizard, ImportBreedingWizardView, ImportBreedingProgress, ImportBreedingProgressView>(@"Progress");
        
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public ImportBreedingFileView File
        {
            get
            {
                return GetValue<ImportBreedingFileView>(FileProperty);
            }
        }
        
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public ImportBreedingReportView Report
        {
            get
            {
                return GetValue<ImportBreedingReportView>(ReportProperty);
            }
        }
        
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public ListView<ImportBreedingProductionUnitSelectView> ProductionUnits
        {
            get
            {
                return GetValue<ListView<ImportBreedingProductionUnitSelectView>>(ProductionUnitsProperty);
            }
        }
        
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public ImportBreedingProgressView Progress
        {
            get
            {
                return GetValue<ImportBreedingProgressView>(ProgressProperty);
            }
        }
    }
}

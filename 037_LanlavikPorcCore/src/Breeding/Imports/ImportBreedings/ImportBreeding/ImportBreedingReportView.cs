using System;
using System.CodeDom.Compiler;
using System.Text;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik;
using Lanlavik.Rights;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.ImportBreeding
{
    public partial class ImportBreedingReportView : EntityViewBase<ImportBreedingReport>
    {
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public static readonly EntityInstanceProperty<ImportBreedingReport, ImportBreedingReportView> ImportBreedingReportViewInstance = new EntityInstanceProperty<ImportBreedingReport, ImportBreedingReportView>();
        public String StatusLabel
        {
            get
            {
                if (IsCanceled == true)
                    return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.CancelledStatus");
                else
                    return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.FinishedStatus");
            }
        }

        public String ResultLabel
        {
            get
            {
                return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ResultLabel", ReportDate);
            }
        }

        public String ImportedResultLabel
        {
            get
            {
                return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ImportedResult", ProductionUnitImported ?? 0);
            }
        }

        public String RefusedResultLabel
        {
            get
            {
                return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.RefusedResult", ProductionUnitRefused ?? 0);
            }
        }
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                var dataProvider = Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description);
                return dataProvider.CurrentNavigationContext;
            }
        }

        public RightType FarmRightType
        {
            get
            {
                return CurrentNavigationContext.FarmId.HasValue ? RightType.Update : RightType.Hidden;
            }
        }
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public static readonly EntityValueProperty<ImportBreedingReport, ImportBreedingReportView, Nullable<System.Boolean>> IsCanceledProperty = new EntityValueProperty<ImportBreedingReport, ImportBreedingReportView, Nullable<System.Boolean>>(@"IsCanceled");
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public static readonly EntityValueProperty<ImportBreedingReport, ImportBreedingReportView, Nullable<System.Int32>> ProductionUnitImportedProperty = new EntityValueProperty<ImportBreedingReport, ImportBreedingReportView, Nullable<System.Int32>>(@"ProductionUnitImported");
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public static readonly EntityValueProperty<ImportBreedingReport, ImportBreedingReportView, Nullable<System.Int32>> ProductionUnitRefusedProperty = new EntityValueProperty<ImportBreedingReport, ImportBreedingReportView, Nullable<System.Int32>>(@"ProductionUnitRefused");
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public static readonly EntityValueProperty<ImportBreedingReport, ImportBreedingReportView, Nullable<System.DateTime>> ReportDateProperty = new EntityValueProperty<ImportBreedingReport, ImportBreedingReportView, Nullable<System.DateTime>>(@"ReportDate");
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public static readonly EntityListProperty<ImportBreedingReport, ImportBreedingReportView, ImportBreedingError, ImportBreedingErrorView> ErrorsProperty = new EntityListProperty<ImportBreedingReport, ImportBreedingReportView, ImportBreedingError, ImportBreedingErrorView>(@"Errors");
        
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public System.Nullable<System.Boolean> IsCanceled
        {
            get
            {
                return GetValue<Nullable<System.Boolean>>(IsCanceledProperty);
            }
            set
            {
                SetValue<Nullable<System.Boolean>>(IsCanceledProperty, value);
            }
        }
        
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public System.Nullable<System.Int32> ProductionUnitImported
        {
            get
            {
                return GetValue<Nullable<System.Int32>>(ProductionUnitImportedProperty);
            }
            set
            {
                SetValue<Nullable<System.Int32>>(ProductionUnitImportedProperty, value);
            }
        }
        
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public System.Nullable<System.Int32> ProductionUnitRefused
        {
            get
            {
                return GetValue<Nullable<System.Int32>>(ProductionUnitRefusedProperty);
            }
            set
            {
                SetValue<Nullable<System.Int32>>(ProductionUnitRefusedProperty, value);
            }
        }
        
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public System.Nullable<System.DateTime> ReportDate
        {
            get
            {
                return GetValue<Nullable<System.DateTime>>(ReportDateProperty);
            }
            set
            {
                SetValue<Nullable<System.DateTime>>(ReportDateProperty, value);
            }
        }
        
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public ListView<ImportBreedingErrorView> Errors
        {
            get
            {
                return GetValue<ListView<ImportBreedingErrorView>>(ErrorsProperty);
            }
        }
    }
}

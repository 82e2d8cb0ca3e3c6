using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Windows;
using System.Linq;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Health.Exports.ExportHealth
{
    public class ExportHealthIfipFilterView : ExportDataFilterView<ExportHealthIfipFilter>, IExportHealthDataFilterView
    {
        #region Propriétés

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] // Do not use constant to keep track of code generation version
        public static readonly EntityInstanceProperty<ExportHealthIfipFilter, ExportHealthIfipFilterView> ExportHealthIfipFilterViewInstance;
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] // Do not use constant to keep track of code generation version
        public static readonly EntityValueProperty<ExportHealthIfipFilter, ExportHealthIfipFilterView, DateTime?> StartTreatmentDateProperty;
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] // Do not use constant to keep track of code generation version
        public static readonly EntityValueProperty<ExportHealthIfipFilter, ExportHealthIfipFilterView, DateTime?> EndTreatmentDateProperty;
        
        static ExportHealthIfipFilterView()
        {
            ExportHealthIfipFilterViewInstance = new EntityInstanceProperty<ExportHealthIfipFilter, ExportHealthIfipFilterView>();
            StartTreatmentDateProperty = new EntityValueProperty<ExportHealthIfipFilter, ExportHealthIfipFilterView, DateTime?>("StartTreatmentDate");
            EndTreatmentDateProperty = new EntityValueProperty<ExportHealthIfipFilter, ExportHealthIfipFilterView, DateTime?>("EndTreatmentDate");
        }

        /// <summary>
        /// Date de début du traitement
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? StartTreatmentDate
        {
            get { return base.GetValue(StartTreatmentDateProperty); }
            set { base.SetValue(StartTreatmentDateProperty, value); }
        }

        /// <summary>
        /// Date de fin du traitement pour un lot
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EndTreatmentDate
        {
            get { return base.GetValue(EndTreatmentDateProperty); }
            set { base.SetValue(EndTreatmentDateProperty, value); }
        }

        #endregion

        public BusinessResult<bool> IsValid(List<ExportHealthProductionUnit> productionUnits)
        {
            if (productionUnits == null) { throw new ArgumentNullException("productionUnits"); }

            BusinessResult<bool> result = new BusinessResult<bool>();
            result.Value = true;
            //Vérifier les dates
            if (!this.StartTreatmentDate.HasValue)
            {
                result.AddError(() => this.StartTreatmentDate, BusinessErrorKindsCore.Health.ExportStartTreatmentDateMandatory, "Core.Health.Exports.ExportHealthIfipFilterControl.StartTreatmentDateMandatory");
            }

            if (!this.EndTreatmentDate.HasValue)
            {
                result.AddError(() => this.EndTreatmentDate, BusinessErrorKindsCore.Health.ExportStartTreatmentDateMandatory, "Core.Health.Exports.ExportHealthIfipFilterControl.EndTreatmentDateMandatory");
            }

            if (result.IsSuccess && DateHelper.IsGreaterThan(this.StartTreatmentDate, this.EndTreatmentDate, DateComparisonType.Date))
            {
                result.AddError(() => this.EndTreatmentDate, BusinessErrorKindsCore.Health.ExportPeriodError, "Core.Health.Exports.ExportHealthIfipFilterControl.StartDateGreaterThenEndDate");
            }

            foreach (ExportHealthProductionUnit item in productionUnits)
            {
                if (string.IsNullOrWhiteSpace(item.Address) || string.IsNullOrWhiteSpace(item.CityName) || string.IsNullOrWhiteSpace(item.PostalCode))
                {
                    result.AddError(BusinessErrorKindsCore.Export.ProductionUnitAddressError, "Core.Health.Exports.Messages.ProductionUnitAddressError", item.Name, item.SiteNumber);
                }
            }

            if (result.IsSuccess)
            {
                //Vérifier qu'au moins une période d'un lot se trouve dans la période selectionnée
                BusinessResult<List<Guid>> brPeriods = ServiceProviderHelper<IExportHealthService>.Instance.ExistHealthTreatmentInPeriod(productionUnits.Select(item => item.Id).ToList(), this.StartTreatmentDate.Value, this.EndTreatmentDate.Value);
                result.Merge(brPeriods);
                if (result.IsSuccess)
                {
                    if (EnumerableHelper.IsNullOrEmpty(brPeriods.Value))
                    {
                        result.AddError(BusinessErrorKindsCore.Health.ExportPeriodNoDataError, "Core.Health.Exports.Messages.ExportPeriodNoData");
                    }
                    else if (brPeriods.Value.Count < productionUnits.Count)
                    {
                        result.Value = DialogBox.Confirm("Core.Health.Exports.ExportHealthIfipFilterControl.NotAllProductionUnitWithPeriodData") == MessageBoxResult.OK;
                        if (result.Value)
                        {
                            productionUnits.RemoveAll(item => !brPeriods.Value.Contains(item.Id));
                        }
                    }
                }
            }
            return result;
        }
    }
}

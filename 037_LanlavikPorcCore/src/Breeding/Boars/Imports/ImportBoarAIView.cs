using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Boars.Imports
{
    public class ImportBoarAIView : EntityViewBase<ImportBoarAI>
    {
        public ImportBoarAIView()
	    {
            BoarsProperty.PreviewFilter += new EventHandler<PreviewFilterEventArgs<ImportBoarAIDataView>>(BoarsProperty_PreviewFilter);
	    }

        void BoarsProperty_PreviewFilter(object sender, PreviewFilterEventArgs<ImportBoarAIDataView> e)
        {
            var breedCodeFilter = (string.IsNullOrEmpty(BoarsFilter.BreedCode) ||
                                   POStringHelper.Contains(e.EntityView.BreedCode, BoarsFilter.BreedCode));
            var centerAICodeFiter = (string.IsNullOrEmpty(BoarsFilter.CenterAICode) ||
                                     POStringHelper.Contains(e.EntityView.CenterAICode, BoarsFilter.CenterAICode));
            var farmAINumberFilter =(string.IsNullOrEmpty(BoarsFilter.FarmAISiteNumber) ||
                                     POStringHelper.Contains(e.EntityView.FarmAINumber, BoarsFilter.FarmAISiteNumber));
            var inProductionSinceFilter = (BoarsFilter.InProductionSince.HasValue == false || (e.EntityView.StartProductionDate.HasValue && DateHelper.IsGreaterThanOrEqualTo(e.EntityView.StartProductionDate.Value, DateTime.Today.AddMonths(-BoarsFilter.InProductionSince.Value), DateComparisonType.Date)));
            var bornSinceFilter = (BoarsFilter.BornSince.HasValue == false || (e.EntityView.BirthDate.HasValue && DateHelper.IsGreaterThanOrEqualTo(e.EntityView.BirthDate.Value, DateTime.Today.AddMonths(-BoarsFilter.BornSince.Value), DateComparisonType.Date)));
            var availableAt =
                (
                    BoarsFilter.AvailableAt.HasValue == false
                    ||
                    (
                            DateHelper.IsLessThanOrEqualTo(e.EntityView.StartProductionDate.GetValueOrDefault(DateTime.MinValue), BoarsFilter.AvailableAt.Value, DateComparisonType.Date)
                         && DateHelper.IsGreaterThanOrEqualTo(e.EntityView.EndProductionDate.GetValueOrDefault(DateTime.MaxValue), BoarsFilter.AvailableAt.Value, DateComparisonType.Date)
                        )
                );
            e.Accept = (breedCodeFilter && centerAICodeFiter && farmAINumberFilter && inProductionSinceFilter && bornSinceFilter && availableAt);
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ImportBoarAIFileView File
        {
            get { return base.GetValue<ImportBoarAIFileView>(FileProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ImportBoarAIReportView Report
        {
            get { return base.GetValue<ImportBoarAIReportView>(ReportProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ImportBoarAISettingView Setting
        {
            get { return base.GetValue<ImportBoarAISettingView>(SettingProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ImportBoarAIFilterView BoarsFilter
        {
            get { return base.GetValue<ImportBoarAIFilterView>(BoarsFilterProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<ImportBoarAIDataView> Boars
        {
            get { return base.GetValue<ListView<ImportBoarAIDataView>>(BoarsProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ImportBoarAIProgressView Progress
        {
            get { return base.GetValue<ImportBoarAIProgressView>(ProgressProperty); }
        }

	    /// <summary>
        /// Instance of ImportBoarAI ( ImportBoarAIView Class)
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ImportBoarAI, ImportBoarAIView> ImportBoarAIViewInstance = new EntityInstanceProperty<ImportBoarAI, ImportBoarAIView>();
        /// <summary>
        /// File of ImportBoarAI ( ImportBoarAIView Class)
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<ImportBoarAI, ImportBoarAIView, ImportBoarAIFile, ImportBoarAIFileView> FileProperty = new EntityReferenceProperty<ImportBoarAI, ImportBoarAIView, ImportBoarAIFile, ImportBoarAIFileView>("File");
        /// <summary>
        /// Report of ImportBoarAI ( ImportBoarAIView Class)
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<ImportBoarAI, ImportBoarAIView, ImportBoarAIReport, ImportBoarAIReportView> ReportProperty = new EntityReferenceProperty<ImportBoarAI, ImportBoarAIView, ImportBoarAIReport, ImportBoarAIReportView>("Report");
        /// <summary>
        /// Setting of ImportBoarAI ( ImportBoarAIView Class)
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<ImportBoarAI, ImportBoarAIView, ImportBoarAISetting, ImportBoarAISettingView> SettingProperty = new EntityReferenceProperty<ImportBoarAI, ImportBoarAIView, ImportBoarAISetting, ImportBoarAISettingView>("Setting");
        /// <summary>
        /// BoarsFilter of ImportBoarAI ( ImportBoarAIView Class)
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<ImportBoarAI, ImportBoarAIView, ImportBoarAIFilter, ImportBoarAIFilterView> BoarsFilterProperty = new EntityReferenceProperty<ImportBoarAI, ImportBoarAIView, ImportBoarAIFilter, ImportBoarAIFilterView>("BoarsFilter");
        /// <summary>
        /// Boars of ImportBoarAI ( ImportBoarAIView Class)
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<ImportBoarAI, ImportBoarAIView, ImportBoarAIData, ImportBoarAIDataView> BoarsProperty = new EntityListProperty<ImportBoarAI, ImportBoarAIView, ImportBoarAIData, ImportBoarAIDataView>("Boars");
        /// <summary>
        /// Progress of ImportBoarAI ( ImportBoarAIView Class)
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<ImportBoarAI, ImportBoarAIView, ImportBoarAIProgress, ImportBoarAIProgressView> ProgressProperty = new EntityReferenceProperty<ImportBoarAI, ImportBoarAIView, ImportBoarAIProgress, ImportBoarAIProgressView>("Progress");
    }
}

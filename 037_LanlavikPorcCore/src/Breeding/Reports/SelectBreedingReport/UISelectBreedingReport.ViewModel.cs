using System;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding.SowSheets.Filters;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Reports.SelectBreedingReport
{
	/// <summary>
	/// View of entity 'UISelectBreedingReport'.
	/// </summary>
	public partial class UISelectBreedingReportView: Lanlavik.Windows.Data.EntityViewBase<UISelectBreedingReport>
	{
		/// <summary>
		/// View instance for entity 'UISelectBreedingReport'.
		/// </summary>
		public static readonly EntityInstanceProperty<UISelectBreedingReport, UISelectBreedingReportView> UISelectBreedingReportViewInstance = new EntityInstanceProperty<UISelectBreedingReport, UISelectBreedingReportView>();

		public static readonly ViewValueProperty<UISelectBreedingReportView, Guid?> BreederIdProperty = new ViewValueProperty<UISelectBreedingReportView, Guid?>("BreederId");
		/// <summary>
		/// Functionality property.
		/// </summary>
		public static readonly EntityReferenceProperty<UISelectBreedingReport, UISelectBreedingReportView, Lanlavik.Porc.Core.Common.Reports.ReportFunctionality, ReportFunctionalityView> FunctionalityProperty = new EntityReferenceProperty<UISelectBreedingReport, UISelectBreedingReportView, Lanlavik.Porc.Core.Common.Reports.ReportFunctionality, ReportFunctionalityView>("Functionality");

		/// <summary>
		/// ProductionUnitId property.
		/// </summary>
		public static readonly EntityValueProperty<UISelectBreedingReport, UISelectBreedingReportView, Guid> ProductionUnitIdProperty = new EntityValueProperty<UISelectBreedingReport, UISelectBreedingReportView, Guid>("ProductionUnitId");

		/// <summary>
		/// ReportId property.
		/// </summary>
		public static readonly EntityValueProperty<UISelectBreedingReport, UISelectBreedingReportView, Guid> ReportIdProperty = new EntityValueProperty<UISelectBreedingReport, UISelectBreedingReportView, Guid>("ReportId");

		/// <summary>
		/// BreederIds property.
		/// </summary>
		public static readonly EntityListPrimitiveProperty<UISelectBreedingReport, UISelectBreedingReportView, Guid> BreederIdsProperty = new EntityListPrimitiveProperty<UISelectBreedingReport, UISelectBreedingReportView, Guid>("BreederIds");

		public Guid? BreederId
		{
			get
			{
				return GetValue<Guid?>(BreederIdProperty);
			}
			set
			{
				SetValue(BreederIdProperty, value);
			}
		}

        static UISelectBreedingReportView()
        {
			BreederIdProperty.Changed += BreederIdProperty_Changed;
        }
        
        public UISelectBreedingReportView() :
            base()
        {
			LookupFilterSowSheetModule.LookupEvents[BreederIdProperty].Initialize += LookupFilterSowSheetModule_Initialize;
			LookupReportModule.LookupEvents[ReportIdProperty].Initialize += LookupReportModule_Initialize;
        }

		private void LookupReportModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ReportParams> e)
		{
			// The report lookup (xReport) offers the reports of this functionality.
			e.Params.ReportFunctionalityId = Functionality.Id;
		}

		private void LookupFilterSowSheetModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.FilteredSowParams> e)
		{
			if (Functionality.RegisterNoLookup == "1")
            {
                e.Params.OnlyPresent = true;
            }
            else
            {
                e.Params.OnlyPresent = false;
            }
		}

		private static void BreederIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UISelectBreedingReport, UISelectBreedingReportView, Guid?> e)
		{
			e.EntityView.BreederIds.Clear();
			if (e.CurrentValue.HasValue && !GuidHelper.IsNullOrEmpty(e.CurrentValue))
			{
				e.EntityView.BreederIds.Add(e.CurrentValue.Value);
			}
		}

		/// <summary>
		/// Gets the value of property 'Functionality'.
		/// </summary> 
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ReportFunctionalityView Functionality
		{
			get { return GetValue(FunctionalityProperty); }
		}

		/// <summary>
		/// Gets or sets value of property ProductionUnitId.
		/// </summary> 
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid ProductionUnitId
		{
			get { return GetValue(ProductionUnitIdProperty); }
			set { SetValue(ProductionUnitIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets value of property ReportId.
		/// </summary> 
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid ReportId
		{
			get { return GetValue(ReportIdProperty); }
			set { SetValue(ReportIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets value of property BreederIds.
		/// </summary> 
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Collections.Generic.IList<Guid> BreederIds
		{
			get { return GetValue(BreederIdsProperty); }
			set { SetValue(BreederIdsProperty, value); }
		}
	}
}

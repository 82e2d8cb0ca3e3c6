using System;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;

// user namespace reference
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Reports;


namespace Lanlavik.Porc.Core.Breeding.Reports.SelectBreedingReportParameter
{
    using System;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;

	partial class UISelectBreedingReportParameterView : EntityViewBase<UISelectBreedingReportParameter>
	{
		#region Instance
        /// <summary>
        /// Static InstanceProperty object
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]  public static readonly EntityInstanceProperty<UISelectBreedingReportParameter, UISelectBreedingReportParameterView> UISelectBreedingReportParameterViewInstance = new EntityInstanceProperty<UISelectBreedingReportParameter, UISelectBreedingReportParameterView>();
        #endregion Instance

        #region Properties
        /// <summary>
        /// Static EntityValueProperty object
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]  public static readonly EntityValueProperty<UISelectBreedingReportParameter, UISelectBreedingReportParameterView, System.Guid> ReportIdProperty = new EntityValueProperty<UISelectBreedingReportParameter, UISelectBreedingReportParameterView, System.Guid>("ReportId");
        /// <summary>
        /// Static EntityValueProperty object
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]  public static readonly EntityValueProperty<UISelectBreedingReportParameter, UISelectBreedingReportParameterView, string> ReportNameProperty = new EntityValueProperty<UISelectBreedingReportParameter, UISelectBreedingReportParameterView, string>("ReportName");
        /// <summary>
        /// Static EntityValueProperty object
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]  public static readonly EntityValueProperty<UISelectBreedingReportParameter, UISelectBreedingReportParameterView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<UISelectBreedingReportParameter, UISelectBreedingReportParameterView, System.Guid>("ProductionUnitId");
        /// <summary>
        /// Static EntityValueProperty object
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]  public static readonly EntityValueProperty<UISelectBreedingReportParameter, UISelectBreedingReportParameterView, Lanlavik.Porc.Core.Common.Reports.ReportFunctionalityId> ReportFunctionalityIdProperty = new EntityValueProperty<UISelectBreedingReportParameter, UISelectBreedingReportParameterView, Lanlavik.Porc.Core.Common.Reports.ReportFunctionalityId>("ReportFunctionalityId");
        #endregion Properties

        #region Instance
        /// <summary>
        /// Gets / sets the ReportId value
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]  public System.Guid ReportId
		{
			get { return this.GetValue(ReportIdProperty); }
			set { this.SetValue(ReportIdProperty, value); }
		}
		#endregion Instance

		#region Instance
        /// <summary>
        /// Gets / sets the ReportName value
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]  public string ReportName
		{
			get { return this.GetValue(ReportNameProperty); }
			set { this.SetValue(ReportNameProperty, value); }
		}
		#endregion Instance

		#region Instance
        /// <summary>
        /// Gets / sets the ProductionUnitId value
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]  public System.Guid ProductionUnitId
		{
			get { return this.GetValue(ProductionUnitIdProperty); }
			set { this.SetValue(ProductionUnitIdProperty, value); }
		}
		#endregion Instance

		#region Instance
        /// <summary>
        /// Gets / sets the ReportFunctionalityId value
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]  public Lanlavik.Porc.Core.Common.Reports.ReportFunctionalityId ReportFunctionalityId
		{
			get { return this.GetValue(ReportFunctionalityIdProperty); }
			set { this.SetValue(ReportFunctionalityIdProperty, value); }
		}
		#endregion Instance
	} // class UISelectBreedingReportParameterView
} // namespace Lanlavik.Porc.Core.Breeding.Reports.SelectBreedingReportParameter

using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;

// user namespace reference
using Lanlavik.Porc.Core.Common.Reports;


namespace Lanlavik.Porc.Core.Breeding.Reports.SelectBreedingReportParameter
{
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Windows.Data;

	partial class ReportParameterDetailView<T> : EntityViewBase<T> where T : Lanlavik.Porc.Core.Common.Reports.ReportParameterDetail
	{
		#region Instance
        /// <summary>
        /// Static InstanceProperty object
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]  public static readonly EntityInstanceProperty<T, ReportParameterDetailView<T>> ReportParameterDetailViewInstance = new EntityInstanceProperty<T, ReportParameterDetailView<T>>();
        #endregion Instance
	} // class ReportParameterDetailView<T>
} // namespace Lanlavik.Porc.Core.Breeding.Reports.SelectBreedingReportParameter

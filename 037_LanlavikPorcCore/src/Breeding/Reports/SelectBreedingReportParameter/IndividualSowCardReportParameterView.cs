namespace Lanlavik.Porc.Core.Breeding.Reports.SelectBreedingReportParameter
{
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// View of the individual sow card report parameters (the adapter that ReportParameterDetailModuleManager registers).
    /// </summary>
    public partial class IndividualSowCardReportParameterView : ReportParameterDetailView<Lanlavik.Porc.Core.Breeding.Reports.IndividualSowCardReportParameter>
    {
        public static readonly EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Reports.IndividualSowCardReportParameter, IndividualSowCardReportParameterView> IndividualSowCardReportParameterViewInstance = new EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Reports.IndividualSowCardReportParameter, IndividualSowCardReportParameterView>();
    }
}

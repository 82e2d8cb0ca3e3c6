using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Reports;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Reports
{
    /// <summary>
    /// Paramètres fins de rapport.
    /// </summary>
    [DataContract]
    [KnownType(typeof(LifeHistorySowCardReportParameter))]
    [KnownType(typeof(IndividualSowCardReportParameter))]
    public class ReportParameterDetail
    {
    }
}

/*
 * Defines the column layout for a period-results filter as a serializable list of columns. The
 * constructor seeds four columns, so a new filter already has a full layout.
 * DataContractSerializer does not run constructors, so after deserialization the list holds only
 * what the payload carried.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    [DataContract]
    public class FilterPeriodResult
    {
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<FilterPeriodResultColumn> FilterPeriodResultColumns { get; set; }

        public FilterPeriodResult()
        {
            // Column 1 defaults to Period and columns 2 to 4 to None, so ColumnNo runs 1 to 4 in
            // list order.
            FilterPeriodResultColumns = new List<FilterPeriodResultColumn>();
            FilterPeriodResultColumns.Add(new FilterPeriodResultColumn { ColumnNo = 1, Kind = PeriodResultKind.Period });
            FilterPeriodResultColumns.Add(new FilterPeriodResultColumn { ColumnNo = 2, Kind = PeriodResultKind.None });
            FilterPeriodResultColumns.Add(new FilterPeriodResultColumn { ColumnNo = 3, Kind = PeriodResultKind.None });
            FilterPeriodResultColumns.Add(new FilterPeriodResultColumn { ColumnNo = 4, Kind = PeriodResultKind.None });
        }
    }
}

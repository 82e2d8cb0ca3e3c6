/*
 * Holds the criteria for selecting the treatment reports of one domain: information entries to
 * match, plus three dictionaries keyed by report property for single values, date intervals and
 * sets of values.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.Treatment
{
    [DataContract]
    public class TreatmentReportFilter
    {
        [DataMember]
        public int DomainId { get; set; }

        [DataMember]
        public Collection<TreatmentReportInformation> FilterTreatmentReportInformations { get; set; }

        /// <summary>
        /// The three dictionaries are exposed without setters, so callers fill them in place. The
        /// DataMember attributes sit on the private fields, which carries the dictionary contents
        /// through serialization.
        /// </summary>
        public Dictionary<TreatmentReportProperty, object> FiltersValues
        {
            get { return _filtersValues; }
        }

        public Dictionary<TreatmentReportProperty, TreatmentReportFilterDateInterval> DateIntervalFiltersValues
        {
            get { return _dateIntervalFiltersValues; }
        }

        public Dictionary<TreatmentReportProperty, IEnumerable<object>> SetOfFiltersValues
        {
            get { return _setOfFiltersValues; }
        }

        [DataMember]
        private readonly Dictionary<TreatmentReportProperty, object> _filtersValues = new Dictionary<TreatmentReportProperty, object>();

        [DataMember]
        private readonly Dictionary<TreatmentReportProperty, TreatmentReportFilterDateInterval> _dateIntervalFiltersValues = new Dictionary<TreatmentReportProperty, TreatmentReportFilterDateInterval>();

        [DataMember]
        private readonly Dictionary<TreatmentReportProperty, IEnumerable<object>> _setOfFiltersValues = new Dictionary<TreatmentReportProperty, IEnumerable<object>>();
    }
}

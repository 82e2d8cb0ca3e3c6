/*
 * Period filter for the batch schedule: a management mode, optional From and To dates, and
 * required DateFromMin and DateToMax bounds that stay at DateTime.MinValue if never set.
 */
using System;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    public class BatchSchedulePeriodFilter
    {

        public BatchesManagementMode BatchesManagementMode { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public DateTime DateFromMin { get; set; }
        public DateTime DateToMax { get; set; }
    }
}

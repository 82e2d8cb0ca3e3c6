/*
 * Adds read-only display and sort values to the sow career performance view. Each is computed on
 * every read from the view's stored properties and handed to BreederRule or SowRule helpers. The
 * last-event label and date are only computed when SowId passes the IsNullOrEmpty check; otherwise
 * they return an empty string or null.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformance
{
    public partial class SowCareerPerformanceView : EntityViewBase<SowCareerPerformance>
    {
        public SowCareerPerformanceView()
        {
        }

        public string LastEventKindDisplay
        {
            get
            {
                if (!SowId.IsNullOrEmpty())
                {
                    // EntryDate.Value throws when EntryDate is null, so every row with a SowId
                    // needs an entry date.
                    return BreederRule.GetLastEventKindLabel(EntryDate.Value, LastEventLastParityDate, LastEventLastParityKind, LastEventLastParityNature, OutputDate, null);
                }
                return string.Empty;
            }
        }
        public DateTime? LastEventDateDisplay
        {
            get 
            {
                if (!SowId.IsNullOrEmpty())
                    return BreederRule.GetLastEventDate(EntryDate.Value, LastEventLastParityDate, OutputDate);
                else return null;
            }
        }
        public string LastEventParityDisplay
        {
            get 
            {
                // A missing entry parity is read as 0 and a missing covering flag as false,
                // whereas ParityForSort passes the nullables through unchanged.
                return SowRule.GetParityLabel(EntryParity.GetValueOrDefault(0), LastEventLastParityParity, HasCovering.GetValueOrDefault(false));
            }
        }
        public int? ParityForSort
        {
            get
            {
                return SowRule.GetParityForSort(EntryParity, LastEventLastParityParity, HasCovering);
            }
        }
        public string RegisterNoForSort
        {
            get
            {
                // Sorting uses the key BreederRule derives from RegisterNo, not the raw string.
                return BreederRule.RegisterNoForSort(RegisterNo);
            }
        }
    }
}

/*
 * Options for querying batches: an optional production unit and date range, several boolean
 * switches, a sort flag and the batch management mode.
 */
using Lanlavik.Porc.Core.Breeding.Preferences;
using System;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    public class BatchResultParams
    {
        public Guid? ProductionUnitId { get; set; }
        public DateTime? FirstDate { get; set; }
        public DateTime? LastDate { get; set; }
        public bool Used { get; set; }
        public bool WeanedUsed { get; set; }
        public bool Sort { get; set; }
        public BatchesManagementMode BatchesManagementMode { get; set; }
        public bool ShowCoveredSow { get; set; }
        public bool ShowFarrowingSow { get; set; }
        public bool ShowWeanedSow { get; set; }
        public bool IsEnded { get; set; }
        public bool OnlyLastBatches { get; set; }

        /// <summary>
        /// The three Show flags start true, so covered, farrowing and weaned sow counts are asked
        /// for unless a caller turns them off; every other bool keeps its false default.
        /// </summary>
        public BatchResultParams()
        {
            ShowCoveredSow = true;
            ShowFarrowingSow = true;
            ShowWeanedSow = true;
        }
    }
}

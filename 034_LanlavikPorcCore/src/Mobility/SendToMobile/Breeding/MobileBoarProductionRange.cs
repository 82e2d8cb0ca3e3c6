/*
 * A boar's production period, linked back by BoarId, held as plain properties. It has a required
 * start date and optional end and freezing-end dates, and a Sort int.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileBoarProductionRange
        {
            #region Properties
            public Guid ProductionUnitId { get; set; }
            public Guid BoarId { get; set; }
            public string RegisterNo { get; set; }
            public bool AiCenter { get; set; }
            public DateTime ProductionStartDate { get; set; }
            /// <summary>
            /// Only the end dates are nullable, so a range with no end has ProductionEndDate left
            /// null.
            /// </summary>
            public DateTime? ProductionEndDate { get; set; }
            public DateTime? FreezingEndDate { get; set; }
            public int Sort { get; set; }
            #endregion Properties
        }
    }

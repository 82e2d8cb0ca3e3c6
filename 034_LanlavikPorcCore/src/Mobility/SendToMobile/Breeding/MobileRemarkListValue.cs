/*
 * One selectable value in a remark's list, linked by RemarkId, with a Sort order and a Visible
 * flag.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileRemarkListValue
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid RemarkId { get; set; }
        public Guid Id { get; set; }
        public string Value { get; set; }
        public int Sort { get; set; }
        public bool Visible { get; set; }
        #endregion Properties
    }
}

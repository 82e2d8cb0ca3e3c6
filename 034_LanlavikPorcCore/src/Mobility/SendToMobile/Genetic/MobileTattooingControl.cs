/*
 * Holds the last tattooing number used for a given Year.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Genetic
{
    public class MobileTattooingControl
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public int Year { get; set; }
        public string LastTattooingNo { get; set; }
        #endregion Properties
    }
}

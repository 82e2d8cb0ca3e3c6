/*
 * One piglet mortality cause with Id, key, Code, Name, a Visible flag and a Sort order.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobilePigletMortality
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid Id { get; set; }
        public string PigletMortalityKey { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int Sort { get; set; }
        #endregion Properties
    }
}

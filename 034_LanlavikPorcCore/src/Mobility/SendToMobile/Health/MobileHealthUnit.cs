/*
 * One health unit name in a given Language, keyed by an int Id, with a Sort order.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Health
{
    public class MobileHealthUnit
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public int Sort { get; set; }
        public string Language { get; set; }
        #endregion Properties
    }
}

/*
 * One health reason with Id, Name and a Visible flag.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Health
{
    public class MobileHealthReason
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        #endregion Properties
    }
}

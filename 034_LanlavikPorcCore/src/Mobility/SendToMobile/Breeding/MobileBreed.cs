/*
 * One breed entry with Id, Code, Name and a Visible flag, held as plain properties.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileBreed
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        #endregion Properties
    }
}

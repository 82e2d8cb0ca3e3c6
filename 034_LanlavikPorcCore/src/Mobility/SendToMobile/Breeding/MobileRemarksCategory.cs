/*
 * One remarks category with a key and a name. It also holds an optional int Operator, a
 * ControlField string and a paired MobileMessage.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileRemarksCategory
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string CategoryKey { get; set; }
        public int? Operator { get; set; }
        public string ControlField { get; set; }
        public MobileMessage ControlFieldErrorId { get; set; }
        #endregion Properties
    }
}

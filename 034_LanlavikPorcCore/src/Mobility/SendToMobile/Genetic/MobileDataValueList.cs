/*
 * One DataValue string filed under a DataKind string, held as plain properties.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Genetic
{
    public class MobileDataValueList
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public string DataValue { get; set; }
        public string DataKind { get; set; }
        #endregion Properties
    }
}

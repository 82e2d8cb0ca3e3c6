/*
 * One physiological stage name in a given Language, keyed by a string Id rather than a Guid.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobilePhysiologicalStage
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string Language { get; set; }
        #endregion Properties
    }
}

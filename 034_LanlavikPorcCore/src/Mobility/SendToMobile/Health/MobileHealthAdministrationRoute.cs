/*
 * One administration route name in a given Language, keyed by a string Id, with a Sort order.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Health
{
    public class MobileHealthAdministrationRoute
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public int Sort { get; set; }
        public string Language { get; set; }
        #endregion Properties
    }
}

/*
 * One display label for an event Kind and Nature pair in a given Language, with a Sort order. Kind
 * and Nature are strings, like EventKind and EventNature on MobileBreedingEvent.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileEventLabel
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public string Kind { get; set; }
        public string Nature { get; set; }
        public string Name { get; set; }
        public string Language { get; set; }
        public int Sort { get; set; }
        #endregion Properties
    }
}

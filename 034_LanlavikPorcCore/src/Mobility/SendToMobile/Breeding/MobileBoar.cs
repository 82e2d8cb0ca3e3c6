/*
 * One boar's identity fields, held as plain properties; its optional BreedId is nullable, so a
 * boar may carry no breed.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileBoar
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid Id { get; set; }
        public string AdditionalNo { get; set; }
        public string EarTagNo { get; set; }
        public string Name { get; set; }
        public Guid? BreedId { get; set; }
        #endregion Properties
    }
}

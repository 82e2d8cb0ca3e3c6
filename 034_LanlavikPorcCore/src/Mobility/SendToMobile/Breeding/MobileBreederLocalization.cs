/*
 * One breeder localization entry, held as plain properties with no logic.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileBreederLocalization
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid Id { get; set; }
        /// <summary>
        /// ParentId is a nullable Guid, the same type as Id, so an entry may point at another entry
        /// or at none.
        /// </summary>
        public Guid? ParentId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string StageType { get; set; }
        public string SubStageType { get; set; }
        public string GrowFinishStageType { get; set; }
        public string BuildingLocationType { get; set; }
        /// <summary>
        /// PlaceNumber is nullable, so an entry may carry no place count; the four type fields are
        /// free strings.
        /// </summary>
        public int? PlaceNumber { get; set; }
        public bool Visible { get; set; }
        #endregion Properties
    }
}

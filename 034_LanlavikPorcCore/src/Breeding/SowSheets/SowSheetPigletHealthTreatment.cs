namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Treatment given to piglets of a litter, optionally tied to one breeding event.
    /// </summary>
    [DataContract]
    public class SowSheetPigletHealthTreatment : SowSheetHealthTreatment
    {
        /*===========================================================================*/
        #region propriétés ...

        [DataMember]
        public Guid? BreedingEventId { get; set; } = null;

        /// <summary>
        /// When true, PigletNumber is not what limits the treated count.
        /// </summary>
        [DataMember]
        public bool AllPiglets { get; set; }

        [DataMember]
        public int? PigletNumber { get; set; } = null;

        /// <summary>
        /// True for a treatment taken off the sheet whose removal is not saved yet: the sheet's checks leave it out.
        /// </summary>
        public bool IsItemDeleted { get; set; }

        #endregion
    }
}

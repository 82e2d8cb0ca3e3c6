/*
 * Describes a crossing for one production unit: the father and mother breed codes give a child
 * breed code, with flags for tattooing and teat tests and the settings for tattooing and specific
 * numbers. ImportBreedingReadData stores these under ImportBreedingCrossBreedIndex, whose three
 * members match ProductionUnitId, FatherBreedCode and MotherBreedCode here.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Genetic.Lists;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    /// <summary>
    /// Structure ImportCroisement
    /// </summary>
    [DataContract]
    public class ImportBreedingCrossBreed
    {
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string FatherBreedCode { get; set; }

        [DataMember]
        public string MotherBreedCode { get; set; }

        /// <summary>
        /// Not part of the index key, so two records with the same parents and different child
        /// codes cannot both be kept under one key.
        /// </summary>
        [DataMember]
        public string ChildBreedCode { get; set; }

        [DataMember]
        public bool FemalesTattooing { get; set; }

        [DataMember]
        public bool MalesTattooing { get; set; }

        [DataMember]
        public bool StillbornsTattooing { get; set; }

        [DataMember]
        public bool Visible { get; set; }

        [DataMember]
        public bool TeatsTest { get; set; }

        [DataMember]
        public bool LeftRightTeatsTest { get; set; }

        [DataMember]
        public bool BadGoodTeatsTest { get; set; }

        [DataMember]
        public TattooingKind TattooingKind { get; set; }

        [DataMember]
        public TattooingOrder TattooingOrder { get; set; }

        [DataMember]
        public CoveringCondition CoveringCondition { get; set; }

        /// <summary>
        /// First and last values are stored as strings together with a mask, not as numbers, so any
        /// range check is left to the code that reads them.
        /// </summary>
        [DataMember]
        public string FirstTattooing { get; set; }

        [DataMember]
        public string LastTattooing { get; set; }

        [DataMember]
        public string TattooingMask { get; set; }

        [DataMember]
        public bool TattooingNewYearIncrement { get; set; }

        /// <summary>
        /// The specific-number settings mirror the tattooing ones: a first value, a last value, a
        /// mask and a kind of their own.
        /// </summary>
        [DataMember]
        public string FirstSpecificNumber { get; set; }

        [DataMember]
        public string LastSpecificNumber { get; set; }

        [DataMember]
        public string SpecificNumberMask { get; set; }

        [DataMember]
        public TattooingKind SpecificTattooingKind { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime CreationDate { get; set; }

    }
}

/*
 * Culling cause read for import: farm, code, name and Id, plus independent flags for whether it
 * applies to sows or boars and which leaving reasons it covers.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    /// <summary>
    /// Structure ImportCausesReformes
    /// </summary>
    [DataContract]
    public class ImportBreedingCullingCause
    {
        [DataMember]
        public Guid FarmId { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool IsUsedForSow { get; set; }

        [DataMember]
        public bool IsUsedForBoar { get; set; }

        /// <summary>
        /// The four leaving-reason flags are separate bools, and this class places no limit on how
        /// many are true at once.
        /// </summary>
        [DataMember]
        public bool LeavingReasonSlaughterHouse { get; set; }

        [DataMember]
        public bool LeavingReasonDeath { get; set; }

        [DataMember]
        public bool LeavingReasonEuthanasia { get; set; }

        [DataMember]
        public bool LeavingReasonSaleAsBreeding { get; set; }
    }
}

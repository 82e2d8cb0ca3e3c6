/*
 * One boar row in an AI boar import: identifiers, birth and production dates, AI centre and farm
 * references, parent numbers with breed codes, optional breed ids and the row's data source.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Lists;

namespace Lanlavik.Porc.Core.Breeding.Boars.Imports
{ 
    [DataContract]
    public class ImportBoarAIData
    {
        [DataMember]
        public string AdditionalNo { get; set; }
        [DataMember]
        public DateTime? BirthDate { get; set; }
        [DataMember]
        public string OriginNo { get; set; }
        [DataMember]
        public string SpecificNo { get; set; }
        [DataMember]
        public string BreedCode { get; set; }
        /// <summary>
        /// BreedId is nullable and sits beside the BreedCode string; the father and mother breeds
        /// below follow the same code-plus-optional-id pairing.
        /// </summary>
        [DataMember]
        public Guid? BreedId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public DateTime? StartProductionDate { get; set; }
        [DataMember]
        public DateTime? EndProductionDate { get; set; }
        [DataMember]
        public string CenterAICode { get; set; }
        [DataMember]
        public string FarmAINumber { get; set; }
        [DataMember]
        public string FatherAdditionalNo { get; set; }
        [DataMember]
        public string MotherAdditionalNo { get; set; }
        [DataMember]
        public string FatherBreedCode { get; set; }
        [DataMember]
        public string MotherBreedCode { get; set; }
        [DataMember]
        public Guid? FatherBreedId { get; set; }
        [DataMember]
        public Guid? MotherBreedId { get; set; }
        [DataMember]
        public BoarAIDataSource DataSource { get; set; }
        /// <summary>
        /// Optional tattooing id; it is null when the row has none.
        /// </summary>
        [DataMember]
        public Guid? TattooingId { get; set; }

        /// <summary>
        /// DataSource defaults to Import, so any row built without setting it is marked as
        /// imported.
        /// </summary>
        public ImportBoarAIData()
        {
            DataSource = BoarAIDataSource.Import;
        }
    }
}

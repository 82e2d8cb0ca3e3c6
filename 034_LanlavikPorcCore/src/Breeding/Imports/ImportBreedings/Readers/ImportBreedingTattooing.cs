using System;
using System.Runtime.Serialization;

using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    #region Entités pour la lecture

    /// <summary>
    /// ImportBreedingTattooing (Entité pour la lecture)
    /// </summary>
    [DataContract]
    public class ImportBreedingTattooing
    {
        #region ImportFile
        /// <summary>
        /// Identifiant de l'exploitation
        /// </summary>
        public Guid FarmId { get; set; }

        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        #endregion ImportFile

        /// <summary>
        /// N° animal envoyé par EltaNo
        /// </summary>
        [DataMember]
        public string CodeAnimal { get; set; }

        /// <summary>
        /// Identifiant de l'individu
        /// </summary>
        [DataMember]
        public Guid TattooingId { get; set; }

        /// <summary>
        /// Identifiant de l'individu parent source ET tatoué
        /// </summary>
        [DataMember]
        public Guid? BreederId { get; set; }

        /// <summary>
        /// Pour déterminer la fonction à appeler et selon le type de création
        /// </summary>
        [DataMember]
        public IdentificationKind IdentificationKind { get; set; }

        /// <summary>
        /// Numéro du tatouage
        /// </summary>
        [DataMember]
        public string TattooingNo { get; set; }

        /// <summary>
        /// Numéro du cheptel (Si création d'un parent)
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Numéro EarTagNo (Si création d'un parent)
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Numéro spécifique (Si création d'un parent)
        /// </summary>
        [DataMember]
        public string SpecificNo { get; set; }

        /// <summary>
        /// Code de la race de l'individu tatoué
        /// </summary>
        [DataMember]
        public string BreedCode { get; set; }

        /// <summary>
        /// Sexe de l'individu tatoué
        /// </summary>
        [DataMember]
        public Sex Sex { get; set; }

        /// <summary>
        /// Père de l'individu tatoué
        /// </summary>
        [DataMember]
        public string DadyCodeAnimal { get; set; }

        /// <summary>
        /// Identifiant du père
        /// </summary>
        [DataMember]
        public Guid? DadyBreederId { get; set; }

        /// <summary>
        /// Race du père
        /// </summary>
        [DataMember]
        public string DadyBreedCode { get; set; }

        /// <summary>
        /// Mère de l'individu tatoué
        /// </summary>
        [DataMember]
        public string MamyCodeAnimal { get; set; }

        /// <summary>
        /// Id de la mère de l'individu tatoué
        /// </summary>
        [DataMember]
        public Guid? MamyBreederId { get; set; }

        /// <summary>
        /// Race de la mère
        /// </summary>
        [DataMember]
        public string MamyBreedCode { get; set; } 

        /// <summary>
        /// Parité
        /// </summary>
        [DataMember]
        public int ParityFarrowing { get; set; }

        /// <summary>
        /// Date de naissance
        /// </summary>
        [DataMember]
        public DateTime BirthDate { get; set; }

        /// <summary>
        /// Identifiant de l'événement
        /// </summary>
        [DataMember]
        public Guid BreedingEventId { get; set; }

        /// <summary>
        /// Mort-né
        /// </summary>
        [DataMember]
        public bool IsStillborn { get; set; }

        /// <summary>
        /// Castré
        /// </summary>
        [DataMember]
        public bool IsCastrated { get; set; }

        /// <summary>
        /// Mort
        /// </summary>
        [DataMember]
        public bool IsDead { get; set; }

        /// <summary>
        /// Renouvellement
        /// </summary>
        [DataMember]
        public bool IsRenewal { get; set; }

        /// <summary>
        /// Vendu
        /// </summary>
        [DataMember]
        public bool IsSold { get; set; }

        /// <summary>
        /// true si insémination
        /// </summary>
        [DataMember]
        public bool IsBoarAI { get; set; }
    }
    #endregion
}

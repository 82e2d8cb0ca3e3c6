using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    /// <summary>
    /// Données de mise bas pour la saisie des tatouages
    /// </summary>
	[DataContract]
    public class TattooingFarrowing
    {
        /// <summary>
        /// Evenement de reproduction
        /// </summary>
        [DataMember]
        [Key]
        public Guid BreedingEventId { get; set; }

        /// <summary>
        /// Mere
        /// </summary>
        [DataMember]
        public Guid SowId { get; set; }

        /// <summary>
        /// Nimero de portoe
        /// </summary>
        [DataMember]
        public int Parity { get; set; }

        /// <summary>
        /// Id de la race des cochettes nées
        /// </summary>
        [DataMember]
        public Guid? ChildBreedId { get; set; }

        /// <summary>
        /// Nombre de femelles tatouées
        /// </summary>
        [DataMember]
        public int? FemalesTattooingNumber { get; set; }

        /// <summary>
        /// Tatouages des femelles
        /// </summary>
		[DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
             Justification = "Projet Entities")]
        public List<Tattooing> FemalesTattooings { get; set; }

        /// <summary>
        /// Nombre de mâles tatoués
        /// </summary>
        [DataMember]
        public int? MalesTattooingNumber { get; set; }

        /// <summary>
        /// Tatouages des mâles
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Projet Entities")]
        public List<Tattooing> MalesTattooings { get; set; }

        /// <summary>
        /// Date de saillie
        /// </summary>
        [DataMember]
        public DateTime? CoveringDate { get; set; }

        /// <summary>
        /// Type de saillie
        /// </summary>
        [DataMember]
        public Guid? CoveringTypeId { get; set; }

        /// <summary>
        /// Verrat
        /// Obligatoire si type de saillie = Saillie
        /// </summary>
        [DataMember]
        public Guid? BoarId1 { get; set; }

        /// <summary>
        /// Numéro facultatif du mâle saillant
        /// </summary>
        [DataMember]
        public string AdditionalNoBoar1 { get; set; }

        /// <summary>
        /// Code Race du mâle saillant
        /// </summary>
        [DataMember]
        public Guid? BreedIdBoar1 { get; set; }

        /// <summary>
        /// Verrat
        /// </summary>
        [DataMember]
        public Guid? BoarId2 { get; set; }

        /// <summary>
        /// Numéro facultatif du mâle saillant
        /// </summary>
        [DataMember]
        public string AdditionalNoBoar2 { get; set; }

        /// <summary>
        ///Code Race du mâle saillant
        /// </summary>
        [DataMember]
        public Guid? BreedIdBoar2 { get; set; }

        /// <summary>
        /// Verrat
        /// </summary>
        [DataMember]
        public Guid? BoarId3 { get; set; }

        /// <summary>
        /// Optional number of the third boar, paired with BoarId3 and BreedIdBoar3 in the same way
        /// as the other three boar slots.
        /// </summary>
        [DataMember]
        public string AdditionalNoBoar3 { get; set; }

        /// <summary>
        ///Code Race du mâle saillant
        /// </summary>
        [DataMember]
        public Guid? BreedIdBoar3 { get; set; }

        /// <summary>
        /// Verrat
        /// </summary>
        [DataMember]
        public Guid? BoarId4 { get; set; }

        /// <summary>
        /// Numéro facultatif du mâle saillant
        /// </summary>
        [DataMember]
        public string AdditionalNoBoar4 { get; set; }

        /// <summary>
        ///Code Race du mâle saillant
        /// </summary>
        [DataMember]
        public Guid? BreedIdBoar4 { get; set; }

        /// <summary>
        /// Id de la race du père si verrat inconnu ou paillette
        /// Le père doit exixter toujours pour les femelles sauf si le père est une pallette inconnue
        /// </summary>
        [DataMember]
        public Guid? BoarBreedId { get; set; }

        /// <summary>
        /// Date de mise bas
        /// </summary>
        [DataMember]
        public DateTime? FarrowingDate { get; set; }

        /// <summary>
        /// Numero de lot
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Nb nes vif
        /// </summary>
        [DataMember]
        public int LivebornNumber { get; set; }

        /// <summary>
        /// Nb nes mort
        /// </summary>
        [DataMember]
        public int StillbornNumber { get; set; }

        /// <summary>
        /// Nb total nés
        /// </summary>
         [DataMember]
        public int TotalBornNumber { get; set; }

        /// <summary>
        /// Nb Momifiés
        /// </summary>
        [DataMember]
        public int? MummifiedNumber { get; set; }

        /// <summary>
        /// Optional count of live-born males. Null means it was not entered, which is not the same
        /// as zero.
        /// </summary>
        [DataMember]
        public int? MaleLivebornNumber { get; set; }

        /// <summary>
        /// Optional count of live-born females. Null means it was not entered, which is not the
        /// same as zero.
        /// </summary>
        [DataMember]
        public int? FemaleLivebornNumber { get; set; }

        /// <summary>
        /// Nb Adoptés
        /// </summary>
        [DataMember]
        public int AdoptedNumber { get; set; }

        /// <summary>
        /// Nb enlevés
        /// </summary>
         [DataMember]
        public int RemovedNumber { get; set; }

        /// <summary>
        /// Nb morts
        /// </summary>
         [DataMember]
        public int DeadNumber { get; set; }

        /// <summary>
        /// Nb gardés
        /// </summary>
        [DataMember]
        public int? KeptNumber { get; set; }

        /// <summary>
        /// Localisation de la mise bas
        /// </summary>
        [DataMember]
        public Guid? FarrowingLocalizationId { get; set; }

        /// <summary>
        /// Date du sevrage
        /// </summary>
        [DataMember]
        public DateTime? WeaningDate { get; set; }

        /// <summary>
        /// nombre de porcelets sevrés par les truies
        /// </summary>
        [DataMember]
        public int WeanedByNumber { get; set; }

        /// <summary>
        /// Nombre total de porcelets sevrés dans les loges
        /// </summary>
        [DataMember]
        public int? WeanedOfNumber { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public TattooingFarrowing()
        {
            // Both lists start empty so callers can add tattooings straight away.
            // DataContractSerializer does not run this constructor, so a received instance has a
            // null list when the member was absent from the message.
            FemalesTattooings = new List<Tattooing>();
            // Same rule as the females list: empty by default here, but null after deserialization
            // if the member was not sent.
            MalesTattooings = new List<Tattooing>();
        }
    }
}

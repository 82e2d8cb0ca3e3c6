using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Classe définissant un tatouage de départ.
    /// </summary>
    [DataContract]
    public class DeliveryTattooing 
    {
        /// <summary>
        /// Obtient ou définit un identifiant unique de départ.
        /// </summary>
        /// <value>
        /// L'identifiant unique de départ.
        /// </value>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit le tatouage.
        /// </summary>
        /// <value>
        /// Le TatouaTgE.
        /// </value>
        [DataMember]
        public string TattooingNo { get; set; }
    
        /// <summary>
        /// Obtient ou définit le numéro visu.
        /// </summary>
        /// <value>
        /// Le numéro visu.
        /// </value>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Obtient ou définit le matricule.
        /// </summary>
        /// <value><
        /// Le matricule.
        /// </value>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Obtient ou définit la reference spécifique.
        /// </summary>
        /// <value>
        /// Reference spécifique.
        /// </value>
        [DataMember]
        public string SpecificNo { get; set; }

        /// <summary>
        /// Obtient ou définit le sexe.
        /// </summary>
        /// <value>
        /// Le sexe.
        /// </value>
        [DataMember]
        public Sex? Sex { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'evenement de reproduction.
        /// </summary>
        /// <value>
        /// L'identifiant de l'evenement de reproduction.
        /// </value>
        [DataMember]
        public Guid BreedingEventId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du lot.
        /// </summary>
        /// <value>
        /// L'identifiant du lot.
        /// </value>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Obtient ou définit la date de naissance.
        /// </summary>
        /// <value>
        /// La date de naissance.
        /// </value>
        [DataMember]
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant unique de la race.
        /// </summary>
        /// <value>
        /// L'identifiant unique de la race.
        /// </value>
        [DataMember]
        public Guid BreedId { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de bonnes tetines.
        /// </summary>
        /// <value>
        /// Le nombre de bonnes tetines.
        /// </value>
        [DataMember]
        public int? GoodTeatsNumber { get; set; }

        /// <summary>
        /// Obtient ou définit  le nombre de mauvais tetines.
        /// </summary>
        /// <value>
        /// Le nombre de mauvais tetines.
        /// </value>
        [DataMember]
        public int? BadTeatsNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de bonnes tetines droite.
        /// </summary>
        /// <value>
        /// Le nombre de bonnes tetines droite.
        /// </value>
        [DataMember]
        public int? GoodRightTeatsNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de bonnes tetines gauche.
        /// </summary>
        /// <value>
        /// Le nombre de bonnes tetines gauche.
        /// </value>
        [DataMember]
        public int? GoodLeftTeatsNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de mauvaises tetines droite.
        /// </summary>
        /// <value>
        /// Le nombre de mauvaises tetines droite.
        /// </value>
        [DataMember]
        public int? BadRightTeatsNumber { get; set; }

        /// <summary>
        /// Obtient ou définit  le nombre de mauvaises tetines gauche.
        /// </summary>
        /// <value>
        /// Le nombre de mauvaises tetines gauche.
        /// </value>
        [DataMember]
        public int? BadLeftTeatsNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro de porcelet capacité vif (PCV) de la mère.
        /// </summary>
        /// <value>
        /// Le numéro de porcelet capacité vif (PCV) de la mère.
        /// </value>
        [DataMember]
        public string MotherAdditionalNo { get; set; }

        /// <summary>
        /// Obtient ou définit  le matricule de la mère du tatouage.
        /// </summary>
        /// <value>
        /// Le matricule de la mère du tatouage.
        /// </value>
        [DataMember]
        public string MotherRegisterNo { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la race de la mère du tatouage.
        /// </summary>
        /// <value>
        /// L'identifiant de la race de la mère du tatouage.
        /// </value>
        [DataMember]
        public Guid? MotherBreedId { get; set; }

        /// <summary>
        ///  Obtient ou définit le numéro de porcelet capacité vif (PCV) du père.
        /// </summary>
        /// <value>
        /// Le numéro de porcelet capacité vif (PCV) du père.
        /// </value>
        [DataMember]
        public string FatherAdditionalNo { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la race du père du tatouage.
        /// </summary>
        /// <value>
        /// L'identifiant de la race du père du tatouage.
        /// </value>
        [DataMember]
        public Guid? FatherBreedId { get; set; }

        /// <summary>
        /// Obtient ou définit des remarques.
        /// </summary>
        /// <value>
        /// Remarques.
        /// </value>
        [DataMember]
        public RemarkValues RemarkValues { get; set; }

        /// <summary>
        /// Définit un nouveau tatouage de départ.
        /// </summary>
        public DeliveryTattooing()
        {
            // Every new tattooing gets a remark set scoped to the tattooing concept and the
            // sow-or-boar sub-concept. An instance built by DataContractSerializer skips this
            // constructor and keeps whatever RemarkValues the message carried, which may be null.
            RemarkValues = new RemarkValues
            {
                ConceptKind = RemarkConceptKind.Tattooing,
                SubConceptKind = RemarkSubConceptKind.SowOrBoar

            };
        }
    }
}

using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;


namespace Lanlavik.Porc.Core.Breeding.Logs.Farrowings
{
    /// <summary>
    /// Encapsule les données des mises-bas.
    /// </summary>
    [DataContract]
    public class LogBreedingFarrowing
    {
        /// <summary>
        /// Obtient ou définit l'identifiant unique de la mise-bas.
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant unique du truie faisant l'objet de la mise-bas.
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'unité de production (entité commerciale).
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Obtient ou définit le n° national (NATINAL), essentiel pour la traçabilité de la bande génétique.
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Obtient ou définit le n° individuel usuel.
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Obtient ou définit le n° visible sur la boucle auriculaire de la truie.
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Obtient ou définit le n° spécifique.
        /// </summary>
        [DataMember]
        public string SpecificNo { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant unique de la souche.
        /// </summary>
        [DataMember]
        public Guid? BreedId { get; set; }

        /// <summary>
        /// Obtient ou définit la date de mise-bas.
        /// </summary>
        [DataMember]
        public DateTime FarrowingDate { get; set; }

        /// <summary>
        /// Obtient ou définit le rang de mise-bas.
        /// </summary>
        /// <remarks>Le rang est calculé par le processus serveur.</remarks>
        [DataMember]
        public int? Parity { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la bande.
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de vivants nés.
        /// </summary>
        [DataMember]
        public int? LivebornNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de mort-nés.
        /// </summary>
        [DataMember]
        public int? StillbornNumber { get; set; }

        /// <summary>
        /// Obtient le nombre total de nés (vivants + mort-nés).
        /// </summary>
        /// <remarks>Calculé par la somme du nombre de vivants nés et du nombre de mort-nés.</remarks>
        public int? TotalBornNumber
        {
            // This property is not a DataMember, so it is never serialized and is recomputed from
            // the two counts on each read.
            get
            {
                // If either count is unknown, the total is unknown too, rather than treating the
                // missing count as zero.
                if (LivebornNumber == null || StillbornNumber == null)
                {
                    return null;
                }

                // For example, 12 liveborn plus 2 stillborn gives 14. Mummified piglets are not
                // included in this total.
                return LivebornNumber + StillbornNumber;
            }
        }

        /// <summary>
        /// Obtient ou définit le nombre de nés momifiés.
        /// </summary>
        [DataMember]
        public int? MummifiedNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de vivants mâles nés.
        /// </summary>
        [DataMember]
        public int? MaleLivebornNumber { get; set; }

        /// <summary>
        /// Obtient le nombre de vivants femelles nés.
        /// </summary>
        /// <remarks>Calculé par le nombre de nés vivants soustrait au nombre de vivants mâles nés.</remarks>
        public int? FemaleLivebornNumber
        {
            // This property is not a DataMember; it is derived on each read from the liveborn and
            // male liveborn counts.
            get
            {
                // If either count is missing, the female count cannot be derived, so the property
                // returns null.
                if (LivebornNumber == null || MaleLivebornNumber == null)
                {
                    return null;
                }

                // For example, 12 liveborn minus 5 males gives 7 females.
                return LivebornNumber - MaleLivebornNumber;
            }
        }

        /// <summary>
        /// Obtient ou définit le nombre de vivants adoptés.
        /// </summary>
        [DataMember]
        public int? AdoptedNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de vivants transférés.
        /// </summary>
        [DataMember]
        public int? RemovedNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de vivants morts.
        /// </summary>
        [DataMember]
        public int? DeadNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de vivants conservés.
        /// </summary>
        [DataMember]
        public int? KeptNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le poids total de la portée.
        /// </summary>
        [DataMember]
        public decimal? LivebornTotalWeight { get; set; }

        /// <summary>
        /// Obtient le poids moyen par porcelet né vivant.
        /// </summary>
        /// <remarks>Calculé par le poids total de la portée divisé par le nombre de vivants nés.</remarks>
        public decimal? LivebornAverageWeight
        {
            // This property is not a DataMember and is recomputed from the total weight and the
            // liveborn count.
            get
            {
                // A zero count returns null instead of dividing, which would throw
                // DivideByZeroException on decimal.
                if (LivebornNumber == 0)
                {
                    return null;
                }

                // Lifted nullable arithmetic returns null when either operand is null. For
                // example, 14.7 divided by 12 gives 1.225.
                return LivebornTotalWeight / LivebornNumber;
            }
        }

        /// <summary>
        /// Obtient ou définit la durée de gestation de la truie (en nombre de jours).
        /// </summary>
        [DataMember]
        public int? GestationLength { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'utilisateur ayant procédé à la mise-bas.
        /// </summary>
        [DataMember]
        public Guid? OperatorId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la localisation.
        /// </summary>
        [DataMember]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Obtient ou définit les commentaires associés à la mise-bas.
        /// </summary>
        [DataMember]
        public RemarkValues RemarkValues { get; set; }

        /// <summary>
        /// Obtient ou définit les commentaires associés aux porcelets nés à la mise-bas.
        /// </summary>
        [DataMember]
        public RemarkValues PigletsRemarkValues { get; set; }
    }
}

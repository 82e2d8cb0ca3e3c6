using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions
{
    /// <summary>
    /// Entité utilisée pour les purges de livret
    /// </summary>
    [DataContract]
    public class BreederDeletion
    {
        /// <summary>
        /// Identifiant de la bête à purger
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Sexe de la bête
        /// </summary>
        [DataMember]
        public Sex Sex { get; set; }

        /// <summary>
        /// Nom de la bête
        /// Evalué à titre décoratif
        /// </summary>
        [DataMember]
        public string BoarName { get; set; }

        /// <summary>
        /// Numéro d'inventaire
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Numéro de registre pour la première unité de production (hors transfert interne)
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Numéro de boucle pour la première unité de production (hors transfert interne)
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Date de sortie pour la première unité de production (hors transfert interne)
        /// </summary>
        [DataMember]
        public DateTime? OutputDate { get; set; }

        /// <summary>
        /// Flag indiquant si la bête a déjà effectué des sorties de production
        /// </summary>
        [DataMember]
        public bool IsUsed { get; set; }

        /// <summary>
        /// Flag indiquant si le geste de tatouage est pratiqué, dans le cadre d'une unité de production identitaire (Singlefarm)
        /// </summary>
        [DataMember]
        public bool HaveTattooing { get; set; }

        /// <summary>
        /// Le flag indiquant si la bête a été affectée à une unité de production liée à un établissement différent de leur élevage d'appartenance.
        /// </summary>
        [DataMember]
        public bool IsMultiProductionUnit { get; set; }

        /// <summary>
        /// Race (cas des verrats)
        /// </summary>
        [DataMember]
        public string BreedCode { get; set; }

        /// <summary>
        /// Date de dernière saillie (cas des truies)
        /// </summary>
        [DataMember]
        public DateTime? LastCoveringDate { get; set; }
    }
}

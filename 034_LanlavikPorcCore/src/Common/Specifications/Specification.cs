using Lanlavik.Porc.Core.Breeding.Results;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Specifications
{
    /// <summary>
    /// Spécification de calcul, permet d'avoir partout la même façon de calculer les indicateurs.
    /// </summary>
    [DataContract]
    public class Specification
    {
        /// <summary>
        /// Identifiant de spécification de calcul
        /// </summary>
		[DataMember]
        public int Id { get; set; }
        /// <summary>
        /// Identifiant de spécification de calcul
        /// </summary>
		[DataMember]
        public string Code { get; set; }
        /// <summary>
        /// Libellé de la spécification de calcul
        /// </summary>
		[DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Code pays sur deux lettres
        /// </summary>
		[DataMember]
        public string CountryCode { get; set; }
        /// <summary>
        /// Identifiant de l'éditeur du référentiel
        /// </summary>
		[DataMember]
        public int RepositoryEditorId { get; set; }
        /// <summary>
        /// Méthode de calcul d'une opération zootechnique
        /// </summary>
		[DataMember]
        public BreedingCalculationKind BreedingCalculation { get; set; }
        /// <summary>
        /// Écart maxi entre deux mises bas (serveur)
        /// </summary>
		[DataMember]
        public int? ProductivityGapMax { get; set; }
        /// <summary>
        /// Pourcentage mini de truies saillies pour qu'une saillie confirmée soit comptabilisée dans le TSP
        /// </summary>
		[DataMember]
        public int? RegistrationRateCoveringMin { get; set; }
        /// <summary>
        /// Pourcentage mini de truies mises bas pour que le diagnostic de fin de gestation soit enregistré
        /// </summary>
		[DataMember]
        public int? RegistrationRateMummifiedMin { get; set; }

        /// <summary>
        /// Identifiant du référentiel IFIP
        /// </summary>
        public static readonly int IFIP = 1;
    }
}

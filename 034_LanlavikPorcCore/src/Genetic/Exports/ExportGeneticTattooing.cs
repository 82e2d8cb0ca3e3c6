using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Genetic.Exports
{
    /// <summary>
    /// Définit un tatouage d'export
    /// </summary>
    public class ExportGeneticTattooing
    {
        /// <summary>
        /// Obtient or définit l'identifiant unique du tatouage
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro de tatouage
        /// </summary>
        public string TattooingNo { get; set; }

        /// <summary>
        /// Obtient ou définit le matricule du tatouage
        /// </summary>
        public string RegisterNo { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro de porcelet capacité vif (PCV)
        /// </summary>
        public string EarTagNo { get; set; }

        /// <summary>
        /// Obtient ou définit le sexe du tatouage
        /// </summary>
        public Sex Sex { get; set; }

        /// <summary>
        /// Obtient ou définit la référence spécifique
        /// </summary>
        public string SpecificNo { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la mise bas
        /// </summary>
        public Guid FarrowingId { get; set; }
        
        /// <summary>
        /// Obtient ou définit le nombre de bonnes tétines
        /// </summary>
        public int? GoodTeatsNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de bonnes tétines droites
        /// </summary>
        public int? GoodRightTeatsNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de bonnes tétines gauches
        /// </summary>
        public int? GoodLeftTeatsNumber { get; set; }

        /// <summary>
        /// Obtient or définit l'identifiant unique du départ
        /// </summary>
        public Guid DeliveryId { get; set; }

        #region Constructor
        /// <summary>
        /// Carries the farrowing id and delivery id, which link each tattooing to its birth event
        /// and to its delivery.
        /// </summary>
        public ExportGeneticTattooing()
        {
        }
        #endregion
    }
}

using System;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Contient les informations relatives à une truie ayant eu un événement de reproduction sur la période
    /// </summary>
    public class FertilityAnalysisSow
    {
        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        public Guid ProductionunitId { get; set; }

        /// <summary>
        /// Identifiant de la truie
        /// </summary>
        public Guid SowId { get; set; }

        /// <summary>
        /// Numéro de répertoire du cochon
        /// </summary>
        public String RegisterNo { get; set; }

        /// <summary>
        /// Numéro complémentaire du cocho
        /// </summary>
        public String AdditionalNo { get; set; }

        /// <summary>
        /// Identifiant de la race
        /// </summary>
        public Guid? BreedId { get; set; }
    }
}

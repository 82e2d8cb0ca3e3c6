using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Genetic.Logs
{
    /// <summary>
    /// Identification d'un verrat
    /// </summary>
    public class BoarResultGeneticIdentity
    {
        /// <summary>
        /// Identifiant du verrat
        /// </summary>
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Numéro d'enregistrement au cheptel ou numéro du client naisseur
        /// </summary>
        public String RegisterNo { get; set; }

        /// <summary>
        /// Numéro complémentaire
        /// </summary>
        public String AdditionalNo { get; set; }

        /// <summary>
        /// Numéro complémentaire spécifique à l'utilisateur
        /// </summary>
        public String SpecificNo { get; set; }

        /// <summary>
        /// Nom (racine de pedigree)
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Identifiant de la race
        /// </summary>
        public Guid? BreedId { get; set; }

        /// <summary>
        /// Nature du verrat (ex. autovalidant, in sico, ou courant)
        /// </summary>
        public BoarKind Kind { get; set; }

        /// <summary>
        /// Vrai si le verrat provient de centre de mâles, faux dans le cas contraire
        /// </summary>
        public bool IsBoarAI { get; set; }

        /// <summary>
        /// Date d'entrée du verrat
        /// </summary>
        public DateTime? EntryDate { get; set; }

        /// <summary>
        /// Date de sortie du verrat
        /// </summary>
        public DateTime? OutputDate { get; set; }
    }
}

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>
    /// Classe des résultats de période 
    /// </summary>
    public class PeriodResultEntity 
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public PeriodResultEntity()
        {
            // Both lists start empty, so a new entity has no period or litter results rather than
            // null.
            this.PeriodResults = new List<PeriodResultTitle>();
            LitterResults = new List<LitterResultItem>();
        }

        /// <summary>
        /// Résultats de période 
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<PeriodResultTitle> PeriodResults { get; set; }
        /// <summary>
        /// Résultat de portée
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<LitterResultItem> LitterResults { get; set; }
        /// <summary>
        /// Kind colonne 1
        /// </summary>
        public PeriodResultKind ResultKindColumn1 { get; set; }
        /// <summary>
        /// Kind colonne 2
        /// </summary>
        public PeriodResultKind ResultKindColumn2 { get; set; }
        /// <summary>
        /// Kind colonne 3
        /// </summary>
        public PeriodResultKind ResultKindColumn3 { get; set; }
        /// <summary>
        /// Kind colonne 4
        /// </summary>
        public PeriodResultKind ResultKindColumn4 { get; set; }

    }
}

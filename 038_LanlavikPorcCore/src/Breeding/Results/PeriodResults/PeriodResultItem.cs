using Lanlavik.Porc.Core.Common.Results;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>
    /// Classe d'interface utilisateur des résultats sur une des colonnes d'un résultat de période
    /// </summary>
    public class PeriodResultItem
    {
        /// <summary>
        /// Critère du résultat
        /// </summary>
        public Result ResultCriterionId { get; set; }
        /// <summary>
        /// Indique si la ligne est importante
        /// </summary>
        public bool IsImportant { get; set; }
        /// <summary>
        /// Valeur du résultat de la colonne 1 sous forme de chaîne de caractère
        /// </summary>
        public string ValueColumn1 { get; set; }
        /// <summary>
        /// Valeur du résultat de la colonne 2 sous forme de chaîne de caractère
        /// </summary>
        public string ValueColumn2 { get; set; }
        /// <summary>
        /// Valeur du résultat de la colonne 3 sous forme de chaîne de caractère
        /// </summary>
        public string ValueColumn3 { get; set; }
        /// <summary>
        /// Position du curseur de la colonne 3 sur le tableau de référence le résultat d’exploitation
        /// </summary>
        public decimal? GaugePositionColumn3 { get; set; }
        /// <summary>
        /// Valeur du résultat de la colonne 4 sous forme de chaîne de caractère
        /// </summary>
        public string ValueColumn4 { get; set; }
        /// <summary>
        /// Position du curseur de la colonne 4 sur le tableau de référence le résultat d’exploitation
        /// </summary>
        public decimal? GaugePositionColumn4 { get; set; }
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
        /// <summary>
        /// Liste des sous résultats d'un résultat
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<PeriodResultItem> SubItems { get; set; }
    }
}

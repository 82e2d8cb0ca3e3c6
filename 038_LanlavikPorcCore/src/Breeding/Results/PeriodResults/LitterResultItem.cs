using Lanlavik.Porc.Core.Common.Results;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>
    /// Classe d'interface utilisateur des portées sur une des colonnes d'un résultat de période
    /// </summary>
    public class LitterResultItem
    {
        /// <summary>
        /// Critère du résultat
        /// </summary>
        [Key]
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
        /// Valeur du résultat de la colonne 4 sous forme de chaîne de caractère
        /// </summary>
        public string ValueColumn4 { get; set; }
        /// <summary>
        /// Valeur du résultat de la colonne 5 sous forme de chaîne de caractère
        /// </summary>
        public string ValueColumn5 { get; set; }
        /// <summary>
        /// Valeur du résultat de la colonne 6 sous forme de chaîne de caractère
        /// </summary>
        public string ValueColumn6 { get; set; }
        /// <summary>
        /// Valeur du résultat de la colonne 7 sous forme de chaîne de caractère
        /// </summary>
        public string ValueColumn7 { get; set; }
        /// <summary>
        /// Valeur du résultat de la colonne 8 sous forme de chaîne de caractère
        /// </summary>
        public string ValueColumn8 { get; set; }
        /// <summary>
        /// Valeur du résultat de la colonne 9 sous forme de chaîne de caractère
        /// </summary>
        public string ValueColumn9 { get; set; }

        /// <summary>
        /// Valeur du résultat de la colonne 10 sous forme de chaîne de caractère
        /// </summary>
        public string ValueColumn10 { get; set; }
        /// <summary>
        /// Valeur du résultat de la colonne 11 sous forme de chaîne de caractère
        /// </summary>
        public string ValueColumn11 { get; set; }
        /// <summary>
        /// Liste des sous résultats d'un résultat
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<LitterResultItem> SubItems { get; set; }
    }
}

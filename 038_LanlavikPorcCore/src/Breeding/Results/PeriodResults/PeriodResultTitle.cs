using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>
    /// Section of a period result: the title of a result criterion and its lines
    /// </summary>
    public class PeriodResultTitle
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public PeriodResultTitle()
        {
            Items = new List<PeriodResultItem>();
        }

        /// <summary>
        /// Libellé du critère
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Lignes de résultat de la section
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<PeriodResultItem> Items { get; set; }
    }
}

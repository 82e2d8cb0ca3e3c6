using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    /// Objet permettant de récupérer les informations d'un point du graphe des statuts
    /// </summary>
    public class UILogTattooingStatusGraph
    {
        /// <summary>
        /// Identifiant du point associé à l'intervalle
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Identifiant du lot associé au point
        /// </summary>
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Nom de l'intervalle
        /// </summary>
        public string IntervalName { get; set; }

        /// <summary>
        /// Date de début de l'intervalle
        /// </summary>
        public DateTime IntervalDateFrom { get; set; }

        /// <summary>
        /// Date de fin de l'intervalle
        /// </summary>
        public DateTime IntervalDateTo { get; set; }

        /// <summary>
        /// Nombre estimés
        /// </summary>
        public int? Serie0 { get; set; }

        /// <summary>
        /// Nombre déclarés mâles et femelles
        /// </summary>
        public int? Serie1 { get; set; }

        /// <summary>
        /// Nombre déclarés femelles
        /// </summary>
        public int? Serie1Female { get; set; }

        /// <summary>
        /// Nombre déclarés mâles
        /// </summary>
        public int? Serie1Male { get; set; }

        /// <summary>
        /// Tooltip série 1
        /// </summary>
        public string Serie1ToolTip { get; set; }

        /// <summary>
        /// Nombre morts-nés
        /// </summary>
        public int? Serie2 { get; set; }

        /// <summary>
        /// Nombre posés
        /// </summary>
        public int? Serie3 { get; set; }

        /// <summary>
        /// Nombre perdus
        /// </summary>
        public int? Serie4 { get; set; }

        /// <summary>
        /// Tooltip Serie 2, Serie 3, Serie 4
        /// </summary>
        public string SerieNToolTip { get; set; }

        /// <summary>
        /// Ensemble des identifiants des évènement de mise-bas concernés dans la BDD
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public System.Collections.Generic.HashSet<Guid> FarrowingIds { get; set; }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="UILogTattooingStatusGraph" />.
        /// </summary>
        public UILogTattooingStatusGraph()
        {
            // A set, not a list, so the same farrowing id added twice is kept once. For example,
            // adding ids A, A and B gives a Count of 2, the number of distinct farrowings behind
            // the point.
            FarrowingIds = new System.Collections.Generic.HashSet<Guid>();
        }
    }
}

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using System;

namespace Lanlavik.Porc.Core.Breeding.Results
{
    /// <summary>
    /// Classe d'interface utilisateur utilisé comme paramètres d'initialisation des filtres d'un résultats de période
    /// </summary>
    public class SowFilterPeriodResultParameter
    {
        /// <summary>
        /// Contexte d'exécution
        /// </summary>
        public IObjectProvider Context { get; set; }
        /// <summary>
        /// Méthode de sauvegarde des filtres
        /// </summary>
        public Func<SowFilterResult, int, BusinessResult> SaveHandler { get; set; }
        /// <summary>
        /// Numéro de colonne modifiée
        /// </summary>
        public int ColumnNo { get; set; }
        /// <summary>
        /// Filtres des résultats d'une colonne
        /// </summary>
        public SowFilterResult SowFilterResult { get; set; }
    }
}

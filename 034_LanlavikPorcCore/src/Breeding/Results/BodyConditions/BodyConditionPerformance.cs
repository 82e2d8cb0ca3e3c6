using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Donnée graphique d'état corporel.
    /// </summary>
    public class BodyConditionPerformance
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit la clé.
        /// </summary>
        [Key()]
        public BodyConditionKey Key { get; set; }

        /// <summary>
        /// Obtient ou définit le nom.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Obtient ou définit le nom du critère.
        /// </summary>
        public string CriterionName { get; set; }

        /// <summary>
        /// Obtient ou définit le nom du commentaire.
        /// </summary>
        public string RemarkName { get; set; }

        #endregion
    }
}

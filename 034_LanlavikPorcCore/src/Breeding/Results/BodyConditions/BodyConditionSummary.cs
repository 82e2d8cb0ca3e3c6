using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Représente les données récapitulatives d'état corporel 
    /// </summary>
    [DataContract()]
    public class BodyConditionSummary
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit la clé d'état corporel.
        /// </summary>
        [DataMember()]
        public BodyConditionKey BodyConditionKey { get; set; }

        /// <summary>
        /// Obtient ou définit le groupe.
        /// </summary>
        [DataMember()]
        public int Group { get; set; }

        /// <summary>
        /// Obtient ou définit le nom.
        /// </summary>
        [DataMember()]
        public string Name { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre d'événements.
        /// </summary>
        [DataMember()]
        public int? Number { get; set; }

        /// <summary>
        /// Obtient une valeur moyenne.
        /// </summary>
        [DataMember()]
        public decimal? Average { get; set; }

        /// <summary>
        /// Obtient ou définit la somme du nombre d'événements par note.
        /// </summary>
        [DataMember()]
        public decimal? Total { get; set; }

        /// <summary>
        /// Obtient un ratio.
        /// </summary>
        [DataMember()]
        public decimal? Rate { get; set; }

        #endregion
    }
}

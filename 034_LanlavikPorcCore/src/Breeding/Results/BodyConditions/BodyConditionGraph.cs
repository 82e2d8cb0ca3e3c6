using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Donnée graphique d'état corporel
    /// </summary>
    [DataContract()]
    public class BodyConditionGraph
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit la clé d'état corporel.
        /// </summary>
        /// <value>
        /// Clé d'état corporel.
        /// </value>
        [DataMember()]
        [Key()]
        public BodyConditionKey BodyConditionKey { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant.
        /// </summary>
        [DataMember()]
        public string Id { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant X.
        /// </summary>
        [DataMember()]
        public string XId { get; set; }

        /// <summary>
        /// Obtient ou définit le nom de l'identifiant X.
        /// </summary>
        [DataMember()]
        public string XIdName { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre d'événements.
        /// </summary>
        /// <value>
        /// Nombre d'événements.
        /// </value>
        [DataMember()]
        public decimal? Number { get; set; }

        /// <summary>
        /// Obtient ou défint la valeur moyenne.
        /// </summary>
        /// <value>
        /// Valeur moyenne.
        /// </value>
        [DataMember()]
        public decimal? Average { get; set; }

        /// <summary>
        /// Obtient ou définit le ratio de l'événement.
        /// </summary>
        [DataMember()]
        public decimal? Rate { get; set; }

        /// <summary>
        /// Obtient ou définit la somme du nombre d'événements par note.
        /// </summary>
        [DataMember()]
        public decimal? Total { get; set; }

        #endregion
    }
}

using System;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Valeurs d'état corporels utilisés pour un calcul.
    /// </summary>
    public class BodyConditionValue
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit la clé de l'état corporel.
        /// </summary>
        /// <value>
        /// Clé de l'état corporel.
        /// </value>
        public BodyConditionKey BodyConditionKey { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur.
        /// </summary>
        /// <value>
        /// Valeur.
        /// </value>
        public decimal Value { get; set; }

        /// <summary>
        /// Obtient ou définit la parité à la date de l'événement.
        /// </summary>
        /// <value>
        /// Parité à la date de l'événement.
        /// </value>
        public int Parity { get; set; }

        /// <summary>
        /// Obtient ou définit la date d'écriture de l'événement.
        /// </summary>
        /// <value>
        /// Date d'écriture de l'événement.
        /// </value>
        public DateTime EventDate { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la bande.
        /// </summary>
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si la donnée est incluse dans le calcul.
        /// </summary>
        public bool IsInclude { get; set; }

        #endregion
    }
}

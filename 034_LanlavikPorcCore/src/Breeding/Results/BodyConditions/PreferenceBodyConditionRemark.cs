using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Représente le type et la remarque d'un état corporel.
    /// </summary>
    [DataContract()]
    public class PreferenceBodyConditionRemark
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit le type d'état corporel.
        /// </summary>
        [DataMember()]
        public BodyConditionKind BodyConditionKind { get; set; }

        /// <summary>
        /// Obtient ou définit l'événément d'état corporel.
        /// </summary>
        [DataMember()]
        public BodyConditionEvent BodyConditionEvent { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la remarque associée au type d'état corporel sélectionné.
        /// </summary>
        [DataMember()]
        public Guid? RemarkId { get; set; }

        #endregion
    }
}

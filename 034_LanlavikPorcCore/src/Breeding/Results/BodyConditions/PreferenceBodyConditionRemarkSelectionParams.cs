using Lanlavik.Porc.Core.Common.Remarks;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Listes des éléments associés pour lesquels on chargera la sélection d'état corporel et de la remarque.
    /// </summary>
    public class PreferenceBodyConditionRemarkSelectionParams
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit une liste de remarques.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Remark> Remarks { get; set; }

        /// <summary>
        /// Obtient ou définit une liste d'états corporels.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<BodyConditionKey> BodyConditionKeys { get; set; }

        /// <summary>
        /// Obtient ou définit une liste d'état corporel associé à une remarque.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<PreferenceBodyConditionRemark> PreferenceBodyConditionRemarks { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="PreferenceBodyConditionRemarkSelectionParams"/>.
        /// </summary>
        public PreferenceBodyConditionRemarkSelectionParams()
        {
            // All three lists start empty, so the loader can fill Remarks, BodyConditionKeys and
            // PreferenceBodyConditionRemarks independently and in any order. No list is null after
            // construction. An empty list here simply means nothing was supplied for that
            // category.
            this.Remarks = new List<Remark>();
            this.BodyConditionKeys = new List<BodyConditionKey>();
            this.PreferenceBodyConditionRemarks = new List<PreferenceBodyConditionRemark>();
        }

        #endregion
    }
}

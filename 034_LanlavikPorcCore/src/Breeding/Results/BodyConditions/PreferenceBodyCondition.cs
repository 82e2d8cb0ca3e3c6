using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Représente les préférences des états corporels.
    /// </summary>
    [DataContract()]
    public class PreferenceBodyCondition
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit les commentaires associés aux états corporels.
        /// </summary>
        [DataMember()]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<PreferenceBodyConditionRemark> PreferenceBodyConditionRemarks { get; set; }

        /// <summary>
        /// Obtient ou définit la classe d'épaisseur de gras.
        /// </summary>
        [DataMember()]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public PreferenceBodyConditionClass PreferenceBackfatThickness { get; set; }

        /// <summary>
        /// Obtient ou définit la classe d'épaisseur de muscle.
        /// </summary>
        [DataMember()]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public PreferenceBodyConditionClass PreferenceMuscleThickness { get; set; }

        /// <summary>
        /// Obtient ou définit la classe de poids pour les préférences des états corporels.
        /// </summary>
        [DataMember()]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public PreferenceBodyConditionClass PreferenceWeight { get; set; }

        /// <summary>
        /// Obtient ou définit la classe de note des états corporels.
        /// </summary>
        [DataMember()]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public PreferenceBodyConditionClass PreferenceNote { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="PreferenceBodyCondition"/>.
        /// </summary>
        public PreferenceBodyCondition()
        {
            // The remark list is given an empty default so remarks can be added at once. The four
            // class settings stay null until assigned, and readers must handle that. This type is
            // a DataContract. When it is deserialized over WCF the constructor is not run, so the
            // list is null if the sender sent it null, or if no sender-side constructor ever
            // initialized it.
            PreferenceBodyConditionRemarks = new List<PreferenceBodyConditionRemark>();
        }
	    
        #endregion
    }
}

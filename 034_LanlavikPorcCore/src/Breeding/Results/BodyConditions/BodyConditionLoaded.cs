using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Les informations chargées pour les résultats des bilans d'état corporels.
    /// </summary>
    public class BodyConditionLoaded
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit l'analyse des résultats état corporel.
        /// </summary>
        /// <value>
        /// L'analyse des résultats état corporel.
        /// </value>
        public BodyConditionAnalysis BodyConditionAnalysis { get; set; }

        /// <summary>
        /// Obtient ou définit les commentaires associés aux états corporels.
        /// </summary>
        [DataMember()]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<PreferenceBodyConditionRemark> PreferenceBodyConditionRemarks { get; set; }

        /// <summary>
        /// Obtient ou définit la classe d'épaisseur de gras pour les préférences des états corporels.
        /// </summary>
        [DataMember()]
        public PreferenceBodyConditionClass PreferenceBackfatThickness { get; set; }

        /// <summary>
        /// Obtient ou définit la classe d'épaisseur de muscle pour les préférences des états corporels.
        /// </summary>
        [DataMember()]
        public PreferenceBodyConditionClass PreferenceMuscleThickness { get; set; }

        /// <summary>
        /// Obtient ou définit la classe de poids pour les préférences des états corporels.
        /// </summary>
        [DataMember()]
        public PreferenceBodyConditionClass PreferenceWeight { get; set; }

        /// <summary>
        /// Obtient ou définit la classe de note pour les préférences des états corporels.
        /// </summary>
        [DataMember()]
        public PreferenceBodyConditionClass PreferenceNote { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="BodyConditionLoaded"/>.
        /// </summary>
        public BodyConditionLoaded()
        {
            // Only the remark list gets a default. The four PreferenceBodyConditionClass members
            // (backfat, muscle, weight, note) stay null until assigned, so code reading them must
            // handle null. The list also stays empty until remarks are added. Because the default
            // is set only in this constructor, an instance produced without running it, as a
            // serializer may do, starts with a null list.
            PreferenceBodyConditionRemarks = new List<PreferenceBodyConditionRemark>();
        }

        #endregion
    }
}

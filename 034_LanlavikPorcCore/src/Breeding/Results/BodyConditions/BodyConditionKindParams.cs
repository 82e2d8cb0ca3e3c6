using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Listes des kinds séléctionnés dans les bilans d'état corporels.
    /// </summary>
    public class BodyConditionKindParams
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit une liste de BodyConditionKind sélectionnés.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<BodyConditionKind> Kinds { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="BodyConditionKindParams"/>.
        /// </summary>
        public BodyConditionKindParams()
        {
            // Kinds starts empty, so callers can add the selected kinds directly. The class
            // carries no DataContract, so this default holds for every instance created through
            // this constructor.
            this.Kinds = new List<BodyConditionKind>();
        }

        #endregion
    }
}

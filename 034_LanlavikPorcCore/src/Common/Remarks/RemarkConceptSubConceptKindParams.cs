namespace Lanlavik.Porc.Core.Common.Remarks
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Représentation de paramètres de couples de type concept/sous-concept remarques.
    /// </summary>
    public class RemarkConceptSubConceptKindParams
    {
        /// <summary>
        /// Obtient ou définit une liste de valeurs.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<RemarkConceptSubConceptKind> Values { get; set; }
    }
}

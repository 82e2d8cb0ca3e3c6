namespace Lanlavik.Porc.Core.Common.Remarks
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Collection des valeurs d'un concept animal, parc ou porcherie
    /// </summary>
    public class RemarkValuesToSave
    {
        /// <summary>
        /// Obtient ou définit un objet <see cref="RemarkValues"/> représentant les valeurs des remarques.
        /// </summary>
        public RemarkValues RemarkValues { get; set; }

        /// <summary>
        /// Obtient ou définit un objet <see cref="Dictionary{RemarkControlField,decimal}"/> représentant les colonnes de distribution.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<RemarksCategoryControlField, decimal> CategoryLimits { get; set; }
    }
}

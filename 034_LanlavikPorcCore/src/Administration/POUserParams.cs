using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Filter for a user query. A fresh instance includes the farm administrator, excludes nobody
    /// and leaves the farm group unset.
    /// </summary>
    public class POUserParams
    {
        public POUserParams()
        {
            // Defaults to true, so the administrator is listed unless a caller turns this off.
            this.AllowAdmin = true;
            // Starts as an empty list rather than null, so callers can add ids or iterate without
            // a null check. An empty list excludes nobody.
            this.ExcludeUsers = new List<Guid>();
        }

        /// <summary>
        /// Autorise l'affichage de l'utilsateur administrateur de la ferme
        /// </summary>
        public bool AllowAdmin { get; set; }

        /// <summary>
        /// Liste des identifiants des utilisateurs à exclure
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> ExcludeUsers { get; set; }

        /// <summary>
        /// Identifiant du groupe de ferme
        /// </summary>
        public Guid? FarmGroupId { get; set; }
    }
}

/*
 * Bundles a user's first and last name with a list of Guids as plain settable properties.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Administration
{
    public class UserDirectoryParams
    {
        public string UserFirstName { get; set; }
        public string UserLastName { get; set; }
        /// <summary>
        /// It stays null until a caller assigns a list.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> DirectoryUserLinkToPOUserIds { get; set; }
    }
}

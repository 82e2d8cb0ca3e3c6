#region Namespaces
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Cryptography.X509Certificates;
#endregion

namespace Lanlavik.Security.Cryptography
{
    #region CertificateStoreLocationHelper
    /// <summary>
    /// Gère la liste des stores de certificats de l'OS avec les combinaisons
    /// </summary>
    public static class CertificateStoreLocationHelper
    {
        #region GetAllStoreName
        /// <summary>
        /// Récupère tous les emplacements des certificats du systeme, valable sur tous les systemes
        /// </summary>
        public static ReadOnlyCollection<StoreName> GetAllStoreName
        {
            get
            {
                var stores = new List<StoreName>();
                // The list follows the StoreName enumeration, so it changes with the framework's
                // enum values and does not reflect stores actually present on the machine.
                foreach (StoreName storeName in Enum.GetValues(typeof(StoreName)))
                     stores.Add(storeName);

                return new ReadOnlyCollection<StoreName>(stores);
            }
        }

        /// <summary>
        /// Récupère tous les emplacements des certificats du systeme, valable sur tous les systemes
        /// </summary>
        public static ReadOnlyCollection<CertificateStoreLocation> GetAllStore
        {
            get
            {
                var stores = new List<CertificateStoreLocation>();

                // Each store name yields two frozen entries, CurrentUser then LocalMachine, so the
                // count is twice the number of StoreName values.
                foreach (StoreName storeName in GetAllStoreName)
                {
                    stores.Add(new CertificateStoreLocation() { Name = storeName, Location = StoreLocation.CurrentUser, Froozen = true });
                    stores.Add(new CertificateStoreLocation() { Name = storeName, Location = StoreLocation.LocalMachine, Froozen = true });
                }

                return new ReadOnlyCollection<CertificateStoreLocation>(stores);
            }
        }
        #endregion
    }
    #endregion
}

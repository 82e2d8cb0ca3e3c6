/*
 * Registers licence key getters with KeysStore when the type is first used: one crypting key and
 * several signing public keys for PurchasedLicence, and one crypting key for used-volumes data.
 * The getters are handed over as GetKeyFunc delegates, so the bytes are produced only when the
 * store calls them. SetDefaultLicenceKeys has an empty body: calling it is what makes the static
 * constructor run.
 */
using System;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Utilitaire permettant de configurer différentes clés par défaut.
    /// </summary>
    public class DefaultLicenceKeys
    {
        /// <summary>
        /// Runs once, before the first access to any static member of the class; the signing keys
        /// are registered in the order written here.
        /// </summary>
        static DefaultLicenceKeys()
        {
            KeysStore<PurchasedLicence>.RegisterCryptingKey(new GetKeyFunc(GetCryptingKey));
            KeysStore<PurchasedLicence>.RegisterSigningPublicKey(new GetKeyFunc(GetClientPublicKey));
            KeysStore<PurchasedLicence>.RegisterSigningPublicKey(new GetKeyFunc(GetPublicKey));
            // Compared against the local clock at type initialization, so the temporary signing
            // key is registered only if the type is first used before the cutoff, and then stays
            // registered for the life of the process.
            if (DateTime.Now <= new DateTime(2013, 3, 31).AddDays(1))
            {
                KeysStore<PurchasedLicence>.RegisterSigningPublicKey(new GetKeyFunc(GetProfoliaTemporaryPublicKey));
            }

            KeysStore<PurchasedLicence>.RegisterSigningPublicKey(new GetKeyFunc(GetSecondaryLicencePublicKey));

            KeysStore<CheckVolumes.UsedVolumesData>.RegisterCryptingKey(new GetKeyFunc(GetUsedVolumesCryptingKey));
        }

        /// <summary>
        /// Met en place les clés par défaut pour les licences.
        /// </summary>
        public static void SetDefaultLicenceKeys()
        {
            
        }

        #region Génération des clés
        /// <summary>
        /// Retourne la clé utilisée pour le cryptage.
        /// </summary>
        private static byte[] GetCryptingKey()
        {
            // Valeur de clé à renseigner
            byte[] key = new byte[16];
            return key;
        }

        /// <summary>
        /// Retourne la clé publique utilisée pour la signature.
        /// </summary>
        private static byte[] GetPublicKey()
        {
            // Valeur de clé à renseigner
            byte[] key = new byte[84];
            return key;
        }

        /// <summary>
        /// Retourne la clé publique utilisée pour la signature des licences clients.
        /// </summary>
        private static byte[] GetClientPublicKey()
        {
            // Valeur de clé à renseigner
            byte[] key = new byte[84];
            return key;
        }

        /// <summary>
        /// Crypting-key getters return 16-byte arrays and signing-key getters return 84-byte
        /// arrays; each call allocates a new array, so changing returned bytes does not affect
        /// later calls.
        /// </summary>
        private static byte[] GetProfoliaTemporaryPublicKey()
        {
            // Valeur de clé à renseigner
            byte[] key = new byte[84];

            return key;
        }

        private static byte[] GetSecondaryLicencePublicKey()
        {
            // Valeur de clé à renseigner
            byte[] key = new byte[84];

            return key;
        }

        private static byte[] GetUsedVolumesCryptingKey()
        {
            // Valeur de clé à renseigner
            byte[] key = new byte[16];
            return key;
        }
        #endregion
    }
}

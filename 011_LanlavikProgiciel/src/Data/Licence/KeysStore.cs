using System.Collections.ObjectModel;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Clés de cryptage et de signature enregistrées pour un type de données (T).
    /// La première clé de cryptage enregistrée sert à l'écriture ; toutes servent à la lecture.
    /// </summary>
    public static class KeysStore<T>
    {
        private static readonly Collection<KeyEntry> _cryptingKeys = new Collection<KeyEntry>();
        private static readonly Collection<KeyEntry> _signingPublicKeys = new Collection<KeyEntry>();

        /// <summary>
        /// Clés de cryptage, dans l'ordre d'enregistrement.
        /// </summary>
        public static Collection<KeyEntry> CryptingKeys
        {
            get { return _cryptingKeys; }
        }

        /// <summary>
        /// Clés publiques de vérification des signatures.
        /// </summary>
        public static Collection<KeyEntry> SigningPublicKeys
        {
            get { return _signingPublicKeys; }
        }

        /// <summary>
        /// Clé privée de signature (aucune n'est fournie : l'écriture d'une licence est alors refusée).
        /// </summary>
        public static byte[] SigningPrivateKey { get; private set; }

        /// <summary>
        /// Enregistre une clé de cryptage.
        /// </summary>
        public static void RegisterCryptingKey(GetKeyFunc getKey)
        {
            _cryptingKeys.Add(new KeyEntry { GetKey = getKey });
        }

        /// <summary>
        /// Enregistre une clé publique de signature.
        /// </summary>
        public static void RegisterSigningPublicKey(GetKeyFunc getKey)
        {
            _signingPublicKeys.Add(new KeyEntry { GetKey = getKey });
        }
    }
}

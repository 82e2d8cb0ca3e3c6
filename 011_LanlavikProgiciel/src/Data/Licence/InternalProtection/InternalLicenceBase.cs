/*
 * Holds the fields of an internal licence and moves them to and from the binary block format.
 * LoadFromStream passes this instance to an InternalLicenceReader, which fills the properties from
 * the stream using the candidate keys. SaveToStream writes the whole licence, signing the
 * immutable part and encrypting both parts. SaveMutableDataToStream copies the immutable part byte
 * for byte and rewrites only the mutable part, so it needs no signing key. LockingDate is the only
 * mutable field; the other four properties belong to the signed immutable part.
 */
using System;
using System.IO;
using Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock;
using System.Collections.ObjectModel;

namespace Lanlavik.Progiciel.Data.Licence.InternalProtection
{
    /// <summary>
    /// La classe InternalLicenceBase aggrège les informations protégées contenues
    /// dans une licence interne.
    /// </summary>
    public class InternalLicenceBase
    {
        /// <summary>
        /// Obtient ou définit l'identifiant de la machine.
        /// </summary>
        public Guid MachineId { get; set; }

        /// <summary>
        /// Obtient ou définit la date d'expiration.
        /// </summary>
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// Obtient ou définit la date de création.
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de jours avant la date d'expiration à partir
        /// de laquelle une alerte sur la licence sera envoyée à l'utilisateur.
        /// </summary>
        public int WarningDelayInDay { get; set; }

        /// <summary>
        /// Obtient ou définit la date de verouillage.
        /// </summary>
        public DateTime? LockingDate { get; set; }

        /// <summary>
        /// Format version: it selects the block structure the reader expects at first, it is
        /// replaced by the version read from the header, and Write stores it in the header.
        /// </summary>
        internal int VersionNumber = 1;

        /// <summary>
        /// Initialise une nouvelle instance de la classe InternalLicenceBase.
        /// </summary>
        public InternalLicenceBase()
        {
            LockingDate = null;
        }

        /// <summary>
        /// Dé-sérialise la licence interne avec un flux de données binaire et
        /// les clés publiques utilisées pour la compatibilité.
        /// </summary>
        /// <param name="stream">Flux à charger en mémoire.</param>
        /// <param name="signingPublicKeys">Clés utilisées pour la compatibilité ascendante.</param>
        /// <param name="cryptingKeys">Clés utilisées pour la compatibilité ascendante.</param>
        /// <remarks>Le flux doit être sérialisé dans son format d'origine.</remarks>
        public void LoadFromStream(Stream stream, Collection<KeyEntry> signingPublicKeys,
            Collection<KeyEntry> cryptingKeys)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            if (signingPublicKeys == null)
            {
                throw new ArgumentNullException("signingPublicKeys");
            }

            if (cryptingKeys == null)
            {
                throw new ArgumentNullException("cryptingKeys");
            }

            // The reader starts from the current VersionNumber and switches structure once it has
            // read the version stored in the header.
            InternalLicenceReader reader = new InternalLicenceReader(stream, VersionNumber);
            reader.SigningPublicKeys = signingPublicKeys;
            reader.CryptingKeys = cryptingKeys;
            reader.Read(this);
        }

        /// <summary>
        /// Sérialise la licence interne avec un flux de données binaire.
        /// </summary>
        /// <param name="stream">Flux permettant d'y écrire les données de la licence.</param>
        /// <param name="signingPrivateKey">Clé privée utilisée pour signer la licence interne.</param>
        /// <param name="cryptingKey">Clé utilisée pour crypter la licence interne.</param>
        public void SaveToStream(Stream stream, byte[] signingPrivateKey, byte[] cryptingKey)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            if (signingPrivateKey == null)
            {
                throw new ArgumentNullException("signingPrivateKey");
            }

            if (cryptingKey == null)
            {
                throw new ArgumentNullException("cryptingKey");
            }

            InternalLicenceWriter writer = new InternalLicenceWriter(stream);
            writer.SigningPrivateKey = signingPrivateKey;
            writer.CryptingKey = cryptingKey;
            writer.Write(this);
        }

        /// <summary>
        /// Copies input from its current position to output, then rewrites the mutable block with
        /// this instance's LockingDate, encrypted with the first key of cryptingKeys. An empty
        /// collection or a null first entry is also reported as ArgumentNullException.
        /// </summary>
        public void SaveMutableDataToStream(Stream input, Stream output, Collection<KeyEntry> cryptingKeys)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            if (output == null)
            {
                throw new ArgumentNullException("output");
            }

            if (cryptingKeys == null || cryptingKeys.Count == 0 || cryptingKeys[0] == null)
            {
                throw new ArgumentNullException("cryptingKeys");
            }

            // Recorded before copying, because WriteMutableData places the mutable block relative
            // to where this licence starts in output.
            long startPosition = output.Position;

            InternalLicenceWriter internalLicenceWriter = new InternalLicenceWriter(output);
            internalLicenceWriter.CryptingKey = cryptingKeys[0].GetKey();
            // Must run first: it leaves output positioned at the end of the immutable data, where
            // the mutable block is then written.
            internalLicenceWriter.CopyImmutableData(input);
            internalLicenceWriter.WriteMutableData(this, startPosition);
        }
    }
}

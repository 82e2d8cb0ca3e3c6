using System;
using System.Globalization;
using System.IO;
using Lanlavik.IO;
using Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Ce fichier est le conteneur de donnée de LicenceDataContainerImpl,
    /// le code est séparé en deux classe 
    /// car le package des licences est utilisé à la fois dans Tataille (version *non payante*) et une version *payante* (LServer4).
    /// De plus il y a des fonctions statiques a préserver dans les deux versions.
    /// </summary>
    internal class LicenceDataContainer : DisposableBase
    {
        /// <summary>
        /// Pour permettre l'écriture des licences, option d'activation ou désactivation.
        /// </summary>
        internal static bool EnableFullWrite = false;

        #region Declarations, constants

        /// <summary>
        /// L'implémentation de notre conteneur de licence.
        /// </summary>
        readonly LicenceDataContainerImplBase _licenceDataContainer;
        /// <summary>
        /// La licence en mode binaire.
        /// </summary>
        private Stream _licenceStream;

        /// <summary>
        /// Position du pointeur de donnée fixe, dans le header de la licence.
        /// </summary>
        private const int FixedDataRefPos = 16;

        /// <summary>
        /// Position du pointeur de donnée variable, dans le header de la licence.
        /// </summary>
        private const int DynamicDataRefPos = 24;

        /// <summary>
        /// Numéro de version de donné de licence
        /// </summary>
        private readonly int VersionNumber = 1;
        #endregion

        #region Constructors

        /// <summary>
        /// Initialise une nouvelle instance du container de licence.
        /// </summary>
        /// <param name="licenceStream">The licence stream.</param>
        internal LicenceDataContainer(Stream licenceStream)
        {
            // The implementation is picked from the static flag at build time; changing the flag
            // later does not affect this instance.
            this._licenceDataContainer = this.GetDataContainerImplementation();
            this._licenceStream = licenceStream;
            // The load step currently does nothing; reading is done by Read.
            this.LoadLicenceData();
        }

        /// <summary>
        /// Retourne l'implémentation du licence data container selon ce qui est attendu.
        /// </summary>
        /// <returns></returns>
        private LicenceDataContainerImplBase GetDataContainerImplementation()
        {
            // The full-write implementation is used only when EnableFullWrite is set; otherwise
            // the base implementation, whose Write does nothing.
            return LicenceDataContainer.EnableFullWrite ? new LicenceDataContainerImpl() : new LicenceDataContainerImplBase();
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Permet de charger les données de la licence.
        /// </summary>
        private void LoadLicenceData()
        {
        }
        #endregion

        #region Propriétés publiques

        /// <summary>
        /// La licence en mode binaire.
        /// </summary>
        public Stream Licence { get { return this._licenceStream; } }

        #endregion

        #region Initialisation du datacontainer.

        /// <summary>
        /// Initialise une nouvelle instance du conteneur de licence.
        /// </summary>
        internal LicenceDataContainer()
        {
            // An empty stream, so Read on a container built this way returns null until Write sets
            // the stream.
            this._licenceStream = new MemoryStream();
            this._licenceDataContainer = this.GetDataContainerImplementation();
        }

        /// <summary>
        /// Ecrit les données fixes d'une licence.
        /// </summary>
        /// <param name="licence">The licence.</param>
        /// <param name="licenceWriter">L'écrivain.</param>
        internal void Write(InstalledLicence licence, BinaryBlockWriter licenceWriter)
        {
        }

        /// <summary>
        /// Ecrit les données fixes d'une licence.
        /// </summary>
        /// <param name="licence">The licence.</param>
        internal void Write(InstalledLicence licence)
        {
            // Block order: header, then immutable data at the fixed pointer, then mutable data at
            // the variable pointer; update in place depends on the mutable part being last.
            LicenceWriter licenceWriter = new LicenceWriter();

            using (BinaryBlock headerBloc = new BinaryBlock(licenceWriter, BinaryBlockKind.Header))
            {
                // Version de licence.
                headerBloc.Write(this.VersionNumber);

                // pour le moment ces données ne sont pas utilisé de manière tangible mais a la fine il sera possible de recalculer la taille de son bloc
                // sans effectué de hack, pareil pour les blocs !
                headerBloc.Write(int.MaxValue);
                // Both position fields are placeholders at int.MaxValue; the real pointers come
                // from the offset arguments 16 and 24 of the next blocks.
                headerBloc.Write(int.MaxValue);
            }

            // The immutable part is encrypted and then signed from inside, so the signature covers
            // the clear content and the whole is encrypted.
            using (BinaryBlock immutableData = new BinaryBlock(licenceWriter, BinaryBlockKind.ImmutableData, LicenceDataContainer.FixedDataRefPos))
            {
                // Without the signing private key no licence can be produced; only signature
                // checks with the public keys are possible.
                if (KeysStore<PurchasedLicence>.SigningPrivateKey == null)
                    throw new Exception("Ecriture de la licence impossible !");
                // Always the first crypting key; readers are given the full key list.
                using (BinaryBlock encryptedData = new CryptedBinaryBlock(immutableData, KeysStore<PurchasedLicence>.CryptingKeys[0].GetKey()))
                {
                    // Ceci écrit le contenu (binaire !!) de la licence.
                    using (BinaryBlock licenceDescriptionData = new SignedBinaryBlock(encryptedData, KeysStore<PurchasedLicence>.SigningPrivateKey))
                    {
                        using (BinaryBlock licenceInformations = new BinaryBlock(licenceDescriptionData, BinaryBlockKind.LicenceInformations))
                        {
                            // The value order is the data format and must match the reader and the
                            // description table; the domain block sits between Country and
                            // IsSecondaryLicence.
                            licenceInformations.Write(licence.ClientId);
                            licenceInformations.Write(licence.ApplicationName);
                            licenceInformations.Write(Convert.ToInt32(licence.ClientKind, CultureInfo.InvariantCulture));
                            licenceInformations.Write(licence.ExpirationDate);
                            licenceInformations.Write(licence.ActivationRequired);
                            licenceInformations.Write(licence.ProviderClientId);
                            licenceInformations.Write(licence.IsInternalLicence);
                            licenceInformations.Write(licence.LicenceId);
                            licenceInformations.Write(licence.IsDemo);
                            licenceInformations.Write(licence.Country);

                            using (BinaryBlock domainDescription = new BinaryBlock(licenceInformations, BinaryBlockKind.DomainDescription))
                            {
                                domainDescription.Write(licence.Domain.Id);
                                domainDescription.Write(licence.Domain.Name);
                            }
                            licenceInformations.Write(licence.IsSecondaryLicence);
                            // Language and Product come after the last description in the table,
                            // so they appear with an empty label in the text dump.
                            licenceInformations.Write(licence.Language);
                            // Partie 3.1.0
                            licenceInformations.Write(licence.Product);

                            // An Activities block is always written, even when the list is empty.
                            using (BinaryBlock bbActivities = new BinaryBlock(licenceInformations, BinaryBlockKind.Activities))
                            {
                                foreach (Activity activity in licence.Activities)
                                {
                                    using (BinaryBlock bbActivity = new BinaryBlock(bbActivities, BinaryBlockKind.Activity))
                                    {
                                        bbActivity.Write(activity.Code);
                                    }
                                }
                            }
                        }

                        // Unlike volumes, the Modules block is always written, even when the list
                        // is empty.
                        using (BinaryBlock bbModules = new BinaryBlock(licenceDescriptionData, BinaryBlockKind.Modules))
                        {
                            foreach (Module module in licence.Modules)
                            {
                                using (BinaryBlock bbModule = new BinaryBlock(bbModules, BinaryBlockKind.Module))
                                {
                                    bbModule.Write(module.Code);
                                }
                            }
                        }

                        // A null or empty volume list writes no Volumes block at all.
                        if (licence.Volumes != null && licence.Volumes.Count > 0)
                        {
                            using (BinaryBlock bbVolumes = new BinaryBlock(licenceDescriptionData, BinaryBlockKind.Volumes))
                            {
                                foreach (Volume volume in licence.Volumes)
                                {
                                    using (BinaryBlock bbVolume = new BinaryBlock(bbVolumes, BinaryBlockKind.Volume))
                                    {
                                        bbVolume.Write(volume.Code);
                                        bbVolume.Write(volume.Value);
                                        // The Activity sub-block is written only when a code is
                                        // present, so a volume has either two or three values.
                                        if (volume.Activity != null && !string.IsNullOrEmpty(volume.Activity.Code))
                                        {
                                            using (BinaryBlock bbActivity = new BinaryBlock(bbVolume, BinaryBlockKind.Activity))
                                            {
                                                bbActivity.Write(volume.Activity.Code);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Mutable data goes last so that WriteUpdatedLicenceToStream can cut the stream and
            // rewrite only this part.
            WriteMutableData(licence, licenceWriter);
            // The container's stream becomes the writer's stream, so Licence is not the
            // MemoryStream created by the constructor.
            this._licenceStream = licenceWriter.LicenceStream;
        }

        private bool LastActivationSet(Activation lastActivation)
        {
            if (lastActivation == null)
                return false;
            // An activation with no application and an all-zero machine id is treated as not set
            // and no Activation block is written.
            if (lastActivation.Application == null && lastActivation.MachineId == new Guid("{00000000-0000-0000-0000-000000000000}"))
                return false;
            return true;
        }

        private void WriteMutableData(InstalledLicence licence, LicenceWriter licenceWriter)
        {
            // MutableData

            using (BinaryBlock mutableData = new BinaryBlock(licenceWriter, BinaryBlockKind.MutableData, LicenceDataContainer.DynamicDataRefPos))
            {
                // Encrypted but not signed, so this part can be rewritten on the client without
                // the signing private key.
                using (BinaryBlock encryptedMutableData = new CryptedBinaryBlock(mutableData, KeysStore<PurchasedLicence>.CryptingKeys[0].GetKey()))
                {
                    // Activation
                    if (LastActivationSet(licence.LastActivation))
                    {
                        using (BinaryBlock activationInformations = new BinaryBlock(encryptedMutableData, BinaryBlockKind.Activation))
                        {
                            activationInformations.Write(licence.LastActivation.Application);
                            activationInformations.Write(licence.LastActivation.Date);
                            // Versions are stored as three-part strings, so a fourth component is
                            // lost.
                            activationInformations.Write(licence.LastActivation.Version.ToString(3));
                            activationInformations.Write(licence.LastActivation.MaxAuthorizedVersion.ToString(3));
                            // The machine id is stored as the 16 bytes of the Guid.
                            activationInformations.Write(licence.LastActivation.MachineId.ToByteArray());
                        }
                    }

                    // Bloqué/Domaine accessible
                    using (BinaryBlock lockingData = new BinaryBlock(encryptedMutableData, BinaryBlockKind.LockingData))
                    {
                        // The locking, terms of use and activation deadline blocks are always
                        // written, whatever their values.
                        lockingData.Write(licence.LockingDate);
                        lockingData.Write(licence.LockingReason);
                    }

                    // CGU acceptées
                    using (BinaryBlock touData = new BinaryBlock(encryptedMutableData, BinaryBlockKind.TermsOfUse))
                    {
                        touData.Write(licence.AcceptedTermsOfUse);
                    }

                    // 3.1.0 - SmartActivation
                    using (BinaryBlock activationExpirationInformation = new BinaryBlock(encryptedMutableData, BinaryBlockKind.ActivationExpirationInformation))
                    {
                        activationExpirationInformation.Write(licence.ActivationExpirationDate);
                    }
                }
            }
        }

        #endregion

        #region Méthodes statiques

        /// <summary>
        /// Retourne une InstalledLicence depuis un stream sous forme de BusinessResult.
        /// </summary>
        /// <param name="licenceStream">Le stream de la licence.</param>
        /// <returns></returns>
        internal static Lanlavik.Data.BusinessResult<InstalledLicence> GetInstalledLicenceFromStreamReturnsBr(Stream licenceStream)
        {
            // Null is rejected; an empty stream gives a violation instead of an exception.
            Requires.NotNull(licenceStream, "licenceStream");

            Lanlavik.Data.BusinessResult<InstalledLicence> br = new Lanlavik.Data.BusinessResult<InstalledLicence>();

            if (licenceStream.Length <= 0)
            {
                br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.EmptyLicenceStream,
                    Lanlavik.Data.BusinessViolationLevel.Error, Lanlavik.Data.Internal.ResourceTypes.StaticMessage,
                    "Licence.Licence.EmptyLicenceStream");
                return br;
            }

            // The stream is rewound because the caller may have read it already.
            licenceStream.Seek(0, SeekOrigin.Begin);
            Data.Licence.InstalledLicence licence = GetInstalledLicenceFromStream(licenceStream);
            // The value is set even when null, so callers must check the violations.
            br.Value = licence;

            if (licence == null)
            {
                br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.InvalidLicenceStream,
                    Lanlavik.Data.BusinessViolationLevel.Error, Lanlavik.Data.Internal.ResourceTypes.StaticMessage,
                    "Licence.Licence.InvalidLicenceStream");
            }

            return br;
        }

        /// <summary>
        /// Obtient une licence physique à partir d'un flux de données.
        /// </summary>
        /// <param name="licenceStream">Flux de données de la licence.</param>
        /// <returns>La licence correspondante.</returns>
        internal static InstalledLicence GetInstalledLicenceFromStream(Stream licenceStream)
        {
            // stocke en mémoire le flux
            var memory = new MemoryStream();   
            // The copy starts from the current position of the source stream, so the caller must
            // rewind it first.
            StreamHelper.CopyStream(licenceStream, memory);
            var licenceData = new LicenceDataContainer(memory);
            // Returns null for an empty copy; any reading error comes out as
            // LicenceFormatException.
            return licenceData.Read();
        }

        /// <summary>
        /// Obtient une licence provider à partir d'un flux de données.
        /// </summary>
        /// <param name="licenceStream">Flux de données de la licence.</param>
        /// <returns>La licence correspondante.</returns>
        internal static ProviderInstalledLicence GetProviderInstalledLicenceFromStream(Stream licenceStream)
        {
            // A null result from an empty stream makes the copy below throw
            // NullReferenceException.
            var installedLicence = GetInstalledLicenceFromStream(licenceStream);

            var licence = new ProviderInstalledLicence();

            licence.ActivationExpirationDate = installedLicence.ActivationExpirationDate;
            licence.ApplicationName = installedLicence.ApplicationName;
            licence.ClientId = installedLicence.ClientId;
            licence.ClientKind = installedLicence.ClientKind;
            licence.Domain = new Domain.DomainDescription();
            licence.Domain.Id = installedLicence.Domain.Id;
            licence.Domain.Name = installedLicence.Domain.Name;
            licence.ExpirationDate = installedLicence.ExpirationDate;
            licence.ActivationRequired = installedLicence.ActivationRequired;
            licence.ProviderClientId = installedLicence.ProviderClientId;
            licence.LicenceId = installedLicence.LicenceId;
            licence.IsDemo = installedLicence.IsDemo;
            licence.Country = installedLicence.Country;
            // LastActivation is shared with the read licence, not copied, while Domain is a new
            // object.
            licence.LastActivation = installedLicence.LastActivation;
            licence.LockingDate = installedLicence.LockingDate;
            licence.MaxAuthorizedVersion = installedLicence.MaxAuthorizedVersion;
            licence.IsSecondaryLicence = installedLicence.IsSecondaryLicence;
            licence.Language = installedLicence.Language;
            licence.Product = installedLicence.Product;

            // Volumes, terms of use and locking reason are not copied into the provider licence.
            foreach (var activity in installedLicence.Activities)
            {
                licence.Activities.Add(activity);
            }

            foreach (var module in installedLicence.Modules)
            {
                licence.Modules.Add(module);
            }

            return licence;
        }

        /// <summary>
        /// Ecrit les données d'une licence dans un flux binaire.
        /// </summary>
        /// <param name="licence">Licence à écrire.</param>
        /// <param name="stream">Flux d'écriture.</param>
        internal static void WriteLicenceToStream(InstalledLicence licence, Stream stream)
        {
            var licenceData = new LicenceDataContainer();
            // The licence is built in memory and then copied; the target stream is written at its
            // current position.
            licenceData.Write(licence);

            // copie les données toutes faites dans notre flux.
            licenceData.Licence.Seek(0, SeekOrigin.Begin);
            StreamHelper.CopyStream(licenceData.Licence, stream);
        }

        /// <summary>
        /// Ecrit les données d'une licence dans un flux binaire par mise à jour d'une licence précédemment téléchargée (optimisée pour des clés Wibu).
        /// </summary>
        /// <param name="previousLicenceStream">Flux binaire de la licence telle qu'elle a été téléchargée (pas de modifications en local).</param>
        /// <param name="updatedLicence">Nouvelle licence (modifiée).</param>
        /// <param name="updatedLicenceStream">Flux de la licence modifiée (en retour).</param>
        internal static void WriteUpdatedLicenceToStream(Stream previousLicenceStream, InstalledLicence updatedLicence, out Stream updatedLicenceStream)
        {
            updatedLicenceStream = new MemoryStream();

            previousLicenceStream.Seek(0, SeekOrigin.Begin);
            // The downloaded bytes are copied as they are, keeping the signed immutable part and
            // its signature intact.
            StreamHelper.CopyStream(previousLicenceStream, updatedLicenceStream);

            var licenceData = new LicenceDataContainer();
            var binLicenceWriter = new LicenceWriter(updatedLicenceStream);

            // Offset 28 is four bytes past the variable-data pointer slot at 24, and int.MaxValue
            // is written there.
            updatedLicenceStream.Seek(FixedDataRefPos + 12, SeekOrigin.Begin);
            binLicenceWriter.Writer.Write(int.MaxValue);

            // Read from the downloaded stream, whose bytes before this end match the copy.
            var position = GetDynamicDataPosition(previousLicenceStream);
            updatedLicenceStream.Seek(position, SeekOrigin.Begin);

            // Enlever ce qu'il y avait dans le flux avant position sinon, quand on écrit mutableData, on réécrit tel quel en plus... et c'est pas bon !
            updatedLicenceStream.SetLength(updatedLicenceStream.Position);

            // The mutable data is appended right after the cut, with no signing key needed.
            licenceData.WriteMutableData(updatedLicence, binLicenceWriter);

            // This rewinds the new container's own empty stream, not the output stream.
            licenceData.Licence.Seek(0, SeekOrigin.Begin);
            // The output stream is handed back positioned at its start, ready to read.
            binLicenceWriter.LicenceStream.Seek(0, SeekOrigin.Begin);
        }

        /// <summary>
        /// Lit la licence contenue dans le flux du conteneur.
        /// </summary>
        /// <returns>La licence lue, ou null si le flux est vide.</returns>
        internal InstalledLicence Read()
        {
            // pas de données => pas de licences !
            if (this._licenceStream.Length == 0)
                return null;

            // The reader needs the format version and all known keys, so it can check licences
            // signed or encrypted with an older key.
            this._licenceStream.Seek(0, SeekOrigin.Begin);

            var licenceReader = new LicenceReader(this._licenceStream, this.VersionNumber);
            licenceReader.SigningPublicKeys = KeysStore<PurchasedLicence>.SigningPublicKeys;
            licenceReader.CryptingKeys = KeysStore<PurchasedLicence>.CryptingKeys;

            // permet de traiter toutes les exceptions possible dans la lecture de licence
            // pour ne pas pourrir le sppage appelant
            try
            {
                // Any failure while reading, such as a wrong key, a bad signature or truncated
                // data, becomes a LicenceFormatException that wraps the first cause.
                return licenceReader.Read();
            }
            catch (Exception exception)
            {
                throw new LicenceFormatException(Lanlavik.FrameworkResources.Instance.GetString("Licence.Licence.InvalidLicenceFormat"), exception);
            }
        }

        /// <summary>
        /// Obtient une licence sous la forme de données binaires à partir d'un flux.
        /// </summary>
        /// <param name="licenceStream">Flux de données de la licence.</param>
        /// <returns>Les données binaires de la licence correspondante.</returns>
        internal static PurchasedLicence GetPurchasedLicenceFromStream(Stream licenceStream)
        {
            var memory = new MemoryStream();
            StreamHelper.CopyStream(licenceStream, memory);

            var licenceData = new LicenceDataContainer(memory);

            var purchasedLicence = new PurchasedLicence();
            try
            {
                // Read already wraps its errors; wrapping again here gives a
                // LicenceFormatException nested inside another.
                purchasedLicence.Licence = licenceData.Read();
                // An empty stream gives null, not an exception.
                if (purchasedLicence.Licence == null)
                    return null;
            }
            catch (Exception exception)
            {
                throw new LicenceFormatException(Lanlavik.FrameworkResources.Instance.GetString("Licence.Licence.InvalidLicenceFormat"), exception);
            }

            // The exact bytes read are kept, so the licence can later be updated in place.
            purchasedLicence.BinaryLicence = memory;

            return purchasedLicence;
        }

        /// <summary>
        /// Returns the offset of the byte just after the block whose offset is stored at byte 20 of
        /// the header. For example, a pointer of 100 and a length of 40 give 100 + 8 + 40 = 148.
        /// </summary>
        internal static int GetDynamicDataPosition(Stream stream)
        {
            long oldPos = stream.Position;

            // Byte 20 holds the block offset, so the block header is assumed to be an int at the
            // offset and its length in the next four bytes.
            stream.Seek(20, SeekOrigin.Begin);
            // The BinaryReader is not disposed, since disposing it would close the caller's
            // stream.
            var binreader = new BinaryReader(stream);
            var _DynamicDataPos = binreader.ReadInt32();

            stream.Seek(_DynamicDataPos + 4, SeekOrigin.Begin);
            var _DynamicDataLength = binreader.ReadInt32();

            var result = stream.Position + _DynamicDataLength;

            // The caller's stream position is restored.
            stream.Seek(oldPos, SeekOrigin.Begin);

            // Throws OverflowException if the end is beyond int.MaxValue.
            return Convert.ToInt32(result);
        }
        #endregion
    }
}

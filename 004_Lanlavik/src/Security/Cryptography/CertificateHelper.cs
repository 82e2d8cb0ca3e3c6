#define CODE_ANALYSIS

namespace Lanlavik.Security.Cryptography
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Security;
    using System.Security.Cryptography;
    using System.Security.Cryptography.Pkcs;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Cryptography.Xml;

    /// <summary>
    /// Fournit les méthodes utilitaires pour manipuler des certificats.
    /// </summary>
    /// <remarks>
    /// Les méthodes de sélection doivent suivrent ces règles :
    /// - Quand un paramètre est null et que l'on ne peut pas appliquer automatiquement le principe "ALL",
    /// les méthodes lèvent une exception.
    /// - Quand un paramètre est String.Empty, les méthodes lèvent une exception.
    /// - Quand aucun certificat n'est sélectionné, elles retournent un tableau vide.
    /// - Quand plusieurs certificats correspondent aux critères, les méthodes ne lèvent pas d'exception
    /// (sauf la méthode LocateCertificate).
    /// </remarks>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
    public static class CertificateHelper
    {
        /// <summary>
        /// Filter string in "pattern|label" pairs, separated by '|'; unlike the usual dialog filter
        /// format, the pattern comes before its label here.
        /// </summary>
        public static readonly string CertificatFiltersFile =
            "*.pkcs|Fichiers PKCS" +
            "|*.cer|Fichiers de certificats";

        #region Methods

        #region 1.1) Sélection de certificats à partir d'une entrée unique

        #region 1.1.1) Sélection à partir de l'identificateur du propriétaire du certificat

        /// <summary>
        /// Localise un et un seul certificat à partir des informations d'identification qui sont passées.
        /// </summary>
        /// <param name="identityCertificat">Informations d'identification du certificat à trouver.</param>
        /// <returns>Certificats trouvé à partir des critères de filtrage</returns>
        public static CertificateInformation LocateCertificate(CertificateIdentity identityCertificat)
        {
            // A null source list means every OS store is searched through SelectAllCertificates;
            // the overload throws unless exactly one certificate matches.
            return LocateCertificate(null, identityCertificat);
        }

        /// <summary>
        /// Localise un et un seul certificat à partir des informations d'identification qui sont passées,
        /// </summary>
        /// <param name="typeMatch">
        /// Type du critère de recherche du certificat.
        /// </param>
        /// <param name="valueMatch">
        /// The match value object.
        /// </param>
        /// <returns>
        /// Informations du certificat correspondant aux paramètres de recherche.
        /// </returns>
        public static CertificateInformation LocateCertificate(X509FindType typeMatch, object valueMatch)
        {
            // The null source list widens the search to all OS stores; no match or several matches
            // both throw a CertificateException.
            return LocateCertificate(null, typeMatch, valueMatch);
        }

        #endregion

        #region 1.1.3) Sélection à partir d'un type de Store

        /// <summary>
        /// Créé un auto certificat.
        /// </summary>
        /// <param name="contextGeneration">
        /// Contexte de génération du certificat.
        /// </param>
        /// <returns>Informations de certificat généré en mémoire seulement.</returns>
        public static CertificateInformation CreateSelfSignCertificate(CertificateGeneratorContext contextGeneration)
        {
            // The PFX bytes are built by iTextSharp; a null or empty result is turned into a
            // localized CertificateException instead of reaching the X509Certificate2 constructor.
            byte[] certificatePfxCreated = InternalCertificate.CreateSelfSignCertificatePfxByITextSharp(contextGeneration);
            if (certificatePfxCreated == null || certificatePfxCreated.Length == 0)
            {
                throw new CertificateException("IO.Security.Certificate.GenerateSelfSignedCertificateError");
            }

            // Stays null when the private key is not an RSACryptoServiceProvider, so the caller
            // can receive null without any exception.
            CertificateInformation certificateCreated = null;
            try
            {
                // MachineKeySet with PersistKeySet writes the key to the machine key store, which
                // can need rights the process may lack; the CryptographicException handler below
                // then retries with DefaultKeySet.
                X509Certificate2 certificat = new X509Certificate2(certificatePfxCreated, contextGeneration.Password, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
                // Code spécifique à la CSP Microsoft. non reconnu par les autres CSP.
                RSACryptoServiceProvider rsaPrivateKey = certificat.PrivateKey as RSACryptoServiceProvider;
                // Only a CAPI RSA key exposes CspKeyContainerInfo; for any other key type nothing
                // is built and null is returned.
                if (rsaPrivateKey != null)
                {
                    // Duplication du conteneur de clé dans le container par défaut de RSACryptoServiceProvider (niveau Computer)
                    CspParameters parameters = new CspParameters
                    {
                        KeyNumber = (int)rsaPrivateKey.CspKeyContainerInfo.KeyNumber,
                        ProviderType = 24,
                        KeyContainerName = rsaPrivateKey.CspKeyContainerInfo.KeyContainerName
                    };

                    // Stays null when the container is not exportable; the certificate then keeps
                    // its original key and is still wrapped below.
                    RSACryptoServiceProvider rsaPrivateKeyStored = null;
                    if (rsaPrivateKey.CspKeyContainerInfo.Exportable)
                    {
                        // The new provider reuses the original container name and key number, so
                        // importing the parameters writes into that same container.
                        rsaPrivateKeyStored = new RSACryptoServiceProvider(rsaPrivateKey.KeySize, parameters);
                        try
                        {
                            // Exporting with true includes the private part, which only an
                            // exportable container allows, hence the Exportable test above.
                            RSAParameters rsaParms = rsaPrivateKey.ExportParameters(true);
                            rsaPrivateKeyStored.ImportParameters(rsaParms);
                            certificat.PrivateKey = rsaPrivateKeyStored;
                        }
                        catch (Exception ex)
                        {
                            // Wrapping here means this failure does not reach the
                            // CryptographicException retry below, because it is no longer a
                            // CryptographicException.
                            throw new CertificateException("IO.Security.Certificate.LoadNewSelfSignedCertificateError", ex);
                        }
                    }

                    // Marked as Creating: the certificate exists in memory only and has no store
                    // or file behind it.
                    certificateCreated = CertificateInformationHelper.CreateInformation(new CertificateIdentity { TypeStore = CertificateTypeStore.Creating }, certificat);
                }
            }
            catch (CryptographicException)
            {
                // Fallback for a machine-level load failure: the PFX is reloaded with the default
                // key set, without the exportable and persisted flags.
                try
                {
                    // A certificate loaded here stays non-exportable, so a later PFX export with
                    // its private key can fail.
                    X509Certificate2 certificat = new X509Certificate2(certificatePfxCreated, contextGeneration.Password, X509KeyStorageFlags.DefaultKeySet);
                    certificateCreated = CertificateInformationHelper.CreateInformation(new CertificateIdentity { TypeStore = CertificateTypeStore.Creating }, certificat);
                }
                catch (CryptographicException exLoad)
                {
                    throw new CertificateException("IO.Security.Certificate.LoadNewSelfSignedCertificateError", exLoad);
                }
            }

            // Can be null when the RSA branch is skipped; no exception covers that case.
            return certificateCreated;
        }

        /// <summary>
        /// Sélectionne les certificats contenus dans le magasin de certificats d'une machine.
        /// </summary>
        /// <returns>
        /// Certificats trouvé à partir des critères de filtrage
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformationCollection SelectAllCertificates()
        {
            // Result stays empty when no store gives a certificate; it is never null.
            CertificateInformationCollection certificateInformationCollection = new CertificateInformationCollection();

            // Parcourir tous les types de magasins de certificats.
            foreach (CertificateStoreLocation storeLocation in CertificateStoreLocationHelper.GetAllStore)
            {
                // This identity is built but never used; SelectCertificates(storeLocation) builds
                // its own identity.
                CertificateIdentity identityCertificat = new CertificateIdentity();
                identityCertificat.TypeStore = CertificateTypeStore.OS;
                identityCertificat.StoreLocation = storeLocation;

                // A store that cannot be opened throws from here and stops the whole scan; no
                // store is skipped silently.
                CertificateInformationCollection storeCertificates = SelectCertificates(storeLocation);
                if (storeCertificates != null && storeCertificates.Count > 0)
                {
                    certificateInformationCollection.AddRange(storeCertificates);
                }
            }

            return certificateInformationCollection;
        }

        /// <summary>
        /// Sélectionne les certificats contenus dans un magasin de certificats.
        /// </summary>
        /// <param name="storeLocation">
        /// Emplacement du magasin de certificats.
        /// </param>
        /// <returns>
        /// Si aucun certificat n'est trouvé, la méthode retourne un tableau vide.
        /// Un tableau nul est impossible.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformationCollection SelectCertificates(CertificateStoreLocation storeLocation)
        {
            // A null location throws rather than falling back to all stores, in line with the
            // class rules.
            if (storeLocation == null)
            {
                throw new ArgumentNullException(
                    "storeLocation",
                    CertificateException.GetMessage("IO.Security.Certificate.NoCertificateWithoutLocation"));
            }

            CertificateInformationCollection certificateInformationCollection = null;

            try
            {
                // The store is opened read-only, so this method can never change the OS store.
                X509Store xstore = new X509Store(storeLocation.Name, storeLocation.Location);
                xstore.Open(OpenFlags.ReadOnly);

                try
                {
                    X509Certificate2Collection certificateCollection = xstore.Certificates;
                    // A fresh location copy is built so the caller's instance is not frozen; only
                    // the copy becomes read-only.
                    certificateInformationCollection =
                        CertificateInformationHelper.CreateInformation(
                        new CertificateIdentity
                        {
                            TypeStore = CertificateTypeStore.OS,
                            StoreLocation = new CertificateStoreLocation
                            {
                                Location = storeLocation.Location,
                                Name = storeLocation.Name,
                                // On est sur un magasin de certificats Windows, on passe cette instance
                                // en lecture seule pour empêcher des sauvegardes accidentelles de
                                // certificats in petto dans des endroits inadaptés.
                                Froozen = true
                            }
                        },
                        certificateCollection,
                        true);
                }
                finally
                {
                    // Close runs even when building the information fails, so the store handle is
                    // not left open.
                    xstore.Close();
                }
            }
            catch (CryptographicException ex)
            {
                // SecurityException and CryptographicException are both reported with the same
                // file-loading message id, even though this is a store.
                throw new CertificateException("IO.Security.Certificate.LoadFileCertificateError", ex);
            }
            catch (SecurityException ex)
            {
                throw new CertificateException("IO.Security.Certificate.LoadFileCertificateError", ex);
            }

            // Guard so the method keeps its contract of never returning null, even if
            // CreateInformation gives null.
            if (certificateInformationCollection == null)
            {
                certificateInformationCollection = new CertificateInformationCollection();
            }

            return certificateInformationCollection;
        }

        #endregion

        #region 1.1.4) Sélection à partir des informations d'identification du certificat

        /// <summary>
        /// Sélectionne les certificats à partir des informations d'identification qui sont passées.
        /// </summary>
        /// <param name="identityCertificat">Informations d'identification du certificat à trouver.</param>
        /// <returns>Certificats trouvé à partir des critères de filtrage</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformationCollection SelectCertificates(CertificateIdentity identityCertificat)
        {
            // A null source list means every OS store is searched.
            return SelectCertificates(null, identityCertificat);
        }

        #endregion

        #region 1.1.5) Sélection à partir d'un match

        /// <summary>
        /// Sélectionne les certificats correspondant aux critères :
        /// https://msdn.microsoft.com/fr-fr/library/system.security.cryptography.x509certificates.x509findtype(v=vs.110).aspx
        /// </summary>
        /// <param name="typeMatch">
        /// Type du critère de recherche du certificat.
        /// </param>
        /// <param name="valueMatch">
        /// The match value object.
        /// </param>
        /// <returns>
        /// Informations du certificat correspondant aux paramètres de recherche.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformationCollection SelectCertificates(X509FindType typeMatch, object valueMatch)
        {
            // A null source list means the match runs over every OS store.
            return SelectCertificates(null, typeMatch, valueMatch);
        }

        #endregion

        #region 1.1.6) Sélection à partir d'un identifiant de destinataire

        /// <summary>
        /// Sélectionne le premier certificat pour pouvoir chiffrer vers le destinataire donné.
        /// </summary>
        /// <param name="identifierType">
        /// Type de l'identifiant du destinataire.
        /// </param>
        /// <param name="identifierValue">
        /// Valeur de l'identifiant du destinataire
        /// </param>
        /// <returns>
        /// Informations du certificat destinataire si sélectionné, sinon <c>null</c>.
        /// </returns>
        public static CertificateInformationCollection SelectCertificates(SubjectIdentifierType identifierType, object identifierValue)
        {
            // An empty thumbprint turns off the extra thumbprint filter.
            return SelectCertificates(identifierType, identifierValue, string.Empty);
        }

        /// <summary>
        /// Sélectionne le premier certificat pour pouvoir chiffrer vers le destinataire donné.
        /// </summary>
        /// <param name="identifierType">
        /// Type de l'identifiant du destinataire.
        /// </param>
        /// <param name="identifierValue">
        /// Valeur de l'identifiant du destinataire
        /// </param>
        /// <param name="certificateThumbprint">
        /// Thumbprint du certificat renseigné
        /// </param>
        /// <returns>
        /// Informations du certificat destinataire si sélectionné, sinon <c>null</c>.
        /// </returns>
        public static CertificateInformationCollection SelectCertificates(
            SubjectIdentifierType identifierType,
            object identifierValue,
            string certificateThumbprint)
        {
            // A null source list means every OS store is searched before filtering on the
            // recipient identifier.
            return SelectCertificates(null, identifierType, identifierValue, certificateThumbprint);
        }

        #endregion

        #endregion

        #region 1.2) Sélection de certificats à partir d'un fichier

        /// <summary>
        /// Charge un certificat à partir d'un fichier.
        /// </summary>
        /// <param name="certificateFilePath">Chemin complet et nom du fichier contenant le certificat à charger.</param>
        /// <returns>Certificat(s) chargé(s) à partir du fichier spécifié.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformationCollection LoadCertificate(string certificateFilePath)
        {
            // No password: a .cer file loads as is; a password-protected PFX will fail with a
            // CryptographicException.
            return LoadCertificate(certificateFilePath, null);
        }

        /// <summary>
        /// Charge un certificat à partir d'un fichier.
        /// </summary>
        /// <param name="certificateFilePath">Chemin complet et nom du fichier contenant le certificat à charger.</param>
        /// <param name="filePassword">Mot de passe de chargement du fichier, cad du .pfx.</param>
        /// <returns>Certificat(s) chargé(s) à partir du fichier spécifié.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformationCollection LoadCertificate(string certificateFilePath, SecureString filePassword)
        {
            // An empty path throws ArgumentNullException too, not ArgumentException.
            if (string.IsNullOrEmpty(certificateFilePath))
            {
                throw new ArgumentNullException("certificateFilePath", CertificateException.GetMessage("IO.Security.Certificate.NoCertificateWithoutFilePath"));
            }

            // The existence check comes first so a missing file gives its own message, not the
            // generic load error.
            if (!File.Exists(certificateFilePath))
            {
                throw new ArgumentException(CertificateException.GetMessage("IO.Security.Certificate.NoCertificateWithoutExistingFilePath"), "certificateFilePath");
            }

            // Filled by CreateInformation; the null test below still turns a null result into an
            // empty list.
            CertificateInformationCollection certificateInformationCollection = null;
            try
            {
                // Import returns every certificate in the file, so a PFX with a chain gives
                // several entries.
                X509Certificate2Collection certificateCollection = new X509Certificate2Collection();
                // The SecureString is turned into a plain string for Import, which does not accept
                // a SecureString.
                certificateCollection.Import(certificateFilePath, InternalCertificate.CreateString(filePassword), X509KeyStorageFlags.UserKeySet | X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable);

                // A copy is kept so the caller can dispose its own SecureString without breaking
                // the stored identity.
                SecureString filePasswordCopy = null;
                if (filePassword != null)
                {
                    filePasswordCopy = filePassword.Copy();
                }

                certificateInformationCollection = CertificateInformationHelper.CreateInformation(
                    new CertificateIdentity
                       {
                           TypeStore = CertificateTypeStore.HardDrive,
                           CertificateFilePath = certificateFilePath,
                           CertificateFilePassword = filePasswordCopy
                       },
                    certificateCollection,
                    true);
            }
            catch (CryptographicException ex)
            {
                throw new CertificateException("IO.Security.Certificate.LoadFileCertificateError", ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new CertificateException("IO.Security.Certificate.LoadFileCertificateError", ex);
            }
            catch (SecurityException ex)
            {
                throw new CertificateException("IO.Security.Certificate.LoadFileCertificateError", ex);
            }
            catch (IOException ex)
            {
                throw new CertificateException("IO.Security.Certificate.LoadFileCertificateError", ex);
            }

            // Same never-null guarantee as for the store selection.
            if (certificateInformationCollection == null)
            {
                certificateInformationCollection = new CertificateInformationCollection();
            }

            return certificateInformationCollection;
        }

        #endregion

        #region 2.1) Tris de certificats à partir de certificats en cours de validation

        /// <summary>
        /// Sélectionne les certificats valides dont les propriétés ne sont pas explicitement
        /// renseignées mais dont les critères sont chargés.
        /// </summary>
        /// <param name="certificates">Certificats en cours de filtre.</param>
        /// <returns>Certificats checkés à partir des critères de contrôles</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformationCollection SelectValidCertificates(CertificateInformationCollection certificates)
        {
            // Empty or null input gives an empty list, never null.
            CertificateInformationCollection certificateSelectedCollection = new CertificateInformationCollection();
            if (certificates != null && certificates.Count > 0)
            {
                foreach (CertificateInformation certificateToCheck in certificates)
                {
                    // A certificate is kept only when it is valid and has a private key; the
                    // failure reason is dropped.
                    if (TryControlDatesAndPrivateKey(certificateToCheck))
                    {
                        certificateSelectedCollection.Add(certificateToCheck);
                    }
                }
            }

            return certificateSelectedCollection;
        }

        /// <summary>
        /// Sélectionne les certificats valides avec les certains rôles.
        /// </summary>
        /// <param name="certificates">Certificats en cours de filtre.</param>
        /// <param name="keyUsage">Valeur indiquant les usages demandés.</param>
        /// <returns>Certificats checkés à partir des critères de contrôles</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformationCollection SelectValidCertificates(
            CertificateInformationCollection certificates,
            X509KeyUsageFlags keyUsage)
        {
            // Empty or null input gives an empty list, never null.
            CertificateInformationCollection certificateSelectedCollection = new CertificateInformationCollection();
            if (certificates != null && certificates.Count > 0)
            {
                foreach (CertificateInformation certificateToCheck in certificates)
                {
                    // Every requested usage flag must be present on the certificate, not just one
                    // of them.
                    if (TryControlDatesPrivateKeyAndUsage(certificateToCheck, keyUsage))
                    {
                        certificateSelectedCollection.Add(certificateToCheck);
                    }
                }
            }

            return certificateSelectedCollection;
        }

        #endregion

        #region 2.2) Sélection de certificats à partir de certificats en cours de filtrage

        #region 2.2.3) Sélection à partir de certificats en cours de filtrage et de match

        /// <summary>
        /// Sélectionne les certificats correspondant aux critères :
        /// https://msdn.microsoft.com/fr-fr/library/system.security.cryptography.x509certificates.x509findtype(v=vs.110).aspx
        /// </summary>
        /// <param name="certificates">Certificats en cours de filtre.</param>
        /// <param name="typeMatch">
        /// Type du critère de recherche du certificat.
        /// </param>
        /// <param name="valueMatch">
        /// The match value object.
        /// </param>
        /// <returns>
        /// Informations du certificat correspondant aux paramètres de recherche.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformationCollection SelectCertificates(
            CertificateInformationCollection certificates,
            X509FindType typeMatch,
            object valueMatch)
        {
            // On peut récupérer une liste vide si la liste en cours de filtrage est vide
            // (elle l'est si aucune source a été utilisée) ou si elle est nulle.
            CertificateInformationCollection certificateInformationCollection = certificates;

            // Le filtre est appliqué uniquement à partir d'une liste de certificats non nulle.
            if (certificateInformationCollection == null)
            {
                // Null means "all": every OS store is loaded before the filter; an empty list is
                // filtered as it stands and stays empty.
                certificateInformationCollection = SelectAllCertificates();
            }

            return CertificateInformationHelper.Filter(certificateInformationCollection, typeMatch, valueMatch);
        }

        #endregion

        #region 2.2.4) Sélection à partir des informations d'identification du certificat

        /// <summary>
        /// Sélectionne le premier certificat pour pouvoir chiffrer vers le destinataire donné
        /// à partir de certificats en cours de filtrage.
        /// </summary>
        /// <param name="certificates">Certificats en cours de filtre.</param>
        /// <param name="identifierType">
        /// Type de l'identifiant du destinataire.
        /// </param>
        /// <param name="identifierValue">
        /// Valeur de l'identifiant du destinataire
        /// </param>
        /// <returns>
        /// Informations du certificat destinataire si sélectionné, sinon <c>null</c>.
        /// </returns>
        public static CertificateInformationCollection SelectCertificates(
            CertificateInformationCollection certificates,
            SubjectIdentifierType identifierType,
            object identifierValue)
        {
            return SelectCertificates(certificates, identifierType, identifierValue, string.Empty);
        }

        /// <summary>
        /// Sélectionne le premier certificat pour pouvoir chiffrer vers le destinataire donné
        /// à partir de certificats en cours de filtrage.
        /// </summary>
        /// <param name="certificates">Certificats en cours de filtre.</param>
        /// <param name="identifierType">
        /// Type de l'identifiant du destinataire.
        /// </param>
        /// <param name="identifierValue">
        /// Valeur de l'identifiant du destinataire
        /// </param>
        /// <param name="certificateThumbprint">
        /// Thumbprint du certificat renseigné
        /// </param>
        /// <returns>
        /// Informations du certificat destinataire si sélectionné, sinon <c>null</c>.
        /// </returns>
        public static CertificateInformationCollection SelectCertificates(
            CertificateInformationCollection certificates,
            SubjectIdentifierType identifierType,
            object identifierValue,
            string certificateThumbprint)
        {
            // Stays null when the list to filter is empty, so callers must test for null and not
            // only for Count.
            CertificateInformationCollection certificateSelectedCollection = null;

            // Cela permet de récupérer une liste vide si la liste en cours de filtrage est vide
            // (elle l'est si aucune source a été utilisée) ou si elle est nulle.
            CertificateInformationCollection certificateListToFilter = certificates;
            if (certificateListToFilter == null)
            {
                // Only null widens the search to all stores; an empty list gives null.
                certificateListToFilter = SelectAllCertificates();
            }

            // Le filtre est appliqué uniquement à partir d'une liste de certificats non nulle.
            if (certificateListToFilter != null && certificateListToFilter.Count > 0)
            {
                // identifierValue must be an X509IssuerSerial here; any other type throws
                // InvalidCastException.
                if (identifierType == SubjectIdentifierType.IssuerAndSerialNumber)
                {
                    // Issuer first, then serial, then thumbprint, each narrowing the previous
                    // result; an empty step stops the chain.
                    certificateSelectedCollection =
                        SelectCertificates(
                        certificateListToFilter,
                        X509FindType.FindByIssuerDistinguishedName,
                        ((X509IssuerSerial)identifierValue).IssuerName);

                    // Filtre par SerialNumber que si le filtre par IssuerName donne des résultats
                    if (certificateSelectedCollection.Count > 0)
                    {
                        certificateSelectedCollection =
                            SelectCertificates(
                            certificateSelectedCollection,
                            X509FindType.FindBySerialNumber,
                            ((X509IssuerSerial)identifierValue).SerialNumber);

                        // The thumbprint filter is optional and runs only on an already non-empty
                        // result.
                        if (certificateSelectedCollection.Count > 0 && !string.IsNullOrEmpty(certificateThumbprint))
                        {
                            certificateSelectedCollection =
                                SelectCertificates(
                                certificateSelectedCollection,
                                X509FindType.FindByThumbprint,
                                certificateThumbprint);
                        }
                    }
                }
                else if (identifierType == SubjectIdentifierType.SubjectKeyIdentifier)
                {
                    // The value goes to the SubjectKeyIdentifier match as it is, so it must have
                    // the form X509FindType expects.
                    certificateSelectedCollection =
                        SelectCertificates(
                        certificateListToFilter,
                        X509FindType.FindBySubjectKeyIdentifier,
                        identifierValue);

                    // Filtre par Thumbprint que si le filtre par SubjectKeyIdentifier/SKI donne des résultats
                    if (certificateSelectedCollection.Count > 0 && !string.IsNullOrEmpty(certificateThumbprint))
                    {
                        certificateSelectedCollection =
                            SelectCertificates(
                            certificateSelectedCollection,
                            X509FindType.FindByThumbprint,
                            certificateThumbprint);
                    }
                }
                else
                {
                    // Any other identifier type applies no filter: the whole list is returned.
                    certificateSelectedCollection = certificateListToFilter;
                }
            }

            return certificateSelectedCollection;
        }

        /// <summary>
        /// Sélectionne les certificats à partir des informations d'identification qui sont passées
        /// à partir de certificats en cours de filtrage.
        /// </summary>
        /// <param name="certificates">Certificats en cours de filtre.</param>
        /// <param name="identityCertificat">Informations d'identification du certificat à trouver.</param>
        /// <returns>Certificats trouvé à partir des critères de filtrage</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformationCollection SelectCertificates(
            CertificateInformationCollection certificates,
            CertificateIdentity identityCertificat)
        {
            // Stays null when the list is empty or when no criterion is set, so null can mean "no
            // criteria" as well as "nothing to search".
            CertificateInformationCollection certificateSelectedCollection = null;

            // Null identity returns null and does not throw, unlike the class rule on null
            // parameters.
            if (identityCertificat == null)
            {
                return null;
            }

            // Cela permet de récupérer une liste vide si la liste en cours de filtrage est vide
            // (elle l'est si aucune source a été utilisée) ou si elle est nulle.
            CertificateInformationCollection certificateListToFilter = certificates;
            if (certificateListToFilter == null)
            {
                // Null loads every OS store; an empty list skips filtering and gives null.
                certificateListToFilter = SelectAllCertificates();
            }

            // Le filtre est appliqué uniquement à partir d'une liste de certificats non nulle.
            if (certificateListToFilter != null && certificateListToFilter.Count > 0)
            {
                // Each criterion is optional; when set, it narrows the result of the previous one.
                if (!string.IsNullOrEmpty(identityCertificat.Issuer))
                {
                    certificateSelectedCollection =
                        SelectCertificates(
                        certificateListToFilter,
                        X509FindType.FindByIssuerDistinguishedName,
                        identityCertificat.Issuer);

                    // Early exit with the empty list, so the following filters never run on an
                    // empty set.
                    if (certificateSelectedCollection.Count <= 0)
                    {
                        return certificateSelectedCollection;
                    }
                }

                if (!string.IsNullOrEmpty(identityCertificat.SerialNumber))
                {
                    // The ?? makes the first criterion that is set start from the full list.
                    certificateSelectedCollection =
                        SelectCertificates(
                        certificateSelectedCollection ?? certificateListToFilter,
                        X509FindType.FindBySerialNumber,
                        identityCertificat.SerialNumber);

                    if (certificateSelectedCollection.Count <= 0)
                    {
                        return certificateSelectedCollection;
                    }
                }

                // Thumbprint is the last filter, so no check for an empty result follows it.
                if (!string.IsNullOrEmpty(identityCertificat.Thumbprint))
                {
                    certificateSelectedCollection =
                        SelectCertificates(
                        certificateSelectedCollection ?? certificateListToFilter,
                        X509FindType.FindByThumbprint,
                        identityCertificat.Thumbprint);
                }
            }

            // With none of Issuer, SerialNumber or Thumbprint set, this is null and not the full
            // list.
            return certificateSelectedCollection;
        }

        #endregion

        #endregion

        #region 3.1) Localisation d'un unique certificat à partir de certificats en cours de filtrage

        #region 3.1.1) Localisation à partir de certificats en cours de filtrage et des informations d'identification du certificat

        /// <summary>
        /// Localise un et un seul certificat à partir des informations d'identification qui sont passées
        /// à partir de certificats en cours de filtrage.
        /// </summary>
        /// <param name="certificates">
        /// Certificats en cours de filtre.
        /// </param>
        /// <param name="identityCertificat">
        /// Informations d'identification du certificat à trouver.
        /// </param>
        /// <returns>
        /// Certificats trouvé à partir des critères de filtrage
        /// </returns>
        public static CertificateInformation LocateCertificate(CertificateInformationCollection certificates, CertificateIdentity identityCertificat)
        {
            // Stays null only when the source list is empty; otherwise the method returns one
            // certificate or throws.
            CertificateInformation certificateLocated = null;

            // Cela permet de récupérer une liste vide si la liste en cours de filtrage est vide
            // (elle l'est si aucune source a été utilisée) ou si elle est nulle.
            CertificateInformationCollection certificateListToFilter = certificates;
            // Null widens the search to every OS store; an empty list returns null without any
            // exception.
            if (certificateListToFilter == null)
            {
                certificateListToFilter = SelectAllCertificates();
            }

            // Le filtre est appliqué uniquement à partir d'une liste de certificats non nulle.
            if (certificateListToFilter != null && certificateListToFilter.Count > 0)
            {
                // A null result here (identity null or with no criteria) makes the Count test
                // below throw NullReferenceException.
                CertificateInformationCollection certificateSelectedCollection =
                    SelectCertificates(certificateListToFilter, identityCertificat);

                // Zero matches and several matches are both errors: this method requires exactly
                // one.
                if (certificateSelectedCollection.Count <= 0)
                {
                    throw new CertificateException("IO.Security.Certificate.NoCertificateFiltered");
                }

                if (certificateSelectedCollection.Count > 1)
                {
                    throw new CertificateException("IO.Security.Certificate.MoreThanOneCertificateFiltered");
                }

                // Count is exactly 1 at this point.
                certificateLocated = certificateSelectedCollection[0];
            }

            return certificateLocated;
        }

        #endregion

        #region 3.1.3) Localisation à partir de certificats en cours de filtrage et de match

        /// <summary>
        /// Localise un et un seul certificat correspondant aux critères
        /// à partir de certificats en cours de filtrage.
        /// https://msdn.microsoft.com/fr-fr/library/system.security.cryptography.x509certificates.x509findtype(v=vs.110).aspx
        /// </summary>
        /// <param name="certificates">Certificats en cours de filtre.</param>
        /// <param name="typeMatch">
        /// Type du critère de recherche du certificat.
        /// </param>
        /// <param name="valueMatch">
        /// The match value object.
        /// </param>
        /// <returns>
        /// Informations du certificat correspondant aux paramètres de recherche.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static CertificateInformation LocateCertificate(
            CertificateInformationCollection certificates,
            X509FindType typeMatch,
            object valueMatch)
        {
            // Stays null only when the source list is empty; otherwise one certificate is returned
            // or an exception is thrown.
            CertificateInformation certificateLocated = null;

            // Cela permet de récupérer une liste vide si la liste en cours de filtrage est vide
            // (elle l'est si aucune source a été utilisée) ou si elle est nulle.
            CertificateInformationCollection certificateListToFilter = certificates;
            // Null widens the search to every OS store; an empty list returns null.
            if (certificateListToFilter == null)
            {
                certificateListToFilter = SelectAllCertificates();
            }

            // Le filtre est appliqué uniquement à partir d'une liste de certificats non nulle.
            if (certificateListToFilter != null && certificateListToFilter.Count > 0)
            {
                // Filter never gives null here, so the Count tests below are safe.
                CertificateInformationCollection certificateSelectedCollection =
                    SelectCertificates(certificateListToFilter, typeMatch, valueMatch);

                // Zero matches and several matches are both errors: this method requires exactly
                // one.
                if (certificateSelectedCollection.Count <= 0)
                {
                    throw new CertificateException("IO.Security.Certificate.NoCertificateFiltered");
                }

                if (certificateSelectedCollection.Count > 1)
                {
                    throw new CertificateException("IO.Security.Certificate.MoreThanOneCertificateFiltered");
                }

                // Count is exactly 1 at this point.
                certificateLocated = certificateSelectedCollection[0];
            }

            return certificateLocated;
        }
        #endregion

        #endregion

        #region 4) Méthodes de sauvegarde des certificats.

        /// <summary>
        /// Sauvegarde un certificat simple sur le support donné.
        /// </summary>
        /// <param name="certificateInformation">Certificat à sauvegarder.</param>
        /// <param name="certificateStoreLocation">Emplacement de sauvegarde du certificat.</param>
        /// <remarks>
        /// A titre d'exemple, cette méthode peut servir à installer un certficat dans un magasin de certificats.
        /// </remarks>
        public static void SaveTo(CertificateInformation certificateInformation, CertificateStoreLocation certificateStoreLocation)
        {
            // Both the wrapper and the certificate it holds are required.
            if (certificateInformation == null || certificateInformation.CertificateInstance == null)
            {
                throw new ArgumentNullException(
                    "certificateInformation",
                    CertificateException.GetMessage("IO.Security.Certificate.NotSaveCertificateWithoutCertificate"));
            }

            if (certificateStoreLocation == null)
            {
                throw new ArgumentNullException(
                    "certificateStoreLocation",
                    CertificateException.GetMessage("IO.Security.Certificate.NotSaveCertificateWithoutStoreInfo"));
            }

            // The store is declared outside the try so the finally block can close it.
            X509Store xstore = null;
            try
            {
                xstore = new X509Store(certificateStoreLocation.Name, certificateStoreLocation.Location);
                // Needs write rights on the target store; a LocalMachine store usually requires
                // elevation.
                xstore.Open(OpenFlags.ReadWrite);
                // Adding a certificate already present in the store does not create a duplicate.
                xstore.Add(certificateInformation.CertificateInstance);
            }
            catch (CryptographicException ex)
            {
                // Only CryptographicException is wrapped; other errors, such as a denied access,
                // pass through unchanged.
                throw new CertificateException("IO.Security.Certificate.NotSaveCertificateToStoreError", ex);
            }
            finally
            {
                // If the X509Store constructor throws, xstore is still null here and Close fails
                // with NullReferenceException.
                xstore.Close();
            }
        }

        /// <summary>
        /// Sauvegarde une collection de certificats sur le support donné.
        /// </summary>
        /// <param name="certificateInformations">Certificats à sauvegarder.</param>
        /// <param name="certificateStoreLocation">Emplacement de sauvegarde du certificat.</param>
        /// <remarks>
        /// A titre d'exemple, cette méthode peut servir à installer un ou plusieurs certficats dans un magasin de certificats.
        /// </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static void SaveTo(CertificateInformationCollection certificateInformations, CertificateStoreLocation certificateStoreLocation)
        {
            // An empty collection throws ArgumentNullException, as a null one does.
            if (certificateInformations == null || certificateInformations.Count <= 0)
            {
                throw new ArgumentNullException(
                    "certificateInformations",
                    CertificateException.GetMessage("IO.Security.Certificate.NotSaveCertificateWithoutCertificate"));
            }

            if (certificateStoreLocation == null)
            {
                throw new ArgumentNullException(
                    "certificateStoreLocation",
                    CertificateException.GetMessage("IO.Security.Certificate.NotSaveCertificateWithoutStoreInfo"));
            }

            // Each certificate is saved on its own; a failure stops the loop and leaves the
            // earlier ones saved.
            foreach (CertificateInformation certificat in certificateInformations)
            {
                SaveTo(certificat, certificateStoreLocation);
            }
        }

        /// <summary>
        /// Sauvegarde un certificat simple sur le support donné.
        /// </summary>
        /// <param name="certificateInformation">Certificat à sauvegarder.</param>
        /// <param name="certificateFilePath">Chemin complet et nom du fichier où sauvegarder le certificat.</param>
        /// <param name="filePassword">Mot de passe de chargement du fichier, cad du .pfx
        /// Obligatoire.</param>
        /// <remarks>
        /// A titre d'exemple, cette méthode peut servir à exporter un certficat en .pfx.
        /// </remarks>
        public static void SaveTo(CertificateInformation certificateInformation, string certificateFilePath, SecureString filePassword)
        {
            // Both the wrapper and the certificate it holds are required.
            if (certificateInformation == null || certificateInformation.CertificateInstance == null)
            {
                throw new ArgumentNullException(
                    "certificateInformation",
                    CertificateException.GetMessage("IO.Security.Certificate.NotSaveCertificateWithoutCertificate"));
            }

            if (string.IsNullOrEmpty(certificateFilePath))
            {
                throw new ArgumentNullException(
                    "certificateFilePath",
                    CertificateException.GetMessage("IO.Security.Certificate.NotSaveCertificateWithoutFilePath"));
            }

            // The password is checked before anything touches the disk.
            ControlPassword(filePassword);
            try
            {
                // The existing file is deleted before export, so a failed export loses the old
                // file.
                if (File.Exists(certificateFilePath))
                {
                    File.Delete(certificateFilePath);
                }

                // Export with Pfx needs an exportable private key when one is attached; otherwise
                // it throws a CryptographicException.
                byte[] exportedCertificate = certificateInformation.CertificateInstance.Export(X509ContentType.Pfx, filePassword);
                // An empty export result is reported as its own error.
                if (exportedCertificate != null && exportedCertificate.Length > 0)
                {
                    // Ecrire le contenu dans le fichier de fa
                    using (
                        FileStream fileStream = new FileStream(
                        certificateFilePath,
                        FileMode.Create,
                        FileAccess.ReadWrite,
                        FileShare.None,
                        1))
                    {
                        // A buffer size of 1 makes writes go straight to the file; FileShare.None
                        // blocks other readers until the stream is closed.
                        fileStream.Write(exportedCertificate, 0, exportedCertificate.Length);
                        fileStream.Flush();
                    }
                }
                else
                {
                    throw new CertificateException("IO.Security.Certificate.NotSaveCertificateWhenExportError");
                }
            }
            catch (CryptographicException ex)
            {
                throw new CertificateException("IO.Security.Certificate.NotSaveCertificateToFileError", ex);
            }
            catch (IOException ex)
            {
                throw new CertificateException("IO.Security.Certificate.NotSaveCertificateToFileError", ex);
            }
        }

        /// <summary>
        /// Sauvegarde une collection de certificats sur le support donné.
        /// </summary>
        /// <param name="certificateInformations">Certificats à sauvegarder.</param>
        /// <param name="certificateFilePath">Chemin complet et nom du fichier où sauvegarder le certificat.</param>
        /// <param name="filePassword">Mot de passe de chargement du fichier, cad du .pfx
        /// Obligatoire.</param>
        /// <remarks>
        /// A titre d'exemple, cette méthode peut servir à exporter un ou plusieurs certficats en .pfx.
        /// </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static void SaveTo(CertificateInformationCollection certificateInformations, string certificateFilePath, SecureString filePassword)
        {
            // An empty collection throws ArgumentNullException, as a null one does.
            if (certificateInformations == null || certificateInformations.Count <= 0)
            {
                throw new ArgumentNullException(
                    "certificateInformations",
                    CertificateException.GetMessage("IO.Security.Certificate.NotSaveCertificateWithoutCertificate"));
            }

            // An empty path is rejected even though the extension is forced below.
            if (string.IsNullOrEmpty(certificateFilePath))
            {
                throw new ArgumentNullException(
                    "certificateFilePath",
                    CertificateException.GetMessage("IO.Security.Certificate.NotSaveCertificateWithoutFilePath"));
            }

            // The password is checked before anything touches the disk.
            ControlPassword(filePassword);
            try
            {
                // On redéfinit le chemin
                certificateFilePath = Path.ChangeExtension(certificateFilePath, ".pfx");
                // The old file is deleted before export, so a failed export loses it.
                if (File.Exists(certificateFilePath))
                {
                    File.Delete(certificateFilePath);
                }

                // Stays null when one certificate fails to convert, which leads to the export
                // error below.
                byte[] exportedCertificate = null;
                X509Certificate2Collection exportedCertificateCollection = certificateInformations.ToCertificates();
                // Export runs only if every wrapper produced a certificate; a partial PFX is never
                // written.
                if (exportedCertificateCollection != null && exportedCertificateCollection.Count == certificateInformations.Count)
                {
                    // The collection overload takes a plain string, so the SecureString is
                    // converted first.
                    exportedCertificate = exportedCertificateCollection.Export(X509ContentType.Pfx, InternalCertificate.CreateString(filePassword));
                }

                // Null means a conversion mismatch or an empty export; both are reported with the
                // same message id.
                if (exportedCertificate != null && exportedCertificate.Length > 0)
                {
                    // Ecrire le contenu dans le fichier de fa
                    using (
                        FileStream fileStream =
                        new FileStream(certificateFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None, 1))
                    {
                        // Same unbuffered, exclusive write as the single-certificate export.
                        fileStream.Write(exportedCertificate, 0, exportedCertificate.Length);
                        fileStream.Flush();
                    }
                }
                else
                {
                    throw new CertificateException("IO.Security.Certificate.NotSaveCertificateWhenExportError");
                }
            }
            catch (CryptographicException ex)
            {
                throw new CertificateException("IO.Security.Certificate.NotSaveCertificateToFileError", ex);
            }
            catch (IOException ex)
            {
                throw new CertificateException("IO.Security.Certificate.NotSaveCertificateToFileError", ex);
            }
        }
        #endregion

        #region Methodes internes

        #region Control pour créer une exception

        /// <summary>
        /// Checks run in order null, then validity, then private key; the first failure sets the
        /// message id.
        /// </summary>
        private static bool TryControlDatesAndPrivateKey(CertificateInformation certInfosItem, out string errorMessageId)
        {
            errorMessageId = string.Empty;

            // A null entry is rejected and not thrown, so a selection loop just skips it.
            if (certInfosItem == null)
            {
                errorMessageId = "IO.Security.Certificate.NoSignWithoutValidCertInfo";
                return false;
            }

            // IsValid covers the validity dates, as the message id shows.
            if (!certInfosItem.IsValid)
            {
                errorMessageId = "IO.Security.Certificate.NoSignWihtUnavailableKeyDates";
                return false;
            }

            if (!certInfosItem.HasPrivateKey)
            {
                errorMessageId = "IO.Security.Certificate.NoSignWithoutPrivateKey";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Variant for filters that only need the yes/no answer.
        /// </summary>
        private static bool TryControlDatesAndPrivateKey(CertificateInformation certInfosItem)
        {
            string messageIdToForward = string.Empty;
            return TryControlDatesAndPrivateKey(certInfosItem, out messageIdToForward);
        }

        /// <summary>
        /// Throwing variant: it turns the message id of the first failed check into a
        /// CertificateException.
        /// </summary>
        private static bool ControlDatesPrivateKeyAndUsage(
            CertificateInformation certInfosItem,
            X509KeyUsageFlags keyUsage)
        {
            string messageIdToForward = string.Empty;
            if (TryControlDatesPrivateKeyAndUsage(certInfosItem, keyUsage, out messageIdToForward))
            {
                return true;
            }

            throw new CertificateException(messageIdToForward);
        }

        /// <summary>
        /// Adds the usage check after the date and key checks, and gives the message id of the
        /// first failure.
        /// </summary>
        private static bool TryControlDatesPrivateKeyAndUsage(
            CertificateInformation certInfosItem,
            X509KeyUsageFlags keyUsage,
            out string errorMessageId)
        {
            errorMessageId = string.Empty;

            if (!TryControlDatesAndPrivateKey(certInfosItem, out errorMessageId))
            {
                return false;
            }

            // Every requested bit must be present; for example requesting
            // DigitalSignature|KeyEncipherment fails if only DigitalSignature is set.
            if ((certInfosItem.Roles & keyUsage) != keyUsage)
            {
                // When signing and encryption usages are both requested, the signing message takes
                // priority.
                if ((keyUsage & X509KeyUsageFlags.DigitalSignature) == X509KeyUsageFlags.DigitalSignature
                    || (keyUsage & X509KeyUsageFlags.KeyCertSign) == X509KeyUsageFlags.KeyCertSign)
                {
                    errorMessageId = "IO.Security.Certificate.NoSignWithoutKeyAvailableToSign";
                    return false;
                }

                if ((keyUsage & X509KeyUsageFlags.DataEncipherment) == X509KeyUsageFlags.DataEncipherment
                    || (keyUsage & X509KeyUsageFlags.EncipherOnly) == X509KeyUsageFlags.EncipherOnly
                    || (keyUsage & X509KeyUsageFlags.KeyEncipherment) == X509KeyUsageFlags.KeyEncipherment)
                {
                    errorMessageId = "IO.Security.Certificate.NoSignWithoutKeyAvailableToCrypt";
                    return false;
                }

                // Any other missing usage gets the generic message.
                errorMessageId = "IO.Security.Certificate.NoSignWithoutKeyAvailableToUsage";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Variant used by the selection filters, without a message id.
        /// </summary>
        private static bool TryControlDatesPrivateKeyAndUsage(
            CertificateInformation certInfosItem,
            X509KeyUsageFlags keyUsage)
        {
            string messageIdToForward = string.Empty;
            return TryControlDatesPrivateKeyAndUsage(certInfosItem, keyUsage, out messageIdToForward);
        }

        /// <summary>
        /// Full check before signing: valid dates, private key, DigitalSignature usage, then a
        /// loaded key on the certificate itself.
        /// </summary>
        internal static void ControlAllForSign(CertificateInformation certInfosItem)
        {
            ControlDatesPrivateKeyAndUsage(certInfosItem, X509KeyUsageFlags.DigitalSignature);
            // HasPrivateKey can be true while no key is loaded on the instance; this catches that
            // case.
            if (certInfosItem.CertificateInstance == null || certInfosItem.CertificateInstance.PrivateKey == null)
            {
                throw new CertificateException("IO.Security.Certificate.NoSignWithoutPrivateKey");
            }
        }

        #endregion

        /// <summary>
        /// Every PFX export requires a password of at least 6 characters.
        /// </summary>
        private static void ControlPassword(SecureString filePassword)
        {
            // On impose à fixer un mot de passe
            if (filePassword == null)
            {
                throw new ArgumentNullException(
                    "filePassword",
                    CertificateException.GetMessage("IO.Security.Certificate.NotSaveCertificateWithoutPassword"));
            }

            // A short password also throws ArgumentNullException, with its own message.
            if (filePassword.Length < 6)
            {
                throw new ArgumentNullException(
                    "filePassword",
                    CertificateException.GetMessage("IO.Security.Certificate.NotSaveCertificateWithVoidPassword"));
            }
        }

        #endregion
        #endregion
    }
}

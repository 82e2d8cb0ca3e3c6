/*
 * Signs documents and reads back their signature descriptions by delegating each stream to the
 * first registered provider that accepts it. The file-path and file-list overloads open files and
 * funnel into the stream overloads. Those validate the context, load and check the signing
 * certificate, and pick the key to sign with, possibly moving it to another CSP or lowering the
 * requested algorithm to SHA-1. Provider order decides which one wins when several accept a
 * stream. Failures surface as CertificateException tagged with the file path when one is known.
 */
using Lanlavik.IO;
using Lanlavik.Security.Cryptography.Providers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Lanlavik.Security.Cryptography
{
    /// <summary>
    /// Gère la signature et la vérification des documents signés.
    /// </summary>
    public class DigitalSignatureManager
    {
        #region Fields && Properties

        /// <summary>
        /// Registration order matters because GetProvider yields providers in list order and
        /// callers take only the first match.
        /// </summary>
        private List<IDigitalSignatureProvider> _operableProviders;
        /// <summary>
        /// Each read wraps the live list in a new read-only view, so providers added afterwards
        /// show through an existing view.
        /// </summary>
        public ReadOnlyCollection<IDigitalSignatureProvider> OperableProviders
        {
            get
            {
                if (_operableProviders == null)
                {
                    _operableProviders = new List<IDigitalSignatureProvider>();
                }

                return new ReadOnlyCollection<IDigitalSignatureProvider>(_operableProviders);
            }
        }

        /// <summary>
        /// A null provider is accepted here but skipped at detection time by GetProvider.
        /// </summary>
        public void AddProvider(IDigitalSignatureProvider operableProvider)
        {
            _operableProviders.Add(operableProvider);
        }

        public void AddProviders(IEnumerable<IDigitalSignatureProvider> operableProviders)
        {
            _operableProviders.AddRange(operableProviders);
        }

        public void ClearProviders()
        {
            _operableProviders.Clear();
        }

        #endregion

        #region Constructeur

        /// <summary>
        /// The list is created here, so the Add and Clear methods can run before OperableProviders
        /// is ever read.
        /// </summary>
        public DigitalSignatureManager()
        {
            _operableProviders = new List<IDigitalSignatureProvider>();
        }

        /// <summary>
        /// Créé une instance du manager avec les providers de PDF.
        /// </summary>
        public static DigitalSignatureManager CreateInstanceForPdf
        {
            // Returns a new manager on every access, so providers added to one result do not
            // affect the next.
            get
            {
                DigitalSignatureManager instance = new DigitalSignatureManager();
                PdfDigitalSignatureProvider providerOfPdf = new PdfDigitalSignatureProvider();
                instance.AddProvider(providerOfPdf);

                return instance;
            }
        }

        /// <summary>
        /// Créé une instance du manager avec les providers pour les fichiers office.
        /// </summary>
        internal static DigitalSignatureManager CreateInstanceForOffice
        {
            get
            {
                DigitalSignatureManager instance = new DigitalSignatureManager();
                OfficeDigitalSignatureProvider providerOfOffice = new OfficeDigitalSignatureProvider();
                XpsDigitalSignatureProvider providerOfxps = new XpsDigitalSignatureProvider();

                instance.AddProvider(providerOfOffice);
                instance.AddProvider(providerOfxps);

                return instance;
            }
        }

        /// <summary>
        /// Créé une instance du manager avec tous les providers (office, xps, pdf et xml).
        /// </summary>
        internal static DigitalSignatureManager CreateInstanceForAll
        {
            // The order office, xps, pdf, xml is the detection priority when more than one
            // provider accepts the same stream.
            get
            {
                DigitalSignatureManager instance = new DigitalSignatureManager();
                OfficeDigitalSignatureProvider providerOfOffice = new OfficeDigitalSignatureProvider();
                XpsDigitalSignatureProvider providerOfxps = new XpsDigitalSignatureProvider();
                PdfDigitalSignatureProvider providerOfPdf = new PdfDigitalSignatureProvider();
                XmlDigitalSignatureProvider providerDsigXml = new XmlDigitalSignatureProvider();

                instance.AddProvider(providerOfOffice);
                instance.AddProvider(providerOfxps);
                instance.AddProvider(providerOfPdf);
                instance.AddProvider(providerDsigXml);

                return instance;
            }
        }

        #endregion

        #region Méthodes Sign

        /// <summary>
        /// Files are signed one after another; a failure stops the loop, leaving earlier files
        /// signed and later ones untouched.
        /// </summary>
        public void Sign(IEnumerable<string> filesPathToSign, DigitalSignatureContext digitalSignatureContext)
        {
            if (filesPathToSign == null)
            {
                throw new ArgumentNullException("filesPathToSign", CertificateException.GetMessage("IO.Security.Certificate.NoSignWithoutFile"));
            }

            // Holds the path being processed so the catch block can attach it to the exception.
            string currentFilePath = null;
            try
            {
                foreach (string path in filesPathToSign)
                {
                    currentFilePath = path;
                    Sign(path, digitalSignatureContext);
                }
            }
            catch (CertificateException ex)
            {
                // Only CertificateException is tagged with the path; argument errors from the
                // per-file overload pass through unchanged.
                CompleteException(ex, currentFilePath);
                throw;
            }
        }

        /// <summary>
        /// Signe de façon numérique le fichier désigné.
        /// </summary>
        /// <param name="filePathToSign">Chemin du fichier à signer</param>
        /// <param name="digitalSignatureContext">Information sur la signature et le certificat à utiliser</param>
        public void Sign(string filePathToSign, DigitalSignatureContext digitalSignatureContext)
        {
            // The file must already exist; it is never created for signing.
            if (String.IsNullOrEmpty(filePathToSign) || !File.Exists(filePathToSign))
            {
                throw new ArgumentNullException("filePathToSign", CertificateException.GetMessage("IO.Security.Certificate.NoSignWithoutFile"));
            }

            // The file is opened for reading and writing, which satisfies the readable, writable
            // and seekable check in the stream overload, and it is closed even when signing fails.
            using (FileStream fileStreamToSign = new FileStream(filePathToSign, FileMode.Open, FileAccess.ReadWrite))
            {
                Sign(fileStreamToSign, digitalSignatureContext);
            }
        }

        /// <summary>
        /// Signe de façon numérique le flux passé en paramètre.
        /// </summary>
        /// <param name="streamToSign">Flux à signer. La valeur Position du flux doit être à 0.</param>
        /// <param name="digitalSignatureContext">Information sur la signature et le certificat à utiliser</param>
        public void Sign(Stream streamToSign, DigitalSignatureContext digitalSignatureContext)
        {
            if (streamToSign == null)
            {
                throw new ArgumentNullException("streamToSign", CertificateException.GetMessage("IO.Security.Certificate.NoSignWithoutStream"));
            }
            if (digitalSignatureContext == null)
            {
                throw new ArgumentNullException("digitalSignatureContext", CertificateException.GetMessage("IO.Security.Certificate.NoSignWithoutContext"));
            }
            if (digitalSignatureContext.CertificateInformation == null || digitalSignatureContext.DigitalSignatureContent == null)
            {
                throw new ArgumentNullException("digitalSignatureContext", CertificateException.GetMessage("IO.Security.Certificate.NoSignWithBadContext"));
            }

            string field = null;
            // On failure, field names the identity member that did not pass, and it is put into
            // the message.
            if (!CertificateIdentityHelper.Control(digitalSignatureContext.CertificateInformation.Identity, out field))
            {
                throw new ArgumentNullException("digitalSignatureContext", CertificateException.GetMessage("IO.Security.Certificate.NoSignWithBadContext", field));
            }
            // The certificate is reloaded from the identity alone, so only the identity in the
            // caller's CertificateInformation counts.
            CertificateInformation certificate = CertificateInformationHelper.LoadCertificate(digitalSignatureContext.CertificateInformation.Identity);
            CertificateHelper.ControlAllForSign(certificate);
            // The caller's context is changed in place: after this call it holds the loaded
            // certificate.
            digitalSignatureContext.CertificateInformation = certificate;

            // Checked only after the certificate is loaded, so a certificate problem is reported
            // before a missing reason.
            if (String.IsNullOrEmpty(digitalSignatureContext.DigitalSignatureContent.Reason))
            {
                throw new ArgumentNullException("digitalSignatureContext", CertificateException.GetMessage("IO.Security.Certificate.NoSignWithBadContext", "Reason"));
            }

            // Must run after the certificate is loaded because it reads that certificate's private
            // key, and it may rewrite the context's AlgorithmId to RsaSha1.
            AsymmetricAlgorithm algorithmToSign = UpdateHashAlgorithm(digitalSignatureContext);

            try
            {
                // Validation errors thrown before this try are not wrapped and not tagged with a
                // file path; from here on every failure is.
                if (!streamToSign.CanRead || !streamToSign.CanWrite || !streamToSign.CanSeek)
                {
                    throw new CertificateException("IO.Security.Certificate.NoSignOfStreamUnchangeable");
                }

                // The provider context carries the stream, certificate, key and content that the
                // chosen provider uses both to detect the format and to sign.
                DigitalSignatureProviderContext providerContext = new DigitalSignatureProviderContext(streamToSign);
                providerContext.CertificateInformation = digitalSignatureContext.CertificateInformation;
                providerContext.PreferedAsymmetricAlgorithm = algorithmToSign;
                providerContext.DigitalSignatureContent = digitalSignatureContext.DigitalSignatureContent;

                IDigitalSignatureProvider providerSelected = null;
                try
                {
                    // GetProvider is lazy, so First stops probing at the first accepting provider;
                    // an empty sequence throws InvalidOperationException, turned into a
                    // CertificateException.
                    providerSelected = GetProvider(providerContext).First();
                }
                catch (InvalidOperationException)
                {
                    // Aucun provider sélectionné
                    throw new CertificateException("IO.Security.Certificate.NoAnalyseWithoutProvider");
                }

                if (providerSelected == null)
                {
                    throw new CertificateException("IO.Security.Certificate.NoSignWithoutProvider");
                }
                // On se place au début du stream car l'analyse peut arriver après une lecture du stream.
                streamToSign.Seek(0, SeekOrigin.Begin);
                // The provider writes the signature through the same stream, which is why the
                // stream must be writable and seekable.
                providerSelected.Sign(providerContext);
            }
            catch (CertificateException certificateException)
            {
                // Certificate errors keep their type and message, only gaining the file name when
                // the stream is a FileStream.
                CompleteException(certificateException, streamToSign);
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped, with the original kept as inner exception.
                CertificateException certException = new CertificateException("IO.Security.Certificate.SignStoppedByError", ex);
                CompleteException(certException, streamToSign);
                throw certException;
            }
        }

        #endregion

        #region Méthodes Analyse

        /// <summary>
        /// Récupère les informations contenues dans le fichier.
        /// </summary>
        /// <param name="filePathToAnalyse">Chemin du fichier à analyser</param>
        /// <returns></returns>
        public FileDescriptions GetFileDescriptions(string filePathToAnalyse)
        {
            // A missing file is reported as ArgumentNullException with the analyse message, the
            // same type as a null path.
            if (String.IsNullOrEmpty(filePathToAnalyse) || !File.Exists(filePathToAnalyse))
            {
                throw new ArgumentNullException("filePathToAnalyse", CertificateException.GetMessage("IO.Security.Certificate.NoAnalyseWithoutFile"));
            }

            FileDescriptions fileDescriptions = null;

            // Read-only access lets read-only files be analysed, and the stream is closed once the
            // descriptions are built.
            using (FileStream fileStreamToAnalyse = new FileStream(filePathToAnalyse, FileMode.Open, FileAccess.Read))
            {
                fileDescriptions = GetFileDescriptions(fileStreamToAnalyse);
            }

            return fileDescriptions;
        }

        /// <summary>
        /// Récupère les informations à afficher sur la signature numérique contenue dans le flux.
        /// </summary>
        /// <param name="streamToAnalyse">Flux à analyser</param>
        /// <returns></returns>
        public FileDescriptions GetFileDescriptions(Stream streamToAnalyse)
        {
            if (streamToAnalyse == null)
            {
                throw new ArgumentNullException("streamToAnalyse", CertificateException.GetMessage("IO.Security.Certificate.NoAnalyseWithoutStream"));
            }

            // No certificate or content is set here: detection and analysis need only the stream.
            DigitalSignatureProviderContext providerContext = new DigitalSignatureProviderContext(streamToAnalyse);

            IDigitalSignatureProvider providerSelected = null;
            try
            {
                // As in Sign, the first provider that accepts the stream wins, and none accepting
                // becomes a CertificateException.
                providerSelected = GetProvider(providerContext).First();
            }
            catch (InvalidOperationException)
            {
                // Aucun provider sélectionné
                throw new CertificateException("IO.Security.Certificate.NoAnalyseWithoutProvider");
            }

            if (providerSelected == null)
            {
                throw new CertificateException("IO.Security.Certificate.NoAnalyseWithoutProvider");
            }

            // On se place au début du stream car la détection du provider peut avoir lu le stream.
            if (streamToAnalyse.CanSeek)
            {
                streamToAnalyse.Seek(0, SeekOrigin.Begin);
            }
            // On a stream that cannot seek, the provider reads from wherever detection stopped.
            FileDescriptions fileDescriptions = providerSelected.GetFileDescriptions(providerContext);
            // The content type comes from the shared provider context, not from the provider's own
            // result, and overwrites whatever the provider put there.
            fileDescriptions.ContentType = providerContext.ContentType;

            return fileDescriptions;
        }

        #endregion

        #region Méthodes Privées

        /// <summary>
        /// Iterates in registration order and yields lazily, so each provider is asked only when
        /// the caller requests the next match.
        /// </summary>
        private IEnumerable<IDigitalSignatureProvider> GetProvider(DigitalSignatureProviderContext contextForProvider)
        {
            foreach (IDigitalSignatureProvider provider in OperableProviders)
            {
                // Null entries, which AddProvider allows, are skipped instead of failing.
                if (provider != null && provider.IsStreamOperableOnProvider(contextForProvider))
                {
                    yield return provider;
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        private static AsymmetricAlgorithm UpdateHashAlgorithm(DigitalSignatureContext digitalSignatureContext)
        {
            // By default the certificate's own private key is used; non-RSACryptoServiceProvider
            // keys are returned as they are.
            AsymmetricAlgorithm algorithmToSign = digitalSignatureContext.CertificateInformation.CertificateInstance.PrivateKey;

            // Only RSA keys held by a CryptoAPI provider get the key-size check and the possible
            // move to another CSP below.
            RSACryptoServiceProvider privateKeyProvider = digitalSignatureContext.CertificateInformation.CertificateInstance.PrivateKey as RSACryptoServiceProvider;
            if (privateKeyProvider != null)
            {
                // Lorsque la clé de cryptage est en 512, on ne peut pas utiliser les algorithmes SHA384 et plus car le message à crypter ne rentre pas dans la clé.
                if (privateKeyProvider.KeySize == 512
                    && digitalSignatureContext.DigitalSignatureContent.AlgorithmId != null && (digitalSignatureContext.DigitalSignatureContent.AlgorithmId == AlgorithmId.RsaSha384 || digitalSignatureContext.DigitalSignatureContent.AlgorithmId == AlgorithmId.RsaSha512))
                {
                    // Example with PKCS#1 v1.5: a 512-bit modulus is 64 bytes, and SHA-384 needs
                    // 48 digest bytes plus 19 DigestInfo bytes plus at least 11 padding bytes, 78
                    // in all, while SHA-256 needs 32+19+11 = 62 and fits.
                    throw new CertificateException("IO.Security.Certificate.noSignWithCertificateKeySize512AndSHAUpTo256");

                }

                // Keys already in provider type 24 or in the provider named in the string are used
                // unchanged for any algorithm.
                if (privateKeyProvider.CspKeyContainerInfo.ProviderType != 24 && !privateKeyProvider.CspKeyContainerInfo.ProviderName.Equals("Microsoft Enhanced RSA and AES Cryptographic Provider", StringComparison.InvariantCultureIgnoreCase))
                {

                    // A SHA-1 request needs no change of provider, so the key is used as it is.
                    if (digitalSignatureContext.DigitalSignatureContent.AlgorithmId != AlgorithmId.RsaSha1)
                    {
                        // A key that cannot be exported cannot be copied, so the request is
                        // lowered to RsaSha1, and the caller's context keeps that change.
                        if (!privateKeyProvider.CspKeyContainerInfo.Exportable)
                        {
                            digitalSignatureContext.DigitalSignatureContent.AlgorithmId = AlgorithmId.RsaSha1;
                        }
                        else
                        {
                            try
                            {
                                // Builds a type 24 provider that reuses the original container
                                // name and key number, with the same key size.
                                CspParameters cspParams = new CspParameters() { KeyNumber = (int)privateKeyProvider.CspKeyContainerInfo.KeyNumber, ProviderType = 24, KeyContainerName = privateKeyProvider.CspKeyContainerInfo.KeyContainerName };
                                RSACryptoServiceProvider privateKeyProviderUpdated = new RSACryptoServiceProvider(privateKeyProvider.KeySize, cspParams);
                                // ExportParameters(true) includes the private parts, so the new
                                // provider can sign; the certificate itself keeps its original key
                                // object.
                                privateKeyProviderUpdated.ImportParameters(privateKeyProvider.ExportParameters(true));
                                algorithmToSign = privateKeyProviderUpdated;
                            }
                            catch (CryptographicException)
                            {
                                // On utilise SHA-1
                                digitalSignatureContext.DigitalSignatureContent.AlgorithmId = AlgorithmId.RsaSha1;
                            }
                        }
                    }
                }
            }

            // Either the original key or the copy in the type 24 provider; when SHA-1 was forced,
            // AlgorithmId has already been rewritten.
            return algorithmToSign;
        }

        /// <summary>
        /// Does nothing when there is no exception or no path to record.
        /// </summary>
        private static void CompleteException(CertificateException certificateException, string currentFilePath)
        {
            if (certificateException == null || String.IsNullOrEmpty(currentFilePath))
            {
                return;
            }

            // An existing path that matches ignoring case is kept; an empty or different one is
            // replaced with the path from the list.
            if (String.IsNullOrEmpty(certificateException.CurrentFilePath) || !currentFilePath.Equals(certificateException.CurrentFilePath, StringComparison.InvariantCultureIgnoreCase))
            {
                certificateException.CurrentFilePath = currentFilePath;
            }
        }

        /// <summary>
        /// Attaches the file name when the failing stream came from a file.
        /// </summary>
        private static void CompleteException(CertificateException certificateException, Stream currentStream)
        {
            if (certificateException == null || currentStream == null)
            {
                return;
            }

            // Other stream types carry no name, so their exceptions are left without a path.
            FileStream currentFileStream = currentStream as FileStream;
            if (currentFileStream == null)
            {
                return;
            }

            // Same rule as the path overload, using the name the FileStream reports.
            if (String.IsNullOrEmpty(certificateException.CurrentFilePath) || !currentFileStream.Name.Equals(certificateException.CurrentFilePath, StringComparison.InvariantCultureIgnoreCase))
            {
                certificateException.CurrentFilePath = currentFileStream.Name;
            }
        }

        #endregion
    }
}

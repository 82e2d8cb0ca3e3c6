/*
 * Holds the state a signature provider works on: the document stream, the signer's certificate and
 * the signature settings, from which it derives other values lazily. The content type is detected
 * from the stream on first read, and the stream is rewound afterwards. The hash algorithm name and
 * the hash object are resolved from the signature content's algorithm id and cached. The signing
 * key comes from an internal override, or else from the certificate's private key. Sign uses the
 * name and the object together, so both must map an id to the same algorithm.
 */
using System.IO;
using System.Security.Cryptography;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.IO;

namespace Lanlavik.Security.Cryptography.Providers
{
    public class DigitalSignatureProviderContext
    {
        #region Fields

        private FileContentTypes _contentType;
        /// <summary>
        /// The constructor sets this; true means the stream's content type has not been detected
        /// yet.
        /// </summary>
        private bool _searchNotRun;
        /// <summary>
        /// Cached hash name; it stays null until DigitalSignatureContent is available.
        /// </summary>
        private string _hashAlgorithm;
        private HashAlgorithm _hashAlgorithmObject;
        /// <summary>
        /// An override set internally; while it is null, the certificate's private key is used
        /// instead.
        /// </summary>
        private AsymmetricAlgorithm _preferedAsymmetricAlgorithm;

        #endregion

        #region Properties

        public Stream Stream { get; private set; }

        public CertificateInformation CertificateInformation { get; set; }

        public DigitalSignatureContent DigitalSignatureContent { get; set; }

        public FileContentTypes ContentType
        {
            get {
                if (_searchNotRun) {
                    // This flag is cleared before detection runs, so a detection that throws is
                    // not retried. Later reads then return the Unknow value set by the
                    // constructor.
                    _searchNotRun = false;
                    try
                    {
                        _contentType = FileContentTypeHelper.GetTypeStream(Stream);
                    } finally {
                        // The stream is rewound even when detection fails, so the next reader
                        // starts at the beginning. A non-seekable stream is left wherever
                        // detection stopped.
                        if (Stream.CanSeek) {
                            Stream.Seek(0, SeekOrigin.Begin);
                        }
                    }
                }
                return _contentType;
            }
        }

        public string HashAlgorithm
        {
            get {
                // The name is resolved only once content is present and is cached once it is
                // non-empty. With no content it returns null, and a later change to AlgorithmId is
                // not picked up.
                if (string.IsNullOrEmpty(_hashAlgorithm) && DigitalSignatureContent != null) {
                    _hashAlgorithm = GetHashAlgorithm(DigitalSignatureContent.AlgorithmId);
                }
                return _hashAlgorithm;
            }
        }

        public HashAlgorithm HashAlgorithmObject
        {
            get {
                // Uses the same caching rule as HashAlgorithm, so every caller after the first
                // read shares one hash instance.
                if (_hashAlgorithmObject == null && DigitalSignatureContent != null) {
                    _hashAlgorithmObject = GetHashAlgorithmObject(DigitalSignatureContent.AlgorithmId);
                }
                return _hashAlgorithmObject;
            }
        }

        public AsymmetricAlgorithm PreferedAsymmetricAlgorithm
        {
            get {
                // Without an override, the certificate's private key is read again on every access
                // and is not cached. It is null when no certificate instance is loaded.
                if (_preferedAsymmetricAlgorithm == null) {
                    if (CertificateInformation != null && CertificateInformation.CertificateInstance != null) {
                        return CertificateInformation.CertificateInstance.PrivateKey;
                    }
                    return null;
                }
                return _preferedAsymmetricAlgorithm;
            }
            internal set {
                _preferedAsymmetricAlgorithm = value;
            }
        }

        #endregion

        #region Constructor

        public DigitalSignatureProviderContext(Stream stream)
        {
            _searchNotRun = true;
            _contentType = FileContentTypes.Unknow;
            
            Stream = stream;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gives the hash name that Sign passes to PdfPkcs7 and DigestUtilities. A missing id, or
        /// any id other than the three SHA-2 RSA ones, gives SHA1; for example, RsaSha384 gives
        /// SHA384.
        /// </summary>
        private static string GetHashAlgorithm(AlgorithmId? algorithmId)
        {
            string hashAlgorithmLocal = string.Empty;

            if (!algorithmId.HasValue) {
                algorithmId = AlgorithmId.RsaSha1;
            }

            switch (algorithmId)
            {
                case AlgorithmId.RsaSha256:
                    hashAlgorithmLocal = "SHA256";
                    break;
                case AlgorithmId.RsaSha384:
                    hashAlgorithmLocal = "SHA384";
                    break;
                case AlgorithmId.RsaSha512:
                    hashAlgorithmLocal = "SHA512";
                    break;
                default :
                    hashAlgorithmLocal = "SHA1";
                    break;
            }
            return hashAlgorithmLocal;
        }

        /// <summary>
        /// Must pick the same algorithm as GetHashAlgorithm for each id, because Sign builds the
        /// digest from the name but signs with this object. Each call creates a new provider
        /// instance.
        /// </summary>
        private static HashAlgorithm GetHashAlgorithmObject(AlgorithmId? algorithmId)
        {
            HashAlgorithm hashAlgorithmLocal = null;

            if (!algorithmId.HasValue) {
                algorithmId = AlgorithmId.RsaSha1;
            }

            switch (algorithmId) {
                case AlgorithmId.RsaSha256:
                    hashAlgorithmLocal = new SHA256CryptoServiceProvider();
                    break;
                case AlgorithmId.RsaSha384:
                    hashAlgorithmLocal = new SHA384CryptoServiceProvider();
                    break;
                case AlgorithmId.RsaSha512:
                    hashAlgorithmLocal = new SHA512CryptoServiceProvider();
                    break;
                default :
                    hashAlgorithmLocal = new SHA1CryptoServiceProvider();
                    break;
            }
            return hashAlgorithmLocal;
        }

        #endregion
    }
}

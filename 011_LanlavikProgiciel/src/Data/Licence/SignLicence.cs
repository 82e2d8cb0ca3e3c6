/*
 * Signs and verifies licence data with RSA over SHA-1, with keys supplied as CSP blobs. Sign
 * imports a private key blob and returns the signature of the whole buffer. VerifyData imports
 * each candidate public key in turn into one provider and returns true at the first key that
 * accepts the signature; it returns false if none does or the collection is empty.
 */
using System.Collections.ObjectModel;
using System.Security.Cryptography;

namespace Lanlavik.Progiciel.Data.Licence
{
    internal class SignLicence
    {

        private const int _keyLength = 512;
        private const string _hashAlgorithm = "SHA1";

        internal static byte[] Sign(byte[] data, byte[] privateKey)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(_keyLength);
            rsa.ImportCspBlob(privateKey);
            HashAlgorithm hash = HashAlgorithm.Create(_hashAlgorithm);
            return rsa.SignData(data, hash);
        }

        internal static bool VerifyData(byte[] data, Collection<KeyEntry> publicKeys, byte[] signature)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(_keyLength);
            foreach(KeyEntry publicKey in publicKeys)
            {
                rsa.ImportCspBlob(publicKey.GetKey());
                HashAlgorithm hash = HashAlgorithm.Create(_hashAlgorithm);
                if(rsa.VerifyData(data, hash, signature))
                    return true;
            }
            return false;
        }
    }
}

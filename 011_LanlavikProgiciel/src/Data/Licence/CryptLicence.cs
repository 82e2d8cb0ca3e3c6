/*
 * Encrypts and decrypts licence bytes with AES in CBC mode, PKCS7 padding and a 128-bit key size.
 * Crypt creates a fresh IV on each call and returns it through its out parameter, and UnCrypt
 * needs that same key and IV to recover the data.
 */
using System.Security.Cryptography;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Classe de cryptage d'une licence.
    /// </summary>
    internal class CryptLicence
    {
        private const int _keySize = 128;

        /// <summary>
        /// Retourne l'implémentation de l'algorithme.
        /// </summary>
        private static AesManaged _getAesProvider()
        {
            return new AesManaged
            {
                KeySize = CryptLicence._keySize,
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7
            };
        }

        /// <summary>
        /// Décrypte la donnée.
        /// </summary>
        internal static byte[] UnCrypt(byte[] data, byte[] key, byte[] iv)
        {
            var mgr = _getAesProvider();
            mgr.Key = key;
            mgr.IV = iv;
            // TransformFinalBlock handles the whole buffer in one pass and strips the PKCS7
            // padding; a wrong key or IV usually fails the padding check and throws
            // CryptographicException.
            return mgr.CreateDecryptor(key, iv).TransformFinalBlock(data, 0, data.Length);
        }

        /// <summary>
        /// Crypte la donnée.
        /// </summary>
        internal static byte[] Crypt(byte[] data, byte[] key, out byte[] iv)
        {
            AesManaged mgr = _getAesProvider();
            mgr.Key = key;
            // A new random IV on every call makes equal inputs encrypt differently, so the caller
            // must keep the returned iv for UnCrypt.
            mgr.GenerateIV();
            iv = mgr.IV;
            return mgr.CreateEncryptor(key, iv).TransformFinalBlock(data, 0, data.Length);
        }
    }
}

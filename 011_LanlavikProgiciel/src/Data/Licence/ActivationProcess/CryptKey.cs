/*
 * Encrypts or decrypts the first eight bytes of a key buffer with DES in CBC mode, with no
 * padding. The DES key and the IV are each eight bytes. Each one is the Pearson hash of one fixed
 * Guid, using seeds taken from the first eight bytes of another Guid, and both are computed once,
 * when the class is first used. Only the first eight bytes of the buffer are transformed. The rest
 * passes through unchanged, and the caller's array is modified in place.
 */
using System;
using System.Security.Cryptography;

namespace Lanlavik.Progiciel.Data.Licence.ActivationProcess
{
    class CryptKey
    {
        /// <summary>
        /// Static initializers run in textual order, so this array must stay above _IV and _key,
        /// whose initializers read it.
        /// </summary>
        private static readonly Guid[] randomData = new Guid[4] {
		new Guid("{00000000-0000-0000-0000-000000000001}"),
		new Guid("{00000000-0000-0000-0000-000000000002}"),
		new Guid("{00000000-0000-0000-0000-000000000003}"),
		new Guid("{00000000-0000-0000-0000-000000000004}")};

        private static readonly byte[] _IV = _getIV();
        private static readonly byte[] _key = _getKey();

        private const int _keySize = 64;
        private const int _blocSize = 64;

        /// <summary>
        /// Eight seeds give an eight-byte result, the size DES needs for an IV; _getKey follows the
        /// same pattern for the key.
        /// </summary>
        private static byte[] _getIV() {
            int[] hashSeed = new int[8];
            byte[] iv = new byte[8];
            Array.Copy(randomData[0].ToByteArray(), iv, 8);
            for (byte byteIndex = 0; byteIndex < iv.Length; byteIndex++) {
                hashSeed[byteIndex] = Convert.ToInt32(iv[byteIndex]);
            }
            return (new PearsonHash()).ComputeHash(randomData[1].ToByteArray(), hashSeed);

        }

        private static byte[] _getKey() {
            int[] hashSeed = new int[8];
            byte[] key = new byte[8];
            Array.Copy(randomData[2].ToByteArray(), key, 8);
            for (byte byteIndex = 0; byteIndex < key.Length; byteIndex++) {
                hashSeed[byteIndex] = Convert.ToInt32(key[byteIndex]);
            }
            return (new PearsonHash()).ComputeHash(randomData[3].ToByteArray(), hashSeed);

        }

        private static DESCryptoServiceProvider _getDesProvider() {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Mode = CipherMode.CBC;
            // With PaddingMode.None the input length must be a multiple of eight bytes; the
            // internal overloads always pass exactly eight.
            des.Padding = PaddingMode.None;
            des.BlockSize = _blocSize;
            des.KeySize = _keySize;
            return des;
        }

        private static byte[] UnCrypt(byte[] data, byte[] key, byte[] iv) {
            DESCryptoServiceProvider des = _getDesProvider();
            des.Key = key;
            des.IV = iv;
            return des.CreateDecryptor(key, iv).TransformFinalBlock(
                                                    data, 0, data.Length);

        }

        /// <summary>
        /// data must hold at least eight bytes, or Array.Copy throws. arrayReturn is the same array
        /// as data, so the caller's buffer is overwritten and also returned.
        /// </summary>
        internal static byte[] UnCrypt(byte[] data) {
            byte[] buffer = new byte[8];
            Array.Copy(data, buffer, 8);
            byte[] result = UnCrypt(buffer, _key, _IV);
            byte[] arrayReturn = data;
            Array.Copy(result, 0, arrayReturn, 0, 8);
            return arrayReturn;
        }

        private static byte[] Crypt(byte[] data, byte[] key, byte[] iv) {
            DESCryptoServiceProvider des = _getDesProvider();
            des.Key = key;
            return des.CreateEncryptor(key, iv).TransformFinalBlock(
                                                data, 0, data.Length);

        }

        /// <summary>
        /// Same in-place contract as UnCrypt: bytes 0 to 7 are replaced by their encryption, and
        /// bytes from 8 on are left as they are.
        /// </summary>
        internal static byte[] Crypt(byte[] data) {
            byte[] buffer = new byte[8];
            Array.Copy(data, buffer, 8);
            byte[] result = Crypt(buffer, _key, _IV);
            byte[] arrayReturn = data;
            Array.Copy(result, 0, arrayReturn, 0, 8);
            return arrayReturn;
        }
    }
}

/*
 * Encrypts and decrypts strings with Triple DES and carries the ciphertext as Base64 text. The
 * string-key overloads turn any key and IV text into the 24-byte key and 8-byte IV that Triple DES
 * needs, so the same strings always yield the same key and IV. The one-argument overloads use the
 * class constant for both key and IV. The byte-key overloads take raw key bytes: encryption
 * creates a random IV and returns it, and decryption must be given that IV back.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Lanlavik.Security.Cryptography
{
    public static class SymetricCryptography
    {
        #region Const Members
        
        /// <summary>
        /// Serves as both key and IV in the one-argument overloads, so both are derived from this
        /// single string.
        /// </summary>
        private const string CommonSecretKey = "<common-secret-key>";
        
        #endregion
        
        #region Methods - String Encryptor

        public static string EncryptString(string textToCrypt)
        {
            if (textToCrypt == null)
            {
                throw new ArgumentException("The parameter textToCrypt could not be null", "textToCrypt");
            }

            // With the same text for both, the IV takes the text's first 8 characters and the key
            // its first 24.
            return SymetricCryptography.EncryptString(textToCrypt, SymetricCryptography.CommonSecretKey, SymetricCryptography.CommonSecretKey);
        }

        public static string EncryptString(string textToCrypt, string secretKey, string initialisationVector)
        {
            if (textToCrypt == null)
            {
                throw new ArgumentException("The parameter textToCrypt could not be null", "textToCrypt");
            }

            if (string.IsNullOrEmpty(secretKey))
            {
                throw new ArgumentException("The parameter secretKey could not be null or Empty", "secretKey");
            }

            if (string.IsNullOrEmpty(initialisationVector))
            {
                throw new ArgumentException("The parameter initialisationVector could not be null or Empty", "initialisationVector");
            }

            string tmpInitialisationVector = string.Empty;
            string tmpSecretKey = string.Empty;

            tmpInitialisationVector = initialisationVector;
            tmpSecretKey = secretKey;

            TripleDESCryptoServiceProvider desProvider = new TripleDESCryptoServiceProvider();

            // The IV should be 8 characters
            if (tmpInitialisationVector.Length >= 8)
            {
                tmpInitialisationVector = tmpInitialisationVector.Substring(0, 8);
            }
            else
            {
                // Shorter values are left-padded with spaces; for example, abc becomes five spaces
                // followed by abc.
                tmpInitialisationVector = tmpInitialisationVector.PadLeft(8); 
            }

            // The key should be 24 characters
            if (tmpSecretKey.Length >= 24)
            {
                tmpSecretKey = tmpSecretKey.Substring(0, 24);
            }
            else
            {
                // The key is shaped the same way, so keys that agree in their first 24 characters
                // encrypt identically.
                tmpSecretKey = tmpSecretKey.PadLeft(24);
            }

            // ASCII encoding gives one byte per character, so the IV and key come out at 8 and 24
            // bytes. Characters outside ASCII become '?'.
            desProvider.IV = Encoding.ASCII.GetBytes(tmpInitialisationVector);
            desProvider.Key = Encoding.ASCII.GetBytes(tmpSecretKey);

            byte[] tmpResultDataByte = null;
            MemoryStream tmpMemoryStreamData = null;
            CryptoStream tmpCryptoStreamData = null;

            try
            {
                tmpMemoryStreamData = new MemoryStream();
                tmpCryptoStreamData = new CryptoStream(tmpMemoryStreamData, desProvider.CreateEncryptor(desProvider.Key, desProvider.IV), CryptoStreamMode.Write);

                try
                {
                    using (StreamWriter streamCryptoData = new StreamWriter(tmpCryptoStreamData))
                    {
                        // The writer now owns the crypto stream, so the local is cleared and the
                        // finally does not dispose it a second time. Disposing the writer flushes
                        // the last padded block.
                        tmpCryptoStreamData = null;

                        // StreamWriter encodes the text as UTF-8 before it is encrypted.
                        streamCryptoData.Write(textToCrypt);
                    }

                    // ToArray still returns the complete ciphertext after disposing the writer has
                    // closed the memory stream.
                    tmpResultDataByte = tmpMemoryStreamData.ToArray();
                }
                finally
                {
                    tmpMemoryStreamData = null;
                }
            }
            finally
            {
                // These disposals run only when an exception occurred before the streams were
                // handed on.
                if (tmpCryptoStreamData != null)
                {
                    tmpCryptoStreamData.Dispose();
                }

                if (tmpMemoryStreamData != null)
                {
                    tmpMemoryStreamData.Dispose();
                }
            }

            return Convert.ToBase64String(tmpResultDataByte);
        }

        /// <summary>
        /// Generates a fresh random IV on every call and returns it through the out parameter. The
        /// key must be a valid Triple DES length, or the Key setter throws. The text is UTF-8
        /// encoded and encrypted in a single TransformFinalBlock.
        /// </summary>
        public static string EncryptString(string textToCrypt, byte[] secretKey, out byte[] initialisationVector)
        {
            string resultData;
            TripleDESCryptoServiceProvider desProvider = new TripleDESCryptoServiceProvider();

            desProvider.GenerateIV();
            initialisationVector = desProvider.IV;
            desProvider.Key = secretKey;

            byte[] dataToCrypt = Encoding.UTF8.GetBytes(textToCrypt);
            resultData = Convert.ToBase64String(desProvider.CreateEncryptor(secretKey, initialisationVector).TransformFinalBlock(dataToCrypt, 0, dataToCrypt.Length));

            return resultData;
        }

        #endregion

        #region Methods - String Decryptor

        public static string DecryptString(string textToDecrypt)
        {
            if (textToDecrypt == null)
            {
                throw new ArgumentException("The parameter textToDecrypt could not be null", "textToDecrypt");
            }

            return SymetricCryptography.DecryptString(textToDecrypt, SymetricCryptography.CommonSecretKey, SymetricCryptography.CommonSecretKey);
        }

        public static string DecryptString(string textToDecrypt, string secretKey, string initialisationVector)
        {
            if (textToDecrypt == null)
            {
                throw new ArgumentException("The parameter textToDecrypt could not be null", "textToDecrypt");
            }

            if (string.IsNullOrEmpty(secretKey))
            {
                throw new ArgumentException("The parameter secretKey could not be null or Empty", "secretKey");
            }

            if (string.IsNullOrEmpty(initialisationVector))
            {
                throw new ArgumentException("The parameter initialisationVector could not be null or Empty", "initialisationVector");
            }

            string tmpInitialisationVector = string.Empty;
            string tmpSecretKey = string.Empty;
            
            tmpInitialisationVector = initialisationVector;
            tmpSecretKey = secretKey;

            // Invalid Base64 throws FormatException before any decryption starts.
            byte[] dataToCrypt = Convert.FromBase64String(textToDecrypt);
            TripleDESCryptoServiceProvider desProvider = new TripleDESCryptoServiceProvider();

            // The IV should be 8 characters
            if (tmpInitialisationVector.Length >= 8)
            {
                tmpInitialisationVector = tmpInitialisationVector.Substring(0, 8);
            }
            else
            {
                // The IV and key are shaped exactly as in EncryptString, so the same strings
                // reproduce the same IV and key.
                tmpInitialisationVector = tmpInitialisationVector.PadLeft(8);
            }

            // The key should be 24 characters
            if (tmpSecretKey.Length >= 24)
            {
                tmpSecretKey = tmpSecretKey.Substring(0, 24);
            }
            else
            {
                tmpSecretKey = tmpSecretKey.PadLeft(24);
            }

            desProvider.IV = Encoding.ASCII.GetBytes(tmpInitialisationVector);
            desProvider.Key = Encoding.ASCII.GetBytes(tmpSecretKey);

            string resultData = string.Empty;
            MemoryStream tmpMemoryStreamData = null;

            try
            {
                tmpMemoryStreamData = new MemoryStream(dataToCrypt);
                using (StreamReader tmpStreamReaderData = new StreamReader(new CryptoStream(tmpMemoryStreamData, desProvider.CreateDecryptor(desProvider.Key, desProvider.IV), CryptoStreamMode.Read)))
                {
                    // The reader now reaches the memory stream through the crypto stream and
                    // disposes it, so the local is cleared to skip the dispose in the finally.
                    tmpMemoryStreamData = null;
                    // StreamReader decodes UTF-8 by default, matching the writer used for
                    // encryption.
                    resultData = tmpStreamReaderData.ReadToEnd();
                }
            }
            finally
            {
                if (tmpMemoryStreamData != null)
                {
                    tmpMemoryStreamData.Dispose();
                }
            }

            return resultData;
        }

        /// <summary>
        /// Counterpart of the byte-key EncryptString: it needs the same key and the IV that
        /// EncryptString returned, and it decodes the result as UTF-8.
        /// </summary>
        public static string DecryptString(string textToDecrypt, byte[] secretKey, byte[] initialisationVector)
        {
            TripleDESCryptoServiceProvider desProvider = new TripleDESCryptoServiceProvider();
            desProvider.IV = initialisationVector;
            desProvider.Key = secretKey;

            byte[] DecryptedData = null;
            byte[] dataToDecrypt = Convert.FromBase64String(textToDecrypt);
            DecryptedData = desProvider.CreateDecryptor(secretKey, initialisationVector).TransformFinalBlock(dataToDecrypt, 0, dataToDecrypt.Length);            

            return Encoding.UTF8.GetString(DecryptedData);
        }

        #endregion

    }
}

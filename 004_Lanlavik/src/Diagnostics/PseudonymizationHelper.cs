/*
 * Turns a string into a short, repeatable token by prepending a fixed salt, hashing the UTF-8
 * bytes, Base64-encoding the digest and keeping its first 10 characters. The salt is built once at
 * type initialisation, so equal inputs always give equal tokens. Results are memoised in a
 * process-wide concurrent dictionary, so repeated inputs skip hashing.
 */
using System;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;

namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// Assistant qui pseudonymise les chaînes.
    ///
    /// La pseudonymisation consiste en un hash salé, tronqué et mis en cache.
    /// </summary>
    internal static class PseudonymizationHelper
    {
        /// <summary>
        /// Built in the static constructor by concatenating the decimal text of each salt byte with
        /// no separators.
        /// </summary>
        private static readonly string Salt;

        private const string _hashAlgorithm = "SHA1";

        /// <summary>
        /// Keyed by the original string; entries are never removed, so the cache grows with each
        /// distinct input.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> _pseudonymizedStrings;

        static PseudonymizationHelper()
        {
            byte[] saltBytes = new byte[16] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            StringBuilder bytesChain = new StringBuilder();
            foreach (byte thisByte in saltBytes)
            {
                bytesChain.Append(thisByte);
            }
            Salt = bytesChain.ToString();

            _pseudonymizedStrings = new ConcurrentDictionary<string, string>();
        }

        public static string Pseudonymise(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                // Null and empty strings are returned unchanged and are not cached.
                return data;
            }

            string pseudonymizedString;
            if (_pseudonymizedStrings.TryGetValue(data, out pseudonymizedString))
            {
                return pseudonymizedString;
            }
#pragma warning disable CA5350 // Ne pas utiliser d'algorithmes de chiffrement faibles
            // A new instance is created on every cache miss, so no hash object is shared between
            // threads.
            HashAlgorithm hashAlgorithm = HashAlgorithm.Create(_hashAlgorithm);
#pragma warning restore CA5350 // Ne pas utiliser d'algorithmes de chiffrement faibles

            string saltedString = Salt + data;
            byte[] bytes = Encoding.UTF8.GetBytes(saltedString);

            // hash du sel + data
            saltedString = Convert.ToBase64String(hashAlgorithm.ComputeHash(bytes));
            // A 20-byte SHA1 digest encodes to 28 Base64 characters, so taking 10 never runs past
            // the end.
            saltedString = saltedString.Substring(0, 10);

            // If another thread cached this input first, its equal token is kept; both threads
            // return the same value.
            _pseudonymizedStrings.TryAdd(data, saltedString);

            return saltedString;
        }
    }

}

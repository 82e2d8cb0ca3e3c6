using System;
using System.IO;
using System.Security.Cryptography;

namespace Lanlavik.IO
{
    /// <summary>
    /// Compares files and byte arrays, by content or by hash key.
    /// </summary>
    public static class FilesCompare
    {
        /// <summary>
        /// True when both files have the same length and the same bytes.
        /// </summary>
        public static bool BinaryCompare(string fileA, string fileB)
        {
            using (var streamA = new FileStream(fileA, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var streamB = new FileStream(fileB, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                if (streamA.Length != streamB.Length)
                {
                    return false;
                }
                var bufferA = new byte[4096];
                var bufferB = new byte[4096];
                int read;
                while ((read = streamA.Read(bufferA, 0, bufferA.Length)) > 0)
                {
                    int readB = 0;
                    while (readB < read)
                    {
                        int n = streamB.Read(bufferB, readB, read - readB);
                        if (n == 0)
                        {
                            return false;
                        }
                        readB += n;
                    }
                    for (int i = 0; i < read; i++)
                    {
                        if (bufferA[i] != bufferB[i])
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// True when both arrays are null, or have the same length and the same bytes.
        /// </summary>
        public static bool CompareByteArrays(byte[] array1, byte[] array2)
        {
            if (array1 == null || array2 == null)
            {
                return array1 == array2;
            }
            if (array1.Length != array2.Length)
            {
                return false;
            }
            for (int i = 0; i < array1.Length; i++)
            {
                if (array1[i] != array2[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The hash key of the file's content (SHA-256, Base64).
        /// </summary>
        public static string GenerateHashKey(string filePath)
        {
            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(stream));
            }
        }

        /// <summary>
        /// True when the file exists and its hash key is the one given.
        /// </summary>
        public static bool HashCompareFile(string filePath, string hashKey)
        {
            return File.Exists(filePath) && string.Equals(GenerateHashKey(filePath), hashKey, StringComparison.Ordinal);
        }
    }
}

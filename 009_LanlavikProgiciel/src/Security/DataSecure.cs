/*
 * XORs each byte with a keystream built from a text key, visiting bytes in square blocks column by
 * column. The same length and key give the same keystream, so applying it twice restores the
 * input, which is why Uncrypt just calls Crypt.
 */
using System;
using System.Linq;
using System.Text;

namespace Lanlavik.Progiciel.Security
{
    /// <summary>
    /// Cette classe contient les fonctions de cryptage
    /// </summary>
    public static class DataSecure
    {
        /// <summary>
        /// Shared by Crypt and Uncrypt; changing it makes strings produced earlier unreadable.
        /// </summary>
        private const string _key = "<CRYPT_KEY_PLACEHOLDER>";


        public static string Crypt(string data)
        {
            // Le to base32String supprime les '=' du Base64 donc, il en faut le même nombre qu'à l'origine
            byte[] donneesADecrypter = BaseConverter.FromBase32Buffer(data);

            byte[] donneesCryptees = (byte[])donneesADecrypter.Clone();



            CryptDecrypt(ref donneesCryptees, donneesCryptees.Length, _key);

            // Cutting the result to data.Length keeps the output the same length as the input.
            return BaseConverter.ToBase32String(donneesCryptees).Substring(0, data.Length);
        }

        public static string Uncrypt(string data)
        {
            return DataSecure.Crypt(data);
        }

        /// <summary>
        /// Méthode standard de cryptage/décryptage en C#. Remplace la DLL Win32
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="buffSize"></param>
        /// <param name="keyArg"></param>
        /// <returns></returns>
        public static int CryptDecrypt(ref byte[] buffer, long buffSize, string keyArg)
        {
            // Returns 2 when the buffer size is not positive or the key is empty, 1 if encoding
            // the key yields null, and 0 otherwise.
            if ((buffSize > 0) && (keyArg.Length > 0))
            {
                // The key is advanced in a local byte copy, so each call starts from the same key
                // state.
                byte[] key = Encoding.Default.GetBytes(keyArg);
                if (key == null)
                {
                    return 1;
                }
                else
                {
                    int osidx;
                    uint blksize, blkwidth, blkcol, blkline;
                    long blkoffset = 0;
                    long buffIdx = 0;

                    // The start index depends on the length, e.g. 10 bytes with a 4-character key
                    // start at key index 2.
                    osidx = (int)(buffSize % keyArg.Length);

                    // Example: 10 bytes give width 3 and block size 9; the first block visits
                    // 0,3,6,1,4,7,2,5,8, the next starts at 9, and reaching index 10 returns.
                    blkwidth = Math.Min((uint)Math.Sqrt(buffSize), 128u);

                    blksize = blkwidth * blkwidth;

                    while (blkoffset < buffSize)
                    {
                        for (blkcol = 0; blkcol < blkwidth; blkcol++)
                        {
                            for (blkline = 0; blkline < blkwidth; blkline++)
                            {
                                buffIdx = blkoffset + blkline * blkwidth + blkcol;
                                if (buffIdx > buffSize)
                                {
                                    break;
                                }
                                else if (buffIdx == buffSize)
                                {
                                    return 0;
                                }

                                buffer[buffIdx] ^= (byte)(((key[osidx] ^ (key[0] * (byte)osidx))));


                                // Each used key byte is advanced by adding its neighbour, with a
                                // zero result bumped to 1.
                                key[osidx] = (byte)(key[osidx] + key[(osidx < (key.Length - 1)) ? (osidx + 1) : 0]);
                                if (key[osidx] == 0)
                                {
                                    key[osidx]++;
                                }

                                if (++osidx >= key.Length)
                                {
                                    osidx = 0;
                                }
                            }
                        }

                        blkoffset += blksize;
                    }

                }
            }
            else
            {
                return 2;
            }


            return 0;

        }

        /// <summary>
        /// Wrapper de la fonction CryptDecrypt qui recoit une entrée de type byte[] et retourne un résultat de type byte[]
        /// </summary>
        /// <param name="entree"></param>
        /// <param name="cle"></param>
        /// <returns></returns>
        public static Byte[] CryptDecrypt(Byte[] entree, Byte[] cle)
        {
            Byte[] CopieBuffer = entree;
            char[] Key = Encoding.Default.GetChars(cle);

            // CopieBuffer is the same array as entree, so the input is changed in place; the
            // result is null for an empty input or key.
            if (DataSecure.CryptDecrypt(ref CopieBuffer, entree.Length, new string(Key)) == 0)
                return CopieBuffer;
            else
                return null;
        }
    }
}

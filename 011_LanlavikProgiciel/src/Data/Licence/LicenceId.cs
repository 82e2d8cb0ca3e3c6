/*
 * Turns an integer licence id into a short ASCII code and back. ToArray packs 6 bytes: 4 id bytes
 * plus a 16-bit field holding a 2-bit version, 3 id-seeded random bits and an 8-bit hash of the
 * id. Crypt shuffles the first 4 bytes seeded by that hash and passes them through
 * DataSecure.CryptDecrypt, and Key base32-encodes the result to 9 bytes. Decoding runs through the
 * base GetKey, Uncrypt and FromArray. Check accepts a code only when its stored hash matches the
 * recomputed one.
 */
using System;
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Text;

using Lanlavik.Progiciel.Data.Licence.ActivationProcess;
using Lanlavik.Progiciel.Security;

namespace Lanlavik.Progiciel.Data.Licence
{
    internal class LicenceId : BaseKey
    {
        /// <summary>
        /// Seed for PearsonHash; changing it changes every hash and so invalidates existing codes.
        /// </summary>
        private const int _licenceIdHashSeed = 77;

        /// <summary>
        /// Byte-position rows shared by Shuffle and Unshuffle, which pick a row with the same
        /// formula; editing a row changes every code produced afterwards.
        /// </summary>
        private static readonly byte[][] _table = new byte[][] {  new byte[] {0,1,2,3},
                                                  new byte[] {3,2,1,0}, 
                                                  new byte[] {3,0,1,2}, 
                                                  new byte[] {2,3,0,1}, 
                                                  new byte[] {1,0,3,2} };

        // Valeur de clé à renseigner
        private readonly byte[] _licenceIdKey = { 0, 0, 0, 0 };
        private int _licenceId;
        private byte _version;
        /// <summary>
        /// Set by ToArray and read by Crypt as the shuffle seed; FromArray fills it when decoding.
        /// </summary>
        private byte _hash;

        public int Id
        {
            get { return _licenceId; }
        }

        public LicenceId(int licenceId)
        {
            _licenceId = licenceId;
        }

        public LicenceId()
        {
        }

        public override string ToString()
        {
            string passkey = "";

            foreach (string s in ToStrings(Key(), 3))
            {
                if (!String.IsNullOrEmpty(passkey))
                {
                    passkey += s;
                }
                else
                {
                    passkey += s;
                }
            }
            return passkey;
        }

        protected override void FromArray(byte[] key)
        {
            // Bytes 4 and 5 were stored swapped by ToArray, so they are put back in BitConverter
            // order before the ushort is read.
            _licenceId = BitConverter.ToInt32(key, 0);

            byte[] temp = new byte[2];
            temp[0] = key[5];
            temp[1] = key[4];

            BitVector32 bv = new BitVector32(BitConverter.ToUInt16(temp, 0));
            // Same layout as ToArray: sections of 3, 3, 2 and 8 bits from the lowest bit, so bits
            // 6–7 are the version and bits 8–15 the hash; the random bits are not read back.
            BitVector32.Section section1 = BitVector32.CreateSection(7);
            BitVector32.Section section2 = BitVector32.CreateSection(7, section1);
            BitVector32.Section section3 = BitVector32.CreateSection(3, section2);
            BitVector32.Section section4 = BitVector32.CreateSection(255, section3);
            _version = Convert.ToByte(bv[section3]);
            _hash = Convert.ToByte(bv[section4]);
        }

        #region Méthodes dédiées à la fonctionnalité qui consiste à mélanger les bits
        /// <summary>
        /// La méthode utilisée pour mélanger les bits
        /// </summary>
        /// <remarks></remarks>
        public static byte[] Shuffle(byte[] key, byte seed)
        {
            // Only the first four bytes change, so the hash bytes 4 and 5 pass through unshuffled
            // and Uncrypt can read the seed before unshuffling; the key needs at least 4 bytes.
            byte[] shadowKey = new byte[key.Length];
            Array.Copy(key, shadowKey, key.Length);
            // sélection de la série de décalage de bits en fonction de la 2eme série de bits du seed
            byte[] idx = _table[(seed / 64) % 4];

            // décalage des bits...
            shadowKey[0] = key[idx[0]];
            shadowKey[1] = key[idx[1]];
            shadowKey[2] = key[idx[2]];
            shadowKey[3] = key[idx[3]];

            // For seed 200, the row is 200 / 64 % 4 = 3 and the rotation is 200 / 8 % 32 = 25
            // bits, applied to the first four bytes read as one uint.
            byte[] tempSeedU = BitConverter.GetBytes(RotateLeft(BitConverter.ToUInt32(shadowKey, 0), (byte)((seed / 8) % 32)));

            Array.Copy(tempSeedU, shadowKey, 4);
            return shadowKey;
        }

        private static uint RotateLeft(uint original, byte bits)
        {
            // With a count of 0 the right shift is by 32, which C# masks to 0 for uint, so the
            // value comes back unchanged.
            return (original << bits) | (original >> (32 - bits));
        }

        private static uint RotateRight(uint original, byte bits)
        {
            return (original >> bits) | (original << (32 - bits));
        }

        /// <summary>
        /// La méthode utilisée pour démélanger les bits
        /// </summary>
        /// <remarks></remarks>
        public static byte[] Unshuffle(byte[] key, byte seed)
        {
            // Undoes Shuffle in reverse order: rotates the first four bytes right by the same
            // amount, then writes each byte back to the position the same row took it from.
            byte[] shadowKey = new byte[key.Length];
            Array.Copy(key, shadowKey, key.Length);

            byte[] seedKey = new byte[key.Length];
            Array.Copy(key, seedKey, key.Length);

            byte[] tempSeedU = BitConverter.GetBytes(RotateRight(BitConverter.ToUInt32(seedKey, 0), (byte)((seed / 8) % 32)));

            // sélection de la série de décalage de bits en fonction de la 2eme série de bits du seed
            byte[] idx = _table[(seed / 64) % 4];

            Array.Copy(tempSeedU, seedKey, 4);

            // démélange...
            shadowKey[idx[0]] = seedKey[0];
            shadowKey[idx[1]] = seedKey[1];
            shadowKey[idx[2]] = seedKey[2];
            shadowKey[idx[3]] = seedKey[3];

            return shadowKey;
        }
        #endregion

        protected override byte[] Crypt()
        {
            // C# evaluates ToArray() before reading _hash, so the seed is the hash just computed
            // for this id.
            return Lanlavik.Progiciel.Security.DataSecure.CryptDecrypt(Shuffle(ToArray(), _hash), _licenceIdKey);
        }

        protected override byte[] Uncrypt(byte[] key)
        {
            // Input is cut or zero-padded to 6 bytes; the hash in bytes 4 and 5 was never
            // shuffled, so it can be read from the decrypted bytes and used as the unshuffle seed.
            Array.Resize(ref key, 6);

            byte[] temp = Lanlavik.Progiciel.Security.DataSecure.CryptDecrypt(key, _licenceIdKey);
            Array.Resize(ref temp, 6);

            byte[] temp2 = new byte[2];
            temp2[0] = temp[5];
            temp2[1] = temp[4];

            BitVector32 bv = new BitVector32(BitConverter.ToUInt16(temp2, 0));
            BitVector32.Section section1 = BitVector32.CreateSection(7);
            BitVector32.Section section2 = BitVector32.CreateSection(7, section1);
            BitVector32.Section section3 = BitVector32.CreateSection(3, section2);
            BitVector32.Section section4 = BitVector32.CreateSection(255, section3);
            return Unshuffle(temp, Convert.ToByte(bv[section4]));
        }

        /// <summary>
        /// chiffre compris entre 0 et 255
        /// </summary>
        /// <remarks></remarks>
        private static byte ComputeLicenceIdHash(byte[] partialKey)
        {
            byte[] temp = new byte[4];
            // Only the 4 id bytes are hashed, so the hash depends on the id alone.
            Array.Copy(partialKey, 0, temp, 0, 4);

            PearsonHash hasher = new PearsonHash();
            return hasher.ComputeHash(temp, _licenceIdHashSeed);
        }

        protected override byte[] ToArray()
        {
            byte[] result = new byte[6];
            Array.ConstrainedCopy(BitConverter.GetBytes(_licenceId), 0, result, 0, 4);

            BitVector32 bits = new BitVector32(0);
            BitVector32.Section section1 = BitVector32.CreateSection(7);
            BitVector32.Section section2 = BitVector32.CreateSection(7, section1);
            BitVector32.Section section3 = BitVector32.CreateSection(3, section2);
            BitVector32.Section section4 = BitVector32.CreateSection(255, section3);

            bits[section3] = _version;
            // Seeded with the id, so the 3 random bits, and therefore the whole code, are the same
            // every time a given id is encoded.
            Random rand = new Random(_licenceId);
            bits[section2] = rand.Next(8);
            bits[section4] = ComputeLicenceIdHash(result);

            _hash = Convert.ToByte(bits[section4]);

            // Byte 0 of BitConverter's output goes to index 5 and byte 1 to index 4; FromArray and
            // Uncrypt undo this swap.
            Array.Copy(BitConverter.GetBytes(bits.Data), 0, result, 5, 1);
            Array.Copy(BitConverter.GetBytes(bits.Data), 1, result, 4, 1);

            return result;
        }

        public override byte[] Key()
        {
            byte[] result = BaseConverter.ToBase32Buffer(Crypt());
            Array.Resize(ref result, 9);
            return result;
        }

        public static string Encode(int licenceId)
        {
            return new LicenceId(licenceId).ToString();
        }

        public static int Decode(string encodedLicenceId)
        {
            LicenceId result;
            // Unlike Check, this method does not compare the stored hash itself.
            GetKey(out result, System.Text.Encoding.ASCII.GetBytes(encodedLicenceId));
            return result.Id;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool Check(string licenceId)
        {
            try
            {
                // Anything not exactly 9 characters fails before decoding; any exception during
                // decoding also yields false.
                if (String.IsNullOrEmpty(licenceId) || licenceId.Length != 9) 
                {
                    return false;
                }
                byte[] key = Encoding.ASCII.GetBytes(licenceId);
                LicenceId result;
                GetKey(out result, key);

                // A code is valid when its stored hash equals the Pearson hash recomputed from the
                // decoded id.
                return result._hash == ComputeLicenceIdHash(BitConverter.GetBytes(result._licenceId));
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

/*
 * Base for install and activation keys, and the shared encoding helpers they use. Key turns a key
 * into its transportable form by encrypting the subclass bytes, overwriting the last byte with a
 * Pearson hash checksum of the others and encoding the result in Base32. GetKey reverses the
 * decoding and decryption, while Check only recomputes the checksum byte. The static helpers pack
 * a version into three bytes and a date into two bytes as days from a fixed reference day. They
 * also split encoded keys into four-character groups for display and join those groups back.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Lanlavik;
using Lanlavik.IO;

namespace Lanlavik.Progiciel.Data.Licence.ActivationProcess
{
    /// <summary>
    /// Defines methods or class that must be implemented by all
    /// activation or install key used in the frameworks.
    /// </summary>
    public abstract class BaseKey
    {
        #region Private Fields

        /// <summary>
        /// Day zero for EncodeDate and DecodeDate. Changing it would shift every date stored in
        /// existing keys.
        /// </summary>
        static readonly DateTime refDate = new DateTime(2012, 1, 1);
        /// <summary>
        /// Used as the Pearson hash seed and also as the bit shift for the major part in the
        /// version encoding, so changing it breaks both formats.
        /// </summary>
        const int _hashControlSeed = 17;

        #endregion // Private Fields

        #region Abstract Methods

        /// <summary>
        /// Transforms the key as an array of bytes.
        /// </summary>
        protected abstract byte[] ToArray();

        /// <summary>
        /// Gets the value of the key from an array of bytes.
        /// </summary>
        protected abstract void FromArray(byte[] key);

        public BaseKey()
        {
        }

        #endregion // Abstract Methods

        #region Public Methods

        /// <summary>
        /// Gets an instance of BaseKey class from an array of bytes.
        /// </summary>
        /// <param name="key">Variable containing the instance of a BaseKey.</param>
        /// <param name="encodedKey">The array of bytes containing the encoded value of the key. 
        /// (Should be the result of a Key() method for example).</param>
        public static T GetKey<T>(out T key, byte[] encodedKey) where T : BaseKey, new()
        {
            // Requires a parameterless constructor so that the concrete key type can be created
            // before its fields are filled.
            key = Activator.CreateInstance<T>();

            // Undoes the Base32 encoding done by Key. Decryption follows, and FromArray then reads
            // the plain fields.
            var array = BaseConverter.FromBase32Buffer(encodedKey);

            // The checksum byte is not validated here. Call Check first if the input may be
            // mistyped.
            var array2 = key.Uncrypt(array);

            // This method is abstract, known by derived classes.
            key.FromArray(array2);

            return key;
        }

        /// <summary>
        /// Cryptes the array of bytes returned by the ToArray method.
        /// ToArray is called before Cryptedd.
        /// </summary>
        protected virtual byte[] Crypt()
        {
            return CryptKey.Crypt(ToArray());
        }

        /// <summary>
        /// Uncryptes the array of bytes given as parameter (key)
        /// </summary>
        /// <param name="key">The byte array</param>
        protected virtual byte[] Uncrypt(byte[] key)
        {
            return CryptKey.UnCrypt(key);
        }

        /// <summary>
        /// Compute the cryptedd key by calling the Crypt method, then split the array
        /// of bytes for the last byte. Then compute the Peanall hash of the remaining array
        /// to do the corresponds with the splitted one. This last byte is then
        /// writed as the hash key in the last index of the result. Finally encode
        /// the array with the Base32.
        /// <example>
        /// This example show how to calculate the Key value.
        /// <code>
        /// Method PrintKeyValues() could call methods like ActivationKey.Key() or
        /// InstallKey.Key().
        /// <![CDATA[
        /// showCurrentActivationInformations.Text =
        /// 	String.Format(
        ///		"Installed on the {0}. The activation key is :\n{1}" +
        ///		"\n{2}-{3}-{4}-{5}-{6}-{7}",
        ///		Data.ActivationDate.ToShortDateString(),
        ///		Data.ActivationKey,
        ///		system.Text.Encoding.ASCII.GetString(
        ///		Data.ActivationKey,  0,  4),
        ///		system.Text.Encoding.ASCII.GetString(
        ///		Data.ActivationKey,  4,  4),
        ///		system.Text.Encoding.ASCII.GetString(
        ///		Data.ActivationKey,  8,  4),
        ///		system.Text.Encoding.ASCII.GetString(
        ///		Data.ActivationKey, 12,  4),
        ///		system.Text.Encoding.ASCII.GetString(
        ///		Data.ActivationKey, 16,  4),
        ///		system.Text.Encoding.ASCII.GetString(
        ///		Data.ActivationKey, 20,  4));
        /// ]]>
        /// </code>
        /// </example>
        /// </summary>
        /// <returns>An array of bytes.</returns>
        public virtual byte[] Key()
        {
            byte[] key;
            byte[] arrayWithoutHash;
            byte hash;

            // The subclass serializes its fields through ToArray, and the result is encrypted
            // before the checksum is added.
            key = Crypt();

            // The checksum covers every byte except the last one.
            arrayWithoutHash = new byte[key.Length - 1];
            Array.Copy(key, arrayWithoutHash, key.Length - 1);
            hash = new PearsonHash().ComputeHash(arrayWithoutHash, _hashControlSeed);
            // The final byte of the encrypted array is replaced by the checksum, so Check can
            // validate a typed key without decrypting it.
            key[key.Length - 1] = hash;

            // Base32 turns the bytes into printable characters that ToStrings can later split into
            // groups of four.
            return BaseConverter.ToBase32Buffer(key);
        }

        /// <summary>
        /// Using the array given as parameter computes the Peanall hash to compare
        /// with the last byte of the array.
        /// </summary>
        /// <param name="key">The array of bytes.</param>
        /// <return>True - the last byte of the array is equal to the calculated hash.</return>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool Check(byte[] key)
        {
            byte[] calculatedKey;
            var isChecked = false;
            byte hash;
            byte[] restOfKey;
            byte calculatedHash;

            try
            {
                // Invalid Base32 or an empty array throws inside the try, and the catch turns that
                // into false.
                calculatedKey = BaseConverter.FromBase32Buffer(key);

                // The last decoded byte is the checksum written by Key, and it is compared with a
                // hash of all the bytes before it.
                hash = calculatedKey[calculatedKey.Length - 1];

                restOfKey = new byte[calculatedKey.Length - 1];
                Array.Copy(calculatedKey, 0, restOfKey, 0, calculatedKey.Length - 1);
                calculatedHash = new PearsonHash().ComputeHash(restOfKey, _hashControlSeed);

                isChecked = hash == calculatedHash;
            }
            catch (Exception)
            {
                // Any failure counts as an invalid key rather than an error.
                return false;
            }

            return isChecked;
        }
        #endregion // Public Methods

        #region Internal Static Methods

        /// <summary>
        /// Encodes the version stored on three bytes.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <return>The array of bytes containing the encoded version.</return>
        internal static byte[] EncodeVersion(Version version)
        {
            var data = new byte[3];
            // Build takes the low 10 bits, Minor the next 7 and Major the bits from 17 up. Only
            // the low three bytes are kept. For example, 1.2.3 gives (1<<17)+(2<<10)+3 = 133123.
            // Major must stay below 128, Minor below 128 and Build below 1024 for DecodeVersion to
            // return the same values.
            Array.Copy(
            	BitConverter.GetBytes((version.Major << _hashControlSeed) +
            	                           (version.Minor << 10) +
            	                           version.Build	), 0, data, 0, 3);
            return data;
        }

        /// <summary>
        /// Decodes a version stored in three bytes.
        /// </summary>
        /// <param name="data">The array of bytes containing the encoded version.</param>
        internal static Version DecodeVersion(byte[] data)
        {
            var temp = new byte[4];
            // The fourth byte stays zero, so the three stored bytes read back as the same positive
            // 24-bit integer.
            Array.Copy(data, 0, temp, 0, 3);

            int bits = BitConverter.ToInt32(temp, 0);

            // Reverses EncodeVersion. For 133123, major = 1, the rest is 2051, minor = 2051 >> 10
            // = 2 and build = 2051 - 2048 = 3.
            int major = bits >> _hashControlSeed;
            int rest = bits - (major << _hashControlSeed);
            int minor = rest >> 10;
            int build = rest - (minor << 10);

            return new Version(major, minor, build);
        }

        /// <summary>
        /// Encodes a date on two bytes.
        /// </summary>
        /// <param name="date">The date to encode.</param>
        internal static short EncodeDate(DateTime? date)
        {
            // Zero stands for no date, and DecodeDate maps zero back to null. The reference day
            // itself therefore also encodes to zero.
            if (date == null)
                return 0;

            TimeSpan timeSpan = date.Value.Subtract(refDate);
            // Fractional days are rounded by Convert.ToInt16. A date far enough from the reference
            // for the day count to exceed the Int16 range throws an OverflowException here.
            var bits = new System.Collections.BitArray(BitConverter.GetBytes(Convert.ToInt16(timeSpan.TotalDays)));
            bits.Length = 16;

            // Only the low 14 bits are allowed, so only 0 to 16383 days after the reference day
            // can be stored. Earlier dates are negative, have bit 15 set, and are rejected.
            if (bits[14] || bits[15])
                throw new OverflowException("Encodage de cette date impossible");

            // Both bits are already known to be clear at this point, so these calls leave the
            // value unchanged.
            bits.Set(14, false);
            bits.Set(15, false);

            var data = new byte[2];
            bits.CopyTo(data, 0);
            return BitConverter.ToInt16(data, 0);
        }

        /// <summary>
        /// Decodes a date.
        /// </summary>
        /// <param name="encodedDate">The encoded date</param>
        internal static DateTime? DecodeDate(short encodedDate)
        {
            // Zero is read as no date, matching EncodeDate's encoding of null.
            if (encodedDate == 0)
                return null;

            // From FXCop : 
            // Useless assigment : here, adding an useless variable only
            // to avoid a bug in FXCop, which don't understand this case
            // where there is no assigment.
            DateTime result = new DateTime();
            result = refDate;
            return result.Add(TimeSpan.FromDays(encodedDate));
        }

        /// <summary>
        /// Gets the encoded string from the given array of strings.
        /// </summary>
        /// <param name="parts">Array of strings</param>
        /// <return>The array of bytes containing all the given array of strings.</return>
        public static byte[] FromStrings(params string[] parts)
        {
            // Parts are converted to ASCII and appended in order. For example, "ABCD" and "EFGH"
            // give 8 bytes. With no parts the result is a single byte.
            var res = new byte[1];
            var i = 0;
            var j = 0;
            foreach (var part in parts)
            {
                var data = Encoding.ASCII.GetBytes(part);
                i = j;
                j += data.Length;
                // The array grows to the running total before each part is copied in at the
                // previous end.
                Array.Resize(ref res, j);
                Array.ConstrainedCopy(data, 0, res, i, data.Length);
            }
            return res;
        }

        /// <summary>
        /// Splits a binary byte array in a array of strings using the wanted length.
        /// </summary>
        /// <param name="binaryKey">The array of bytes.</param>
        /// <param name="partLength">The length of the split.
        /// If the length of binaryKey is not equal to 0 after the split, a final element is added in the array of strings.</param>
        public static String[] ToStrings(byte[] binaryKey, Int32 partLength)
        {
            // With a key length that is a multiple of partLength the count is exact. For example,
            // 24 bytes split by 4 gives 24/4 + 0 = 6 strings.
            var strings = new String[binaryKey.Length / partLength + binaryKey.Length % partLength];

            var j = 0;
            for (var i = 0; i < binaryKey.Length; i = i + partLength)
            {
                // Each element is exactly partLength ASCII characters taken from offset i.
                strings[j] = Encoding.ASCII.GetString(binaryKey, i, partLength);
                j++;
            }

            return strings;
        }

        /// <summary>
        /// Splits a binary byte array in a array of strings. The split made is by four (4).
        /// </summary>
        /// <param name="binaryKey">The array of bytes.</param>
        public static String[] ToStrings(byte[] binaryKey)
        {
            return ToStrings(binaryKey, 4);
        }

        /// <summary>
        /// Compares to byte arrays.
        /// </summary>
        /// <param name="array1">The first array to compare with the second one.</param>
        /// <param name="array2">The second array to compare with the first one.</param>
        public static bool CompareByteArrays(byte[] array1, byte[] array2)
        {
            // Both key checks in ActivationProcessCore compare activation key hashes through this
            // method.
            return FilesCompare.CompareByteArrays(array1, array2);
        }
        #endregion // Internal Static Methods
    }
}

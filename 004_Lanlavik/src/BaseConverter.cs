using System;
using System.IO;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik
{
    /// <summary>
    /// Basic convertion functionnalities : Base32, Hexa, ...
    /// </summary>
    public static class BaseConverter
    {
        private const int BITS_IN_BASE256 = 8;
        private const int BITS_IN_BASE32 = 5;
        private const string CHARACTERS = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";
        private const string UnvalidCharToBase = "Le caractère '{0}' ne fait pas parti de ceux définis dans la Base {1}.";
        private const string BASE256NAME = "256";
        private const string BASE32NAME = "32";

        #region Conversions

        /// <summary>
        /// Convert Stream to bytes array
        /// </summary>
        /// <param name="stream">Stream to convert</param>
        /// <returns>Array of bytes</returns>
        public static byte[] StreamToBytes(Stream stream)
        {
            byte[] tabBytes = new byte[stream.Length];

            // The stream is rewound first, so the whole stream is copied whatever its current
            // position. It must be seekable and its length must fit in an int.
            stream.Position = 0;
            // The result of a single Read is not checked. A stream that returns fewer bytes leaves
            // the rest of the array zero.
            stream.Read(tabBytes, 0, (int)stream.Length);

            return tabBytes;
        }

        /// <summary>
        /// Convert Hexa to Hexadecimal string
        /// </summary>
        /// <param name="valueHexa">Array of bytes</param>
        /// <returns>the string in ASCII base</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object,System.Object)")]
        public static string HexaToAscii(byte[] valueHexa)
        {
            // Each byte becomes two upper-case hex digits, high nibble first. { 0x1F, 0xA0 } gives
            // "1FA0".
            if (valueHexa == null || valueHexa.Length == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder(valueHexa.Length * 2);

            if (valueHexa.Length < 1)
                return sb.ToString();

            for (int i = 0; i < valueHexa.Length; i++)
            {
                int bt = valueHexa[i];
                sb.Append("0123456789ABCDEF"[bt >> 4]);
                sb.Append("0123456789ABCDEF"[bt & 0xF]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Convert and string in ASCII base to Hexa  (2 char to on byte)
        /// </summary>
        /// <param name="valueAscii">the string in ASCII base</param>
        /// <returns>Array of bytes</returns>
        public static byte[] AsciiToHexa(string valueAscii)
        {
            if (valueAscii == null || valueAscii.Length == 0)
                return null;

            string value = valueAscii.ToUpperInvariant();

            // An odd-length input drops its last character. "ABC" gives one byte, 0xAB.
            byte[] result = new byte[value.Length / 2];

            if (value.Length < 1)
                return result;

            for (int i = result.Length - 1; i >= 0; i--)
            {
                char lo = value[2 * i + 1];
                char hi = value[2 * i];

                int hiIndex = "0123456789ABCDEF".IndexOf(hi);
                int loIndex = "0123456789ABCDEF".IndexOf(lo);

                // A pair with a non-hex character leaves that byte at 0 instead of failing. "G1"
                // gives 0x00.
                if (hiIndex != -1 && loIndex != -1)
                    result[i] = (byte)((hiIndex << 4) | loIndex);
            }

            return result;
        }

        /// <summary>
        /// Convert a string to array of base32 bytes
        /// </summary>
        /// <param name="buffer">authentic string</param>
        /// <returns>string in base32</returns>
        public static byte[] ToBase32Buffer(byte[] buffer)
        {
            if (buffer == null)
                return null;

            if (buffer.Length == 0)
                return new byte[0];

            return ToBase32Buffer(new MemoryStream(buffer));
        }

        /// <summary>
        /// Convert a string to array of base32 bytes
        /// </summary>
        /// <param name="inputValue">authentic string</param>
        /// <returns>string in base32</returns>
        public static byte[] ToBase32Buffer(string inputValue)
        {
            if (0 >= inputValue.Length)
                return new byte[0];

            // Each char is truncated to its low byte, so text beyond Latin-1 loses information
            // before encoding.
            byte[] buffer = new byte[inputValue.Length];
            for (int i = 0; i < inputValue.Length; i++)
                buffer[i] = (byte)inputValue[i];

            return ToBase32Buffer(new MemoryStream(buffer));
        }

        /// <summary>
        /// Convert a stream to array of base32 bytes
        /// </summary>
        /// <param name="inputValue">authentic stream</param>
        /// <returns>string in base32</returns>
        public static byte[] ToBase32Buffer(Stream inputValue)
        {
            if (0 >= inputValue.Length)
                return new byte[0];

            // The cast holds because ToBase32Stream always returns a MemoryStream.
            return ((MemoryStream)ToBase32Stream(inputValue)).ToArray();
        }

        /// <summary>
        /// Convert a array of bytes to string in base32
        /// </summary>
        /// <param name="buffer">authentic array of bytes</param>
        /// <returns>string in base32</returns>
        public static string ToBase32String(byte[] buffer)
        {
            if (buffer == null)
                return null;

            if (buffer.Length == 0)
                return "";

            MemoryStream msOut = (MemoryStream)ToBase32Stream(new MemoryStream(buffer));

            return ASCIIEncoding.ASCII.GetString(msOut.ToArray());
        }

        /// <summary>
        /// Convert a string to string in base32
        /// </summary>
        /// <param name="inputValue">authentic string</param>
        /// <returns>string in base32</returns>
        public static string ToBase32String(string inputValue)
        {
            if (0 >= inputValue.Length)
                return "";

            byte[] buffer = new byte[inputValue.Length];
            for (int i = 0; i < inputValue.Length; i++)
                buffer[i] = (byte)inputValue[i];

            MemoryStream msOut = (MemoryStream)ToBase32Stream(new MemoryStream(buffer));

            return ASCIIEncoding.ASCII.GetString(msOut.ToArray());
        }

        /// <summary>
        /// Convert a stream to string in base32
        /// </summary>
        /// <param name="inputValue">authentic stream</param>
        /// <returns>string in base32</returns>
        public static string ToBase32String(Stream inputValue)
        {
            if (0 >= inputValue.Length)
                return "";

            byte[] buffer = ((MemoryStream)ToBase32Stream(inputValue)).ToArray();
            char[] chars = new char[buffer.Length];

            for (int i = 0; i < buffer.Length; i++)
                chars[i] = (char)buffer[i];

            return new string(chars);
        }

        /// <summary>
        /// Convert a array of bytes to stream in base32
        /// </summary>
        /// <param name="buffer">authentic array of bytes</param>
        /// <returns>stream in base32</returns>
        public static Stream ToBase32Stream(byte[] buffer)
        {
            if (buffer == null)
                return null;

            if (buffer.Length == 0)
                return new MemoryStream(0);

            return ToBase32Stream(new MemoryStream(buffer));
        }

        /// <summary>
        /// Convert a string to stream in base32
        /// </summary>
        /// <param name="inputValue">authentic string</param>
        /// <returns>stream in base32</returns>
        public static Stream ToBase32Stream(string inputValue)
        {
            if (0 >= inputValue.Length)
                return new MemoryStream(0);

            byte[] buffer = new byte[inputValue.Length];
            for (int i = 0; i < inputValue.Length; i++)
                buffer[i] = (byte)inputValue[i];

            return ToBase32Stream(new MemoryStream(buffer));
        }

        /// <summary>
        /// Convert a stream to stream in base32
        /// </summary>
        /// <param name="inputValue">authentic stream</param>
        /// <returns>stream in base32</returns>
        public static Stream ToBase32Stream(Stream inputValue)
        {
            MemoryStream msOut = new MemoryStream(0);

            if (0 >= inputValue.Length)
                return msOut;

            // bitCount is the number of bits of previousByte not yet emitted, always below 5
            // between iterations.
            long bitCount = 0;
            long byteCount = 0;
            byte previousByte = 0;

            // Encoding always starts from the beginning of the stream, so the input must be
            // seekable.
            inputValue.Position = 0;
            byte[] newByte = new byte[BITS_IN_BASE256 / 8];

            for (; byteCount < inputValue.Length; byteCount++)
            {
                if (1 == inputValue.Read(newByte, 0, 1))
                {
                    // first char :
                    byte b = (byte)(previousByte << (byte)(BITS_IN_BASE256 - bitCount));
                    b >>= 3;
                    b += (byte)(newByte[0] >> (byte)(BITS_IN_BASE256 - (BITS_IN_BASE32 - bitCount)));

                    msOut.WriteByte((byte)CHARACTERS[b]);

                    // For example, with bitCount 0, the byte 0xFF emits its top 5 bits and leaves
                    // 3. The next byte uses those 3 plus its own top 2, leaving 6, so a second
                    // symbol is emitted and 1 bit remains.
                    bitCount = BITS_IN_BASE256 - (BITS_IN_BASE32 - bitCount);
                    if (BITS_IN_BASE32 <= bitCount)
                    {
                        b = (byte)(newByte[0] << (BITS_IN_BASE256 - (int)bitCount));
                        b >>= 3;

                        msOut.WriteByte((byte)CHARACTERS[b]);

                        bitCount -= BITS_IN_BASE32;
                    }

                    previousByte = newByte[0];
                }
            }
            // in the case if we reach the end of inputValue :
            if (0 < bitCount)
            {
                // Any remaining bits are padded on the right with zeros into one last symbol. No
                // length marker is written, so 1 input byte becomes 2 symbols.
                byte b = (byte)(previousByte << (byte)(BITS_IN_BASE256 - bitCount));
                b >>= 3;

                msOut.WriteByte((byte)CHARACTERS[b]);
            }

            return msOut;
        }
        #endregion

        #region de Base32

        /// <summary>
        /// Convert base32 buffer to array of bytes
        /// </summary>
        /// <param name="buffer">base32 buffer</param>
        /// <returns>array of bytes</returns>
        public static byte[] FromBase32Buffer(byte[] buffer)
        {
            if (buffer == null)
                return null;

            if (buffer.Length == 0)
                return new byte[0];

            return FromBase32Buffer(new MemoryStream(buffer));
        }

        /// <summary>
        /// Convert base32 string to array of bytes
        /// </summary>
        /// <param name="inputValue">base32 string</param>
        /// <returns>array of bytes</returns>
        public static byte[] FromBase32Buffer(string inputValue)
        {
            if (0 >= inputValue.Length)
                return new byte[0];

            byte[] buffer = new byte[inputValue.Length];
            for (int i = 0; i < inputValue.Length; i++)
                buffer[i] = (byte)inputValue[i];

            return FromBase32Buffer(new MemoryStream(buffer));
        }

        /// <summary>
        /// Convert base32 buffer to array of bytes
        /// </summary>
        /// <param name="inputValue">base32 stream</param>
        /// <returns>array of bytes</returns>
        public static byte[] FromBase32Buffer(Stream inputValue)
        {
            if (0 >= inputValue.Length)
                return new byte[0];

            return ((MemoryStream)FromBase32Stream(inputValue)).ToArray();
        }

        /// <summary>
        /// Convert base32 array bytes to string with no conversion
        /// </summary>
        /// <param name="buffer">base32 array bytes</param>
        /// <returns>string</returns>
        public static string FromBase32String(byte[] buffer)
        {
            if (buffer == null)
                return null;

            if (buffer.Length == 0)
                return "";

            return FromBase32String(new MemoryStream(buffer));
        }

        /// <summary>
        /// Convert base32 string to string with no conversion
        /// </summary>
        /// <param name="inputValue">base32 string</param>
        /// <returns>string</returns>
        public static string FromBase32String(string inputValue)
        {
            if (0 >= inputValue.Length)
                return "";

            byte[] buffer = new byte[inputValue.Length];
            for (int i = 0; i < inputValue.Length; i++)
                buffer[i] = (byte)inputValue[i];

            return FromBase32String(new MemoryStream(buffer));
        }

        /// <summary>
        /// Convert base32 stream to string with no conversion
        /// </summary>
        /// <param name="inputValue">base32 stream</param>
        /// <returns>string</returns>
        public static string FromBase32String(Stream inputValue)
        {
            if (0 >= inputValue.Length)
                return "";

            byte[] buffer = ((MemoryStream)FromBase32Stream(inputValue)).ToArray();
            char[] chars = new char[buffer.Length];

            for (int i = 0; i < buffer.Length; i++)
                chars[i] = (char)buffer[i];

            return new string(chars);
        }

        /// <summary>
        /// Convert a array of bytes to stream in the pure base
        /// </summary>
        /// <param name="buffer">array of bytes</param>
        /// <returns>stream in the pure base</returns>
        public static Stream FromBase32Stream(byte[] buffer)
        {
            if (buffer == null)
                return null;

            if (buffer.Length == 0)
                return new MemoryStream(0);

            return FromBase32Stream(new MemoryStream(buffer));
        }

        /// <summary>
        /// Convert a string to stream in the pure base
        /// </summary>
        /// <param name="inputValue">string</param>
        /// <returns>stream in the pure base</returns>
        public static Stream FromBase32Stream(string inputValue)
        {
            if (0 >= inputValue.Length)
                return new MemoryStream(0);

            byte[] buffer = new byte[inputValue.Length];
            for (int i = 0; i < inputValue.Length; i++)
                buffer[i] = (byte)inputValue[i];

            return FromBase32Stream(new MemoryStream(buffer));
        }

        /// <summary>
        /// Convert a stream to stream in the pure base
        /// </summary>
        /// <param name="inputValue">stream</param>
        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object,System.Object)")]
        public static Stream FromBase32Stream(Stream inputValue)
        {
            MemoryStream msOut = new MemoryStream(0);

            if (0 >= inputValue.Length)
                return msOut;

            long bitCount = 0;
            long byteCount = 0;
            byte prevByte = 0;

            inputValue.Position = 0;
            byte[] newByte = new byte[1];
            int val = 0;

            for (; byteCount < inputValue.Length; byteCount++)
            {
                if (1 == inputValue.Read(newByte, 0, 1))
                {
                    // Digits '2' to '9' map to 0 to 7. Letters map from 8 upward, with the index
                    // lowered once after 'I' and again after 'O' because those letters are absent.
                    // For example, 'J' gives 17.
                    if (0x32 <= newByte[0] && 0x39 >= newByte[0])
                    {
                        val = newByte[0] - 0x30 - 2;
                    }
                    else if (0x41 <= newByte[0] && 0x5A >= newByte[0] && 0x49 != newByte[0] && 0x4F != newByte[0])
                    {
                        val = newByte[0] - 0x41 + 8;
                        if (0x49 < newByte[0])
                            val--;
                        if (0x4F < newByte[0])
                            val--;
                    }
                    else if (0x61 <= newByte[0] && 0x7A >= newByte[0] && 0x69 != newByte[0] && 0x6F != newByte[0])
                    {
                        val = newByte[0] - 0x61 + 8;
                        if (0x69 < newByte[0])
                            val--;
                        if (0x6F < newByte[0])
                            val--;
                    }
                    else
                    {
                        throw new Exception(String.Format(UnvalidCharToBase, (char)newByte[0], BASE32NAME));
                    }

                    // prevByte holds bitCount high bits already placed. With 3 or more, the 5-bit
                    // value completes the byte, and bitCount - 3 bits carry into the next byte.
                    if (3 <= bitCount)
                    {
                        byte b = (byte)((byte)(val & 0x1F) >> (byte)(bitCount - 3));
                        b = (byte)(prevByte | b);
                        msOut.WriteByte(b);

                        bitCount -= 3;
                        prevByte = (byte)((byte)(val & 0x1F) << (byte)(BITS_IN_BASE256 - bitCount));
                    }
                    else
                    {
                        // With fewer than 3 bits placed, the whole 5-bit value fits below the
                        // existing ones, so nothing is written yet.
                        prevByte = (byte)((byte)((byte)(val & 0x1F) << (byte)(BITS_IN_BASE256 - bitCount - BITS_IN_BASE32)) | prevByte);
                        bitCount += BITS_IN_BASE32;
                    }
                }
            }

            // in the case if we reach the end of inputValue (and the previous byte contain any significant bits) :
            if (0 < bitCount && 0 != prevByte)
            {
                msOut.WriteByte(prevByte);
            }

            return msOut;
        }
        #endregion
    }
}

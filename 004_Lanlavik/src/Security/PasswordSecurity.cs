/*
 * Turns a password into the Base64 of salt plus hash, made by PBKDF2 or by a single SHA-256, and
 * checks a password by re-encoding it with the same salt and comparing the two strings.
 * CheckPassword must be given the SaltType used to encode: a random salt is read back from the
 * first 16 decoded bytes, while the constant one is never read from the encoding.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Lanlavik.Security
{
    /// <summary>
    /// Encodes passwords with a salted hash and checks a password against an encoding. The result is the
    /// Base64 of the salt followed by the hash.
    /// </summary>
    public static class PasswordSecurity
    {
        /// <summary>
        /// Length in bytes of a random salt, and so of the prefix CheckPassword copies out of a
        /// decoded encoding.
        /// </summary>
        private const int SaltSize = 16;
        private const int Pbkdf2HashSize = 32;
        private const int Pbkdf2Iterations = 10000;

        /// <summary>
        /// Salt of <see cref="SaltType.Constant"/>.
        /// </summary>
        private static readonly byte[] ConstantSalt = Encoding.UTF8.GetBytes("Lanlavik.Security");

        public static string EncodePassword(EncodePasswordType encodeType, string password, SaltType saltType)
        {
            // A random salt makes equal passwords encode differently; with the 17-byte constant
            // salt, the same password always gives the same text.
            byte[] salt = saltType == SaltType.Constant ? ConstantSalt : CreateRandomSalt();
            return Encode(encodeType, password, salt);
        }

        /// <summary>
        /// True when the password encodes, with the salt stored in the encoding, to that encoding.
        /// </summary>
        public static bool CheckPassword(EncodePasswordType encodeType, string password, string encodedPassword, SaltType saltType)
        {
            // A null password or an empty encoding is a mismatch, not an error.
            if (password == null || string.IsNullOrEmpty(encodedPassword))
            {
                return false;
            }
            byte[] salt;
            if (saltType == SaltType.Constant)
            {
                salt = ConstantSalt;
            }
            else
            {
                byte[] encoded;
                try
                {
                    encoded = Convert.FromBase64String(encodedPassword);
                }
                catch (FormatException)
                {
                    return false;
                }
                // An encoding of 16 bytes or fewer holds no hash after its salt, so it is
                // rejected.
                if (encoded.Length <= SaltSize)
                {
                    return false;
                }
                salt = new byte[SaltSize];
                Buffer.BlockCopy(encoded, 0, salt, 0, SaltSize);
            }
            return string.Equals(Encode(encodeType, password, salt), encodedPassword, StringComparison.Ordinal);
        }

        private static byte[] CreateRandomSalt()
        {
            byte[] salt = new byte[SaltSize];
            using (var random = new RNGCryptoServiceProvider())
            {
                random.GetBytes(salt);
            }
            return salt;
        }

        private static string Encode(EncodePasswordType encodeType, string password, byte[] salt)
        {
            // A null password is hashed as the empty string.
            byte[] passwordBytes = Encoding.UTF8.GetBytes(password ?? string.Empty);
            byte[] hash;
            if (encodeType == EncodePasswordType.PBKDF2)
            {
                // This constructor derives with HMAC-SHA1 over 10000 rounds, and 32 bytes are
                // taken.
                using (var pbkdf2 = new Rfc2898DeriveBytes(passwordBytes, salt, Pbkdf2Iterations))
                {
                    hash = pbkdf2.GetBytes(Pbkdf2HashSize);
                }
            }
            else
            {
                byte[] saltedPassword = new byte[salt.Length + passwordBytes.Length];
                Buffer.BlockCopy(salt, 0, saltedPassword, 0, salt.Length);
                Buffer.BlockCopy(passwordBytes, 0, saltedPassword, salt.Length, passwordBytes.Length);
                using (var sha = SHA256.Create())
                {
                    hash = sha.ComputeHash(saltedPassword);
                }
            }
            // For example, a random 16-byte salt plus a 32-byte hash is 48 bytes, or 64 Base64
            // characters; with the 17-byte constant salt it is 49 bytes, or 68 characters.
            byte[] result = new byte[salt.Length + hash.Length];
            Buffer.BlockCopy(salt, 0, result, 0, salt.Length);
            Buffer.BlockCopy(hash, 0, result, salt.Length, hash.Length);
            return Convert.ToBase64String(result);
        }
    }
}

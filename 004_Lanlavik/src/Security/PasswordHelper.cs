/*
 * Fixes the hashing choices for passwords. CryptPassword uses PBKDF2 with a constant salt, while
 * EncodePassword and CheckPassword both pass SHA256 with a random salt, so a value encoded by one
 * is checked with the same settings by the other.
 */
using System;

namespace Lanlavik.Security
{
    public static class PasswordHelper
    {
        public static string CryptPassword(string password)
        {
            // Null is hashed as the empty string; the other two methods pass their inputs on
            // unchanged.
            if (password == null) password = string.Empty;

            return PasswordSecurity.EncodePassword(EncodePasswordType.PBKDF2, password, SaltType.Constant);
        }

        public static string EncodePassword(string cryptedPassword)
        {
            return PasswordSecurity.EncodePassword(EncodePasswordType.SHA256, cryptedPassword, SaltType.Random);
        }

        public static bool CheckPassword(string cryptedPassword, string encodedPassword)
        {
            return PasswordSecurity.CheckPassword(EncodePasswordType.SHA256, cryptedPassword,encodedPassword, SaltType.Random);
        }
    }
}

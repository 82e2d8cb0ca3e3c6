using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Lanlavik.Security
{
    /// <summary>
    /// Conversions between strings and SecureString.
    /// </summary>
    public static class SecureStringHelper
    {
        /// <summary>
        /// Copies a string into a read-only SecureString (null gives null).
        /// </summary>
        public static SecureString ConvertToSecureString(string value)
        {
            if (value == null)
                return null;
            var secure = new SecureString();
            foreach (char c in value)
                secure.AppendChar(c);
            secure.MakeReadOnly();
            return secure;
        }

        /// <summary>
        /// Plain text of a SecureString (null gives an empty string).
        /// </summary>
        public static string ConvertToString(this SecureString value)
        {
            if (value == null)
                return string.Empty;
            IntPtr pointer = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return Marshal.PtrToStringUni(pointer);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }
    }
}

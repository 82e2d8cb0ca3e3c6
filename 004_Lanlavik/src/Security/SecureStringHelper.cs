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
    }
}

using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Lanlavik.Security
{
    /// <summary>
    /// Conversions de SecureString.
    /// </summary>
    public static class SecureStringHelper
    {
        /// <summary>
        /// Texte en clair d'une chaîne sécurisée (null donne une chaîne vide).
        /// </summary>
        public static string ConvertToString(this SecureString value)
        {
            if (value == null)
            {
                return string.Empty;
            }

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

        /// <summary>
        /// Copie un texte dans une chaîne sécurisée en lecture seule (null donne null).
        /// </summary>
        public static SecureString ConvertToSecureString(string value)
        {
            if (value == null)
            {
                return null;
            }

            var secure = new SecureString();
            foreach (char c in value)
            {
                secure.AppendChar(c);
            }
            secure.MakeReadOnly();
            return secure;
        }
    }
}

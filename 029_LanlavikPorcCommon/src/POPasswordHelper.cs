using System;
using System.Text;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Mot de passe transmis par le mobile : il n'est pas envoyé en clair mais en Base64 (UTF-8).
    /// </summary>
    public static class POPasswordHelper
    {
        /// <summary>
        /// Rend le mot de passe en clair à partir de sa forme transmise (Base64 du texte UTF-8).
        /// </summary>
        public static string DecodePassword(string encodedPassword)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(encodedPassword));
        }
    }
}

/*
 * Issues and reads back JSON web tokens by delegating to JsonWebTokenManager: a domain user
 * becomes claims and then a token, and a token string becomes a ClaimsPrincipal.
 */
using System;
using System.Configuration;
using System.Security.Claims;
using System.Security.Cryptography;
using Lanlavik.IdentityModel;
using Lanlavik.Progiciel.ServiceModel.IdentityModel;

namespace Lanlavik.Progiciel.IdentityModel
{
    internal class JwtManager
    {
        /// <summary>
        /// Token signing key (base64): the application's JwtSecret setting, else a random key drawn when the process starts.
        /// </summary>
        public static readonly string Secret = ConfigurationManager.AppSettings["JwtSecret"] ?? NewSecret();

        /// <summary>
        /// Fills 32 bytes from a cryptographic generator and base64-encodes them into a
        /// 44-character string, so a new value appears on each process start.
        /// </summary>
        private static string NewSecret()
        {
            byte[] key = new byte[32];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(key);
            }
            return Convert.ToBase64String(key);
        }

        /// <summary>
        /// Claims come from JsonWebTokenUserHelper, and the lifetime defaults to 20 minutes.
        /// </summary>
        public static string GenerateToken(Lanlavik.Progiciel.Data.Domain.User user, int expireMinutes = 20)
        {
            return JsonWebTokenManager.GenerateToken(JsonWebTokenUserHelper.BuildClaims(user), expireMinutes);
        }

        public static ClaimsPrincipal GetPrincipal(string token)
        {
            return JsonWebTokenManager.GetPrincipal(token);
        }
    }
}

/*
 * Thin facade over JsonWebTokenManager for application users. GenerateToken turns the user into
 * claims with JsonWebTokenUserHelper and requests a token valid for 20 minutes unless another
 * value is passed. GetPrincipal passes the token straight through.
 */
using System.Security.Claims;
using Lanlavik.IdentityModel;
using Lanlavik.Progiciel.ServiceModel.IdentityModel;

namespace Lanlavik.Progiciel.IdentityModel
{
    internal class JwtManager
    {
        public const string Secret = "SecretKeyPlaceholderSecretKey000";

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

/*
 * Issues and reads back HMAC-SHA256 signed JWTs for the services, both sides deriving the
 * symmetric key by base64-decoding the same shared secret, so a token only validates while that
 * secret is unchanged. GenerateToken wraps the claims in an identity, stamps issue, not-before and
 * expiry times from one UTC clock reading, and serializes the token; GetPrincipal parses the
 * string, checks the signature and expiry with the decoded key, and returns the claims or null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IdentityModel.Tokens.Jwt;
using Microsoft.IdentityModel.Tokens;
using System.Security.Claims;

namespace Lanlavik.IdentityModel
{
    /// <summary>
    /// Jetons JWT des services : signés (HMAC-SHA256) avec la clé de <see cref="Lanlavik.Progiciel.IdentityModel.JwtManager.Secret"/>,
    /// relus et vérifiés par <see cref="GetPrincipal"/>.
    /// </summary>
    public static class JsonWebTokenManager
    {
        /// <summary>
        /// Jeton signé portant les revendications données, valable <paramref name="expireMinutes"/> minutes.
        /// </summary>
        public static string GenerateToken(IEnumerable<Claim> claims, int expireMinutes)
        {
            // A secret that is not valid base64 throws here to the caller, whereas in GetPrincipal
            // the same failure yields null.
            var symmetricKey = Convert.FromBase64String(Lanlavik.Progiciel.IdentityModel.JwtManager.Secret);

            var signingCredentials = new SigningCredentials(
                new SymmetricSecurityKey(symmetricKey),
                "http://www.w3.org/2001/04/xmldsig-more#hmac-sha256",
                "http://www.w3.org/2001/04/xmlenc#sha256");

            var claimsIdentity = new ClaimsIdentity(claims, "Custom");

            // One clock reading keeps IssuedAt and NotBefore equal; for example, expireMinutes 30
            // read at 10:00 UTC gives a token valid until 10:30.
            var now = DateTime.UtcNow;
            SecurityTokenDescriptor tokenDescriptor = new SecurityTokenDescriptor
            {
                Audience = "http://my.website.com",
                Issuer = "http://my.tokenissuer.com",
                Subject = claimsIdentity,
                SigningCredentials = signingCredentials,
                IssuedAt = now,
                NotBefore = now,
                Expires = now.AddMinutes(Convert.ToInt32(expireMinutes)),
            };

            var tokenHandler = new JwtSecurityTokenHandler();
            var token = tokenHandler.CreateToken(tokenDescriptor);
            return tokenHandler.WriteToken(token);
        }

        /// <summary>
        /// Revendications d'un jeton dont la signature et la date sont valides, sinon null.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static ClaimsPrincipal GetPrincipal(string token)
        {
            try
            {
                var tokenHandler = new JwtSecurityTokenHandler();
                // ReadToken throws on malformed text, which the catch below handles, while a token
                // of another kind becomes null through the as-cast.
                var jwtToken = tokenHandler.ReadToken(token) as JwtSecurityToken;

                if (jwtToken == null)
                    return null;

                var symmetricKey = Convert.FromBase64String(Lanlavik.Progiciel.IdentityModel.JwtManager.Secret);

                var validationParameters = new TokenValidationParameters()
                {
                    RequireExpirationTime = true,
                    ValidateIssuer = false,
                    ValidateAudience = false,
                    IssuerSigningKey = new SymmetricSecurityKey(symmetricKey)
                };

                SecurityToken securityToken;
                // ValidateToken throws on a wrong signature or on a missing or past expiry, and
                // the catch turns that into null.
                var principal = tokenHandler.ValidateToken(token, validationParameters, out securityToken);

                return principal;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

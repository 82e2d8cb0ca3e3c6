using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IdentityModel.Tokens.Jwt;
using Microsoft.IdentityModel.Tokens;
using System.Security.Claims;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.IdentityModel
{
    internal class JwtManager
    {
        public const string Secret = "SecretKeyPlaceholderSecretKey000";

        public static string GenerateToken(Lanlavik.Progiciel.Data.Domain.User user, int expireMinutes = 20)
        {
            var symmetricKey = Convert.FromBase64String(Secret);

            var signingCredentials = new SigningCredentials(
                new SymmetricSecurityKey(symmetricKey),
                "http://www.w3.org/2001/04/xmldsig-more#hmac-sha256",
                "http://www.w3.org/2001/04/xmlenc#sha256");


            var claims = new System.Collections.Generic.List<Claim>()
                {
                    new Claim("IsRoot", user.IsRoot.ToString()),
                };
            if (user.ClientId != null)
            {
                claims.Add(new Claim("ClientId", user.ClientId));
            }
            if (user.Email != null)
            {
                claims.Add(new Claim("Email", user.Email));
            }
            if (user.FirstName != null)
            {
                claims.Add(new Claim("FirstName", user.FirstName));
            }
            if (user.LastName != null)
            {
                claims.Add(new Claim("LastName", user.LastName));
            }
            if (user.Login != null)
            {
                claims.Add(new Claim("Login", user.Login));
            }
            if (user.Domain != null)
            {
                if (user.Domain.Name != null)
                {
                    claims.Add(new Claim("DomainName", user.Domain.Name));
                }
                claims.Add(new Claim("DomainId", user.Domain.Id.ToString(CultureInfo.InvariantCulture)));
            }
            claims.Add(new Claim("Id", user.Id.ToString()));
            var claimsIdentity = new ClaimsIdentity(claims, "Custom");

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

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static ClaimsPrincipal GetPrincipal(string token)
        {
            try
            {
                var tokenHandler = new JwtSecurityTokenHandler();
                var jwtToken = tokenHandler.ReadToken(token) as JwtSecurityToken;

                if (jwtToken == null)
                    return null;

                var symmetricKey = Convert.FromBase64String(Secret);

                var validationParameters = new TokenValidationParameters()
                {
                    RequireExpirationTime = true,
                    ValidateIssuer = false,
                    ValidateAudience = false,
                    IssuerSigningKey = new SymmetricSecurityKey(symmetricKey)
                };

                SecurityToken securityToken;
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

/*
 * Builds the claims describing a user in a JWT: IsRoot first, then ClientId, Email, FirstName,
 * LastName and Login each only when non-null, then the domain's name and id, and Id last.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Security.Claims;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.ServiceModel.IdentityModel
{
    /// <summary>
    /// Revendications d'un jeton JWT qui décrivent l'utilisateur authentifié.
    /// </summary>
    public static class JsonWebTokenUserHelper
    {
        /// <summary>
        /// Revendications de l'utilisateur : IsRoot, Id, et ses ClientId, Email, FirstName, LastName, Login, DomainName, DomainId renseignés.
        /// </summary>
        public static IEnumerable<Claim> BuildClaims(User user)
        {
            // IsRoot is always added as the bool's text ("True" or "False"), so a user with every
            // optional field null still yields just IsRoot and Id.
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
            // Without a domain, neither DomainName nor DomainId is emitted; a domain with a null
            // name still gives DomainId.
            if (user.Domain != null)
            {
                if (user.Domain.Name != null)
                {
                    claims.Add(new Claim("DomainName", user.Domain.Name));
                }
                // Invariant culture keeps the number's text the same whatever the server's
                // culture.
                claims.Add(new Claim("DomainId", user.Domain.Id.ToString(CultureInfo.InvariantCulture)));
            }
            // Id is added unconditionally, after every other claim.
            claims.Add(new Claim("Id", user.Id.ToString()));
            return claims;
        }
    }
}

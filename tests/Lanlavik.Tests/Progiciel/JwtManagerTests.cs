/*
 * Checks that a token JwtManager generates for a user is read back by GetPrincipal with the user's
 * login, domain id and id as claims, and that GetPrincipal returns null for three bad tokens. Each
 * bad token starts from a good one: its payload segment rewritten without a new signature, a
 * three-part dotted string that is no token at all, or its signature recomputed with HMAC-SHA256
 * under another key. Pad turns a base64url segment back into padded standard base64 so that the
 * payload can be decoded.
 */
using System;
using System.Security.Claims;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.IdentityModel;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// The token JwtManager issues for a user, read back.
    /// </summary>
    public class JwtManagerTests
    {
        private static User User()
        {
            return new User { Id = Guid.NewGuid(), Login = "jdupont", FirstName = "Jean", LastName = "Dupont", ClientId = "C1", Domain = new DomainDescription(7) { Name = "Ferme" } };
        }

        [Fact]
        public void TokenCarriesTheUserClaims()
        {
            User user = User();

            ClaimsPrincipal principal = JwtManager.GetPrincipal(JwtManager.GenerateToken(user));

            Assert.NotNull(principal);
            Assert.Equal("jdupont", principal.FindFirst("Login").Value);
            Assert.Equal("7", principal.FindFirst("DomainId").Value);
            Assert.Equal(user.Id.ToString(), principal.FindFirst("Id").Value);
            // The user is built with no email, so no Email claim is expected.
            Assert.Null(principal.FindFirst("Email"));
        }

        [Theory]
        [InlineData("tampered")]
        [InlineData("garbage")]
        [InlineData("resigned")]
        public void InvalidTokenGivesNoPrincipal(string kind)
        {
            string token = JwtManager.GenerateToken(User());
            if (kind == "tampered")
            {
                string[] parts = token.Split('.');
                // parts[1] is the payload segment; it is base64url without padding, so Pad is
                // needed before Convert.FromBase64String accepts it.
                string payload = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(Pad(parts[1])));
                // The changed payload is encoded back to base64url (padding trimmed, '+' to '-',
                // '/' to '_'), while parts[2] keeps the signature of the unchanged payload.
                parts[1] = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(payload.Replace("jdupont", "admin000"))).TrimEnd('=').Replace('+', '-').Replace('/', '_');
                token = string.Join(".", parts);
            }
            else if (kind == "garbage")
            {
                token = "not.a.token";
            }
            else if (kind == "resigned")
            {
                // The same claims signed with the key that was once written in the source.
                string[] parts = token.Split('.');
                using (var hmac = new System.Security.Cryptography.HMACSHA256(Convert.FromBase64String("SecretKeyPlaceholderSecretKey000")))
                {
                    // The signature is computed over the header and payload joined by a dot, and
                    // only parts[2] is replaced, so the claims themselves are untouched.
                    parts[2] = Convert.ToBase64String(hmac.ComputeHash(System.Text.Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]))).TrimEnd('=').Replace('+', '-').Replace('/', '_');
                }
                token = string.Join(".", parts);
            }

            Assert.Null(JwtManager.GetPrincipal(token));
        }

        private static string Pad(string base64Url)
        {
            string s = base64Url.Replace('-', '+').Replace('_', '/');
            // A 22-character segment gives 22 % 4 = 2 and (4 - 2) % 4 = 2, so two '=' are added; a
            // length already a multiple of 4 gets (4 - 0) % 4 = 0 and stays as it is.
            return s.PadRight(s.Length + (4 - s.Length % 4) % 4, '=');
        }
    }
}

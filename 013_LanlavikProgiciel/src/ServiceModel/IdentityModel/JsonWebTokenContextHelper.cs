using System.Collections.Generic;
using System.Security.Claims;
using Lanlavik.Progiciel.ServiceModel.Description;

namespace Lanlavik.Progiciel.ServiceModel.IdentityModel
{
    /// <summary>
    /// Revendications d'un jeton JWT qui décrivent le contexte d'appel (domaine, base, application).
    /// </summary>
    public static class JsonWebTokenContextHelper
    {
        /// <summary>
        /// Revendications du contexte, sous les noms du contexte : DataSetLabel et Radical quand ils sont renseignés
        /// (le domaine et le client sont ceux de l'utilisateur). Aucune hors appel.
        /// </summary>
        public static IEnumerable<Claim> BuildClaims(ServiceContext context)
        {
            var claims = new List<Claim>();
            if (context == null)
            {
                return claims;
            }
            if (context.DataSetLabel != null)
            {
                claims.Add(new Claim(ContextNames.DataSetLabel, context.DataSetLabel));
            }
            if (context.RadicalApplication != null)
            {
                claims.Add(new Claim(ContextNames.RadicalApplication, context.RadicalApplication));
            }
            return claims;
        }
    }
}

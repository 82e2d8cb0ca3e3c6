using Lanlavik.Data;
using Lanlavik.Data.Internal;

namespace Lanlavik.Resources.Business.Violations
{
    /// <summary>
    /// Niveau et ressources des violations d'authentification (mot de passe erroné, utilisateur inconnu...) :
    /// des erreurs, dont les messages sont ceux du framework.
    /// </summary>
    public static class Authentication
    {
        /// <summary>
        /// Niveau des violations d'authentification.
        /// </summary>
        public static BusinessViolationLevel Level
        {
            get { return BusinessViolationLevel.Error; }
        }

        /// <summary>
        /// Ressources des messages des violations d'authentification.
        /// </summary>
        public static ResourceTypes ResourceType
        {
            get { return ResourceTypes.Framework; }
        }
    }
}

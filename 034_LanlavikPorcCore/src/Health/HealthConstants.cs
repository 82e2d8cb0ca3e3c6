namespace Lanlavik.Porc.Core.Health
{
    /// <summary>
    /// Constantes du domaine sanitaire.
    /// </summary>
    public static class HealthConstants
    {
        /// <summary>
        /// Espace de noms des contrats de données des entités sanitaires.
        /// </summary>
        public const string NAMESPACE_ENTITIES = "http://schemas.lanlavik.fr/Porc/Core/Health/Entities";
    }
}

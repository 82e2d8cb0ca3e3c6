namespace Lanlavik.Porc.Core.Breeding.Inputs
{
    /// <summary>
    /// Définitions des services web des saisies de reproduction.
    /// </summary>
    public static class WSDefinitions
    {
        /// <summary>
        /// Définitions des contrats.
        /// </summary>
        public static class Contract
        {
            /// <summary>
            /// Espace de noms des contrats de données des saisies.
            /// </summary>
            public const string NameSpace = "http://schemas.lanlavik.fr/Porc/Core/Breeding/Inputs";
        }
    }
}

namespace Lanlavik.ServiceModel.Configuration
{
    /// <summary>
    /// Option de valeur de sécurité : Non renseignée / Activée / Désactivée
    /// </summary>
    internal enum SecurityModeValue
    {
        /// <summary>
        /// Valeur non spécifiée.
        /// C'est dans ce cas que le SecurityMode sera positionné suivant le binding.
        /// </summary>
        Default,
        /// <summary>
        /// Valeur forcée : la sécurité est activée
        /// </summary>
        On,
        /// <summary>
        /// Valeur forcée : la sécurité est désactivée
        /// </summary>
        Off,
    }
}

namespace Lanlavik.Progiciel.Deployment.Patch
{
    /// <summary>
    /// Ce qu'exige la lecture d'un attribut de manifeste (SerializeHelper.GetAttributeValue).
    /// </summary>
    public enum AttributeRequirement
    {
        /// <summary>
        /// L'attribut doit être présent et avoir une valeur.
        /// </summary>
        ValueRequired,

        /// <summary>
        /// L'attribut doit être présent, sa valeur peut être vide.
        /// </summary>
        ValueCanBeEmpty,

        /// <summary>
        /// L'attribut peut manquer : sa valeur est alors la valeur par défaut du type.
        /// </summary>
        AttributeCanBeIgnored,

        /// <summary>
        /// The updater's name for <see cref="ValueRequired"/>.
        /// </summary>
        Required = ValueRequired,

        /// <summary>
        /// The deployment client's name for <see cref="ValueRequired"/>.
        /// </summary>
        Mandatory = ValueRequired
    }
}

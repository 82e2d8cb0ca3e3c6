namespace Lanlavik.Deployment
{
    /// <summary>
    /// Manière dont l'application s'identifie auprès des services de mise à jour et de messages.
    /// </summary>
    public enum IdentificationKind
    {
        /// <summary>
        /// Par le code de l'application.
        /// </summary>
        Code = 0,

        /// <summary>
        /// Par le poste.
        /// </summary>
        Device = 1
    }
}

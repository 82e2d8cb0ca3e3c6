namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Manière dont l'application s'identifie auprès des services en ligne (messages du tableau de bord),
    /// telle que le service de messages la lit (RequestFrameworkInfosV1.IdentificationKind).
    /// </summary>
    public static class SaasIdentificationKind
    {
        /// <summary>
        /// Par le nom de l'application, envoyé en texte (le service vérifie alors le client par
        /// VerifyUserProtection2013).
        /// </summary>
        public const int App = 1;
    }
}

namespace Lanlavik.Security.Cryptography
{
    using System;
    using System.Security;

    /// <summary>
    /// Contexte de génération d'un certificat auto-signé : sujet, période de validité et mot de passe du PFX produit.
    /// </summary>
    public class CertificateGeneratorContext
    {
        /// <summary>
        /// Obtient ou définit le nom distinctif du sujet (et de l'émetteur), par exemple "CN=Poste".
        /// </summary>
        public string SubjectName { get; set; }

        /// <summary>
        /// Obtient ou définit le début de validité.
        /// </summary>
        public DateTime NotBefore { get; set; }

        /// <summary>
        /// Obtient ou définit la fin de validité.
        /// </summary>
        public DateTime NotAfter { get; set; }

        /// <summary>
        /// Obtient ou définit le mot de passe qui protège le PFX généré.
        /// </summary>
        public SecureString Password { get; set; }
    }
}

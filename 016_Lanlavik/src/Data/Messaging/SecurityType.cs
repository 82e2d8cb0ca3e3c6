namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Sécurité de la connexion SMTP : aucune, TLS dès la connexion, ou STARTTLS sur une connexion en clair.
    /// </summary>
    public enum SecurityType
    {
        ClassicSmtp,
        SecureSmtp,
        SecureStarttls,
        None = ClassicSmtp,
        Ssl = SecureSmtp,
        Tls = SecureStarttls,
    }
}

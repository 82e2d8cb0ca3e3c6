namespace Lanlavik.Security.Cryptography
{
    /// <summary>
    /// Origine d'un certificat : magasin de l'OS, fichier sur disque, ou créé en mémoire.
    /// </summary>
    public enum CertificateTypeStore
    {
        OS,
        HardDrive,
        Creating
    }
}

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Licence du fournisseur d'un client.
    /// </summary>
    public class ProviderInstalledLicence : InstalledLicenceBase
    {
    }
}

using System;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Evénement à utiliser pour savoir si
    /// l'utilisateur authentifié peut gérer les informations remontées
    /// par les vérification de licence.
    /// </summary>
    public class UserCanHandleLicenceWarningEventArgs:EventArgs
    {
        /// <summary>
        /// Utilisateur authentifié
        /// </summary>
        public Domain.User AuthenticatedUser { get; set; }

        /// <summary>
        /// Licence fournie par le client
        /// </summary>
        public InstalledLicence Licence { get; set; }

        /// <summary>
        /// A initialiser pour savoir si l'utilisateur authentifié peut gérer les
        /// informations remontées par les vérification de licence.
        /// </summary>
        public bool UserCanHandleLicenceWarnings { get; set; }
    }
}

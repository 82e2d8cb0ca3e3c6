/*
 * Static settings for licence help and expiry dialogs: the online licence help URL, and the
 * caption and URL of the link shown in expiry dialogs. Only the caption has a default, which is
 * read from framework resources on first access.
 */
using System;

using Lanlavik;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Initialisation des paramètres généraux du process d'enrollment
    /// </summary>
    public static class LicenceConfiguration
    {
        /// <summary>
        /// Url d'accès au fichier d'aide en ligne sur  la licence
        /// </summary>
        public static Uri OnlineLicenceHelpUrl { get; set; }

        private static string _versionExpiredDialogLinkCaption;
        /// <summary>
        /// Libellé du lien "Pour plus d'informations, consultez la page de support de votre
        /// logiciel" qui est affiché dans les fenêtres de dialogue d'expiration de
        /// licence.
        /// Par défaut, chaîne #Licence/Licence/DefaultVersionExpiredDialogLinkCaption#,
        /// modifiable par l'application
        /// </summary>
        public static string VersionExpiredDialogLinkCaption
        {
            get
            {
                // Null means not set: the default is loaded lazily, and assigning null through the
                // setter makes the next read reload the resource string.
                if (_versionExpiredDialogLinkCaption == null)
                {
                    _versionExpiredDialogLinkCaption = FrameworkResources.Instance.GetString("Licence.Licence.DefaultVersionExpiredDialogLinkCaption");
                }
                return _versionExpiredDialogLinkCaption;
            }
            set { _versionExpiredDialogLinkCaption = value; }
        }

        /// <summary>
        /// Url du lien "Pour plus d'informations, consultez la page de support de votre
        /// logiciel" qui est affiché dans les fenêtres de dialogue d'expiration de
        /// licence
        /// </summary>
        public static Uri VersionExpiredDialogLinkUrl { get; set; }
    }
}

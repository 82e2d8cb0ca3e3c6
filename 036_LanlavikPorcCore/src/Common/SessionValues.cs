using Lanlavik.Progiciel.ServiceModel;
using System;

namespace Lanlavik.Porc.Core.Common
{
    public static class SessionValues
    {
        /// <summary>
        /// (F_DEV14163) Indique si la licence du client est une licence EXPORT (à partir du pays importateur : US, CA,...)
        /// </summary>
        public static Boolean IsExportLicense
        {
            // Any country code other than "FR", compared ignoring case, counts as export; a null
            // Country throws instead of returning false.
            get { return ( ServiceContext.Current.InstalledLicence.Country.Equals("FR", StringComparison.OrdinalIgnoreCase) == false ); }
        }
    }
}

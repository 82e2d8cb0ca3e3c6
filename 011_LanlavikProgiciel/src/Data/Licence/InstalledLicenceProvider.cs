 /*
  * Fetches a client's installed licence through a caller-supplied delegate. When that licence
  * names a different provider client, it fetches the provider's licence the same way and attaches
  * it. Each fetch yields a stream, a GUID timestamp decoded into the last-use date, an updated
  * flag, used volumes and a BusinessResult that is merged into the caller's. The server date from
  * the delegate is kept in a static field exposed as SystemDate.
  */
 #region Using
using System;
using System.IO;

using Lanlavik.Data;
#endregion

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Fournisseur de licence installée
    /// </summary>
    public class InstalledLicenceProvider
    {
        /// <summary>
        /// Shared by all callers and overwritten by every delegate call, including the provider
        /// fetch, so SystemDate reflects the last fetch made.
        /// </summary>
        private static DateTime _systemDate;

        #region Méthodes statiques

        /// <summary>
        /// Retourne la licence installée dans la base de données
        /// </summary>
        /// <param name="clientId">Identifiant client</param>
        /// <param name="domainId">Identifiation domaine</param>
        /// <param name="getLicenceStreamFunc">Méthode de récupération du flux de données de la licence depuis le serveur</param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "5", Justification = "Faux positif (bug Code Analysis) : cf. http://www.beta.microsoft.com/VisualStudio/feedbackdetail/view/775064/ca1062-false-positive-in-externally-visible-method-xxx-validate-local-variable-x-which-was-reassigned-from-parameter-x-before-using-it \r\n                            et https://stackoverflow.com/questions/2860979/why-do-i-get-code-analysis-ca1062-on-an-out-parameter-in-this-code")]
        public static InstalledLicence GetLicence(string clientId, int domainId, string applicationName, GetLicenceStreamFunc getLicenceStreamFunc, out byte[] usedVolumes, out BusinessResult br)
        {
            // Created before the fetch so every return path hands back a result holding the merged
            // messages.
            br = new BusinessResult();

            string timestamp;
            bool updated;
            BusinessResult localBr;
            Stream serviceInstalledLicenceStream = getLicenceStreamFunc.Invoke(clientId, domainId, applicationName, out timestamp, out _systemDate, out updated, out usedVolumes, out localBr);
            br.Merge(localBr);

            // A null stream ends the call with null; any reason is in the violations merged just
            // above.
            if (serviceInstalledLicenceStream == null)
            {
                return null;
            }

            InstalledLicence installedLicence = LicenceDataContainer.GetInstalledLicenceFromStream(serviceInstalledLicenceStream);
            // Guid.Parse throws if the timestamp is not a GUID, so the delegate must supply one
            // whenever it returns a stream.
            installedLicence.DateOfLastUse = Lanlavik.Security.DateEncoding.DecodeGuidToDate(System.Guid.Parse(timestamp)).Value;
            installedLicence.Updated = updated;
            // Ordinal comparison, so ids that differ only by case count as different and trigger
            // the provider fetch.
            if (!String.Equals(installedLicence.ClientId, installedLicence.ProviderClientId, StringComparison.Ordinal))
            {
                byte[] localUsedVolumes;
                // The provider's used volumes go to a discarded local, so the out parameter keeps
                // the client's volumes; timestamp and updated are reused for the provider licence.
                Stream providerSerivceInstalledLicenceStream = getLicenceStreamFunc.Invoke(installedLicence.ProviderClientId, domainId, applicationName, out timestamp, out _systemDate, out updated, out localUsedVolumes, out localBr);
                if (!localBr.IsSuccess)
                {
                    // On failure the client licence is still returned without a provider licence,
                    // and the first violation's text is wrapped in the ProviderLicenceNotFound
                    // resource, traced as a warning and merged.
                    installedLicence.ProviderLicence = null;
                    // modification du msg d'erreur & ajout à la résultat de l'opération
                    localBr.Violations[0].Message = FrameworkResources.Instance.GetString("Licence.Licence.ProviderLicenceNotFound", localBr.Violations[0].Message);
                    Lanlavik.Diagnostics.Trace.WriteLine(localBr.GetAllViolationMessages(), Lanlavik.Diagnostics.TraceLevel.Warning);
                    br.Merge(localBr);
                    return installedLicence;
                }
                br.Merge(localBr);
                installedLicence.ProviderLicence = LicenceDataContainer.GetProviderInstalledLicenceFromStream(providerSerivceInstalledLicenceStream);
                installedLicence.ProviderLicence.DateOfLastUse = Lanlavik.Security.DateEncoding.DecodeGuidToDate(System.Guid.Parse(timestamp)).Value;
                installedLicence.ProviderLicence.Updated = updated;
            }
            return installedLicence;
        }

        /// <summary>
        /// Retourne la date du jour sur le serveur 
        /// </summary>
        public static DateTime SystemDate
        {
            get { return _systemDate; }
        }
        #endregion
    }
}

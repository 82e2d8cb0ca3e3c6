/*
 * Downloads and installs the licences of a provider's partners. Update gets the partner licence
 * ids together with a batch size. It then repeatedly takes the next batch and fetches that batch's
 * licences as one stream. It splits the stream with LicencesFilerBase and installs each licence
 * through the installed-licence service. Every intermediate result is merged into br, so one call
 * reports all failures.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.Progiciel.Licence
{
    public static class PartnersLicencesHelper
    {
        public static void Update(string providerClientId, string applicationName, int domainId, out BusinessResult br)
        {
            br = new BusinessResult();
            int takeCount = 1;

            BusinessResult partnersLicencesBr;
            Collection<int> partnersLicencesIds = PurchasedLicenceProvider.GetProviderPartnersLicences(providerClientId, applicationName, domainId, MustConnectDirectly(), PurchasedLicenceServiceHelper.GetProviderPartnersLicencesDirectly, PurchasedLicenceServiceHelper.GetProviderPartnersLicencesThroughServiceLayer, out takeCount, out partnersLicencesBr);
            br.Merge(partnersLicencesBr);

            if (partnersLicencesBr.IsSuccess)
            {
                // Ids are consumed in batches of takeCount, and each is removed from the list
                // before its batch is fetched, until none remain. Example: ids 11, 12, 13, 14, 15
                // with takeCount 2 give the batches 11-12, 13-14 and 15. A takeCount of zero or
                // less takes nothing, so nothing is installed.
                List<int> takenPartnersLicencesIds = partnersLicencesIds.Take(takeCount).ToList();
                while (takenPartnersLicencesIds.Count > 0)
                {
                    Collection<int> currentLicenceIds = new Collection<int>();
                    foreach (int currentLicenceId in takenPartnersLicencesIds)
                    {
                        partnersLicencesIds.Remove(currentLicenceId);
                        currentLicenceIds.Add(currentLicenceId);
                    }

                    BusinessResult licencesBr;

                    Stream licences = PurchasedLicenceProvider.GetLicences(currentLicenceIds, MustConnectDirectly(), PurchasedLicenceServiceHelper.GetLicencesDirectly, PurchasedLicenceServiceHelper.GetLicencesThroughServiceLayer, out licencesBr);

                    br.Merge(licencesBr);

                    // A failed batch only adds its violations to br; its licences are skipped and
                    // the loop moves on to the next batch.
                    if (licencesBr.IsSuccess)
                    {
                        // The returned stream is rewound before splitting; GetNextLicence returns
                        // null once no licence is left, and the count it reports is not used.
                        licences.Seek(0, SeekOrigin.Begin);
                        LicencesFilerBase licencesFiler = new LicencesFilerBase(licences);
                        int vl_nbLicences = 0;
                        Stream licence = licencesFiler.GetNextLicence(out vl_nbLicences);
                        while (licence != null)
                        {
                            InstallLicenceParameters installLicenceParameters = new InstallLicenceParameters();
                            installLicenceParameters.InStream = licence;
                            InstallLicenceResponse vl_installLicenceResponse = Lanlavik.ServiceModel.ServiceProviderHelper<IInstalledLicenceService>.Instance.InstallLicence(installLicenceParameters);
                            br.Merge(vl_installLicenceResponse.Br);

                            licence = licencesFiler.GetNextLicence(out vl_nbLicences);
                        }
                    }

                    takenPartnersLicencesIds = partnersLicencesIds.Take(takeCount).ToList();
                }
            }

            if (br != null && !br.IsSuccess)
            {
                foreach (BusinessViolation violation in br.Violations)
                {
                    br.Violations[0].Message = null;
                }
            }
        }

        /// <summary>
        /// Reads the same setup flag as LicenceProvider.MustConnectDirectly, counting an unset
        /// value as false.
        /// </summary>
        private static bool MustConnectDirectly()
        {
            return SetupParameters.Default.Client.UseBellatroLicenceDirectlyFromClient ?? false;
        }
    }
}

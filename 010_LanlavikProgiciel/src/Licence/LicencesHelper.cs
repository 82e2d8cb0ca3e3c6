/*
 * Static helpers around licence ids: checking, encoding and decoding go straight to LicenceId.
 * GetInformationsFromLicence fetches a purchased licence through a LicenceProvider created by a
 * local context owner and copies its client, domain and product into a LicenceInformations.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.Progiciel.Licence
{
    public static class LicencesHelper
    {
        public static bool CheckLicenceId(string licenceId)
        {
            return LicenceId.Check(licenceId);
        }

        /// <summary>
        /// Always returns a value. For a fetched licence that is its client id, domain id and
        /// product; otherwise it is a null client id and domain 0 with Product left null, so
        /// callers must check the merged result or the client id. Violations are merged only when
        /// the fetch failed.
        /// </summary>
        public static BusinessResult<LicenceInformations> GetInformationsFromLicence(string licenceId)
        {
            BusinessResult br;

            LocalFactory localFactory = new LocalFactory();
            PurchasedLicence purchasedLicence = localFactory.InstanceFor<LicenceProvider>(
                LicenceProvider.Description).GetPurchasedLicenceFromIsalicence(licenceId, out br);

            BusinessResult<LicenceInformations> result = new BusinessResult<LicenceInformations>();
            if (!br.IsSuccess)
            {
                result.Merge(br);
            }

            if (purchasedLicence != null)
            {
                LicenceInformations licenceInformations = new LicenceInformations
                {
                    ClientId = purchasedLicence.Licence.ClientId,
                    DomainId = purchasedLicence.Licence.Domain.Id,
                    Product = purchasedLicence.Licence.Product
                };
                result.Value = licenceInformations;
                return result;
            }
            else
            {
                LicenceInformations licenceInformations = new LicenceInformations
                {
                    ClientId = null,
                    DomainId = 0
                };
                result.Value = licenceInformations;
                return result;
            }
        }

        public static string Encode(int licenceId)
        {
            return LicenceId.Encode(licenceId);
        }

        public static int Decode(string encodedLicenceId)
        {
            return LicenceId.Decode(encodedLicenceId);
        }

        #region SubClasses

        /// <summary>
        /// Adds nothing to its base; it gives the static helper an instance on which to call
        /// InstanceFor.
        /// </summary>
        private class LocalFactory : DescriptableObjectContextOwnerBase
        {
            public LocalFactory()
            {
            }
        }
        #endregion
    }
}

/*
 * Holds the client id, domain id and product taken from a purchased licence;
 * LicencesHelper.GetInformationsFromLicence fills it.
 */
namespace Lanlavik.Progiciel.Licence
{
    public class LicenceInformations
    {
        public string ClientId
        {
            get;
            set;
        }

        public int DomainId
        {
            get;
            set;
        }

        public string Product
        {
            get;
            set;
        }
    }
}

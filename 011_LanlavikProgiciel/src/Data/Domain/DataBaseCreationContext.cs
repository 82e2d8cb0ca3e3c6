/*
 * Immutable holder for the context of a database creation. It bundles an installed licence, the
 * domain creation response and a flag telling whether the target database already exists. All
 * three are set once by the constructor and are then exposed only through read-only properties.
 */
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.Progiciel.Data.Domain
{
    public class DataBaseCreationContext
    {
        private readonly DomainCreationResponse _domainCreationMode;
        private readonly InstalledLicence _licence;
        private readonly bool _isDataBaseAlreadyExisting;

        public DomainCreationResponse DomainCreationMode
        {
            get { return _domainCreationMode; }
        }

        public InstalledLicence Licence
        {
            get { return _licence; }
        }

        public bool IsDatabaseAlreadyExisting
        {
            get { return _isDataBaseAlreadyExisting; }
        } 

        public DataBaseCreationContext(InstalledLicence licence, DomainCreationResponse domainCreationMode, bool isDatabaseAlreadyExisting)
        {
            _licence = licence;
            _domainCreationMode = domainCreationMode;
            _isDataBaseAlreadyExisting = isDatabaseAlreadyExisting;
        }
    }
}

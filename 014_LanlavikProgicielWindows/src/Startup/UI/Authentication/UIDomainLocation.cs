using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Authentication
{
    /// <summary>
    /// A domain offered at login: the domain's location (its id and dataset label are its key), the application it
    /// belongs to, the text the application shows for it and the label the user gave it.
    /// </summary>
    public class UIDomainLocation : DomainLocation
    {
        public UIDomainLocation(ApplicationDescription applicationInfo, DomainLocation domainLocation, string textDescription)
        {
            Application = applicationInfo;
            TextDescription = textDescription;
            if (domainLocation != null)
            {
                Id = domainLocation.Id;
                Name = domainLocation.Name;
                DataBaseName = domainLocation.DataBaseName;
                ProviderClientId = domainLocation.ProviderClientId;
                DataSource = domainLocation.DataSource;
                BaseExtendedProperties = domainLocation.BaseExtendedProperties;
                DataBaseState = domainLocation.DataBaseState;
            }
        }

        /// <summary>
        /// The application the domain belongs to.
        /// </summary>
        public ApplicationDescription Application { get; private set; }

        /// <summary>
        /// Text the application shows for the domain.
        /// </summary>
        public string TextDescription { get; private set; }

        /// <summary>
        /// Label the user gave the domain.
        /// </summary>
        public string CustomLabel { get; set; }

        public override bool Equals(object obj)
        {
            UIDomainLocation other = obj as UIDomainLocation;
            return other != null && other.Id == Id && other.DataSetLabel == DataSetLabel;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode() ^ (DataSetLabel ?? string.Empty).GetHashCode();
        }
    }
}

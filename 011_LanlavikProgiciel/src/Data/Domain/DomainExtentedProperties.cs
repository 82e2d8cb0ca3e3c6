namespace Lanlavik.Progiciel.Data.Domain
{
    public class DomainExtentedProperties
    {
        /// <summary>
        /// Key names in the extended properties dictionary; they must match the keys the domain
        /// search writes.
        /// </summary>
        public const string ApplicationName = "ApplicationName";
        public const string DataSetLabel = "DataSetLabel";
        public const string VersionBase = "VersionBase";
        /// <summary>
        /// Its value stays "Version" because existing stored data uses that key.
        /// </summary>
        public const string VersionSchema = "Version"; // Should be changed to SchemaVersion, but would break stuff badly
        public const string ClientDataSetLabel = "ClientDataSetLabel";
    }
}

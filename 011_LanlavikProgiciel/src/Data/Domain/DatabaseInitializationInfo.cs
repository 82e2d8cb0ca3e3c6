using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.Domain
{
    /// <summary>
    /// Represents the information needed to attach a database
    /// </summary>
    [DataContract]
    public class DatabaseInitializationInfo
    {
        /// <summary>
        /// Logical database name
        /// </summary>
        [DataMember]
        public string LogicalDataBaseName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [rename after initialization].
        /// </summary>
        /// <value><c>true</c> if [rename after initialization]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool RenameAfterInitialization { get; set; }

        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        [DataMember]
        public string DataSource { get; set; }

        /// <summary>
        /// Gets or sets the label of the dataset installed into the database.
        /// </summary>
        /// <value>The label.</value>
        /// <remarks>Used for dataset with several partners description</remarks>
        [DataMember]
        public string DataSetLabel { get; set; }
    }
}

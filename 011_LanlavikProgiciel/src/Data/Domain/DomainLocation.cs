using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Data.SqlClient;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.Domain
{
    /// <summary>
    /// Represents a domaine location
    /// </summary>
    [DataContract]
    public class DomainLocation : DomainDescription
    {
        /// <summary>
        /// Gets the id of the dataset.
        /// </summary>
        /// <value>The label.</value>
        /// <remarks>Used for dataset with several partners description</remarks>
        [Key]
        public string DataSetLabel
        {
            get
            {
                // A missing properties object or a missing key gives an empty string.
                if (BaseExtendedProperties != null && BaseExtendedProperties.ExtendedProperties.ContainsKey(DomainExtentedProperties.DataSetLabel))
                    return BaseExtendedProperties.ExtendedProperties[DomainExtentedProperties.DataSetLabel].ToString();
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the the base version.
        /// </summary>
        /// <value>The label.</value>
        public string VersionBase
        {
            get
            {
                if (BaseExtendedProperties != null && BaseExtendedProperties.ExtendedProperties.ContainsKey(DomainExtentedProperties.VersionBase))
                    return BaseExtendedProperties.ExtendedProperties[DomainExtentedProperties.VersionBase].ToString();
                else
                    return string.Empty;
            }
        }


        /// <summary>
        /// The data source
        /// </summary>
        [DataMember]
        public string DataSource { get; set; }

        private string _databaseName = string.Empty;
        /// <summary>
        /// The database name of the domain, taken from the base extended properties when they are set
        /// </summary>
        public string DataBaseName
        {
            get
            {
                // Once BaseExtendedProperties is set, its name takes priority and anything given
                // through the internal setter is ignored.
                if (BaseExtendedProperties != null)
                    return BaseExtendedProperties.DataBaseName;
                else
                    return _databaseName;
            }
            internal set { _databaseName = value; }
        }

        /// <summary>
        /// The extended properties
        /// </summary>
        [DataMember]
        public BaseExtendedProperties BaseExtendedProperties { get; set; }

        /// <summary>
        /// Gets or sets the state of the data base.
        /// </summary>
        /// <value>The state of the data base.</value>
        [DataMember]
        public DataBaseState DataBaseState { get; set; }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Only the id and the name are shown; the data source and the database name are left
            // out.
            return "DomainInfo: Id=" + Id + " Name=" + Name;
        }
    }
}

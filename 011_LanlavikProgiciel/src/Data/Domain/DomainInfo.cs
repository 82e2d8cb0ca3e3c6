using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics.CodeAnalysis;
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
    public class DomainContextInformation
    {
        /// <summary>
        /// Récupère ou initialise la définition d'une localisation dans une
        /// instance de SQLServer.
        /// </summary>
        [DataMember]
        public DomainLocation DomainLocation { get; set; }

        /// <summary>
        /// Gets or sets the client id.
        /// </summary>
        /// <value>The client id.</value>
        [DataMember]
        [Key]
        public string ClientId { get; set; }

        /// <summary>
        /// Gets the domain id.
        /// </summary>
        /// <value>The domain id.</value>
        [Key]
        public int DomainId
        {
            // A missing location gives -1, so every context without a location shares the same
            // domain id.
            get { return DomainLocation != null ? DomainLocation.Id : -1; }
        }

        /// <summary>
        /// Gets the id of the dataset.
        /// </summary>
        /// <value>The label.</value>
        /// <remarks>Used for dataset with several partners description</remarks>
        [Key]
        public string DataSetLabel
        {
           // A missing location gives an empty label rather than null.
           get { return DomainLocation != null ? DomainLocation.DataSetLabel : string.Empty; }
        }

        /// <summary>
        /// Gets or sets a custom label.
        /// </summary>
        /// <value>The custom label.</value>
        [DataMember]
        public string CustomLabel { get; set; }
    }

    /// <summary>
    /// Two contexts are equal when both the domain id and the dataset label match; ClientId and
    /// CustomLabel play no part in equality.
    /// </summary>
    public class DomainContextInformationEqualityComparer : IEqualityComparer<DomainContextInformation>
    {
        #region IEqualityComparer<DomainInfo> Members

        /// <summary>
        /// Equalses the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public bool Equals(DomainContextInformation x, DomainContextInformation y)
        {
            if (ReferenceEquals(x, y)) return true; //Also covers x == y == null
            // The label comparison is ordinal and case-sensitive, so "A" and "a" count as
            // different datasets.
            return ((Equals(x.DomainId, y.DomainId)) && (string.Equals(x.DataSetLabel, y.DataSetLabel)));
        }
        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <param name="obj"> </param>
        /// <returns></returns>
        public int GetHashCode(DomainContextInformation obj)
        {
            Requires.NotNull(obj, "obj");
            int idHashCode = obj.DomainId.GetHashCode();
            // A null label hashes to 0, which keeps the result consistent with string.Equals
            // treating two nulls as equal.
            int dataSetLabelHashCode = obj.DataSetLabel != null ? obj.DataSetLabel.GetHashCode() : 0;
            return idHashCode ^ dataSetLabelHashCode;
        }

        #endregion
    }
}

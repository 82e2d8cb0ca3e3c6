using System;
using System.Runtime.Serialization;
using Lanlavik.Data.Internal;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// The business violation (an error) raised by one SQL Server error; its message is the server's.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data")]
    public class SqlBusinessViolation : BusinessViolation
    {
        /// <summary>
        /// Initializes the violation of a SQL Server error.
        /// </summary>
        public SqlBusinessViolation(DataAccessViolation violation)
            : base(BusinessErrorKinds.DatabaseRef.SqlExecutionError, BusinessViolationLevel.Error, ResourceTypes.Framework, null, violation.Message)
        {
            Kind = violation.Kind;
            Number = violation.Number;
            ConstraintName = violation.ConstraintName;
            TableName = violation.TableName;
            ColumnName = violation.ColumnName;
        }

        /// <summary>Gets the kind of the error.</summary>
        [DataMember]
        public SqlExceptionKind Kind { get; private set; }

        /// <summary>Gets the SQL Server error number.</summary>
        [DataMember]
        public int Number { get; private set; }

        /// <summary>Gets the name of the constraint broken, or null.</summary>
        [DataMember]
        public string ConstraintName { get; private set; }

        /// <summary>Gets the name of the table concerned, or null.</summary>
        [DataMember]
        public string TableName { get; private set; }

        /// <summary>Gets the name of the column concerned, or null.</summary>
        [DataMember]
        public string ColumnName { get; private set; }
    }
}

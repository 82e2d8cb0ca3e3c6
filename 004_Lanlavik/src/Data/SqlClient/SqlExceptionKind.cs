namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// The kind of an error raised by SQL Server, as far as the data access tells them apart.
    /// </summary>
    public enum SqlExceptionKind
    {
        /// <summary>Any other error.</summary>
        Unknown = 0,
        /// <summary>A foreign key (reference) constraint was broken (error 547).</summary>
        ReferentialIntegrity = 1,
        /// <summary>A primary key was broken (error 2627 on a PRIMARY KEY constraint).</summary>
        DuplicateKey = 2,
        /// <summary>A foreign key constraint was broken (caller name of <see cref="ReferentialIntegrity"/>).</summary>
        ForeignKeyError = ReferentialIntegrity,
        /// <summary>A row still referenced could not be changed (caller name of <see cref="ReferentialIntegrity"/>).</summary>
        DependencyViolation = ReferentialIntegrity,
        /// <summary>A unique key constraint or unique index was broken (errors 2627 on a UNIQUE KEY constraint, 2601).</summary>
        UniquenessConstraint = 3,
    }
}

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// A description that names an SQL parameter.
    /// </summary>
    public interface IDataAccessDBParameterDescription
    {
        /// <summary>
        /// Gets the name of the parameter (with its "@").
        /// </summary>
        string ParameterName { get; }
    }
}

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// The description of a column of a table: its name, its qualified SQL name and the SQL parameter
    /// standing for it.
    /// </summary>
    public class DataAccessFieldDescription : DataAccessElementDescriptionBase, IDataAccessDBParameterDescription
    {
        private readonly string _name;

        /// <summary>
        /// Initializes the description of a column of <paramref name="table"/>.
        /// </summary>
        public DataAccessFieldDescription(string name, DataAccessTableDescriptionBase table)
        {
            _name = name;
            Table = table;
        }

        /// <summary>
        /// Gets the table of the column.
        /// </summary>
        public DataAccessTableDescriptionBase Table { get; private set; }

        /// <summary>
        /// Gets the column name (also the name it is read under).
        /// </summary>
        public override string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets the qualified column name, e.g. [IP].[TreatmentReport].[Id].
        /// </summary>
        public override string SqlName
        {
            get { return Table.SqlName + ".[" + _name + "]"; }
        }

        /// <summary>
        /// Gets the parameter standing for the column, e.g. @TreatmentReportId.
        /// </summary>
        public string ParameterName
        {
            get { return "@" + Table.Name + _name; }
        }
    }
}

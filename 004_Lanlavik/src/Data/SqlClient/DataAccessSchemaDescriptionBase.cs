namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// The description of a database schema; one shared instance per schema class, its tables
    /// created on first use.
    /// </summary>
    /// <typeparam name="TSchema">The schema class itself.</typeparam>
    public abstract class DataAccessSchemaDescriptionBase<TSchema> : DataAccessElementDescriptionBase
        where TSchema : DataAccessSchemaDescriptionBase<TSchema>, new()
    {
        private static readonly object _lock = new object();
        private static TSchema _instance;

        /// <summary>
        /// Gets the shared instance of the schema.
        /// </summary>
        public static TSchema Instance
        {
            get
            {
                lock (_lock)
                {
                    return _instance ?? (_instance = new TSchema());
                }
            }
        }

        /// <summary>
        /// Gets the bracketed schema name, e.g. [IP].
        /// </summary>
        public override string SqlName
        {
            get { return "[" + Name + "]"; }
        }

        /// <summary>
        /// Gets the table description held in <paramref name="table"/>, creating it in the schema on first use.
        /// </summary>
        protected TTable GetTableInstance<TTable>(ref TTable table, TSchema schema)
            where TTable : DataAccessTableDescriptionBase, new()
        {
            lock (_lock)
            {
                if (table == null)
                {
                    table = new TTable { Schema = schema };
                }
                return table;
            }
        }
    }
}

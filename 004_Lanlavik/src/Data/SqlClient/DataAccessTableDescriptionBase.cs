namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// The description of a table of a schema.
    /// </summary>
    public abstract class DataAccessTableDescriptionBase : DataAccessElementDescriptionBase
    {
        /// <summary>
        /// Gets the schema of the table.
        /// </summary>
        public DataAccessElementDescriptionBase Schema { get; internal set; }

        /// <summary>
        /// Gets the qualified table name, e.g. [IP].[TreatmentReport].
        /// </summary>
        public override string SqlName
        {
            get { return Schema == null ? "[" + Name + "]" : Schema.SqlName + ".[" + Name + "]"; }
        }
    }
}

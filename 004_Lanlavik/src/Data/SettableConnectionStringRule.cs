namespace Lanlavik.Data
{
    /// <summary>
    /// A rule that gives one set connection string whatever the connection type.
    /// </summary>
    public class SettableConnectionStringRule : ConnectionStringRuleBase
    {
        private readonly string _connectionString;

        /// <summary>
        /// Initializes the rule with the connection string to give.
        /// </summary>
        public SettableConnectionStringRule(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Gets the set connection string.
        /// </summary>
        public override string GetConnectionString(ConnectionType connectionType)
        {
            return _connectionString;
        }
    }
}

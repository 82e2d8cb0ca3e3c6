using System.Data.SqlClient;

namespace Lanlavik.Data
{
    /// <summary>
    /// Règle de connexion vers une base nommée : la chaîne de la règle standard, sur la base demandée.
    /// </summary>
    public class TryLocateDatabaseConnectionStringRule : ConnectionStringRuleBase
    {
        private readonly string _dataBaseName;
        private readonly ConnectionStringRuleBase _defaultRule;

        public TryLocateDatabaseConnectionStringRule(string dataBaseName, ConnectionStringRuleBase defaultRule)
        {
            _dataBaseName = dataBaseName;
            _defaultRule = defaultRule;
        }

        public override string GetConnectionString(ConnectionType connectionType)
        {
            var builder = new SqlConnectionStringBuilder(_defaultRule.GetConnectionString(connectionType));
            if (!string.IsNullOrEmpty(_dataBaseName))
            {
                builder.InitialCatalog = _dataBaseName;
            }

            return builder.ConnectionString;
        }
    }
}

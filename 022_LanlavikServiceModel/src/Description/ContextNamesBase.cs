/*
 * String keys naming context entries such as user, language, database, resource alias, SQL tracing
 * and Application Insights values. The key is each string's text, not its field name:
 * DataBaseName, for example, yields "BDName".
 */
namespace Lanlavik.ServiceModel.Description
{
    internal static class ContextNamesBase
    {
        internal static readonly string UserName = "UserName";

        internal static readonly string PassWord = "PassWord";

        internal static readonly string Language = "Language";

        internal static readonly string DataBaseName = "BDName";

        internal static readonly string ResourceAliases = "ResourceAliases";

        internal static readonly string SqlTracing = "SqlTracing";
        internal static readonly string SqlTraces = "SqlTraces";
        internal static readonly string SqlQueriesCollecting = "SqlQueriesCollecting";
        internal static readonly string SqlQueries = "SqlQueries";

        internal static readonly string AppInsightsInstrumentationKey = "AppInsightsInstrumentationKey";
        internal static readonly string AppInsightsSessionId = "AppInsightsSessionId";
        
    }
}

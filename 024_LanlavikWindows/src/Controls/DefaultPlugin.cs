using Lanlavik.Data.Query;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// The plugin of a lookup whose kind brings no query plugin: the selection made in the list is
    /// written in the text and committed, at once; nothing is searched.
    /// </summary>
    public sealed class DefaultPlugin : QueryPluginOnLookup
    {
        public static readonly DefaultPlugin Instance = new DefaultPlugin();

        private DefaultPlugin()
            : base(null)
        {
        }

        protected override void ManageLabel(Lookup lookup, ManageLabelOptions trigger)
        {
            base.ManageLabel(lookup, trigger | ManageLabelOptions.DeniedTimedExecution);
        }

        protected override QuerySearchParams CreateSearchParam(Lookup lookup, string inText)
        {
            return new QuerySearchParams { Criteria = inText };
        }
    }
}

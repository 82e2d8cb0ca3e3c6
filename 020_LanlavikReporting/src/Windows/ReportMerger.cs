using System.Collections.ObjectModel;
using System.IO;
using Lanlavik.Reporting.Data.Behaviors.Request;

namespace Lanlavik.Reporting.Windows
{
    /// <summary>
    /// What a tabular report is merged with: the high and low parts of its document and pages,
    /// each given as a stream or as a file path, and the request behaviors that feed their data.
    /// </summary>
    public class ReportMerger
    {
        public ReportMerger()
        {
            Streams = new ReportMergerParts<Stream>();
            Paths = new ReportMergerParts<string>();
            ReportBehaviors = new Collection<IRequestBehavior>();
        }

        public ReportMergerParts<Stream> Streams { get; private set; }

        public ReportMergerParts<string> Paths { get; private set; }

        public Collection<IRequestBehavior> ReportBehaviors { get; private set; }
    }

    /// <summary>
    /// The four parts merged around a report's body.
    /// </summary>
    public class ReportMergerParts<T> where T : class
    {
        public T ReportOfHighDoc { get; set; }

        public T ReportOfHighPage { get; set; }

        public T ReportOfLowPage { get; set; }

        public T ReportOfLowDoc { get; set; }

        public bool HasAtLeastOneValue()
        {
            return ReportOfHighDoc != null || ReportOfHighPage != null || ReportOfLowPage != null || ReportOfLowDoc != null;
        }
    }
}

/*
 * Holds four settable properties with no logic: the ColumnOwner and PropertyName strings, a
 * TextAlignment and an IsTopLevel flag, none of which is validated or linked here.
 */
using Lanlavik.Reporting.Data.IO;
using Lanlavik.Reporting.Data.IO.ReportData;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    public class TabularTotalDescription
    {
        public string ColumnOwner
        {
            get;
            set;
        }

        public string PropertyName
        {
            get;
            set;
        }

        public TextAlignment Alignment
        {
            get;
            set;
        }

        public bool IsTopLevel
        {
            get;
            set;
        }
    }
}

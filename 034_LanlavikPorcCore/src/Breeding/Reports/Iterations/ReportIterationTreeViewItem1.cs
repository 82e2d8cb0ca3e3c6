using System;

namespace Lanlavik.Porc.Core.Breeding.Reports.Iterations
{
    /// <summary>
    /// One row of a printed result tree view (iteration TREEVIEWITEM1): its level, title, bold and
    /// first-of-level flags and the values of up to eleven columns; the gauge columns carry the
    /// image that the row's occurrence data sets.
    /// </summary>
    public class ReportIterationTreeViewItem1
    {
        public Int32 Level { get; set; }

        public String Title { get; set; }

        public Int32 IsFirst { get; set; }

        public Int32 IsBold { get; set; }

        public String Column1Value { get; set; }

        public String Column2Value { get; set; }

        public String Column3Value { get; set; }

        public String Column4Value { get; set; }

        public String Column3Gauge { get; set; }

        public String Column4Gauge { get; set; }

        public String Column5Value { get; set; }

        public String Column6Value { get; set; }

        public String Column7Value { get; set; }

        public String Column8Value { get; set; }

        public String Column9Value { get; set; }

        public String Column10Value { get; set; }

        public String Column11Value { get; set; }
    }
}

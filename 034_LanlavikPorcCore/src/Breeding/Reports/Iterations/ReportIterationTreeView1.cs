/*
 * Configures a tree view grid with a title and eleven column captions, hide flags for columns 2 to
 * 4, kinds for columns 3 and 4, and filter strings for columns 1 to 4.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Reports.Iterations
{
    public class ReportIterationTreeView1
    {
        public String TitleHeader { get; set; }

        public String Column1Header { get; set; }

        public String Column2Header { get; set; }

        public String Column3Header { get; set; }

        public String Column4Header { get; set; }

        public String Column5Header { get; set; }

        public String Column6Header { get; set; }

        public String Column7Header { get; set; }

        public String Column8Header { get; set; }

        public String Column9Header { get; set; }

        public String Column10Header { get; set; }

        public String Column11Header { get; set; }

        /// <summary>
        /// The hide flags are Int32 rather than Boolean, so the code that reads this object decides
        /// what values other than 0 and 1 mean; column 1 has no hide flag.
        /// </summary>
        public Int32 Column2Hidden { get; set; }

        public Int32 Column3Hidden { get; set; }

        public Int32 Column4Hidden { get; set; }

        public Int32 Column3Kind { get; set; }

        public Int32 Column4Kind { get; set; }

        public String Column1Filter { get; set; }

        public String Column2Filter { get; set; }

        public String Column3Filter { get; set; }

        public String Column4Filter { get; set; }
    }
}

/*
 * Turns the title and file path parsed from a native close command into event arguments for
 * handlers. Handled starts false, and BusinessResult starts as a new instance that a handler may
 * replace.
 */
using Lanlavik.Data;
using System.ComponentModel;
using Lanlavik.Reporting.Designing.NativeInterop;

namespace Lanlavik.Reporting.Designing
{
    public class CloseDesignerEventArgs : HandledEventArgs
    {
        /// <summary>
        /// Permets de spécifier le retour.
        /// </summary>
        public BusinessResult BusinessResult { get; set; }

        public string DesignReportTitle { get; private set; }
        public string DesignReportFilePath { get; private set; }
        
        /// <summary>
        /// Passing false to the base leaves the close unclaimed until a handler sets Handled.
        /// </summary>
        public CloseDesignerEventArgs(CloseDesignerCommandArgs args) : base(false)
        {
            this.DesignReportTitle = args.DesignReportTitle;
            this.DesignReportFilePath = args.DesignReportFilePath;
            this.BusinessResult = new Lanlavik.Data.BusinessResult();
        }
    }
}

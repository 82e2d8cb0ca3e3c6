using Lanlavik.Data;
using System.ComponentModel;
using Lanlavik.Reporting.Designing.NativeInterop;

namespace Lanlavik.Reporting.Designing
{
    /// <summary>
    /// Starts with Handled set to false. The title and path are copied from the received command.
    /// </summary>
    public class FormSavedEventArgs : HandledEventArgs
    {
        /// <summary>
        /// Permets de spécifier le retour.
        /// </summary>
        public BusinessResult BusinessResult { get; set; }

        public string DesignReportTitle { get; private set; }
        public string DesignReportFilePath { get; private set; }
        /// <summary>
        /// Permets de savoir si on a été enregistré l'état.
        /// </summary>
        public bool DesignReportSaved { get; set; }

        /// <summary>
        /// The args must not be null. A new BusinessResult is created so handlers always have a
        /// result to write to.
        /// </summary>
        public FormSavedEventArgs(FormSavedCommandArgs args) : base(false)
        {
            DesignReportTitle = args.DesignReportTitle;
            DesignReportFilePath = args.DesignReportFilePath;
            BusinessResult = new Lanlavik.Data.BusinessResult();
        }
    }
}

using Lanlavik.Configuration;

namespace Lanlavik.Reporting.Data
{
    /// <summary>
    /// The report logging settings: where document packages and report logs are written.
    /// </summary>
    public interface IReportParameters
    {
        bool DoWriteReportPackage { get; }

        string WritePackagePath { get; }

        bool DoWriteLog2 { get; }

        string ReportLogDirectoryPath { get; }
    }

    /// <summary>
    /// Reads the report logging settings from the Render section of the report parameters
    /// (IW.Render WritePackagePath and WriteLog2Path): a path that is set turns its logging on.
    /// </summary>
    public class ReportParametersHelper : IReportParameters
    {
        public bool DoWriteReportPackage
        {
            get { return !string.IsNullOrEmpty(WritePackagePath); }
        }

        public string WritePackagePath
        {
            get { return ReportParameters.Default.Render.WritePackagePath; }
        }

        public bool DoWriteLog2
        {
            get { return !string.IsNullOrEmpty(ReportLogDirectoryPath); }
        }

        public string ReportLogDirectoryPath
        {
            get { return ReportParameters.Default.Render.WriteLog2Path; }
        }
    }
}

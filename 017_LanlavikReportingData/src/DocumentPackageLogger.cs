using System;
using System.Globalization;
using System.IO;
using Lanlavik.IO;

namespace Lanlavik.Reporting.Data
{
    /// <summary>
    /// Provide writing package file mopus usage.
    /// </summary>
    internal class DocumentPackageLogger
    {
        #region Fields
        private readonly String _filePath;
        private int _nextPackageIndex;
        private IReportParameters _reportParameters;
        #endregion

        #region Constructors
        /// <summary>
        /// Init a new instance of <see cref="DocumentPackageLogger"/>
        /// </summary>
        public DocumentPackageLogger(IReportParameters reportParameters, string filePrefix)
        {
            _reportParameters = reportParameters;

            // The file path prefix is built only when package writing is enabled; otherwise
            // _filePath stays null and LogDocumentPackage writes nothing.
            if (_reportParameters.DoWriteReportPackage)
            {
                // The UTC timestamp has no colons, so it is valid in a file name; two loggers with
                // the same prefix created within the same second get the same base path.
                String timestamps = System.DateTime.UtcNow.ToString("yyyy-MM-dd HH_mm_ss", CultureInfo.InvariantCulture);
                _filePath = Path.Combine(_reportParameters.WritePackagePath, filePrefix + timestamps + "-");
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Trace a part of document package if tracing mode is enabled.
        /// </summary>
        internal void LogDocumentPackage(Stream packageStream)
        {
            if (_reportParameters.DoWriteReportPackage)
            {
                // The index is incremented before use, so the first file ends in 0001, e.g.
                // prefix2020-01-01 10_00_00-0001.xdp.
                _nextPackageIndex++;
                String path = _filePath + _nextPackageIndex.ToString("D4", CultureInfo.InvariantCulture) + ".xdp";
                // The stream passed in is written to the file; the true flag is passed to
                // StreamHelper unchanged.
                StreamHelper.ToFile(packageStream, path, true);
            }
        }
        #endregion
    }
}

using System;
using System.Globalization;
using System.IO;
using Lanlavik.IO.Ionic;

namespace Lanlavik.IO
{
    /// <summary>
    /// Opens and creates file sets (zip archives) and holds the throttling settings of their reads and writes.
    /// </summary>
    public static class FileSetHelper
    {
        /// <summary>
        /// Command-line flag giving, in milliseconds, the pause made by zip reads and writes (0 or absent: no pause).
        /// </summary>
        private const string SleepOnZipCommandLineOption = "SleepOnZip";

        /// <summary>
        /// Pause in milliseconds used until the command line is read.
        /// </summary>
        internal const int DefaultSleepTime = 0;

        /// <summary>
        /// Bytes transferred between two pauses.
        /// </summary>
        internal const long DefaulDeltaBytes = 1024 * 1024;

        /// <summary>
        /// True when the command line asks for paused zip reads and writes; sleepTime is then the pause.
        /// </summary>
        internal static bool ActiveSleepOnZip(out int sleepTime)
        {
            int value;
            if (int.TryParse(CommandLineHelper.GetValueFlag(SleepOnZipCommandLineOption, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) && value > 0)
            {
                sleepTime = value;
                return true;
            }
            sleepTime = DefaultSleepTime;
            return false;
        }

        public static IFileSetReader CreateFileSetReader(string fileSetName)
        {
            return new FileSetReaderIonic(fileSetName);
        }

        public static IFileSetReader CreateFileSetReader(Stream fileSetStream)
        {
            return new FileSetReaderIonic(fileSetStream);
        }

        public static IFileSetWriter CreateFileSetWriter(string fileSetName, FileSetMode fileSetMode, FileSetCompressionLevel compressionLevel)
        {
            return new FileSetWriterIonic(fileSetName, fileSetMode, compressionLevel);
        }

        public static IFileSetWriter CreateFileSetWriter(Stream fileSetStream, FileSetCompressionLevel compressionLevel)
        {
            return new FileSetWriterIonic(fileSetStream, compressionLevel);
        }
    }
}

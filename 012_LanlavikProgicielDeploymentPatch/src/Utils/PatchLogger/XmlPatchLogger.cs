/*
 * Keeps log.xml in one log directory as a single serialized List of PatchErrorItem. Each call
 * reads any existing list, appends the new items, and rewrites the whole file with indentation.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils.PatchLogger
{
    /// <summary>
    /// Classe pour créer arbrochence des logs de patch au fromat Xml.
    /// </summary>
    internal class XmlPatchLogger : PatchLoggerBase
    {
        public override string FileName => "log.xml";

        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        protected override void Log(DirectoryInfo directoryInfo, IEnumerable<PatchErrorItem> errorItems)
        {
            // Serializes the whole list, so the root element is the list, not one item.
            var ser = new XmlSerializer(typeof(List<PatchErrorItem>));
            directoryInfo.Refresh();
            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }
            var file = new FileInfo(Path.Combine(directoryInfo.FullName, FileName));
            file.Refresh();
            var existingitems = new List<PatchErrorItem>();
            if (!file.Exists)
            {
                // A new, empty file is not deserialized; the list starts empty and is written
                // below.
                file.Create().Dispose();
            }
            else
            {
                // Requires the existing file to hold a list in this same format. A parse failure
                // throws, and the base class catch stops only this directory.
                existingitems = Deserialize(file);
            }

            existingitems.AddRange(errorItems);

            var settings = new XmlWriterSettings { Indent = true };
            // FileMode.Create truncates the file, so the file always holds exactly the old items
            // followed by the new ones.
            using (var fileStream = file.Open(FileMode.Create, FileAccess.Write))
            {
                using (var writer = XmlWriter.Create(fileStream, settings))
                {
                    ser.Serialize(writer, existingitems);
                }
            }
        }


        /// <summary>
        /// Opens the file read-only and returns null if the root does not deserialize as a list of
        /// PatchErrorItem.
        /// </summary>
        internal static List<PatchErrorItem> Deserialize(FileInfo logFile)
        {
            var ser = new XmlSerializer(typeof(List<PatchErrorItem>));

            var fileStream = logFile.Open(FileMode.Open, FileAccess.Read);

            var returnedItems = ser.Deserialize(fileStream) as List<PatchErrorItem>;
            fileStream.Dispose();
            return returnedItems;
        }
    }
}

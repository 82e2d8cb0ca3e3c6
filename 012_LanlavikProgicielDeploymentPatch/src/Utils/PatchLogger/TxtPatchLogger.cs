/*
 * Appends plain-text lines to log.txt in one log directory, one line per error item. Items are
 * first joined into a single block; the directory and file are created if missing and the block is
 * written with a trailing newline.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils.PatchLogger
{
    /// <summary>
    /// Classe pour créer des logs de patch au fromat Texte standard.
    /// </summary>
    internal class TxtPatchLogger : PatchLoggerBase
    {
        public override string FileName => "log.txt";

        /// <summary>
        /// Each line is the current time, an optional "Patch : Name Vversion " prefix, then ": "
        /// and the message. For example: 01/02/2020 10:00:00 Patch : App V1.2 : failed.
        /// </summary>
        protected override void Log(DirectoryInfo directoryInfo, IEnumerable<PatchErrorItem> errorItems)
        {
            var message = "";
            var subMessage = "";
            foreach (var item in errorItems)
            {
                // subMessage is not reset per item, so an item without ApplicationName reuses the
                // previous item's prefix.
                if (!string.IsNullOrEmpty(item.ApplicationName))
                {
                    // A missing version prints as "[null]" instead of an empty string.
                    var version = item.ApplicationVersion == null ? "[null]" : item.ApplicationVersion.ToString();
                    subMessage = String.Format(CultureInfo.InvariantCulture, "Patch : {0} V{1}", item.ApplicationName, version) + " ";
                }
                if (!String.IsNullOrEmpty(message))
                {
                    message += Environment.NewLine;
                }
                // Uses the time of writing in invariant format, not the item's TimeStamp.
                message += DateTime.Now.ToString(CultureInfo.InvariantCulture) + " " + subMessage + ": " + item.Message;
            }

            // With no items nothing is written, and the directory and file are not created.
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            directoryInfo.Refresh();
            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }
            var file = new FileInfo(Path.Combine(directoryInfo.FullName, FileName));
            file.Refresh();
            if (!file.Exists)
            {
                // The stream is disposed at once so AppendText can open the file without a sharing
                // conflict.
                file.Create().Dispose();
            }

            using (var sw = File.AppendText(file.FullName))
            {
                sw.WriteLine(message);
            }
        }
    }
}

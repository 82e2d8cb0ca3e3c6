using System;
using System.Linq;

namespace Lanlavik.Reporting.Data.NativeReport {
    /// <summary>
    /// Helpers for the XML export description.
    /// </summary>
    internal static class ExportHelper {
        /// <summary>
        /// Reduces a root context path to its XML node names: " /Root/ Farm /" gives "Root/Farm".
        /// </summary>
        internal static string TrimToXmlNodes(string value) {
            if (value == null)
                return null;
            return string.Join("/", value.Split('/').Select(node => node.Trim()).Where(node => node.Length > 0));
        }
    }
}

/*
 * Holds one font cache service, its version label and the cache files it uses.
 */
using System.IO;
using System.ServiceProcess;

namespace Lanlavik.Zenrolin.Common
{
    public class FontCache
    {
        public string Version { get; set; }

        public ServiceController Service { get; set; }

        public FileSystemInfo[] Files { get; set; }
    }
}

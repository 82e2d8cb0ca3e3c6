using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.ServiceProcess;
using Lanlavik.Diagnostics;
using Lanlavik.Platform;
using FntCache = Lanlavik.Zenrolin.Common.FontCache;

namespace Lanlavik.Zenrolin.Common
{
    public static class FontCacheHelper
    {
        /// <summary>
        /// This is the version used when none is given, and it must match a key added by
        /// InitializeServices.
        /// </summary>
        public static readonly string DEFAULT_VERSION = "3";

        //Keys = version, values = FontCache object
        private static Dictionary<string, FntCache> _fontCaches = new Dictionary<string, FntCache>();

        static FontCacheHelper()
        {
            // Runs once before first use, so a service installed later is not seen until the
            // process restarts.
            InitializeServices();
        }

        private static void InitializeServices()
        {
            //save all font services
            ServiceController[] controllers = ServiceController.GetServices();
            foreach (var service in controllers)
            {
                // Only these two exact service names are recognized; a version whose service is
                // not installed gets no entry, and asking for it returns false.
                if (string.Equals(service.ServiceName, "FontCache3.0.0.0", StringComparison.Ordinal))
                {
                    var fontCache = new FntCache()
                        {
                            Version = "3",
                            Service = service,
                            Files = GetFontCacheSearchFiles("3")
                        };
                    _fontCaches.Add("3", fontCache);
                }
                else if (string.Equals(service.ServiceName, "WPFFontCache_v0400", StringComparison.Ordinal))
                {
                    var fontCache = new FntCache()
                        {
                            Version = "4",
                            Service = service,
                            Files = GetFontCacheSearchFiles("4")
                        };
                    _fontCaches.Add("4", fontCache);
                }
            }
        }

        /// <summary>
        /// Returns the cache file for a version on the current OS. Any other OS or version yields
        /// an empty array, and an entry without files then only has its service stopped and
        /// restarted.
        /// </summary>
        public static FileInfo[] GetFontCacheSearchFiles(string version)
        {
            //get os type: windows XP, windows Vista or windows 7
            OSEnum os = OSHelper.OS;
            if (os == OSEnum.Xp)
            {
                if (string.Equals(version, "3", StringComparison.Ordinal))
                {
                    return new[]
                               {
                                   new FileInfo(@"C:\Documents and Settings\LocalService\Local Settings\Application Data\FontCache3.0.0.0.dat")
                               };
                }
                else if (string.Equals(version, "4", StringComparison.Ordinal))
                {
                    return new[]
                               {
                                   new FileInfo(@"C:\Documents and Settings\LocalService\Local Settings\Application Data\WPFFontCache-v0400-System.dat")
                               };
                }
            }
            else if (os == OSEnum.Vista || os == OSEnum.Seven)
            {
                if (string.Equals(version, "3", StringComparison.Ordinal))
                {
                    return new[]
                               {
                                   new FileInfo(@"C:\Windows\ServiceProfiles\LocalService\AppData\Local\FontCache3.0.0.0.dat")
                               };
                }
                else if (string.Equals(version, "4", StringComparison.Ordinal))
                {
                    return new[]
                               {
                                   new FileInfo(@"C:\Windows\ServiceProfiles\LocalService\AppData\Local\WPFFontCache-v0400-system.dat")
                               };
                }
            }
            return new FileInfo[0];
        }

        public static void StartFontService(FntCache fontCache)
        {
            if (fontCache != null)
            {
                // Refresh is needed because the controller caches its status, and a stale value
                // could skip or repeat the start.
                fontCache.Service.Refresh();
                if (fontCache.Service.Status != ServiceControllerStatus.Running)
                {
                    fontCache.Service.Start();
                    // Waits up to one minute for Running before checking the status again.
                    fontCache.Service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(1.0));
                    if (fontCache.Service.Status != ServiceControllerStatus.Running)
                    {
                        throw new Exception("Impossible de trouver le service de cache de polices WPF!");
                    }
                }
            }
        }

        public static void StopFontService(FntCache fontCache)
        {
            if (fontCache != null)
            {
                fontCache.Service.Refresh();
                // Any state other than Stopped, including pending ones, leads to a Stop request.
                if (fontCache.Service.Status != ServiceControllerStatus.Stopped)
                {
                    fontCache.Service.Stop();
                    fontCache.Service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(1.0));
                    if (fontCache.Service.Status != ServiceControllerStatus.Stopped)
                    {
                        throw new Exception("Impossible d'arrêter le service de cache de polices WPF");
                    }
                }
            }
        }

        public static bool EmptyFontCache(FntCache fontCache)
        {
            bool ret = false;
            var accessDenied = false;
            bool wasRunning = false;
            if (fontCache != null)
            {

                try
                {
                    fontCache.Service.Refresh();
                    // The running state is captured before stopping, so the service is restarted
                    // only if it was running to begin with.
                    wasRunning = fontCache.Service.Status == ServiceControllerStatus.Running;
                    // Stopping comes first, so the files are deleted while the service is down.
                    StopFontService(fontCache);
                    foreach (var file in fontCache.Files)
                    {
                        // A missing file is skipped and does not count as a failure.
                        if (file.Exists)
                        {
                            try
                            {
                                file.Delete();
                            }
                            catch (UnauthorizedAccessException)
                            {
                                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Ne peut supprimer le fichier {0}, accès refusé.", file.FullName), TraceLevel.Error);
                                // A file that cannot be deleted is logged and remembered, the loop
                                // goes on with the rest, and the final result becomes false.
                                accessDenied = true;
                            }
                            catch (IOException ioEx)
                            {
                                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Ne peut supprimer le fichier {0}. {1}", file.FullName, ioEx.Message), TraceLevel.Error);
                                accessDenied = true;
                            }
                        }
                    }

                    if (wasRunning)
                    {
                        StartFontService(fontCache);
                    }

                    // Reaching here means the service steps succeeded; the return below still
                    // reports false if any file was left.
                    ret = true;
                }
                catch (Exception ex)
                {
                    // Any other failure, including a stop or start that did not finish, is
                    // rethrown wrapped, with the original as the inner exception.
                    throw new Exception("Impossible de vider le cache!", ex);
                }
            }
            else
            {
                // A null entry is an error here, unlike StopFontService and StartFontService,
                // which ignore null.
                throw new Exception("Aucun service de cache de polices WPF n'a été donné!");
            }

            return ret && !accessDenied;
        }

        public static bool EmptyFontCache(string version)
        {
            FntCache fontCache = null;
            try
            {
                //default version is 3
                if (version == null)
                {
                    // A null version falls back to DEFAULT_VERSION, which is "3".
                    fontCache = _fontCaches[DEFAULT_VERSION];
                }
                else
                {
                    // An unknown version throws KeyNotFoundException, which is caught below and
                    // turned into false.
                    fontCache = _fontCaches[version];
                }

                return EmptyFontCache(fontCache);
            }
            catch (KeyNotFoundException ex)
            {
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "La version demandée du cache de polices WPF n'a pu être trouvé. {0}", ex.Message), TraceLevel.Error);
                return false;
            }
        }

        public static bool EmptyFontCache()
        {
            // Same as passing null: clears the version 3 cache.
            return EmptyFontCache(DEFAULT_VERSION);
        }
    }
}

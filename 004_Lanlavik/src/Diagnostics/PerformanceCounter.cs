/*
 * Wraps Windows performance counters so each one can be read as an invariant-culture string and
 * keeps static lookup tables that say which counter to open for each counter enum.
 * PerformanceCounters maps an enum value to a category name, a counter name, an alias and a read
 * mode through parallel arrays indexed by the enum's integer value. For the current OSHelper.OS,
 * entries in _counterOverrides replace the default category and counter names.
 * CreatePerformanceCounter joins these lookups into a new PerformanceCounter, whose GetValue then
 * reads the wrapped counter in the chosen mode. The caller owns the returned wrapper and must
 * dispose it to release the underlying counter.
 */
#define CODE_ANALYSIS

using System.Diagnostics.CodeAnalysis;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Platform;

namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// Encapsulate PerformanceCounter. Just add the mode for obtain data
    /// </summary>
    internal class PerformanceCounter : IDisposable
    {
        /// <summary>
        /// Fixed at construction; GetValue switches on it for every read, so one wrapper always
        /// reads the same way.
        /// </summary>
        private readonly ObtainDataMode _DataMode;
        /// <summary>
        /// Stays true until the first differential read; that read turns it off and stores the
        /// baseline.
        /// </summary>
        private bool _firstTime = true;
        /// <summary>
        /// Raw value from the first differential read; every later differential result is measured
        /// from it.
        /// </summary>
        private long _firstValue;
        /// <summary>
        /// Divisor for differential values: a raw change of 25,000 is reported as "2.5".
        /// </summary>
        private readonly double _scale = TimeSpan.TicksPerMillisecond;
        /// <summary>
        /// Created in the constructor and owned by this wrapper; Dispose releases it.
        /// </summary>
        private System.Diagnostics.PerformanceCounter _counter;
        /// <summary>
        /// The Instance Name
        /// </summary>
        public string InstanceName
        {
            // Forwards to the wrapped counter, so a new value changes which instance later reads
            // sample.
            get { return _counter.InstanceName; }
            set { _counter.InstanceName = value; }
        }

        /// <summary>
        /// Starts empty and is only read back through Alias; nothing else in this class uses it.
        /// </summary>
        private string _alias = "";

        /// <summary>
        /// Alias
        /// </summary>
        public string Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        /// <summary>
        /// Machine name
        /// </summary>
        public string MachineName
        {
            // Forwards to the wrapped counter; the initial value comes from the constructor's
            // machineName argument.
            get { return _counter.MachineName; }
            set { _counter.MachineName = value; }
        }

        /// <summary>
        /// Counter Name
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public string CounterName
        {
            // Forwards to the wrapped counter, so setting it redirects later reads to another
            // counter in the same category.
            get { return _counter.CounterName; }
            set { _counter.CounterName = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PerformanceCounter"/> class.
        /// </summary>
        /// <param name="categoryName">The category name.</param>
        /// <param name="counterName">Name of the counter.</param>
        /// <param name="instanceName">Name of the instance.</param>
        /// <param name="machineName">The machine name where the performance counter reside</param>
        /// <param name="dataMode">The Data Mode.</param>
        public PerformanceCounter(string categoryName, string counterName, string instanceName, string machineName, ObtainDataMode dataMode)
        {
            // Stored before the counter is created; it decides how GetValue reads the counter.
            _DataMode = dataMode;
            // The category, counter, instance and machine names go straight to the framework
            // counter, which resolves them when it is read.
            _counter = new System.Diagnostics.PerformanceCounter(categoryName, counterName, instanceName, machineName);
        }

        /// <summary>
        /// The first call returns "0" and stores the raw value; later calls return (raw - baseline)
        /// / 10,000 in invariant culture, e.g. 30,000 -&gt; 50,000 gives "2". The baseline
        /// is never moved, so values accumulate from the first read.
        /// </summary>
        private string DifferentialValueCalculation()
        {
            if (_firstTime)
            {
                // The baseline is taken on the first call only; the next raw values are measured
                // against it.
                _firstValue = _counter.RawValue;
                _firstTime = false;
                // The first call has no earlier sample to compare with, so it reports zero.
                return 0.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // The long difference is divided by the double scale, which gives a fractional
                // result; for example a baseline of 30,000 and a raw value of 45,000 give 15,000 /
                // 10,000 = "1.5".
                return ((_counter.RawValue - _firstValue) / _scale).ToString("G", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Obtain the value based of the ObtainDataMode property
        /// </summary>
        public string GetValue()
        {
            // Picks how the wrapped counter is read, from the mode fixed by the constructor.
            switch (_DataMode)
            {
                case ObtainDataMode.RawValue:
                    // The uncalculated long sample, formatted with invariant culture so the
                    // decimal separator does not depend on the machine's culture.
                    return _counter.RawValue.ToString(CultureInfo.InvariantCulture);
                case ObtainDataMode.NextValue:
                    // The calculated value the framework computes from successive samples; it is a
                    // float formatted with invariant culture.
                    return _counter.NextValue().ToString(CultureInfo.InvariantCulture);
                case ObtainDataMode.DifferentialValue:
                    // Keeps a baseline in this instance, so two wrappers on the same counter
                    // report values from different starting points.
                    return DifferentialValueCalculation();
            }
            // A mode that matches none of the cases gives an empty string, not an exception.
            return "";
        }

        #region IDisposable Membres

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            // Disposes the wrapped counter, then skips finalization; the class has no finalizer of
            // its own.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path does any work; with false nothing is released.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the framework counter; later reads through this wrapper go to a
                // disposed counter.
                _counter.Dispose();
            }
        }

        #endregion
    }

    /// <summary>
    /// Static declaration of performance counter (global, sqlServer, and process counters)
    /// </summary>
    public static class PerformanceCounters
    {
        //Global counter
        private static readonly string[] _categoryNameGlobal = { "Mémoire", "Mémoire", "Services Terminal Server", "Services Terminal Server" };
        /// <summary>
        /// Counter names in the same order as the global category array; GetCounterName uses this
        /// default when no override applies.
        /// </summary>
        private static readonly string[] _counterNameGlobal = { "Octets disponibles", "Pages/s", "Active sessions", "Nb total de sessions" };
        /// <summary>
        /// Display aliases; GetAliasProcess returns them with the same index and never applies
        /// overrides.
        /// </summary>
        private static readonly string[] _counterAliasGlobal = { "Octets disponibles", "Pages/s", "Nombre de sessions actives (Services Terminal Server)", "Nombre total de sessions (Services Terminal Server)" };
        /// <summary>
        /// Read modes for the global counters, all RawValue, looked up by GetCounterMode with the
        /// same index.
        /// </summary>
        private static readonly ObtainDataMode[] _counterModeGlobal = { ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue };


        //SqlServer counter
        private static readonly string[] _categoryNameSQLServer = { "{0}:Buffer Manager", "{0}:Buffer Manager", "{0}:Memory Manager", "{0}:Buffer Manager", "{0}:Memory Manager", "{0}:SQL Statistics" };
        /// <summary>
        /// Counter names for the SQL Server counters. They hold no "{0}" placeholder, so
        /// string.Format in GetCounterName returns them unchanged.
        /// </summary>
        private static readonly string[] _counterNameSQLServer = { "Buffer cache hit ratio", "Total pages", "Total Server Memory (KB)", "Page life expectancy", "Target Server Memory (KB)", "Batch Requests/sec" };
        /// <summary>
        /// Display aliases for the SQL Server counters, one for each entry and in the same order.
        /// </summary>
        private static readonly string[] _counterAliasSQLServer = { "Buffer cache hit ratio", "Total pages", "Total Server Memory (KB)", "Page life expectancy", "Target Server Memory (KB)", "Batch Requests/sec" };
        /// <summary>
        /// Read modes for the SQL Server counters, in the same order as the names; all use RawValue
        /// except the last entry, which uses NextValue.
        /// </summary>
        private static readonly ObtainDataMode[] _counterModeSQLServer = { ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.NextValue};


        //Processus counter
        private static readonly string[] _categoryNameProcess = { "Disque physique", "Disque physique", "Disque physique", "Disque physique", "Disque physique", "Processus", "Processus", "Processus", "Processus", "Disque physique", "Disque physique", "Session des services Terminal Server", "Session des services Terminal Server", "Applications ASP.NET", "Applications ASP.NET", "Applications ASP.NET", "Processus", "Service Web", "Service Web", "Service Web", "Service Web", "Service Web", "Service Web", "Interface réseau", "Interface réseau", "Processeur", "Applications ASP.NET", "Processus", "Processeur" };
        /// <summary>
        /// Default counter names for the process counters. This array, the category array and the
        /// alias and mode arrays must keep the same order and length, because they are all read
        /// with the same enum index.
        /// </summary>
        private static readonly string[] _counterNameProcess = { "% Temps du disque", "Long. de file d'attente du disque actuel", "Long. moy. de file d'attente du disque", "Ecritures disque/s", "Lectures disque/s", "Défauts de page/s", "Plage de travail", "Plage de travail max.", "% Temps processeur", "Long. moy. de file d'attente écriture disque", "Long. moy. de file d'attente lecture disque", "Octets Compressés en sortie", "Octets en sortie", "Total de demandes entrantes en octets", "Total de demandes sortantes en octets", "Demandes réussies", "% Temps processeur", "Octets envoyés/sec", "Octets reçus/sec", "Octets envoyés/s", "Octets reçus/s", "Total d'octets reçus", "Total d'octets transférés", "Octets envoyés/s", "Octets reçus/s", "% Temps processeur", "Demandes/s", "Octets privés", "% Durée d'inactivité" };
        /// <summary>
        /// Display aliases for the process counters, returned as they are; overrides never change
        /// them.
        /// </summary>
        private static readonly string[] _counterAliasProcess = { "% Temps du disque", "Long. de file d'attente du disque actuel", "Long. moy. de file d'attente du disque", "Ecritures disque/s", "Lectures disque/s", "Défauts de page/s", "Plage de travail", "Plage de travail max.", "% Temps processeur consommé par process", "Long. moy. de file d'attente écriture disque", "Long. moy. de file d'attente lecture disque", "Octets Compressés en sortie", "Octets en sortie", "Total de demandes entrantes en octets", "Total de demandes sortantes en octets", "Demandes réussies", "Temps processeur (en ms)", "Octets envoyés/s Web Service(XP)", "Octets reçus/s Web Service(XP)", "Octets envoyés/s Web Service(Server)", "Octets reçus/s Web Service(Server)", "Total d'octets reçus", "Total d'octets transférés", "Octets envoyés(total)(carte reseau)", "Octets reçus(total)(carte reseau)", "% Temps processeur consommé sur le processeur ", "Demandes/s", "Octets privée", "% Durée d'inactivité processeur" };
        /// <summary>
        /// Read mode for each process counter, one entry for each position in the name arrays.
        /// </summary>
        private static readonly ObtainDataMode[] _counterModeProcess = { ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.NextValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.DifferentialValue, ObtainDataMode.NextValue, ObtainDataMode.NextValue, ObtainDataMode.NextValue, ObtainDataMode.NextValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.RawValue, ObtainDataMode.NextValue, ObtainDataMode.NextValue, ObtainDataMode.RawValue, ObtainDataMode.NextValue };


        /// <summary>
        /// OS-specific name replacements, matched by the enum name's string and by whether the
        /// entry's OS list holds the current OSHelper.OS. Lookups use First, so when several
        /// entries match, the one listed earliest wins.
        /// </summary>
        private static CounterOverride[] _counterOverrides =
        {
            new CounterOverride
                {
                    // An entry applies only when the current OS is in this list; on any other OS
                    // the default array names are used.
                    OS = new List<OSEnum> { OSEnum.Seven, OSEnum.Server2008, OSEnum.Server2008R2 },
                    Name = PerformanceGlobalCounter.ActiveSessions.ToString(),
                    CategoryName = "Services Terminal Server",
                    CounterName = "Nb de sessions actives"
                },
            new CounterOverride
                {
                    OS = new List<OSEnum> { OSEnum.Seven, OSEnum.Server2008, OSEnum.Server2008R2 },
                    Name = PerformanceProcessusCounter.PercentProcessorInactivity.ToString(),
                    CategoryName = "Processeur",
                    CounterName = "% d’inactivité"
                },
            new CounterOverride
                {
                    OS = new List<OSEnum> { OSEnum.Seven, OSEnum.Server2008R2 },
                    Name = PerformanceProcessusCounter.PercentProcessusTime.ToString(),
                    CategoryName = "Processus",
                    CounterName = "% temps processeur"
                },
            new CounterOverride
                {
                    OS = new List<OSEnum> { OSEnum.Server2008 },
                    Name = PerformanceProcessusCounter.PercentProcessusTime.ToString(),
                    CategoryName = "Processus",
                    CounterName = "Pourcentage de temps processeur"
                },
            new CounterOverride
                {
                    OS = new List<OSEnum> { OSEnum.Seven, OSEnum.Server2008R2 },
                    Name = PerformanceProcessusCounter.CpuTime.ToString(),
                    CategoryName = "Processeur",
                    CounterName = "% temps processeur"
                },
            new CounterOverride
                {
                    OS = new List<OSEnum> { OSEnum.Server2008 },
                    Name = PerformanceProcessusCounter.CpuTime.ToString(),
                    CategoryName = "Processeur",
                    CounterName = "Pourcentage de temps processeur"
                },
            new CounterOverride
                {
                    OS = new List<OSEnum> { OSEnum.Seven, OSEnum.Server2008, OSEnum.Server2008R2 },
                    Name = PerformanceProcessusCounter.CurrentDiskQueueLength.ToString(),
                    CategoryName = "Disque physique",
                    CounterName = "Taille de file d’attente du disque actuelle"
                },
            new CounterOverride
                {
                    OS = new List<OSEnum> { OSEnum.Seven, OSEnum.Server2008, OSEnum.Server2008R2 },
                    Name = PerformanceProcessusCounter.AvgDiskQueueLength.ToString(),
                    CategoryName = "Disque physique",
                    CounterName = "Longueur moyenne de file d’attente du disque"
                },
            new CounterOverride
                {
                    OS = new List<OSEnum> { OSEnum.Seven, OSEnum.Server2008, OSEnum.Server2008R2 },
                    Name = PerformanceProcessusCounter.AvgDiskReadQueueLength.ToString(),
                    CategoryName = "Disque physique",
                    CounterName = "Longueur moyenne de file d’attente lecture disque"
                },
            new CounterOverride
                {
                    OS = new List<OSEnum> { OSEnum.Seven, OSEnum.Server2008, OSEnum.Server2008R2 },
                    Name = PerformanceProcessusCounter.AvgDiskWriteQueueLength.ToString(),
                    CategoryName = "Disque physique",
                    CounterName = "Longueur moyenne de file d’attente écriture disque"
                },
            new CounterOverride
                {
                    OS = new List<OSEnum> { OSEnum.Seven, OSEnum.Server2008, OSEnum.Server2008R2 },
                    Name = PerformanceProcessusCounter.PercentDiskTime.ToString(),
                    CategoryName = "Disque physique",
                    CounterName = "Pourcentage du temps disque"
                },
            new CounterOverride
                {
                    OS = new List<OSEnum> { OSEnum.Seven, OSEnum.Server2008, OSEnum.Server2008R2 },
                    Name = PerformanceProcessusCounter.DiskWritesPersec.ToString(),
                    CategoryName = "Disque physique",
                    CounterName = "Écritures disque/s"
                },
            new CounterOverride
                {
                    OS = new List<OSEnum> { OSEnum.Seven, OSEnum.Server2008, OSEnum.Server2008R2 },
                    Name = PerformanceProcessusCounter.PercentDiskTime.ToString(),
                    CategoryName = "Disque physique",
                    CounterName = "Pourcentage du temps disque"
                }
        };

        /// <summary>
        /// One replacement row: the OS values it applies to, the enum name it replaces, and the
        /// category and counter names to use in its place.
        /// </summary>
        internal class CounterOverride
        {
            /// <summary>
            /// Searched with Contains against OSHelper.OS, so it must not be null for any entry in
            /// the table.
            /// </summary>
            public List<OSEnum> OS { get; set; }
            /// <summary>
            /// Compared ordinally with the enum's ToString(), so it must match the member name
            /// exactly, including case.
            /// </summary>
            public string Name { get; set; }
            public string CounterName { get; set; }
            public string CategoryName { get; set; }
        }

        /// <summary>
        /// Overrides never change the read mode; it always comes from the array entry at the enum's
        /// integer value.
        /// </summary>
        private static ObtainDataMode GetCounterMode(PerformanceGlobalCounter perf)
        {
            return _counterModeGlobal[(int)perf];
        }

        /// <summary>
        /// Indexed by the SQL Server enum's integer value; a value past the array's end throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static ObtainDataMode GetCounterMode(PerformanceSqlServerCounter perf)
        {
            return _counterModeSQLServer[(int)perf];
        }

        /// <summary>
        /// Same indexing rule for the process counters: the enum value is the position in
        /// _counterModeProcess.
        /// </summary>
        private static ObtainDataMode GetCounterMode(PerformanceProcessusCounter perf)
        {
            return _counterModeProcess[(int)perf];
        }


        /// <summary>
        /// Obtain the ProcessusCounter Alias
        /// </summary>
        /// <param name="perf">Processus Counter enum</param>
        /// <returns>Alias</returns>
        public static string GetAliasProcess(PerformanceProcessusCounter perf)
        {
            // Returns the alias for the process counter by enum position, with no OS override.
            return _counterAliasProcess[(int)perf];
        }

        /// <summary>
        /// Obtain the GlobalCounter Alias
        /// </summary>
        /// <param name="perf">Global Counter enum</param>
        /// <returns>Alias</returns>
        public static string GetAliasProcess(PerformanceGlobalCounter perf)
        {
            // Returns the alias for a global counter by enum position, with no OS override.
            return _counterAliasGlobal[(int)perf];
        }

        /// <summary>
        /// Obtain the SqlCounter Alias
        /// </summary>
        /// <param name="perf">Sql Counter enum</param>
        /// <returns>Alias</returns>
        public static string GetAliasProcess(PerformanceSqlServerCounter perf)
        {
            // Returns the alias for a SQL Server counter by enum position, with no OS override.
            return _counterAliasSQLServer[(int)perf];
        }

        /// <summary>
        /// Obtain the Category name
        /// </summary>
        /// <param name="perf">Enumeration of Global performance counter</param>
        public static string GetCategoryName(PerformanceGlobalCounter perf)
        {
            // The override check runs first, so on a listed OS the table entry replaces the array
            // value.
            if (IsOverride(perf.ToString()))
            {
                // Uses the same predicate as IsOverride, so First finds the entry that IsOverride
                // has just matched.
                return _counterOverrides.First(c => c.OS.Contains(OSHelper.OS) && string.Equals(c.Name, perf.ToString(), StringComparison.Ordinal)).CategoryName;
            }
            // Default path when no override matches: the category at the enum's position.
            return _categoryNameGlobal[(int)perf];
        }

        /// <summary>
        /// Obtain the Category name
        /// </summary>
        /// <param name="perf">Enumeration of Processus performance counter</param>
        public static string GetCategoryName(PerformanceProcessusCounter perf)
        {
            // For process counters an override replaces the category as well, for example
            // "Processeur" in place of the array's "Processus".
            if (IsOverride(perf.ToString()))
            {
                // Finds the first override row for this name on the current OS and takes its
                // category.
                return _counterOverrides.First(c => c.OS.Contains(OSHelper.OS) && string.Equals(c.Name, perf.ToString(), StringComparison.Ordinal)).CategoryName;
            }
            // Default category at the enum's position.
            return _categoryNameProcess[(int)perf];
        }

        /// <summary>
        /// Obtain the Category name
        /// </summary>
        /// <param name="perf">Enumeration of SQL Server performance counter</param>
        public static string GetCategoryName(PerformanceSqlServerCounter perf, string sqlType)
        {
            // The override check is made for SQL Server counters too, by enum name on the current
            // OS.
            if (IsOverride(perf.ToString()))
            {
                // An override category is returned as it is and is not formatted with sqlType.
                return _counterOverrides.First(c => c.OS.Contains(OSHelper.OS) && string.Equals(c.Name, perf.ToString(), StringComparison.Ordinal)).CategoryName;
            }
            // Puts sqlType into the "{0}" placeholder; for example sqlType "X" turns "{0}:Buffer
            // Manager" into "X:Buffer Manager".
            return string.Format(CultureInfo.InvariantCulture, _categoryNameSQLServer[(int)perf], sqlType);
        }

        /// <summary>
        /// Obtain the Counter name
        /// </summary>
        /// <param name="perf">Enumeration of Global performance counter</param>
        public static string GetCounterName(PerformanceGlobalCounter perf)
        {
            // On a matching OS the override's counter name replaces the global array entry.
            if (IsOverride(perf.ToString()))
            {
                // Takes the counter name from the first override row that matches the current OS
                // and this name.
                return _counterOverrides.First(c => c.OS.Contains(OSHelper.OS) && string.Equals(c.Name, perf.ToString(), StringComparison.Ordinal)).CounterName;
            }
            // Default counter name at the enum's position.
            return _counterNameGlobal[(int)perf];
        }

        /// <summary>
        /// Obtain the Counter name
        /// </summary>
        /// <param name="perf">Enumeration of Processus performance counter</param>
        public static string GetCounterName(PerformanceProcessusCounter perf)
        {
            // The override lookup comes first, so an OS-specific counter name wins over the array
            // entry.
            if (IsOverride(perf.ToString()))
            {
                // Returns the replacement counter name from the first matching row.
                return _counterOverrides.First(c => c.OS.Contains(OSHelper.OS) && string.Equals(c.Name, perf.ToString(), StringComparison.Ordinal)).CounterName;
            }
            // Default counter name at the enum's position.
            return _counterNameProcess[(int)perf];
        }

        /// <summary>
        /// Obtain the Counter name
        /// </summary>
        /// <param name="perf">Enumeration of SQL Server performance counter</param>
        public static string GetCounterName(PerformanceSqlServerCounter perf, string sqlType)
        {
            // An override, if one matches, replaces the SQL Server counter name.
            if (IsOverride(perf.ToString()))
            {
                // The override's counter name is returned without formatting.
                return _counterOverrides.First(c => c.OS.Contains(OSHelper.OS) && string.Equals(c.Name, perf.ToString(), StringComparison.Ordinal)).CounterName;
            }
            // Formats with sqlType like the category; the current names have no placeholder, so
            // they come back unchanged.
            return string.Format(CultureInfo.InvariantCulture, _counterNameSQLServer[(int)perf], sqlType);
        }

        /// <summary>
        /// Category and counter names go through the override lookups, while the read mode always
        /// comes from the array. The instance name is empty and can be set later through
        /// InstanceName.
        /// </summary>
        internal static PerformanceCounter CreatePerformanceCounter(PerformanceGlobalCounter perf, string machineName)
        {
            return new PerformanceCounter(GetCategoryName(perf), GetCounterName(perf), "", machineName, GetCounterMode(perf));
        }

        /// <summary>
        /// Builds a wrapper for a process counter with an empty instance name; callers can set
        /// InstanceName afterwards to pick a process.
        /// </summary>
        internal static PerformanceCounter CreatePerformanceCounter(PerformanceProcessusCounter perf, string machineName)
        {
            return new PerformanceCounter(GetCategoryName(perf), GetCounterName(perf), "", machineName, GetCounterMode(perf));
        }

        /// <summary>
        /// sqlType is passed to both name lookups so the formatted category names the right server
        /// type.
        /// </summary>
        internal static PerformanceCounter CreatePerformanceCounter(PerformanceSqlServerCounter perf, string sqlType, string machineName)
        {
            return new PerformanceCounter(GetCategoryName(perf, sqlType), GetCounterName(perf, sqlType), "", machineName, GetCounterMode(perf));
        }

        /// <summary>
        /// Decides, for a name string, whether an override row applies on the current OS; the name
        /// getters call it before they use the table.
        /// </summary>
        internal static bool IsOverride(string perfName)
        {
            // Matches on both conditions: an entry listed for another OS, or one with a different
            // name, does not count.
            var counter = _counterOverrides.FirstOrDefault(c => c.OS.Contains(OSHelper.OS) && string.Equals(c.Name, perfName, StringComparison.Ordinal));
            // True when at least one row matches; the name getters then use First with the same
            // predicate.
            return counter != null;
        }
    }
}

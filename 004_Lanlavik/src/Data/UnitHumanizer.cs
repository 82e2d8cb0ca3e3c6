using System.Collections.Generic;

namespace Lanlavik.Data
{
    /// <summary>
    /// A scale of units, each <see cref="Step"/> times the previous one (bytes, bytes per second).
    /// </summary>
    public sealed class UnitHumanizer
    {
        /// <summary>Sizes: B, KB, MB, GB, TB (steps of 1024).</summary>
        public static readonly UnitHumanizer SizeHumanizer = new UnitHumanizer(1024, "B", "KB", "MB", "GB", "TB");

        /// <summary>Rates: B/s, KB/s, MB/s, GB/s, TB/s (steps of 1024).</summary>
        public static readonly UnitHumanizer RateHumanizer = new UnitHumanizer(1024, "B/s", "KB/s", "MB/s", "GB/s", "TB/s");

        private UnitHumanizer(double step, params string[] units)
        {
            Step = step;
            Units = units;
        }

        /// <summary>Ratio between two following units.</summary>
        public double Step { get; private set; }

        /// <summary>The units, smallest first.</summary>
        public IList<string> Units { get; private set; }
    }
}

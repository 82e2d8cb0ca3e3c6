using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Diagnostics
{
    /// <summary>
    /// What the diagnostics offer to a debugging or test tool driving the application: its commands by name and its
    /// trace listener.
    /// </summary>
    public static class DebugInjector
    {
        private static readonly Dictionary<string, Action> _commandExecuteRepository = new Dictionary<string, Action>();

        /// <summary>
        /// The diagnostic commands, by name.
        /// </summary>
        public static Dictionary<string, Action> CommandExecuteRepository
        {
            get { return _commandExecuteRepository; }
        }

        /// <summary>
        /// The listener that gathers the application's traces.
        /// </summary>
        public static System.Diagnostics.TraceListener TraceListener { get; set; }
    }
}

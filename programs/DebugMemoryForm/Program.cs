using System;

namespace DebugMemoryForm
{
    /// <summary>
    /// Start of the memory audit: its application shows the audit window over the process named after "-process"
    /// (the client's diagnostics toolbar starts it with "-v -s -a -process NAME").
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            new App().Run(new MemoryAudit.Application.DebugMemoryForm());
        }
    }
}

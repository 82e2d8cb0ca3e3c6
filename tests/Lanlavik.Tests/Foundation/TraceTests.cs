using System;
using System.IO;
using Lanlavik.Diagnostics;
using Xunit;
using Trace = Lanlavik.Diagnostics.Trace;
using TraceLevel = Lanlavik.Diagnostics.TraceLevel;

namespace Lanlavik.Tests.Foundation
{
    public class TraceTests
    {
        [Fact]
        public void TextLogKeepsWhatTheCurrentLevelLetsThrough()
        {
            string log = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".log");
            try
            {
                // As a program does at start: the text log, then the level read from its command line.
                Trace.InitializePlainTextLogNotifications(log, null);
                Trace.CurrentTraceLevel = TraceLevel.Warning;

                Trace.WriteLine("backup started", TraceLevel.Warning);
                Trace.WriteLine("reading page 12", TraceLevel.Verbose);
                Trace.Write(new InvalidOperationException("disk full"), "backup failed");

                string text = File.ReadAllText(log);
                Assert.Contains("backup started", text);
                Assert.DoesNotContain("reading page 12", text);
                Assert.Contains("disk full", text);
            }
            finally
            {
                File.Delete(log);
            }
        }
    }
}

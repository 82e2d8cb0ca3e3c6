/*
 * Feeds a fixed series of lines to the shared QTTraceListener instance and checks both the joined
 * text and the per-item indent levels and types.
 */
using System.Linq;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Windows.Diagnostics.TraceListener;
using Xunit;

namespace Lanlavik.Tests.Diagnostics
{
    /// <summary>
    /// The trace listener of the diagnostics tab gathering the traced lines: repeats counted, blocks indented.
    /// </summary>
    public class TraceListenerTests
    {
        [Fact]
        public void Repeated_lines_are_counted_once_and_block_lines_are_indented()
        {
            QTTraceListener listener = QTTraceListener.Instance;
            // The listener is a shared instance, so it is cleared first to make the text, items
            // and numbering start from this test alone.
            listener.Clear();
            foreach (string line in new[] { "> Load", "A", "A", "A", "B", "< Load", "-" })
            {
                listener.WriteLine(line);
            }

            // The three "A" lines become "A" followed by "A, 2 fois", and the "-" line adds no
            // text. LastNum 7 matches the seven lines written.
            Assert.Equal("> Load\r\nA\r\nA, 2 fois\r\nB\r\n< Load\r\n", listener.DescriptionsWithoutNum);
            Assert.Equal(new[] { 0, 1, 1, 1, 1, 0, 0, 0 }, listener.Traces.Select(t => t.IndentLevel).ToArray());
            Assert.IsType<TraceItemBeginIndentedBloc>(listener.Traces[1]);
            Assert.IsType<TraceItemEndIndentedBloc>(listener.Traces[5]);
            Assert.IsType<TraceItemLine>(listener.Traces[7]);
            Assert.Equal(7, listener.LastNum);
        }
    }
}

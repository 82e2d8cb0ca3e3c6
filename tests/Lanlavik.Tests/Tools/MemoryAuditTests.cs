using System.Linq;
using MemoryAudit.Core;
using Xunit;

namespace Lanlavik.Tests.Tools
{
    public class MemoryAuditTests
    {
        /// <summary>
        /// Two heap listings as the debugger gives them, fused as the window does on each snapshot (a copy of the
        /// first one takes the latest): the objects are counted and only the types whose count changed are kept.
        /// </summary>
        [Fact]
        public void CountsTheObjectsOfEachSnapshotAndKeepsTheTypesThatChanged()
        {
            var first = DumpHeapStatObjectCollection.Parse(
                "0:000> !dumpheap -stat\n" +
                "              MT    Count    TotalSize Class Name\n" +
                "00007ff8a1b20000        2           48 Lanlavik.Porc.Sow\n" +
                "00007ff8a1b30000       10          240 System.String\n" +
                "Total 12 objects\n");
            var latest = DumpHeapStatObjectCollection.Parse(
                "00007ff8a1b20000        5          120 Lanlavik.Porc.Sow\n" +
                "00007ff8a1b30000       10          240 System.String\n" +
                "00007ff8a1b40000        1           24 Lanlavik.Porc.Batch\n");
            Assert.Equal(12, first.CurrentObjectCount);

            var fused = first.Clone();
            fused.Fuse(latest);

            Assert.Equal(16, fused.CurrentObjectCount);
            Assert.Equal(12, first.CurrentObjectCount);
            var changed = fused.Difference();
            Assert.Equal(new[] { "Lanlavik.Porc.Sow:2>5", "Lanlavik.Porc.Batch:0>1" }, changed.Select(o => o.TypeObject + ":" + o.LastCount + ">" + o.CurrentCount).ToArray());
            Assert.Equal(new[] { "Lanlavik.Porc.Sow" }, changed.FilterMultiple(3).Filter("lanlavik", false, true).Select(o => o.TypeObject).ToArray());
        }
    }
}

/*
 * Feeds a debugger transcript to DumpHeapStatObjectInfo and checks which object addresses it lists
 * for one method table, then reloads from a missing path on the same instance.
 */
using System.IO;
using System.Linq;
using MemoryAudit.Core;
using Xunit;

namespace Lanlavik.Tests.Foundation
{
    public class DumpHeapStatObjectInfoTests
    {
        [Fact]
        public void ListsTheAddressesOfTheMethodTableUpToTheTotalLine()
        {
            string file = Path.GetTempFileName();
            // Only two lines are expected: those after the "-MT" command and before "total" that
            // name the requested table. The stat line, the header, the malformed line, the line
            // with the other table and the line after "total" are all left out.
            File.WriteAllLines(file, new[]
            {
                "0:000> !dumpheap -stat",
                "000001a2b3c0 00007ff8a1b2 24",
                "0:000> !dumpheap -MT 00007ff8a1b2",
                "         Address               MT     Size",
                "000001a2b3c4 00007ff8a1b2 24",
                "malformed",
                "000001a2b3e0 00007ff8a1b3 32",
                "000001a2b3d0 00007ff8a1b2 24",
                "total 3 objects",
                "000001a2b3f0 00007ff8a1b2 24",
            });
            try
            {
                var info = new DumpHeapStatObjectInfo();
                info.LoadDumpHeapStatInfoObjectList(file, "00007ff8a1b2");
                Assert.Equal(new[] { "000001a2b3c4", "000001a2b3d0" }, info.ObjectsList.Select(o => o.Adress).ToArray());

                // The expectation is that a missing file empties the list from the earlier load
                // instead of throwing.
                info.LoadDumpHeapStatInfoObjectList(file + ".missing", "00007ff8a1b2");
                Assert.Empty(info.ObjectsList);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}

using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace MemoryAudit.Core
{
    /// <summary>
    /// The types of a heap snapshot (the "!dumpheap -stat" table), or of several snapshots fused together.
    /// </summary>
    [Serializable()]
    public class DumpHeapStatObjectCollection : Collection<DumpHeapStatObject>
    {
        /// <summary>
        /// Number of objects at the latest snapshot.
        /// </summary>
        public long CurrentObjectCount
        {
            get { return this.Sum(o => (long)o.CurrentCount); }
        }

        /// <summary>
        /// Reads the "MT Count TotalSize Class Name" lines of a "!dumpheap -stat" output; other lines are skipped.
        /// </summary>
        public static DumpHeapStatObjectCollection Parse(string dumpHeapStat)
        {
            var objects = new DumpHeapStatObjectCollection();
            foreach (string line in dumpHeapStat.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
                int count;
                long size;
                long methodTable;
                if (fields.Length == 4 && long.TryParse(fields[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out methodTable)
                    && int.TryParse(fields[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out count)
                    && long.TryParse(fields[2].Replace(",", ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out size))
                {
                    var heapObject = new DumpHeapStatObject { MethodTable = fields[0], TypeObject = fields[3].Trim() };
                    heapObject.Informations.Add(new DumpHeapStatObjectInfo { Count = count, Size = size });
                    objects.Add(heapObject);
                }
            }
            return objects;
        }

        public DumpHeapStatObjectCollection Clone()
        {
            var clone = new DumpHeapStatObjectCollection();
            foreach (DumpHeapStatObject heapObject in this)
                clone.Add(heapObject.Clone());
            return clone;
        }

        /// <summary>
        /// Adds the latest snapshot of each type of <paramref name="objects"/> to the same type here (a type missing
        /// on either side counts 0 there).
        /// </summary>
        public void Fuse(DumpHeapStatObjectCollection objects)
        {
            int snapshots = this.Select(o => o.Informations.Count).DefaultIfEmpty(0).Max();
            foreach (DumpHeapStatObject heapObject in objects)
            {
                DumpHeapStatObject own = this.FirstOrDefault(o => o.TypeObject == heapObject.TypeObject);
                if (own == null)
                {
                    own = new DumpHeapStatObject { MethodTable = heapObject.MethodTable, TypeObject = heapObject.TypeObject };
                    for (int i = 0; i < snapshots; i++)
                        own.Informations.Add(new DumpHeapStatObjectInfo());
                    Add(own);
                }
                own.Informations.Add(heapObject.Informations[heapObject.Informations.Count - 1]);
            }
            foreach (DumpHeapStatObject own in this.Where(o => o.Informations.Count == snapshots))
                own.Informations.Add(new DumpHeapStatObjectInfo());
        }

        /// <summary>
        /// The types whose name contains the text (or starts with it), in the given case or in any case.
        /// </summary>
        public DumpHeapStatObjectCollection Filter(string text, bool matchCase, bool startsWith)
        {
            return Keep(o => Matches(o, text, matchCase, startsWith));
        }

        /// <summary>
        /// The types whose name does not contain the text (or does not start with it).
        /// </summary>
        public DumpHeapStatObjectCollection FilterExclude(string text, bool matchCase, bool startsWith)
        {
            return Keep(o => !Matches(o, text, matchCase, startsWith));
        }

        /// <summary>
        /// The types whose count grew since the first snapshot by a non-zero multiple of <paramref name="multiple"/>
        /// (the same number of objects left behind at each snapshot).
        /// </summary>
        public DumpHeapStatObjectCollection FilterMultiple(int multiple)
        {
            return Keep(o => o.CurrentCount != o.LastCount && multiple != 0 && (o.CurrentCount - o.LastCount) % multiple == 0);
        }

        /// <summary>
        /// The types whose count changed since the first snapshot.
        /// </summary>
        public DumpHeapStatObjectCollection Difference()
        {
            return Keep(o => o.CurrentCount != o.LastCount);
        }

        private static bool Matches(DumpHeapStatObject heapObject, string text, bool matchCase, bool startsWith)
        {
            StringComparison comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            return startsWith ? heapObject.TypeObject.StartsWith(text, comparison) : heapObject.TypeObject.IndexOf(text, comparison) >= 0;
        }

        private DumpHeapStatObjectCollection Keep(Func<DumpHeapStatObject, bool> predicate)
        {
            var result = new DumpHeapStatObjectCollection();
            foreach (DumpHeapStatObject heapObject in this.Where(predicate))
                result.Add(heapObject);
            return result;
        }
    }
}

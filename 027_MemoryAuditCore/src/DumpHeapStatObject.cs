using System;
using System.Collections.Generic;

namespace MemoryAudit.Core
{
    /// <summary>
    /// A type of the heap (its method table and name) with its count and size at each snapshot, oldest first.
    /// </summary>
    [Serializable()]
    public class DumpHeapStatObject
    {
        private List<DumpHeapStatObjectInfo> _informations = new List<DumpHeapStatObjectInfo>();

        public string MethodTable { get; set; }

        public string TypeObject { get; set; }

        public List<DumpHeapStatObjectInfo> Informations
        {
            get { return _informations; }
        }

        /// <summary>
        /// The count of the first snapshot.
        /// </summary>
        public int LastCount
        {
            get { return _informations.Count > 0 ? _informations[0].Count : 0; }
        }

        /// <summary>
        /// The count of the latest snapshot.
        /// </summary>
        public int CurrentCount
        {
            get { return _informations.Count > 0 ? _informations[_informations.Count - 1].Count : 0; }
        }

        public DumpHeapStatObject Clone()
        {
            var clone = new DumpHeapStatObject { MethodTable = MethodTable, TypeObject = TypeObject };
            foreach (DumpHeapStatObjectInfo info in _informations)
            {
                var infoClone = new DumpHeapStatObjectInfo { Count = info.Count, Size = info.Size };
                infoClone.ObjectsList.AddRange(info.ObjectsList);
                clone._informations.Add(infoClone);
            }
            return clone;
        }
    }
}

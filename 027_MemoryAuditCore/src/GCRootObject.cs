using System;
using System.Collections.Generic;

namespace MemoryAudit.Core
{
    /// <summary>
    /// An object of the heap dump: its address, its type (or root kind) and the objects that reference it.
    /// </summary>
    [Serializable()]
    public class GCRootObject
    {
        #region Getters & Setters
        public string Adress { get; set; }

        public string TypeObject { get; set; }

        public List<GCRootObject> ReferenceList { get; set; }
        #endregion
    }
}

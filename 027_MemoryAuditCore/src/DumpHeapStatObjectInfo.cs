/*
 * Collects the addresses of heap objects belonging to one method table from a text file of
 * debugger output. The file-based loader looks for a line containing "!dumpheap -MT" and, for each
 * later header line containing " Address", passes the same open reader to the stream overload.
 * That overload parses rows until a "total" line and adds matching addresses to ObjectsList. Count
 * and Size are plain settable values that the loading code never changes.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MemoryAudit.Core
{
    [Serializable()]
    public class DumpHeapStatObjectInfo
    {
        private int _count;
        private long _size;
        private List<GCRootObject> _objectsList;

        #region Getters & Setters
        public int Count
        {
            get { return this._count; }
            set { this._count = value; }
        }

        public long Size
        {
            get { return this._size; }
            set { this._size = value; }
        }

        public List<GCRootObject> ObjectsList
        {
            get { return this._objectsList; }
        }
        #endregion

        public DumpHeapStatObjectInfo()
        {
            _objectsList = new List<GCRootObject>();
        }

        /// <summary>
        /// Starts from a new empty list, so a repeated load never keeps earlier results, and a
        /// missing file leaves the list empty. The inner loop reads to the end of the stream, so
        /// the outer loop ends after the first "!dumpheap -MT" marker.
        /// </summary>
        public void LoadDumpHeapStatInfoObjectList(string filename, string MT)
        {
            _objectsList = new List<GCRootObject>();
            string chaine = "";

            if (File.Exists(filename))
            {
                StreamReader srIn = new StreamReader(filename);
                while (!srIn.EndOfStream)
                {
                    string line = srIn.ReadLine();
                    if (line.IndexOf("!dumpheap -MT", StringComparison.CurrentCulture) >= 0)
                    {
                        while (!srIn.EndOfStream)
                        {
                            chaine = srIn.ReadLine();
                            if (chaine.IndexOf(" Address", StringComparison.CurrentCulture) >= 0)
                            {
                                LoadDumpHeapStatInfoObjectList(srIn, MT);
                            }
                        }
                    }
                }
                srIn.Close();
            }

        }


        /// <summary>
        /// Appends to the current list without clearing it. Reading stops at end of stream or just
        /// after a line that begins with "total"; a line that only contains "total" later in the
        /// text is still parsed. Any line that throws while being parsed is skipped.
        /// </summary>
        public void LoadDumpHeapStatInfoObjectList(StreamReader srIn, string MT)
        {
            string chaine = "";
            while (!srIn.EndOfStream && chaine.IndexOf("total", StringComparison.CurrentCulture) != 0)
            {
                chaine = srIn.ReadLine();
                if (chaine.IndexOf("total", StringComparison.CurrentCulture) != 0)
                {
                    try
                    {
                        this.LoadDumpHeapStatInfoLine(chaine, MT);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// The first field is the address and the second is the method table. For example, "00a1
        /// 00b2 24" gives address "00a1" and method table "00b2". A line with fewer than three
        /// fields makes Substring throw, and the caller's catch ignores it.
        /// </summary>
        private void LoadDumpHeapStatInfoLine(string chain, string MT)
        {
            int pos = chain.IndexOf(" ", StringComparison.CurrentCulture);
            string remain = "";
            string adress = chain.Substring(0, pos).Trim();

            remain = chain.Substring(pos).TrimStart();

            pos = remain.IndexOf(" ", StringComparison.CurrentCulture);
            string MethodTable = remain.Substring(0, pos).Trim();
            // This is an exact, case-sensitive string match, so the address and the MT argument
            // must be written in the same way.
            if (MethodTable == MT)
            {
                // Instanciation d'un nouvel objet GCRootObjet pour ajouter à la liste des objets
                _objectsList.Add(new GCRootObject() { Adress = adress, TypeObject = "" });
            }
        }

    }

}

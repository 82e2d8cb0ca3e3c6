using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using MemoryAudit.Core;

namespace Cache
{
    /// <summary>
    /// Reads the managed heap of the audited process through the console debugger (cdb.exe with SOS, beside the tool):
    /// the audited process is the one named after "-process" on the command line.
    /// </summary>
    public static class GCStatsUtils
    {
        /// <summary>
        /// The audited process.
        /// </summary>
        public static Process Processus { get; private set; }

        /// <summary>
        /// Takes again the process named on the command line ("-process NAME"); throws when it is not running.
        /// </summary>
        public static void ResetProcess()
        {
            string[] args = Environment.GetCommandLineArgs();
            int index = Array.FindIndex(args, a => string.Equals(a, "-process", StringComparison.OrdinalIgnoreCase));
            if (index < 0 || index + 1 >= args.Length)
                throw new InvalidOperationException("Aucun processus à auditer : -process <nom> manque sur la ligne de commande.");
            Process process = Process.GetProcessesByName(args[index + 1]).FirstOrDefault();
            if (process == null)
                throw new InvalidOperationException("Le processus " + args[index + 1] + " n'est pas lancé.");
            Processus = process;
        }

        /// <summary>
        /// The working set of the audited process, in bytes.
        /// </summary>
        public static long GetPhysicalMemory()
        {
            Processus.Refresh();
            return Processus.WorkingSet64;
        }

        public static DumpHeapStatObjectCollection GetObjects()
        {
            string details;
            return GetObjects(out details);
        }

        /// <summary>
        /// The types of the heap with their counts ("!dumpheap -stat"); <paramref name="details"/> is the debugger's output.
        /// </summary>
        public static DumpHeapStatObjectCollection GetObjects(out string details)
        {
            details = File.ReadAllText(RunDebugger("!dumpheap -stat"));
            return DumpHeapStatObjectCollection.Parse(details);
        }

        /// <summary>
        /// Lists the objects of the type at the latest snapshot ("!dumpheap -MT").
        /// </summary>
        public static void GetInstances(DumpHeapStatObject heapObject, out string details)
        {
            details = string.Empty;
            if (heapObject == null)
                return;
            string log = RunDebugger("!dumpheap -MT " + heapObject.MethodTable);
            details = File.ReadAllText(log);
            heapObject.Informations[heapObject.Informations.Count - 1].LoadDumpHeapStatInfoObjectList(log, heapObject.MethodTable);
        }

        /// <summary>
        /// The objects that keep the instance alive ("!gcroot"), grouped by type into its reference list.
        /// </summary>
        public static void GetReferences(GCRootObject instance, out string details)
        {
            details = string.Empty;
            if (instance == null)
                return;
            details = File.ReadAllText(RunDebugger("!gcroot " + instance.Adress));
            var types = new List<GCRootObject>();
            foreach (string line in details.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // A chain link reads "-> 000001a2b3c4 Type.Name".
                string[] fields = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 3 && fields[0] == "->")
                {
                    GCRootObject type = types.FirstOrDefault(t => t.TypeObject == fields[2]);
                    if (type == null)
                    {
                        type = new GCRootObject { Adress = string.Empty, TypeObject = fields[2], ReferenceList = new List<GCRootObject>() };
                        types.Add(type);
                    }
                    type.ReferenceList.Add(new GCRootObject { Adress = fields[1], TypeObject = fields[2] });
                }
            }
            instance.ReferenceList = types;
        }

        /// <summary>
        /// Attaches the debugger to the audited process without stopping it, runs the SOS command, and gives the file
        /// holding the output.
        /// </summary>
        private static string RunDebugger(string command)
        {
            string log = Path.GetTempFileName();
            var startInfo = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cdb.exe"),
                string.Format(CultureInfo.InvariantCulture, "-pv -p {0} -logo \"{1}\" -c \".loadby sos clr;{2};qd\"", Processus.Id, log, command))
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using (Process debugger = Process.Start(startInfo))
            {
                debugger.WaitForExit();
            }
            return log;
        }
    }
}

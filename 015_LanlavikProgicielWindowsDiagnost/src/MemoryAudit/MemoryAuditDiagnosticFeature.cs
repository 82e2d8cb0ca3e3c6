#region Using
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using System.Windows.Media;
using Lanlavik.Windows;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Progiciel.Windows.Diagnostics.NavigationAudit;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input.Primitives;
#endregion Using
namespace Lanlavik.Progiciel.Windows.Diagnostics.MemoryAudit
{
    /// <summary>
    /// Interface graphique pour MemoryAudit
    /// </summary>
    public class MemoryAuditDiagnosticFeature : ToolBarButtonDiagnosticFeatureBase
    {
        /// <summary>
        /// Nom de la fonctionnalité
        /// </summary>
        private const string CstMemoryAudit = "MemoryAudit";

        private static string _execFileName = "";

        private delegate void Activate();

        private bool _isWaitHandlerActivated = false;


        /// <summary>
        /// Ctor
        /// </summary>
        public MemoryAuditDiagnosticFeature()
        {
            RibbonGroup = DiagnosticFeatureGroupKind.Visual;
            ButtonTitle = "//DiagnosticFeatureResources.Common.MemoryAuditHeader";
            ButtonTooltip = "//DiagnosticFeatureResources.Common.MemoryAuditHelpHeader";
            ButtonIcon = ApplicationBase.Current.Resources["IconeRubanDevFuiteMémoire"] as ImageSource;
        }

        /// <summary>
        /// Quand on crée un bouton pour enclencher MemoryAudit, on n'exécute pas le traitement de base.
        /// On extrait les outils de MemoryAudit puis on ouvre son cockpit.
        /// </summary>
        /// <param name="commandParameter"></param>
        public override void OnCommandExecuted(object commandParameter)
        {
            // The extraction directory is the user temp folder plus a MemoryAudit subfolder,
            // shared by every process run by the same user.
            string pathName = GetTempPath();

            // Extraction and the wait handle registration happen once per instance; later clicks
            // only relaunch the tool.
            if (!_isWaitHandlerActivated)
            {
                Directory.CreateDirectory(pathName);

                //recopie des dll depuis les ressources vers le disque
                Type t = typeof(MemoryAuditDiagnosticFeature);
                string nameSpace = t.Namespace;

                string val = "";
                // et on récupère aussi le nom du fichier à exécuter
                Assembly assembly = t.Assembly;
                foreach (string name in assembly.GetManifestResourceNames())
                {
                    // Any manifest resource whose name contains ".MemoryAudit." is copied out,
                    // whatever its extension.
                    if (name.IndexOf(@".MemoryAudit.", StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        // Strips the namespace prefix so the file on disk keeps the remaining
                        // dotted name, including its extension.
                        val = name.Replace(nameSpace + ".", "");
                        // The last resource ending in .exe wins if several match; with none, the
                        // launch below gets only the directory path.
                        if (Path.GetExtension(val).Equals(".exe", StringComparison.CurrentCultureIgnoreCase))
                        {
                            _execFileName = val;
                        }
                        ExtractEmbededResource(nameSpace, pathName, "", val);
                    }
                }

                //Création de l'événement pour déclencher les collecteurs (on ne peut pas l'exec directement)
                {
                    EventWaitHandle wHandler = null;
                    // Named per process name in the Local namespace, so the external tool can open
                    // the same event knowing only the name passed in its arguments.
                    string name = "Local\\" + Process.GetCurrentProcess().ProcessName + "MemoryAuditGCCollect";
                    bool createdNew = false;
                    // The handle is disposed on leaving this block, so the registered wait depends
                    // on the thread pool keeping its own reference to the event.
                    using (wHandler = new EventWaitHandle(false, EventResetMode.AutoReset, name, out createdNew))
                    {
                        // Only the creator registers the callback, so a second instance of the
                        // feature in the same process does not add a second collector.
                        if (createdNew)
                        {
                            // Infinite timeout and executeOnlyOnce false: the callback runs on the
                            // thread pool every time the event is signalled.
                            ThreadPool.RegisterWaitForSingleObject(wHandler, new WaitOrTimerCallback(WaitHandleCallback), this, -1, false);
                        }
                    }
                    _isWaitHandlerActivated = true;
                }
            }

            //Ouverture du cockpit de MemoryAudit
            Process memoryAuditProcess = new Process();
            memoryAuditProcess.StartInfo.FileName = GetTempPath() + @"\" + _execFileName;
            memoryAuditProcess.StartInfo.WorkingDirectory = pathName;
            // Passes the current process name so the tool attaches to this application.
            memoryAuditProcess.StartInfo.Arguments = @"-v -s -a -process " + Process.GetCurrentProcess().ProcessName;
            memoryAuditProcess.Start();
            // Close only releases this Process object; the launched tool keeps running.
            memoryAuditProcess.Close();
        }

        /// <summary>
        /// Dans le callback du waithandle on fait les traitements par lots pour pas que ça tombe
        /// complètement à coté du démarrage des composants de memoryaudit
        /// </summary>
        /// <param name="state"></param>
        /// <param name="timedOut"></param>
        [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.GC.Collect")]
        private static void WaitHandleCallback(object state, bool timedOut)
        {
            // Alternating collect and wait lets objects kept alive by finalizers be reclaimed in
            // later passes before the tool takes its snapshot.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
        
        /// <summary>
        /// Le répertoire temporaire utilisé
        /// </summary>
        /// <returns></returns>
        private static string GetTempPath()
        {
            return Path.GetTempPath() + @"\MemoryAudit\";
        }

        /// <summary>
        /// Extrait les EmbededResource dans le dossier de recopie.
        /// </summary>
        /// <param name="nameSpace"></param>
        /// <param name="outDirectory"></param>
        /// <param name="internalFilePath"></param>
        /// <param name="resourceName"></param>
        private static void ExtractEmbededResource(string nameSpace, string outDirectory, string internalFilePath, string resourceName)
        {
            // Resolves the assembly of the caller; this only matches the assembly that listed the
            // names because the method is called from within the same class.
            Assembly asm = Assembly.GetCallingAssembly();
            using (Stream resStream = asm.GetManifestResourceStream(nameSpace + "." + (string.IsNullOrEmpty(internalFilePath) ? "" : internalFilePath + ".") + resourceName))
            {
                // Create truncates any existing file, so no trailing bytes from an older,
                // longer file remain.
                BinaryWriter BW = new BinaryWriter(new FileStream((outDirectory + "\\" + resourceName), FileMode.Create));

                try
                {
                    //read the bytes from the stream and write them to a file
                    BW.Write(new BinaryReader(resStream).ReadBytes((int)resStream.Length));
                }
                finally
                {
                    BW.Close();
                }
            }
        }
    }
}

/*
 * Adds a toolbar button to the Visual ribbon group that writes an executable embedded as a
 * manifest resource to the temp folder, loads it into the running process and calls the public
 * static GoBabyGo method of any type named SnoopUI. The static SnoopExecute delegate lets other
 * code start the same path without the button. Failures during extraction, loading or invocation
 * are written to Trace as errors rather than thrown.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using Lanlavik.Diagnostics;
using Lanlavik.Windows.Diagnostics;

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    internal class SnoopDiagnosticFeature : ToolBarButtonDiagnosticFeatureBase
    {
        /// <summary>
        /// Builds a new instance and runs its Command with a null parameter; OnCommandExecuted
        /// never reads its parameter.
        /// </summary>
        public static Action SnoopExecute = () =>
        {
            var diag = new SnoopDiagnosticFeature();
            diag.Command.Execute(null);
        };


        public SnoopDiagnosticFeature()
        {
            this.RibbonGroup = DiagnosticFeatureGroupKind.Visual;
            this.ButtonTitle = "//DiagnosticFeatureResources.Common.SnoopHeader";
            this.ButtonTooltip = "//DiagnosticFeatureResources.Common.SnoopHelpHeader";
            this.ButtonIcon = Lanlavik.Windows.ApplicationBase.Current.Resources["Icone-SnoopLogo"] as System.Windows.Media.ImageSource;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "On a besoin d'intercepter la moindre erreur d'injection")]
        [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadFrom", Justification = "Contrôle ok car vérifie bien le type abstrait")]
        public override void OnCommandExecuted(object commandParameter)
        {
            // The file name is fixed, so every run in any process uses the same temp path.
            var pathFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "snoop.exe");
            try
            {
                // Suppression de l'ancien fichier
                try
                {
                    // The old copy is deleted first so a fresh one is written. If the delete
                    // fails, for example because the file is locked, only a warning is traced and
                    // the existing file is reused, since the copy below runs only when no file is
                    // present.
                    if (File.Exists(pathFile))
                    {
                        File.Delete(pathFile);
                    }
                }
                catch (Exception ex)
                {
                    Trace.Write(ex.Message, TraceLevel.Warning);
                }

                if (!File.Exists(pathFile))
                {
                    // Copie de l'assembly embarquée dans le répertoire temporaire
                    using (FileStream fileStream = new FileStream(pathFile, FileMode.CreateNew))
                    {
                        // This must match the manifest resource name exactly. If it does not,
                        // GetManifestResourceStream returns null, the Length access throws, and
                        // the outer handler traces the error.
                        const string resourceFullPath = "Lanlavik.Progiciel.Windows.Diagnostics.Snoop.exe";
                        var currentAssembly = Assembly.GetExecutingAssembly();
                        using (var resourceStream = currentAssembly.GetManifestResourceStream(resourceFullPath))
                        {
                            byte[] resourceBytes = new byte[resourceStream.Length];
                            resourceStream.Read(resourceBytes, 0, (int)resourceStream.Length);
                            fileStream.Write(resourceBytes, 0, resourceBytes.Length);
                        }
                    }
                }

                // Chargement de l'assemlby
                Assembly asm = null;

                // LoadFrom loads the file into the current process, so the invoked method runs
                // inside this application.
                asm = Assembly.LoadFrom(pathFile);

                // Type names are compared ordinally, so case must match. The method must be public
                // and static, and it is called with no arguments.
                foreach (var type in asm.GetTypes())
                {
                    if (string.Equals(type.Name, "SnoopUI", StringComparison.Ordinal))
                    {
                        var met = type.GetMethod("GoBabyGo", BindingFlags.Static | BindingFlags.Public);
                        if (met != null)
                        {
                            met.Invoke(type, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports the temp path together with the exception message.
                Trace.WriteLine("Problème d'injection du fichier " + pathFile + " : " + ex.Message, TraceLevel.Error);
            }
        }
    }
}

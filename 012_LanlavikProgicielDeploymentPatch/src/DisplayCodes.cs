/*
 * Shows a borderless "please wait" window and snapshots the Windows services that the service
 * control manager lists. GetServices opens one manager handle and walks the native
 * ENUM_SERVICE_STATUS_PROCESS records. For each record it builds a WindowsService through
 * CreateWindowService. That pairs the record with the matching managed ServiceController, the
 * configured command line from GetServiceExecutablePath, and a start/stop rights probe from
 * CurrentProcessHasSufficientRightToControlService. Refresh reruns GetServices for a single name
 * to replace every property at once. ActualHostProcessExecutablePath turns the stored command line
 * into an existing file path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.ServiceProcess;
using System.Windows.Forms;

namespace Lanlavik.Progiciel.Deployment.Patch
{
    #region WaitForm.cs
    public partial class WaitForm : Form
    {
        /// <summary>
        /// InitializeComponent must run first because it creates label1. GetString returns the key
        /// itself when no resource entry matches, so the label never ends up empty.
        /// </summary>
        public WaitForm()
        {
            InitializeComponent();
            label1.Text = ResourceHelper.GetString("WaitDialogText");
            // Keeps this small helper window from getting its own taskbar button.
            ShowInTaskbar = false;
        }
    }
    #endregion

    #region WaitForm.Designer.cs
    public partial class WaitForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Internal so other code in the assembly can replace the wait text after construction.
        /// </summary>
        internal Label label1;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not from the finalizer path,
            // and only if the designer created one.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            SuspendLayout();
            //
            // label1
            //
            this.label1.Location = new Point(0, 1);
            label1.Name = "label1";
            label1.Size = new Size(289, 49);
            label1.TabIndex = 0;
            label1.TextAlign = ContentAlignment.MiddleCenter;
            //
            // WaitForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            ClientSize = new Size(289, 54);
            this.Controls.Add(this.label1);
            FormBorderStyle = FormBorderStyle.None;
            this.Name = "WaitForm";
            ResumeLayout(false);
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// An instance is a snapshot taken when GetServices ran. Only Status reads live state, through
    /// Controller. The other values change only when Refresh is called.
    /// </summary>
    public class WindowsService
    {
        /// <summary>
        /// Le contrôleur de service managé.
        /// </summary>
        public ServiceController Controller { get; private set; }
        /// <summary>
        /// Lazily cached, because the pointer size cannot change while the process runs.
        /// </summary>
        private static bool? _is64bit;
        private static bool Is64bitProcess
        {
            get
            {
                if (!_is64bit.HasValue)
                {
                    // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one.
                    _is64bit = IntPtr.Size == 8;
                }
                return _is64bit.Value;
            }
        }
        /// <summary>
        /// Used together with Is64bitProcess to detect a 32-bit process on 64-bit Windows, where
        /// System32 paths are redirected.
        /// </summary>
        private static bool Is64BitOS
        {
            get
            {
                return Environment.Is64BitOperatingSystem;
            }
        }

        /// <summary>
        /// Identifiant du processus dans lequel tourne ce service Windows.
        /// </summary>
        public Int32 HostProcessId { get; private set; }
        /// <summary>
        /// Ligne de commande utilisée pour lancer ce service Windows.
        /// </summary>
        public String HostProcessExecutionCommand { get; private set; }

        /// <summary>
        /// Dernier code retour renvoyé par l'execution de ce service Windows (hors erreur spécifique du service).
        /// </summary>
        public Int32 LastWin32ExitCode { get; private set; }

        /// <summary>
        /// Dernier code retour spécifique du service Windows (Invalide l'erreur Win32).
        /// </summary>
        public Int32 LastServiceExitCode { get; private set; }

        /// <summary>
        /// Indique si le processus actuel a les droits nécessaires pour mettre en marche ou arreter le service.
        /// </summary>
        public Boolean IsCurrentProcessAllowedToControl { get; private set; }

        /// <summary>
        /// Retourne le nom de ce service winwdows (Name en anglais).
        /// </summary>
        public string ServiceName => Controller.ServiceName;
        /// <summary>
        /// Retourne le nom d'affichage de ce service Windows dans l'outil d'administration coté poste (DisplayName en anglais).
        /// </summary>
        public string DisplayName => Controller.DisplayName;
        /// <summary>
        /// Retourne l'état actuel du service Windows.
        /// </summary>
        public ServiceControllerStatus Status => Controller.Status;
        /// <summary>
        /// Retourne le chemin actuel de l'application de démarrage du service.
        /// </summary>
        public String ActualHostProcessExecutablePath => GetActualPathToExecutable(HostProcessExecutionCommand.Trim());

        /// <summary>
        /// Calls through to Controller for Status, so producing this string queries the current
        /// service state.
        /// </summary>
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0} | State : {1} | DisplayName : {2} ", ServiceName ?? "[None]", Status.ToString(), DisplayName ?? "[None]");
        }

        /// <summary>
        /// Rafraichit les propriétés des services windows.
        /// </summary>
        public void Refresh()
        {
            // Relies on the service still being listed under ServiceName; the filter matches the
            // name case-insensitively. The whole enumeration finishes here, so the manager handle
            // and buffer are released before the properties are copied.
            var freshHandle = GetServices(ServiceName).SingleOrDefault();
            Controller = freshHandle.Controller;
            HostProcessId = freshHandle.HostProcessId;
            HostProcessExecutionCommand = freshHandle.HostProcessExecutionCommand;
            LastServiceExitCode = freshHandle.LastServiceExitCode;
            LastWin32ExitCode = freshHandle.LastWin32ExitCode;
            IsCurrentProcessAllowedToControl = freshHandle.IsCurrentProcessAllowedToControl;
        }

        /// <summary>
        /// Private, so instances only come from GetServices. The Win32 exit code comes before the
        /// service-specific exit code in the argument order, unlike the assignments below.
        /// </summary>
        private WindowsService(ServiceController controller, Int32 hostProcessId, String hostProcessBinaryPath, Int32 lastWin32ExitCode, Int32 lastServiceExitCode, bool hasSufficientRightsToStartAndStop)
        {
            Controller = controller;
            HostProcessId = hostProcessId;
            HostProcessExecutionCommand = hostProcessBinaryPath;
            LastServiceExitCode = lastServiceExitCode;
            LastWin32ExitCode = lastWin32ExitCode;
            IsCurrentProcessAllowedToControl = hasSufficientRightsToStartAndStop;
        }

        #region Methodes NativeWindows
        /// <summary>
        /// Fournit l'ensemble des services tournant sur une machine windows.
        /// </summary>
        [SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
        public static IEnumerable<WindowsService> GetServices(params string[] serviceNames)
        {
            // Both start at zero so the finally block can tell which of them were actually
            // acquired.
            IntPtr scManagerHandle = IntPtr.Zero, buf = IntPtr.Zero;

            // With no names given, every Win32 service is returned. filteredCount lets the loop
            // stop as soon as as many matches as requested names have been yielded.
            var isFiltered = serviceNames.Any();
            var filteredCount = serviceNames.Length;

            if (isFiltered)
            {
                // Uppercased once here so each native name only needs ToUpperInvariant before
                // Contains, which makes matching case-insensitive.
                serviceNames = serviceNames.Select(T => T.ToUpperInvariant()).ToArray();
            }

            try
            {
                uint nRet, ndx;

                // Fetched once and searched per record, instead of querying the managed API again
                // for every service.
                var managedServiceControllers = ServiceController.GetServices().ToList();

                // Enumerate access is all the listing needs. CreateWindowService opens each
                // service separately with its own access rights.
                scManagerHandle = NativeMethods.OpenSCManager(null, null, (UInt32)NativeMethods.ServiceControllerRights.SC_MANAGER_ENUMERATE_SERVICE);

                // If the manager cannot be opened, the sequence is simply empty and no exception
                // is raised.
                if (scManagerHandle != IntPtr.Zero)
                {
                    nRet = 0;
                    uint hResume = 0;
                    uint iServicesReturned = 0;

                    // Sizing call with a null buffer of length 0. It reports the required byte
                    // count in nRet. If this call succeeds anyway, the loop is skipped and nothing
                    // is yielded.
                    if (!NativeMethods.EnumServicesStatusEx(scManagerHandle, (uint)NativeMethods.ServicesControlScope.SC_ENUM_PROCESS_INFO, (uint)NativeMethods.ServiceStateFilter.SERVICE_WIN32, (uint)NativeMethods.ServicesListState.SERVICE_STATE_ALL, IntPtr.Zero, 0, out nRet, out iServicesReturned, ref hResume, null))
                    {
                        // The buffer holds the fixed-size records followed by the strings they
                        // point to. It is freed in the finally block.
                        buf = Marshal.AllocHGlobal((int)nRet);

                        // The real call fills the buffer. A failure here surfaces as a
                        // Win32Exception carrying the native error code.
                        if (!NativeMethods.EnumServicesStatusEx(scManagerHandle, (uint)NativeMethods.ServicesControlScope.SC_ENUM_PROCESS_INFO, (uint)NativeMethods.ServiceStateFilter.SERVICE_WIN32, (uint)NativeMethods.ServicesListState.SERVICE_STATE_ALL, buf, nRet, out nRet, out iServicesReturned, ref hResume, null))
                        {
                            throw new Win32Exception(Marshal.GetLastWin32Error());
                        }

                        // Both branches widen to a long, so the address arithmetic below uses the
                        // same type in 32-bit and 64-bit processes.
                        var pointer = Is64bitProcess ? buf.ToInt64() : buf.ToInt32();

                        for (ndx = 0; ndx < iServicesReturned; ndx++)
                        {
                            // Marshals the record at the current address; its name field is
                            // marshalled as a string.
                            var status = (ServiceStatusInfo)Marshal.PtrToStructure(new IntPtr(pointer), typeof(ServiceStatusInfo));

                            // Matching is case-insensitive because both sides are uppercased, for
                            // example "spooler" matches "Spooler".
                            var capturingTheService = !isFiltered || serviceNames.Contains(status.pServiceName.ToUpperInvariant());

                            if (capturingTheService)
                            {
                                var windowsService = CreateWindowService(scManagerHandle, managedServiceControllers, status);

                                // This is an iterator, so each service is built only when the
                                // caller asks for the next element. The manager handle stays open
                                // across yields, and the finally block runs only when enumeration
                                // ends or the enumerator is disposed.
                                yield return windowsService;

                                // Duplicate filter names are counted separately, so
                                // GetServices("A", "a") starts at 2 and, after one match, reaches
                                // the end of the records instead of breaking early.
                                if (isFiltered && --filteredCount == 0)
                                {
                                    yield break;
                                }
                            }
                            // Steps over one record, whose size depends on the structure packing
                            // of the current process bitness.
                            pointer += Is64bitProcess ? ServiceStatusInfo.SizePack8 : ServiceStatusInfo.SizePack4;
                        }
                    }
                }
            }
            finally
            {
                // Handles are released whether enumeration completed, stopped early, or threw.
                if (scManagerHandle != IntPtr.Zero)
                {
                    NativeMethods.CloseServiceHandle(scManagerHandle);
                }
                if (buf != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(buf);
                }
            }
        }

        /// <summary>
        /// Service names are compared ignoring case. The controller is null when the managed list
        /// has no match. The same manager handle is reused for both native queries.
        /// </summary>
        private static WindowsService CreateWindowService(IntPtr scManagerHandle, List<ServiceController> managedServiceControllers, ServiceStatusInfo serviceStatus)
        {
            var serviceController = managedServiceControllers.FirstOrDefault(SC => String.Equals(SC.ServiceName, serviceStatus.pServiceName, StringComparison.OrdinalIgnoreCase));
            var hostProcessPath = GetServiceExecutablePath(serviceStatus.pServiceName, scManagerHandle);

            var hasSuffiscientRightsToStartAndStopTheService = CurrentProcessHasSufficientRightToControlService(serviceStatus.pServiceName, scManagerHandle);

            return new WindowsService(serviceController, serviceStatus.ServiceStatus.processId, hostProcessPath, serviceStatus.ServiceStatus.win32ExitCode, serviceStatus.ServiceStatus.serviceSpecificExitCode, hasSuffiscientRightsToStartAndStopTheService);
        }

        /// <summary>
        /// Fournit le chemin et les arguments comlet de l'exécutable d'un service Windows.
        /// </summary>
        public static string GetServiceExecutablePath(string serviceName)
        {
            // Opens a separate manager handle with enumerate access and hands it to the overload.
            // If opening fails, that overload returns an empty string.
            var serviceControllerManagerHande = NativeMethods.OpenSCManager(null, null, (UInt32)NativeMethods.ServiceControllerRights.SC_MANAGER_ENUMERATE_SERVICE);
            return GetServiceExecutablePath(serviceName, serviceControllerManagerHande);
        }

        /// <summary>
        /// Fournit le chemin et les arguments comlet de l'exécutable d'un service Windows.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception non pertinenete à ce niveau")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Lanlavik.Progiciel.Deployment.Patch.NativeMethods.QueryServiceConfig(System.IntPtr,System.IntPtr,System.Int32,System.Int32@)", Justification = "Non Applicable à cette méthode, la valeur de retour ne nous interesse pas ici (elle peut varier même si la partie qui nous interesse marhce)")]
        public static string GetServiceExecutablePath(string serviceName, IntPtr scManager)
        {
            // Stays empty when the manager handle is zero, when the service cannot be opened, or
            // when any step below throws.
            var commandLine = String.Empty;

            if (scManager != IntPtr.Zero)
            {
                // Query-config access is the only right needed to read the stored binary path.
                var service = NativeMethods.OpenService(scManager, serviceName, (uint)NativeMethods.DesiredAccessTypeToOpenService.SERVICE_QUERY_CONFIG);

                try
                {
                    if (service != IntPtr.Zero)
                    {
                        var sizeNeeded = 0;
                        // The sizing call is expected to fail. Only the required size it writes
                        // into sizeNeeded is used, which is why its result is ignored.
                        NativeMethods.QueryServiceConfig(service, IntPtr.Zero, 0, ref sizeNeeded);

                        // Allocated with the COM task allocator and always freed in the inner
                        // finally, even if marshalling throws.
                        var serviceConfigBuffer = Marshal.AllocCoTaskMem(sizeNeeded);

                        try
                        {
                            NativeMethods.QueryServiceConfig(service, serviceConfigBuffer, sizeNeeded, ref sizeNeeded);
                            // BinaryPathName is the full command line, possibly a quoted path
                            // followed by arguments, as stored in the service configuration.
                            commandLine = ((NativeMethods.ServiceConfigInfo)Marshal.PtrToStructure(serviceConfigBuffer, typeof(NativeMethods.ServiceConfigInfo))).BinaryPathName;
                        }
                        finally
                        {
                            Marshal.FreeCoTaskMem(serviceConfigBuffer);
                        }
                    }
                }
                catch
                {
                    // Service privé ? non trouvé ? fin du traitemnet.
                }
                finally
                {
                    NativeMethods.CloseServiceHandle(service);
                }
            }

            return commandLine;
        }

        /// <summary>
        /// Indique si le processus actuel dispose de suffisamment de droits pour mettre en marche ou à l'arret script service.
        /// </summary>
        public static bool CurrentProcessHasSufficientRightToControlService(string serviceName, IntPtr scManagerHandle = default(IntPtr))
        {
            // If no manager handle is passed, one is opened here with enumerate access.
            var result = false;
            if (scManagerHandle == IntPtr.Zero)
            {
                scManagerHandle = NativeMethods.OpenSCManager(null, null, (UInt32)NativeMethods.ServiceControllerRights.SC_MANAGER_ENUMERATE_SERVICE);
            }
            var service = IntPtr.Zero;
            try
            {
                // OpenService grants the handle only if the caller holds every requested right
                // together: read, stop, start, pause/continue and user-defined control.
                service = NativeMethods.OpenService(scManagerHandle, serviceName, (uint)NativeMethods.StandardAccessType.STANDARD_RIGHTS_READ | (uint)(NativeMethods.DesiredAccessTypeToOpenService.SERVICE_STOP | NativeMethods.DesiredAccessTypeToOpenService.SERVICE_START | NativeMethods.DesiredAccessTypeToOpenService.SERVICE_PAUSE_CONTINUE | NativeMethods.DesiredAccessTypeToOpenService.SERVICE_USER_DEFINED_CONTROL));
                // The handle is requested only to test access; it is closed right away and never
                // used.
                result = service != IntPtr.Zero;
            }
            finally
            {
                // Only the service handle is closed here; the manager handle is left open.
                if (service != IntPtr.Zero)
                {
                    NativeMethods.CloseServiceHandle(service);
                }
            }

            return result;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Extracts the executable from a service command line. For example, "C:\Program
        /// Files\App\svc.exe" -x (with quotes) splits on quotes into an empty string, the path, and
        /// " -x", so index 1 is the path. C:\WINDOWS\system32\svchost.exe -k netsvcs (without
        /// quotes) takes the text up to the first space.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception non pertinente à ce niveau.")]
        private static string GetActualPathToExecutable(string command)
        {
            var filePath = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(command))
                {
                    // An empty or null command line maps to an empty result rather than an
                    // exception.
                    return string.Empty;
                }

                // Cas où il y a des guillements, on recupère ce qu'il y a entre les guillemets, sinon on récupère le début pour commencer à 0 jusquà la première expace.
                filePath = command.Contains('"') ? command.Split('"')[1] : command.Split(' ')[0];

                // Uppercased so the System32 prefix test and Replace below match. The path
                // returned from the first attempt is therefore in uppercase.
                filePath = filePath.ToUpperInvariant();

                // In a 32-bit process on 64-bit Windows, file-system redirection sends System32 to
                // the 32-bit folder. The SysNative alias reaches the real 64-bit System32, so
                // File.Exists sees the actual service binary.
                if (!Is64bitProcess && Is64BitOS && filePath.StartsWith(@"C:\WINDOWS\SYSTEM32\", StringComparison.OrdinalIgnoreCase))
                {
                    filePath = filePath.Replace(@"C:\WINDOWS\SYSTEM32\", @"C:\Windows\SysNative\");
                }

                var validFilePathFound = System.IO.File.Exists(filePath);

                // The fallback is only for unquoted commands whose first token is not a file. For
                // example, C:\Program Files\App\svc.exe -x yields C:\PROGRAM, which does not
                // exist.
                if (!validFilePathFound && !command.StartsWith("\"", StringComparison.OrdinalIgnoreCase))
                {
                    // Si le path n'est pas valide on teste en parcourant les espaces jusqu'à trouver un fichier valide.
                    filePath = string.Empty;
                    // Tries each ".exe" occurrence from left to right. The next search starts
                    // after the current extension (i + 4), so the shortest existing candidate
                    // wins; if none exists the result is empty.
                    for (var i = command.IndexOf(".exe", StringComparison.OrdinalIgnoreCase); i != -1; i = command.IndexOf(".exe", i + 4, StringComparison.OrdinalIgnoreCase))
                    {
                        // Cut from the original command, so this result keeps its original casing
                        // and has no SysNative mapping.
                        var filePathCandidate = command.Substring(0, i + 4);
                        if (System.IO.File.Exists(filePathCandidate))
                        {
                            filePath = filePathCandidate;
                            break;
                        }
                    }
                }
            }
            catch
            {
                // Any exception, such as a quoted command with a single quote character, returns
                // whatever filePath held at that moment.
                return filePath;
            }
            return filePath;
        }
        #endregion
    }
}

using System;
using System.Runtime.InteropServices;

namespace Lanlavik.Progiciel.Deployment.Patch.Shared
{
    /// <summary>
    /// Processus créé par CreateProcessAsUser (structure Win32 PROCESS_INFORMATION).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PROCESS_INFORMATION
    {
        public IntPtr hProcess;
        public IntPtr hThread;
        public uint dwProcessId;
        public uint dwThreadId;
    }
}

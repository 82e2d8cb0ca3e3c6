// Stands in for the Windows service control manager and terminal-services session API (advapi32.dll,
// wtsapi32.dll, kernel32.dll) that the patch installer (012: WindowsService, ApplicationUtils) calls.
// These machines have none: every open is refused with a zero handle, as Windows does on access denied,
// no session is attached to the console, and no process is created in a user session.
using System;
using System.Runtime.InteropServices;

namespace Lanlavik.Progiciel.Deployment.Patch
{
    public static class NativeMethods
    {
        const uint NoActiveConsoleSession = 0xFFFFFFFF;

        [Flags]
        public enum ServiceControllerRights : uint
        {
            SC_MANAGER_ENUMERATE_SERVICE = 0x0004
        }

        public enum ServicesControlScope : uint
        {
            SC_ENUM_PROCESS_INFO = 0
        }

        public enum ServiceStateFilter : uint
        {
            SERVICE_WIN32 = 0x30
        }

        public enum ServicesListState : uint
        {
            SERVICE_STATE_ALL = 0x3
        }

        [Flags]
        public enum DesiredAccessTypeToOpenService : uint
        {
            SERVICE_QUERY_CONFIG = 0x0001,
            SERVICE_START = 0x0010,
            SERVICE_STOP = 0x0020,
            SERVICE_PAUSE_CONTINUE = 0x0040,
            SERVICE_USER_DEFINED_CONTROL = 0x0100
        }

        [Flags]
        public enum StandardAccessType : uint
        {
            STANDARD_RIGHTS_READ = 0x00020000
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ServiceConfigInfo
        {
            public int ServiceType;
            public int StartType;
            public int ErrorControl;
            public string BinaryPathName;
            public string LoadOrderGroup;
            public int TagId;
            public string Dependencies;
            public string ServiceStartName;
            public string DisplayName;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct STARTUPINFO
        {
            public int cb;
            public string lpReserved;
            public string lpDesktop;
            public string lpTitle;
            public int dwX, dwY, dwXSize, dwYSize, dwXCountChars, dwYCountChars, dwFillAttribute, dwFlags;
            public short wShowWindow, cbReserved2;
            public IntPtr lpReserved2, hStdInput, hStdOutput, hStdError;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct ProcessInformation
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public uint dwProcessId;
            public uint dwThreadId;
        }

        /// <summary>
        /// The stub always returns a zero handle, whatever the arguments. The real OpenSCManager
        /// returns a usable handle whenever access is granted.
        /// </summary>
        public static IntPtr OpenSCManager(string machineName, string databaseName, uint desiredAccess)
        {
            return IntPtr.Zero;
        }

        public static IntPtr OpenService(IntPtr scManager, string serviceName, uint desiredAccess)
        {
            return IntPtr.Zero;
        }

        public static bool CloseServiceHandle(IntPtr handle)
        {
            return handle != IntPtr.Zero;
        }

        /// <summary>
        /// This always fails with both counts at zero and never writes the buffer. The real call
        /// lists the services it finds.
        /// </summary>
        public static bool EnumServicesStatusEx(IntPtr scManager, uint infoLevel, uint serviceType, uint serviceState, IntPtr services, uint bufferSize, out uint bytesNeeded, out uint servicesReturned, ref uint resumeHandle, string groupName)
        {
            bytesNeeded = 0;
            servicesReturned = 0;
            return false;
        }

        public static bool QueryServiceConfig(IntPtr service, IntPtr serviceConfig, int bufferSize, ref int bytesNeeded)
        {
            return false;
        }

        public static uint WTSGetActiveConsoleSessionId()
        {
            // This is always the no-session value. Windows returns it only while no session is
            // attached to the physical console.
            return NoActiveConsoleSession;
        }

        public static bool WTSQueryUserToken(uint sessionId, out IntPtr token)
        {
            token = IntPtr.Zero;
            return false;
        }

        /// <summary>
        /// This always fails and gives zeroed process information, so no process is ever started.
        /// The real call starts the process when the token is valid.
        /// </summary>
        public static bool CreateProcessAsUser(IntPtr token, string applicationName, string commandLine, IntPtr processAttributes, IntPtr threadAttributes, bool inheritHandles, uint creationFlags, IntPtr environment, string currentDirectory, ref STARTUPINFO startupInfo, out ProcessInformation processInformation)
        {
            processInformation = new ProcessInformation();
            return false;
        }

        public static bool CloseHandle(IntPtr handle)
        {
            return handle != IntPtr.Zero;
        }
    }
}

using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Lanlavik.Progiciel.Deployment.Patch.Shared
{
    /// <summary>
    /// Lancement d'une application dans la session d'un utilisateur, depuis un service ou un administrateur.
    /// </summary>
    internal static class ApplicationUtils
    {
        /// <summary>
        /// Valeur rendue par WTSGetActiveConsoleSessionId quand aucune session n'est attachée à la console.
        /// </summary>
        const uint NoActiveSession = 0xFFFFFFFF;

        /// <summary>
        /// Session de l'utilisateur attaché à la console, null s'il n'y en a pas.
        /// </summary>
        internal static uint? GetCurrentActiveUserSessionID()
        {
            uint sessionId = NativeMethods.WTSGetActiveConsoleSessionId();
            return sessionId == NoActiveSession ? (uint?)null : sessionId;
        }

        /// <summary>
        /// Lance l'application avec le jeton de l'utilisateur de la session donnée ;
        /// procInfo reste vide (hProcess nul) si le lancement échoue.
        /// </summary>
        internal static bool StartProcess(string applicationPath, uint sessionId, out PROCESS_INFORMATION procInfo)
        {
            procInfo = new PROCESS_INFORMATION();
            IntPtr userToken;
            if (!NativeMethods.WTSQueryUserToken(sessionId, out userToken))
            {
                return false;
            }
            try
            {
                var startupInfo = new NativeMethods.STARTUPINFO();
                startupInfo.cb = Marshal.SizeOf(startupInfo);
                startupInfo.lpDesktop = @"winsta0\default";
                NativeMethods.ProcessInformation created;
                bool isStarted = NativeMethods.CreateProcessAsUser(userToken, applicationPath, null, IntPtr.Zero, IntPtr.Zero, false, 0, IntPtr.Zero, Path.GetDirectoryName(applicationPath), ref startupInfo, out created);
                procInfo = new PROCESS_INFORMATION { hProcess = created.hProcess, hThread = created.hThread, dwProcessId = created.dwProcessId, dwThreadId = created.dwThreadId };
                return isStarted;
            }
            finally
            {
                NativeMethods.CloseHandle(userToken);
            }
        }
    }
}

using System.Runtime.InteropServices;

namespace Lanlavik.Progiciel.Deployment.Patch
{
    /// <summary>
    /// Entrée ENUM_SERVICE_STATUS_PROCESS rendue par EnumServicesStatusEx (SC_ENUM_PROCESS_INFO).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ServiceStatusInfo
    {
        /// <summary>
        /// Taille d'une entrée dans un processus 32 bits : deux pointeurs de 4 octets et neuf entiers.
        /// </summary>
        public const int SizePack4 = 44;

        /// <summary>
        /// Taille d'une entrée dans un processus 64 bits : deux pointeurs de 8 octets, neuf entiers, alignée sur 8.
        /// </summary>
        public const int SizePack8 = 56;

        [MarshalAs(UnmanagedType.LPWStr)]
        public string pServiceName;

        [MarshalAs(UnmanagedType.LPWStr)]
        public string pDisplayName;

        public ServiceStatusProcess ServiceStatus;

        /// <summary>
        /// SERVICE_STATUS_PROCESS : état du service et processus qui l'héberge.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ServiceStatusProcess
        {
            public int serviceType;
            public int currentState;
            public int controlsAccepted;
            public int win32ExitCode;
            public int serviceSpecificExitCode;
            public int checkPoint;
            public int waitHint;
            public int processId;
            public int serviceFlags;
        }
    }
}

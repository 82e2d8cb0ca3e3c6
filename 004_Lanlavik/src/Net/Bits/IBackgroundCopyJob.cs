using System.Runtime.InteropServices;

namespace Lanlavik.Net.Bits
{
    /// <summary>
    /// BITS IBackgroundCopyJob COM interface; only the proxy settings methods are declared, the 29 methods
    /// before them in the vtable are skipped by the gap.
    /// </summary>
    [ComImport]
    [Guid("37668D37-507E-4160-9316-26306D150B12")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IBackgroundCopyJob
    {
        void _VtblGap1_29();

        void SetProxySettings(BG_JOB_PROXY_USAGE proxyUsage, [MarshalAs(UnmanagedType.LPWStr)] string proxyList, [MarshalAs(UnmanagedType.LPWStr)] string proxyBypassList);

        void GetProxySettings(out BG_JOB_PROXY_USAGE proxyUsage, [MarshalAs(UnmanagedType.LPWStr)] out string proxyList, [MarshalAs(UnmanagedType.LPWStr)] out string proxyBypassList);
    }
}

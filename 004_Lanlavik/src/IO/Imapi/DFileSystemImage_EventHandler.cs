using System.Runtime.InteropServices;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// Handler of the Update event of DFileSystemImageEvents.
    /// </summary>
    public delegate void DFileSystemImage_EventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object sender, [In, MarshalAs(UnmanagedType.BStr)] string currentFile, [In] int copiedSectors, [In] int totalSectors);
}

using System.Runtime.InteropServices;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// The .NET event of the DFileSystemImageEvents source interface.
    /// </summary>
    [ComEventInterface(typeof(DFileSystemImageEvents), typeof(DFileSystemImage_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DFileSystemImage_Event
    {
        event DFileSystemImage_EventHandler Update;
    }
}

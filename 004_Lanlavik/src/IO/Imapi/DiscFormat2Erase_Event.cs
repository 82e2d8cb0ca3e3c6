using System.Runtime.InteropServices;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// The .NET event of the DDiscFormat2EraseEvents source interface.
    /// </summary>
    [ComEventInterface(typeof(DDiscFormat2EraseEvents), typeof(DiscFormat2Erase_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DiscFormat2Erase_Event
    {
        event DiscFormat2Erase_EventHandler Update;
    }
}

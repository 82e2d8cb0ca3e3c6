using System.Runtime.InteropServices;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// The .NET event of the DDiscFormat2DataEvents source interface.
    /// </summary>
    [ComEventInterface(typeof(DDiscFormat2DataEvents), typeof(DiscFormat2Data_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DiscFormat2Data_Event
    {
        event DiscFormat2Data_EventHandler Update;
    }
}

using System.Runtime.InteropServices;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// Handler of the Update event of DDiscFormat2DataEvents.
    /// </summary>
    public delegate void DiscFormat2Data_EventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object sender, [In, MarshalAs(UnmanagedType.IDispatch)] object progress);
}

using Lanlavik.Windows;

namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>
    /// A form that hosts a native form created by the native application (CreateHost).
    /// </summary>
    public class UserControlInterop : UIFormBase
    {
        public UserControlInterop(CreateHostEventArgs e)
        {
            ControlHost = new NativeControlHost();
            ControlHost.DllName = e.DllName;
            ControlHost.NativeObjectConnectorPointer = e.NativeObjectConnectorPointer;
            ControlHost.NativeObjectPointer = new System.UIntPtr(e.NativeObjectPointer);
            Title = e.Title;
            Content = ControlHost;
        }

        public NativeControlHost ControlHost { get; private set; }
    }
}

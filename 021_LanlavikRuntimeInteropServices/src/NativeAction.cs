using System.Windows.Input;

namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>
    /// A menu or tool bar action that stands for a native menu item or tool button: executing it
    /// sends the control address and the callback id back to the native application.
    /// </summary>
    public class NativeAction : Lanlavik.Windows.Input.Action
    {
        public NativeAction(int addressOfControl, int callBackId)
        {
            AddressOfControl = addressOfControl;
            CallBackId = callBackId;
            Enabled = true;
        }

        public int AddressOfControl { get; set; }

        public int CallBackId { get; set; }

        public bool Enabled { get; set; }

        public KeyBinding KeyBinding { get; set; }
    }
}

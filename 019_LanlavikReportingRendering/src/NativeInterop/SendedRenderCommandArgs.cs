using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Provides type of events which use the <see cref="Rendering.NativeProject.Send"/> method.
    /// <para>
    /// This type of EventArgs must be used to merge code between different type of <see cref="CommandArgs"/>
    /// and call <see cref="CommandArgs.Read(string)"/> then <see cref="NativeProject.Send"/> methods.
    /// </para>
    /// </summary>
    public class SendedRenderCommandArgs : CommandArgs
    {
        // Default values of <see cref="SendedRenderCommandArgs.WriteToSeparatedValue"/> for the builder of a callback
        // when a command is sended to native C++ part. Get handled properties value.
        internal virtual string WriteToSeparatedValue(string nativeObjectHandle)
        {
            // The base form carries only the native handle; derived commands append their fields
            // after it with the "%#&" separator.
            return nativeObjectHandle;
        }

        // Default values of <see cref="SendedRenderCommandArgs.ReadFromSeparatedValue"/> for the builder of a callback
        // when a command is sended to native C++ part. Get handled properties value.
        internal virtual void ReadFromSeparatedValue(string value)
        {
        }
    }
}

/*
 * Outgoing command arguments whose default serialized form is only the given native object handle.
 */
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Designing.NativeInterop
{
    public class SendedDesignerCommandArgs : CommandArgs
    {
        internal virtual string WriteToSeparatedValue(string nativeObjectHandle)
        {
            return nativeObjectHandle;
        }
    }
}

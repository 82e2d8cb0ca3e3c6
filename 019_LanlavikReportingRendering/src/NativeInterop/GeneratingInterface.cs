using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// The native generating interface of the current generation, known by its handle.
    /// </summary>
    public class GeneratingInterface
    {
        private readonly NativeReporting _nativeReporting;
        private readonly string _nativeObjectHandle;

        internal GeneratingInterface(NativeReporting nativeReporting, string nativeObjectHandle)
        {
            this._nativeObjectHandle = nativeObjectHandle;
            this._nativeReporting = nativeReporting;
        }

        internal string NativeObjectHandle
        {
            get { return _nativeObjectHandle; }
        }
    }
}

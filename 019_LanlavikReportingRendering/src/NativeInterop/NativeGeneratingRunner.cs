using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Creates a new native proxy object of C++ interface <see cref="TRGRunner::IGeneratingRunner"/>,
    /// use <see cref="NativeReporting.NativeToWrapper(string)"/> to receive this object.
    /// </summary>
    /// <example>
    /// <code>
    /// nativeReporting1.RegisterCallback(
    ///      (int)CallbackIds.Generating,
    ///      (handler, id) =>
    ///      {
    ///          var args = new RenderingCallbackEventArgs();
    ///          args.Read((int)CallbackIds.Generating, handler);
    ///   
    ///          var generatingRunner = new NativeGeneratingRunner(nativeReporting1, args.Value);
    ///      });
    /// </code>
    /// </example>
    public class NativeGeneratingRunner
    {
        private readonly NativeReporting _nativeReporting;
        private readonly string _nativeObjectHandle;

        /// <summary>
        /// Holds only the native handle and owner; no calls are made here.
        /// </summary>
        internal NativeGeneratingRunner(NativeReporting nativeReporting, string nativeObjectHandle)
        {
            this._nativeObjectHandle = nativeObjectHandle;
            this._nativeReporting = nativeReporting;
        }
    }
}

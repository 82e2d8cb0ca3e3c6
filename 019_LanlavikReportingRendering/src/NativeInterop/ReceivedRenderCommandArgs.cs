using Lanlavik.Reporting.NativeInterop;
using Lanlavik.Reporting.Rendering.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Provides type of events which are Generating callback.
    /// This type provides some handy properties and send methods for
    /// this type of events.
    /// </summary>
    public class ReceivedRenderCommandArgs : CommandArgs
    {
        /// <summary>
        /// Get the generate see <see cref="GeneratingInterface"/>.
        /// </summary>
        public GeneratingInterface GeneratingInterface { get; protected set; }

        /// <summary>
        /// Gets the generating runner class instance.
        /// </summary>
        public NativeGeneratingRunner NativeGeneratingRunner { get; protected set; }

        /// <summary>
        /// Gets the CurrentPrint instance, this is a proxy of the
        /// C++ object instance <see cref="TRGCommon::CurrentPrint"/>
        /// </summary>
        public Print Print { get; protected set; }

        // Default values of <see cref="ReceivedRenderCommandArgs.ReadFromSeparatedValue"/> for the builder of a callback
        // when a command is sended to native C++ part.
        internal virtual void ReadFromSeparatedValue(string value, NativeReporting nativeReporting)
        {
        }

        // Default values of <see cref="ReceivedRenderCommandArgs.WriteToSeparatedValue"/> for the builder of a callback
        // when a command is sended to native C++ part. Set handled property's value.
        internal virtual string WriteToSeparatedValue(bool isHandled)
        {
            // Base reply is empty; derived commands return a yes/no flag followed by their
            // answered values.
            return string.Empty;
        }
    }
}

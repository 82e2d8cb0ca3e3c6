using System;
using Lanlavik.Data;
using Lanlavik.Windows;

namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>
    /// A form that hosts a native form created by the native application (CreateHost). The
    /// contextual ribbon provider set before the native form is created goes with the next host,
    /// which releases it when it closes.
    /// </summary>
    public class UserControlInterop : UIFormBase
    {
        [ThreadStatic]
        private static IContextualRibbonProvider _nextContextualRibbonProvider;

        public UserControlInterop(CreateHostEventArgs e)
        {
            ControlHost = new NativeControlHost();
            ControlHost.DllName = e.DllName;
            ControlHost.NativeObjectConnectorPointer = e.NativeObjectConnectorPointer;
            ControlHost.NativeObjectPointer = new UIntPtr(e.NativeObjectPointer);
            Title = e.Title;
            Content = ControlHost;

            ContextualRibbonProvider = _nextContextualRibbonProvider;
            _nextContextualRibbonProvider = null;
            Closed += (sender, args) =>
            {
                if (ContextualRibbonProvider != null)
                {
                    ContextualRibbonProvider.Dispose();
                    ContextualRibbonProvider = null;
                }
            };
        }

        public NativeControlHost ControlHost { get; private set; }

        /// <summary>
        /// The contextual ribbon of the hosted native form (a preview's or a designer's), or null.
        /// </summary>
        public IContextualRibbonProvider ContextualRibbonProvider { get; private set; }

        /// <summary>
        /// Gives the next native form hosted on this thread its contextual ribbon provider; null
        /// takes back a provider that no form has taken.
        /// </summary>
        public static void SetContextualRubanProvider(IContextualRibbonProvider provider)
        {
            _nextContextualRibbonProvider = provider;
        }

        /// <summary>
        /// Sends a ribbon action to the hosted native form; its answer is the result's value.
        /// </summary>
        public BusinessResult<string> OnClickAction(string command, string arguments)
        {
            string result = string.Empty;
            ControlHost.ExecuteToNativeWorld(command, arguments, ref result);
            return new BusinessResult<string> { Value = result };
        }
    }
}

using System;

namespace Lanlavik.Windows.Host
{
    /// <summary>
    /// Command that opens the form of a form proxy; <see cref="Owner"/> is that proxy.
    /// </summary>
    public class UIFormProxyCommand : Lanlavik.Windows.Input.DelegateCommand
    {
        public UIFormProxyCommand(object owner, Action<object> executeMethod)
            : base(executeMethod)
        {
            Owner = owner;
        }

        /// <summary>
        /// The form proxy whose form the command opens.
        /// </summary>
        public object Owner { get; private set; }
    }
}

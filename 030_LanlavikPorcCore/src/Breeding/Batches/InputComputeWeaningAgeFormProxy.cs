namespace Lanlavik.Porc.Core.Breeding.Batches
{
    using System;

    /// <summary>
    /// Proxy for navigation to form 'InputComputeWeaningAgeForm'.
    /// </summary>
    public class InputComputeWeaningAgeFormProxy : Lanlavik.Windows.UIFormProxy<InputComputeWeaningAgeFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputComputeWeaningAgeFormProxy'.
        /// </summary>
        public InputComputeWeaningAgeFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Batches.InputComputeWeaningAgeForm")
        {
        }
        
        /// <summary>
        /// Shows form in a modal window.
        /// </summary>
        /// <param name="parameters">Parameter 'parameters'.</param>
        /// <returns>Result of the form.</returns>
        public System.Nullable<byte> ShowModal(object parameters)
        {
            // The caller's object is passed through as the single positional argument.
            object[] formArguments = new object[] {
                    parameters};
            // The cast to a nullable byte lets a null result through as no value, while a boxed
            // value of any other type throws an InvalidCastException.
            return (global::System.Nullable<byte>)(this.InvokeFunction("ShowModal", formArguments));
        }
        
        /// <summary>
        /// Technical method to use context menu on this proxy.
        /// </summary>
        public void UIFormProxyOpenerTest()
        {
            // An empty array, not null, is passed so the form method is looked up and invoked with
            // no arguments.
            object[] parameters = new object[0];
            this.InvokeFunction("UIFormProxyOpenerTest", parameters);
        }
    }
}

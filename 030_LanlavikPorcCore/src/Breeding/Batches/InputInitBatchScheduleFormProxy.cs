namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Proxy for navigation to form 'InputInitBatchScheduleForm'.
    /// </summary>
    public class InputInitBatchScheduleFormProxy : Lanlavik.Windows.UIFormProxy<InputInitBatchScheduleFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputInitBatchScheduleFormProxy'.
        /// </summary>
        public InputInitBatchScheduleFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Batches.InputInitBatchScheduleForm")
        {
        }
        
        /// <summary>
        /// Shows form in a modal window.
        /// </summary>
        /// <param name="parameters">Parameter 'parameters'.</param>
        /// <returns>Result of the form.</returns>
        public object ShowModal(object parameters)
        {
            // The caller's object is wrapped as the only positional argument, so the form's
            // ShowModal must take exactly one parameter.
            object[] formArguments = new object[] {
                    parameters};
            // The result is returned untyped, so callers must know and cast the type the form
            // actually returns; null passes through unchanged.
            return this.InvokeFunction("ShowModal", formArguments);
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

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Proxy for navigation to form 'InputPortFolioForm'.
    /// </summary>
    public class InputPortFolioFormProxy : Lanlavik.Windows.UIFormProxy<InputPortFolioFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputPortFolioFormProxy'.
        /// </summary>
        public InputPortFolioFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Administration.InputPortFolioForm")
        {
        }
        
        /// <summary>
        /// Shows form in a modal window.
        /// </summary>
        /// <param name="selectedKeys">Parameter 'selectedKeys'.</param>
        public void ShowModal(object selectedKeys)
        {
            // The selected keys are passed as the only argument, so the form's ShowModal must take
            // exactly one parameter.
            object[] parameters = new object[] {
                    selectedKeys};
            // Any value returned by the form is discarded, so this proxy gives the caller no way
            // to tell whether the user confirmed or cancelled.
            this.InvokeFunction("ShowModal", parameters);
        }
    }
}

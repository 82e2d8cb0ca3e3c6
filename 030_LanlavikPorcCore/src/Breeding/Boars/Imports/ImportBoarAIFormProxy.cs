namespace Lanlavik.Porc.Core.Breeding.Boars.Imports
{
    /// <summary>
    /// Proxy for navigation to form 'ImportBoarAIForm'.
    /// </summary>
    public class ImportBoarAIFormProxy : Lanlavik.Windows.UIFormProxy<ImportBoarAIFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'ImportBoarAIFormProxy'.
        /// </summary>
        public ImportBoarAIFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Boars.Imports.ImportBoarAIForm")
        {
        }
    }
}

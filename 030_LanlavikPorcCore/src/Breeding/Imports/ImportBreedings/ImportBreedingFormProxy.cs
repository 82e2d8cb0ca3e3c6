namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    /// <summary>
    /// Proxy for navigation to form 'ImportBreedingForm'.
    /// </summary>
    public class ImportBreedingFormProxy : Lanlavik.Windows.UIFormProxy<ImportBreedingFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'ImportBreedingFormProxy'.
        /// </summary>
        public ImportBreedingFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.ImportBreedingForm")
        {
        }
    }
}

namespace Lanlavik.Porc.Core.Genetic.Reports.Deliveries
{
    /// <summary>
    /// Type pour une copie du bordereau.
    /// </summary>
    public enum ReportDeliveryCopyKind
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 names no copy kind.
        /// </summary>
        Breeding = 1,
        Seller = 2,
        Purchaser = 3,
        Driver = 4,
    }
}

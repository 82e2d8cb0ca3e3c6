namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Paramètres de chargement des mères pour sélection.
    /// </summary>
    public class DeliveryMotherSelectionParams
    {
        /// <summary>
        /// Obtient ou définit Filter.
        /// </summary>
        /// <value>
        /// Filter.
        /// </value>
        public TattooingSelectionParams Filter { get; set; }
    }
}

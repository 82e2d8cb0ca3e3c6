namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Définit une classe Produitpour les données de préférences des expéditions
    /// </summary>
    public class PreferenceDelivery  
    {
        /// <summary>
        /// Sélection du destinataire de l'expedition dans l'édition
        /// </summary>
        public bool DeliveryCopySeller { get; set; }

        /// <summary>
        /// Sélection du destinataire de l'expedition dans l'édition
        /// </summary>
        public bool DeliveryCopyBreeding { get; set; }

        /// <summary>
        /// Sélection du destinataire de l'expedition dans l'édition
        /// </summary>
        public bool DeliveryCopyDriver { get; set; }

        /// <summary>
        /// Sélection du destinataire de l'expedition dans l'édition
        /// </summary>
        public bool DeliveryCopyPurchaser { get; set; }
    }
}

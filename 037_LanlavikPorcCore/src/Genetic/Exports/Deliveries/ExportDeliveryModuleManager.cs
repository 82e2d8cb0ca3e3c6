namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries {
    using System;

    using Lanlavik.Data;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Porc.Core.Genetic.Exports.Deliveries.ExportDelivery;

    /// <summary>
    /// Définit le gestionnaire des modules d’exportation des livraisons vers les programmes génétiques.
    /// </summary>
    public class ExportDeliveryModuleManager : UIItemModuleManager {


        /// <summary>
        /// Envoi des types d'adapteurs.
        /// </summary>        
        protected override void NeedAdapterTypes(GetAdapterTypesEventArgs e) {
            if (e == null) {
                throw new ArgumentNullException("e");
            }
            base.NeedAdapterTypes(e);
            // Registers the Ifip target view so the wizard can create it as an adapter.
            e.AdapterTypes.Add(typeof(ExportDeliveryIfipTargetView));
        }
    }
}

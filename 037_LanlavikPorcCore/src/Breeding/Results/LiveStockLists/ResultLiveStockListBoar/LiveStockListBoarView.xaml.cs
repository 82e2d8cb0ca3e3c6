namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.ResultLiveStockListBoar
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Présenteur pour chacune des instances du type LiveStockListBoar.
    /// </summary>
    public partial class LiveStockListBoarView : EntityViewBase<LiveStockListBoar>
    {
        /// <summary>
        /// Age de l'animal (UTILISE EN TRI)
        /// </summary>
        [DependOn("BirthDate")]
        [DependOn("OutputDate")]
        public int? Age
        {
            get
            {
                // An animal without a birth date has no age.
                if (BirthDate == null)
                {
                    return null;
                }

                if (OutputDate != null)
                {
                    // An animal that has left is aged at its exit date, not today. The value is
                    // the number of whole days, with any part day dropped.
                    return ((DateTime)OutputDate).Subtract((DateTime)BirthDate).Days;
                }
                else
                {
                    // An animal still present ages each day, so sorting on this value can change
                    // from one day to the next.
                    return DateTime.Today.Subtract((DateTime)BirthDate).Days;
                }
            }
        }

        /// <summary>
        /// Effectif à l'Arrivée(reproducteur)/ Date d'Entrée
        /// Effectif  Début (producteur)
        /// </summary>
        [DependOn("Kind")]
        public DateTime? StartDate
        {
            get 
            { 
                // Any kind other than Breeding uses the production dates. EntryDate is used only
                // for breeding boars.
                return Kind == BoarKind.Breeding ? this.EntryDate : this.StartProductionDate;
            }
        }

        /// <summary>
        /// Effectif  à la Sortie(reproducteur)/ Date de Sortie
        /// Effectif  en fin (producteur)
        /// </summary>
        [DependOn("Kind")]
        public DateTime? EndDate
        {
            get
            {
                // This pairs with StartDate: a breeding boar ends at OutputDate, any other kind at
                // EndProductionDate.
                return Kind == BoarKind.Breeding ? this.OutputDate : this.EndProductionDate;
            }
        }

        /// <summary>
        /// Gets the register no for sort.
        /// </summary>
        public string RegisterNoForSort
        {
            get
            {
                // The column sorts on this derived key rather than on RegisterNo itself, so the
                // sort order comes from BreederRule and not from plain text order.
                return Porc.Core.Breeding.BreederRule.RegisterNoForSort(RegisterNo);
            }
        }
    }

}

/*
 * Adds a view-only annual schedule date to the veterinary product view, declared
 * NotNetworkMirrored so it lives only in the view. It is filled from ScheduleAnnual when the
 * instance is initialized, and its Changed handler writes the converted value back into
 * ScheduleAnnual, so the two stay in step.
 */
namespace Lanlavik.Porc.Core.Health.Lists.InputHealthProtocol
{
    using System;

    using Lanlavik;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Vue sur un produit vétérinaire d'un protocole sanitaire.
    /// </summary>
    public partial class HealthProtocolVeterinaryProductView : EntityViewBase<HealthProtocolVeterinaryProduct>
    {
        #region ScheduleAnnualDateProperty

        /// <summary>
        /// Date de programmation annuelle.
        /// </summary>
        public static readonly ViewValueProperty<HealthProtocolVeterinaryProductView, DateTime?> ScheduleAnnualDateProperty
            = new ViewValueProperty<HealthProtocolVeterinaryProductView, DateTime?>(
                 "ScheduleAnnualDate",
                 ViewPropertyOptions.NotNetworkMirrored);
        #endregion

        #region Properties

        /// <summary>
        /// Date de programmation annuelle.
        /// </summary>
        public DateTime? ScheduleAnnualDate
        {
            get { return this.GetValue(ScheduleAnnualDateProperty); }
            // A non-null value makes the event kind, day number and fixed date read-only through
            // their right-type properties.
            set { this.SetValue(ScheduleAnnualDateProperty, value); }
        }
        #endregion
    }
}

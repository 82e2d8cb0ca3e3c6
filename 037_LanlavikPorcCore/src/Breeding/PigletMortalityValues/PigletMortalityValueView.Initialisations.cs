/*
 * Declares the piglet mortality value view's property descriptors, sets up input and display rules
 * for number and weight, gives each new entity its identifier, and checks a proposed date against
 * tolerances taken from the preferences. The static constructor builds every descriptor before
 * attaching handlers to them, so the SetDefaultValues and Changing events fire for each view
 * instance. The default date shown to the user comes from PigletMortalityValueDateInitFake, which
 * falls back to PigletMortalityValueDateInit when no explicit value has been stored.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Filters;

namespace Lanlavik.Porc.Core.Breeding.PigletMortalityValues
{
    /// <summary>
    /// Piglet mortality value view
    /// </summary>
    public partial class PigletMortalityValueView
    {
        /// <summary>
        /// Backing field for PigletMortalityValueDateInitFake; while it holds no value the getter
        /// returns PigletMortalityValueDateInit instead.
        /// </summary>
        private System.Nullable<System.DateTime> _pigletMortalityValueDateInitFake;

        /// <summary>
		/// Static Constructor
		/// </summary>
		static PigletMortalityValueView()
		{
			// The descriptors must exist before the handler lines below, which subscribe to events
			// on these very instances.
			PigletMortalityValueViewInstance = new EntityInstanceProperty<PigletMortalityValue,PigletMortalityValueView>();
			IdProperty = new EntityValueProperty<PigletMortalityValue,PigletMortalityValueView,System.Guid>("Id");
			PigletMortalityIdProperty = new EntityValueProperty<PigletMortalityValue,PigletMortalityValueView,System.Nullable<System.Guid>>("PigletMortalityId");
			DateProperty = new EntityValueProperty<PigletMortalityValue,PigletMortalityValueView,System.Nullable<System.DateTime>>("Date");
			NumberProperty = new EntityValueProperty<PigletMortalityValue,PigletMortalityValueView,System.Nullable<System.Int32>>("Number");
			WeightProperty = new EntityValueProperty<PigletMortalityValue,PigletMortalityValueView,System.Nullable<System.Decimal>>("Weight");

			// Initialize POPropertyType
			POValuePropertyDescriptorHelper.SetInputProperty(NumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(WeightProperty, POPropertyType.PositiveDecimalTwoDecimalValue);

			// With "###0.00" a weight of 3.5 shows as "3.50" and 1234.567 as "1234.57"; the input
			// format uses the same pattern so entry and display match.
			WeightProperty.FormatText = "###0.00";
			WeightProperty.InputFormatText = "###0.00";

			PigletMortalityValueViewInstance.SetDefaultValues += PigletMortalityValueViewInstance_SetDefaultValues;

			DateProperty.Changing += DateProperty_Changing;
		}

        #region Properties

        /// <summary>
        /// Gets or sets the date proposed by default; falls back to <see cref="PigletMortalityValueDateInit"/> when not set.
        /// </summary>
        public System.Nullable<System.DateTime> PigletMortalityValueDateInitFake
        {
            get
            {
                // For example, with nothing set and PigletMortalityValueDateInit of 10 March, the
                // getter returns 10 March; after setting 12 March it returns 12 March.
                if (!_pigletMortalityValueDateInitFake.HasValue)
                {
                    return PigletMortalityValueDateInit;
                }
                return _pigletMortalityValueDateInitFake;
            }
            set
            {
                _pigletMortalityValueDateInitFake = value;
            }
        }

        /// <summary>
        /// Gets or sets the date entered by default.
        /// </summary>
        public System.DateTime PigletMortalityValueDateInit { get; set; }

        #endregion Properties

        #region Method

        /// <summary>
        /// Validate the date of piglet.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void DateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PigletMortalityValue, PigletMortalityValueView, DateTime?> e)
        {
            // A null proposed date skips the check, so clearing the date is never rejected here.
            if (e.ProposedValue != null)
            {
                // Preferences are loaded on every date change; the tolerance check runs only when
                // CheckBusinessResult accepts this load result.
                var result = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                if (e.EntityView.CheckBusinessResult(result))
                {
                    // The proposed date is checked against the maximum tolerance and the warning
                    // tolerance from the preferences.
                    e.EntityView.CheckBusinessResult(CheckRule.CheckCurrentDate(e.ProposedValue.Value, result.Value.PigletMortalityDateToleranceMax, result.Value.PigletMortalityDateToleranceMaxWarning, null));
                }
            }
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs{PigletMortalityValue, PigletMortalityValueView}"/> instance containing the event data.</param>
        private static void PigletMortalityValueViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
        {
            // Every new entity receives a freshly generated Guid as its Id.
            e.NewEntity.Id = Guid.NewGuid();

        }

        #endregion Method
    }
}

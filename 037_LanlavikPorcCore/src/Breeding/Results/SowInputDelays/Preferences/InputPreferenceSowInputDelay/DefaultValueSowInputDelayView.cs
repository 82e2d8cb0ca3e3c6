/*
 * Describes a view over DefaultValueSowInputDelay that exposes five nullable whole-number delay
 * fields for input and checks them. The static constructor registers each field, sets its input
 * formatting once for the type, and subscribes the validation handler. The instance constructor
 * and the validation handler both read the covering-to-farrowing minimum from the default breeding
 * preference context. The public properties store and read their values through the registered
 * descriptors.
 */
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.Preferences.InputPreferenceSowInputDelay
{
    /// <summary>
    /// <see cref="DefaultValueSowInputDelay" /> EntityView class.
    /// </summary>
	public class DefaultValueSowInputDelayView : EntityViewBase<DefaultValueSowInputDelay>
	{
		/// <summary>
		/// Instance-level descriptor whose Validating event carries the cross-field check below.
		/// </summary>
		public static readonly EntityInstanceProperty<DefaultValueSowInputDelay, DefaultValueSowInputDelayView> DefaultValueSowInputDelayViewInstance;

		public static readonly EntityValueProperty<DefaultValueSowInputDelay, DefaultValueSowInputDelayView, int?> EntryWithoutCoveringProperty;

		public static readonly EntityValueProperty<DefaultValueSowInputDelay, DefaultValueSowInputDelayView, int?> OutputFarrowingWithoutCoveringProperty;

		public static readonly EntityValueProperty<DefaultValueSowInputDelay, DefaultValueSowInputDelayView, int?> WeaningWithoutCoveringProperty;

		public static readonly EntityValueProperty<DefaultValueSowInputDelay, DefaultValueSowInputDelayView, int?> CoveringWithoutFarrowingProperty;

		public static readonly EntityValueProperty<DefaultValueSowInputDelay, DefaultValueSowInputDelayView, int?> FarrowingWithoutWeaningProperty;

		static DefaultValueSowInputDelayView()
		{
			DefaultValueSowInputDelayViewInstance = new EntityInstanceProperty<DefaultValueSowInputDelay, DefaultValueSowInputDelayView>();
			// Each name string matches the name of the wrapper property that reads and writes this
			// descriptor.
			EntryWithoutCoveringProperty = new EntityValueProperty<DefaultValueSowInputDelay, DefaultValueSowInputDelayView, int?>("EntryWithoutCovering");
			OutputFarrowingWithoutCoveringProperty = new EntityValueProperty<DefaultValueSowInputDelay, DefaultValueSowInputDelayView, int?>("OutputFarrowingWithoutCovering");
			WeaningWithoutCoveringProperty = new EntityValueProperty<DefaultValueSowInputDelay, DefaultValueSowInputDelayView, int?>("WeaningWithoutCovering");
			CoveringWithoutFarrowingProperty = new EntityValueProperty<DefaultValueSowInputDelay, DefaultValueSowInputDelayView, int?>("CoveringWithoutFarrowing");
			FarrowingWithoutWeaningProperty = new EntityValueProperty<DefaultValueSowInputDelay, DefaultValueSowInputDelayView, int?>("FarrowingWithoutWeaning");

			// These three delays share the positive two-digit integer preset, while entry and
			// covering-without-farrowing are configured field by field below.
			POValuePropertyDescriptorHelper.SetInputProperty<DefaultValueSowInputDelay, DefaultValueSowInputDelayView, int?>(WeaningWithoutCoveringProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty<DefaultValueSowInputDelay, DefaultValueSowInputDelayView, int?>(OutputFarrowingWithoutCoveringProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty<DefaultValueSowInputDelay, DefaultValueSowInputDelayView, int?>(FarrowingWithoutWeaningProperty, POPropertyType.PositiveTwoDigitsIntegerValue);

			// Whole numbers shown and typed with the "##0" pattern, with the minus character
			// excluded from input so negative values cannot be typed.
			EntryWithoutCoveringProperty.FixedInteger = true;
			EntryWithoutCoveringProperty.FormatText = "##0";
			EntryWithoutCoveringProperty.InputFormatText = "##0";
			EntryWithoutCoveringProperty.FixedDecimal = true;
			EntryWithoutCoveringProperty.FilterChar = "-";
			EntryWithoutCoveringProperty.FilterCharMode = FilterCharMode.Exclude;
			// Entry gets a fixed floor of 0, whereas the covering floor depends on preferences and
			// is set in the instance constructor.
			EntryWithoutCoveringProperty.MinValue = 0;

			CoveringWithoutFarrowingProperty.FixedInteger = true;
			CoveringWithoutFarrowingProperty.FormatText = "##0";
			CoveringWithoutFarrowingProperty.InputFormatText = "##0";
			CoveringWithoutFarrowingProperty.FixedDecimal = true;
			CoveringWithoutFarrowingProperty.FilterChar = "-";
			CoveringWithoutFarrowingProperty.FilterCharMode = FilterCharMode.Exclude;

			// Subscribed in the static constructor, so the handler is attached once for the type
			// rather than once per view.
			DefaultValueSowInputDelayViewInstance.Validating += DefaultValueSowInputDelayViewInstance_Validating;
		}

		/// <summary>
		/// DefaultValueSowInputDelayView constructor.
		/// </summary>
		public DefaultValueSowInputDelayView()
		{
			// MinValue sits on a static descriptor, so every construction overwrites the one floor
			// shared by all views with the preference limit current at that moment.
			CoveringWithoutFarrowingProperty.MinValue =
				Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMin;
		}

		/// <summary>
		/// Validates that the CoveringWithoutFarrowing is at least
		/// equal to the minimumCoveringWithoutFarrowing (min).
		/// </summary>
		private static void DefaultValueSowInputDelayViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<DefaultValueSowInputDelay, DefaultValueSowInputDelayView> e)
		{
			// Reread on every validation, so the check follows the current preference limit even
			// if it differs from the MinValue set at construction.
			var minimumCoveringWithoutFarrowing = Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMin;
			// A null CoveringWithoutFarrowing makes this lifted comparison false, so an empty
			// field raises no error here.
			if (e.EntityView.CoveringWithoutFarrowing < minimumCoveringWithoutFarrowing)
			{
				// The minimum is passed as the message argument: with a limit of 110 and an
				// entered value of 100, the error is recorded on CoveringWithoutFarrowing and
				// carries 110.
				e.EntityView.CheckBusinessError(() => e.EntityView.CoveringWithoutFarrowing,
					BusinessErrorKindsCore.SowInputDelay.CoveringWithoutFarrowingMinError,
					Core.Breeding.Results.SowInputDelays.Errors.CoveringWithoutFarrowingMinError, minimumCoveringWithoutFarrowing);
			}
		}

		/// <summary>
		/// Each wrapper goes through GetValue and SetValue with its descriptor, which keeps the
		/// formatting and limits set above attached to the value.
		/// </summary>
		public int? EntryWithoutCovering
		{
			get { return GetValue<int?>(EntryWithoutCoveringProperty); }
			set { SetValue<int?>(EntryWithoutCoveringProperty, value); }
		}

		public int? OutputFarrowingWithoutCovering
		{
			get { return GetValue<int?>(OutputFarrowingWithoutCoveringProperty); }
			set { SetValue<int?>(OutputFarrowingWithoutCoveringProperty, value); }
		}

		public int? WeaningWithoutCovering
		{
			get { return GetValue<int?>(WeaningWithoutCoveringProperty); }
			set { SetValue<int?>(WeaningWithoutCoveringProperty, value); }
		}

		public int? CoveringWithoutFarrowing
		{
			get { return GetValue<int?>(CoveringWithoutFarrowingProperty); }
			set { SetValue<int?>(CoveringWithoutFarrowingProperty, value); }
		}

		public int? FarrowingWithoutWeaning
		{
			get { return GetValue<int?>(FarrowingWithoutWeaningProperty); }
			set { SetValue<int?>(FarrowingWithoutWeaningProperty, value); }
		}
	}
}

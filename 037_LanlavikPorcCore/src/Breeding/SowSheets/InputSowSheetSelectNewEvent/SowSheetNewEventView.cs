using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheetSelectNewEvent
{
	/// <summary>
	/// Type EntityView public permettant l'accès aux données de l'entité SowSheetNewEvent
	/// </summary>
	public partial class SowSheetNewEventView : Lanlavik.Windows.Data.EntityViewBase<SowSheetNewEvent>
	{
		/// <summary>
		/// Nature du sevrage suivant s'il est à date ou préétablit
		/// </summary>
		public BreedingEventNature WeaningNature
		{
			get
			{
				// The weaning nature is stored on the view only, apart from the entity's own
				// Nature, so the choice between at date and preset is kept for the event
				// selection.
				return this.GetValue<BreedingEventNature>(WeaningNatureProperty);
			}
			set
			{
				this.SetValue<BreedingEventNature>(WeaningNatureProperty, value);
			}
		}

		/// <summary>
		/// Propriété de la nature du sevrage
		/// </summary>
		public static readonly ViewValueProperty<SowSheetNewEventView, BreedingEventNature> WeaningNatureProperty =
			new ViewValueProperty<SowSheetNewEventView, BreedingEventNature>("WeaningNature");

	}
}

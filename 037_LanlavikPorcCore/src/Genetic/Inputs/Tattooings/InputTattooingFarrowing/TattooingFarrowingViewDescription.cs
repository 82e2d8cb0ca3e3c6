/*
 * Declares the property descriptors, states and input settings of the farrowing tattooing view,
 * and wires its events. The static constructor gives a few descriptors their input formats. The
 * instance constructor hooks this view into events on TattooingView's shared descriptors, on the
 * cross-breed lookup and on its own female and male tattooing lists. When a tattooing row is about
 * to be added, the list's handler stamps its sex and looks up the last number. After an add or
 * delete, numbering work runs only when the row's TattooingNo makes it relevant.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;

using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Genetic.Lists;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing
{
	public partial class TattooingFarrowingView : EntityViewBase<TattooingFarrowing>
	{
		#region [ Fields ]

		// TattooingNumber
		/// <summary>
		/// Property pour la valeur de Femelles Tattooées.
		/// </summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, int?> FemalesTattooingNumberProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, int?>("FemalesTattooingNumber");

		/// <summary>
		/// Property pour la valeur de Mâles Tattooées.
		/// </summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, int?> MalesTattooingNumberProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, int?>("MalesTattooingNumber");

		/// <summary>
		/// Property pour la valeur de TattooingNumber.
		/// </summary>
		public static readonly ViewValueProperty<TattooingFarrowingView, int?> TattooingNumberProperty = new ViewValueProperty<TattooingFarrowingView, int?>("TattooingNumber");

		/// <summary>
		/// State pour la mise à jour des tatouages.
		/// </summary>
		private static readonly State _isTattooingNumberUpdate = new State("IsTattooingNumberUpdate");

		/// <summary>
		/// State anti-bug pour le Load Async.
		/// </summary>
		private static readonly State _isLoaded = new State("IsLoaded");

		/// <summary>
		/// State pour la saisie par Modale.
		/// </summary>
		private static readonly State _isModale = new State("IsModale");

		/// <summary>
		/// Property d'instance de la vue.
		/// </summary>
		public static readonly EntityInstanceProperty<TattooingFarrowing, TattooingFarrowingView> TattooingFarrowingViewInstance = new EntityInstanceProperty<TattooingFarrowing, TattooingFarrowingView>();

		/// <summary>
		/// Champs qui demande s'il faut incrémenter le nombre après le lancement du premier. (en saisie par lignes)
		/// permet d'éviter de demander des dizaines de fois d'incrémenter un nombre lors de l'arrivée dans l'IAEntity.
		/// </summary>
		private bool _askIncrementTattooingNo = true;
		/// <summary>
		/// Champs qui demande s'il faut incrémenter le nombre après le lancement du premier. (en saisie par lignes)
		/// permet d'éviter de demander des dizaines de fois d'incrémenter un nombre lors de l'arrivée dans l'IAEntity.
		/// </summary>
		private bool _askIncrementSpecificNo = true;
		#endregion

		#region [ Properties ]

		/// <summary>Property <see cref="BreedingEvent"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid> BreedingEventIdProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid>("BreedingEventId");

		/// <summary>Property <see cref="Sow"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid> SowIdProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid>("SowId");

		/// <summary>Property <see cref="Parity"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, int?> ParityProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, int?>("Parity");

		/// <summary>Property <see cref="ChildBreedId"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?> ChildBreedIdProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?>("ChildBreedId");
		
		/// <summary>Property <see cref="Tattooings"/> description.</summary>
		public static readonly EntityListProperty<TattooingFarrowing, TattooingFarrowingView, Tattooing, TattooingView> FemalesTattooingsProperty = new EntityListProperty<TattooingFarrowing, TattooingFarrowingView, Tattooing, TattooingView>("FemalesTattooings");

		/// <summary>Property <see cref="Tattooings"/> description.</summary>
		public static readonly EntityListProperty<TattooingFarrowing, TattooingFarrowingView, Tattooing, TattooingView> MalesTattooingsProperty = new EntityListProperty<TattooingFarrowing, TattooingFarrowingView, Tattooing, TattooingView>("MalesTattooings");

		/// <summary>Property <see cref="CoveringDate"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, DateTime?> CoveringDateProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, DateTime?>("CoveringDate");

		/// <summary>Property <see cref="CoveringTypeId"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?> CoveringTypeIdProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?>("CoveringTypeId");

		/// <summary>Property <see cref="Boar1"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?> BoarId1Property = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?>("BoarId1");

		/// <summary>Property <see cref="AdditionalNoBoar1"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, string> AdditionalNoBoar1Property = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, string>("AdditionalNoBoar1");

		/// <summary>Property <see cref="BreedIdBoar1"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?> BreedIdBoar1Property = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?>("BreedIdBoar1");

		/// <summary>Property <see cref="Boar2"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?> BoarId2Property = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?>("BoarId2");

		/// <summary>Property <see cref="AdditionalNoBoar2"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, string> AdditionalNoBoar2Property = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, string>("AdditionalNoBoar2");

		/// <summary>Property <see cref="BreedIdBoar2"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?> BreedIdBoar2Property = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?>("BreedIdBoar2");

		/// <summary>Property <see cref="Boar3"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?> BoarId3Property = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?>("BoarId3");

		/// <summary>Property <see cref="AdditionalNoBoar3"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, string> AdditionalNoBoar3Property = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, string>("AdditionalNoBoar3");

		/// <summary>Property <see cref="BreedIdBoar3"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?> BreedIdBoar3Property = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?>("BreedIdBoar3");

		/// <summary>Property <see cref="Boar4"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?> BoarId4Property = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?>("BoarId4");

		/// <summary>Property <see cref="AdditionalNoBoar4"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, string> AdditionalNoBoar4Property = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, string>("AdditionalNoBoar4");

		/// <summary>Property <see cref="BreedIdBoar4"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?> BreedIdBoar4Property = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?>("BreedIdBoar4");

		/// <summary>Property <see cref="BoarBreedId"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?> BoarBreedIdProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?>("BoarBreedId");

		/// <summary>Property <see cref="FarrowingDate"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, DateTime?> FarrowingDateProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, DateTime?>("FarrowingDate");

		/// <summary>Property <see cref="BatchId"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?> BatchIdProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?>("BatchId");

		/// <summary>Property <see cref="LivebornNumber"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?> LivebornNumberProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?>("LivebornNumber");

		/// <summary>Property <see cref="StillbornNumber"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?> StillbornNumberProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?>("StillbornNumber");

		/// <summary>Property <see cref="TotalBornNumber"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?> TotalBornNumberProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?>("TotalBornNumber");

		/// <summary>Property <see cref="MummifiedNumber"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?> MummifiedNumberProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?>("MummifiedNumber");

		/// <summary>Property <see cref="MaleLivebornNumber"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?> MaleLivebornNumberProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?>("MaleLivebornNumber");

		/// <summary>Property <see cref="FemaleLivebornNumber"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?> FemaleLivebornNumberProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?>("FemaleLivebornNumber");

		/// <summary>Property <see cref="AdoptedNumber"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?> AdoptedNumberProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?>("AdoptedNumber");

		/// <summary>Property <see cref="RemovedNumber"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?> RemovedNumberProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?>("RemovedNumber");

		/// <summary>Property <see cref="DeadNumber"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?> DeadNumberProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?>("DeadNumber");

		/// <summary>Property <see cref="KeptNumber"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?> KeptNumberProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?>("KeptNumber");

		/// <summary>Property <see cref="FarrowingLocalizationId"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?> FarrowingLocalizationIdProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Guid?>("FarrowingLocalizationId");

		/// <summary>Property <see cref="WeaningDate"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, DateTime?> WeaningDateProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, DateTime?>("WeaningDate");

		/// <summary>Property <see cref="WeanedByNumber"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?> WeanedByNumberProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?>("WeanedByNumber");

		/// <summary>Property <see cref="WeanedOfNumber"/> description.</summary>
		public static readonly EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?> WeanedOfNumberProperty = new EntityValueProperty<TattooingFarrowing, TattooingFarrowingView, Int32?>("WeanedOfNumber");
		#endregion [ Properties ]

		#region [ Constructors ]

		/// <summary>
		/// Constructeur statique pour les valeurs d'input.
		/// </summary>
		static TattooingFarrowingView()
		{
			// The static constructor runs once for the type, before first use, so every view
			// instance shares these input formats; Parity and both tattooed counts take the
			// positive two-digit integer format.
			POValuePropertyDescriptorHelper.SetInputProperty(ParityProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(FemalesTattooingNumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(MalesTattooingNumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			// BreedingEventId gets the RegisterNo input format rather than a numeric one, even
			// though it is stored as a Guid.
			POValuePropertyDescriptorHelper.SetInputProperty(BreedingEventIdProperty, POPropertyType.RegisterNo);
		}

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public TattooingFarrowingView()
		{
			// TattooingView.TattooingViewInstance is a static member shared by all tattooing
			// views, so each farrowing view that is built adds one more handler to the same event.
			TattooingView.TattooingViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<Tattooing, TattooingView>>(TattooingViewInstance_Validating);
			TattooingView.TattooingViewInstance.Delete += new EventHandler<EntityInstancePropertyBaseEventArgs<Tattooing, TattooingView>>(TattooingViewInstance_Delete);
			// ChildBreedId is also one of the two properties the teats right types declare a
			// dependency on, so a breed change here is tied to those visibility rules.
			ChildBreedIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<TattooingFarrowing, TattooingFarrowingView, Guid?>>(ChildBreedIdProperty_Changed);
			// Changing hooks let the handler see the proposed value before it is stored; Changed
			// hooks below fire after the value is set.
			TattooingView.PigletMortalityDateProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Tattooing, TattooingView, DateTime?>>(PigletMortalityDateProperty_Changing);
			// The tattoo number input has both a Changing and a Changed handler, so one can check
			// the value and the other can react once it is in place.
			TattooingView.InputTattooingNoProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Tattooing, TattooingView, string>>(InputTattooingNoProperty_Changing);
			TattooingView.InputTattooingNoProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Tattooing, TattooingView, string>>(InputTattooingNoProperty_Changed);
			TattooingView.EarTagNoProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Tattooing, TattooingView, string>>(EarTagNoProperty_Changing);
			// SpecificNo is wired the same way as InputTattooingNo, with both Changing and Changed
			// handlers.
			TattooingView.SpecificNoProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Tattooing, TattooingView, string>>(SpecificNoProperty_Changing);
			TattooingView.SpecificNoProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Tattooing, TattooingView, string>>(SpecificNoProperty_Changed);

			// The lookup events are indexed by ChildBreedIdProperty, so this Initialize handler
			// runs only for the cross-breed lookup bound to that field and receives its
			// CrossBreedParams.
			LookupCrossBreedModule.LookupEvents[ChildBreedIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<CrossBreedParams>>(LookupCrossBreedModule_Initialize);

			// Females and males each get their own preview handler because each one stamps a
			// different sex on the new row.
			FemalesTattooingsProperty.PreviewAddItem += new EventHandler<PreviewAddItemEventArgs<TattooingView>>(FemalesTattooingsProperty_PreviewAddItem);
			MalesTattooingsProperty.PreviewAddItem += new EventHandler<PreviewAddItemEventArgs<TattooingView>>(MalesTattooingsProperty_PreviewAddItem);

			// Add and delete handlers are shared by both lists and do not check which list raised
			// the event, so female and male rows follow the same numbering rules.
			FemalesTattooingsProperty.AddItem += new EventHandler<AddItemEventArgs<TattooingView>>(TattooingsProperty_AddItem);
			// Both lists route the delete confirmation message through the same handler.
			FemalesTattooingsProperty.DeleteRequestMessage += new EventHandler<DeleteRequestMessageEventArgs<TattooingView>>(TattooingsProperty_DeleteRequestMessage);
			FemalesTattooingsProperty.DeleteItems += new EventHandler<DeleteItemsEventArgs<TattooingView>>(TattooingsProperty_DeleteItems);

			// Same three subscriptions as for the female list, so add, delete-message and delete
			// behave identically for male rows.
			MalesTattooingsProperty.AddItem += new EventHandler<AddItemEventArgs<TattooingView>>(TattooingsProperty_AddItem);
			MalesTattooingsProperty.DeleteRequestMessage += new EventHandler<DeleteRequestMessageEventArgs<TattooingView>>(TattooingsProperty_DeleteRequestMessage);
			MalesTattooingsProperty.DeleteItems += new EventHandler<DeleteItemsEventArgs<TattooingView>>(TattooingsProperty_DeleteItems);
		}
		#endregion [ Constructors ]


		/// <summary>
		/// The event argument is ignored, so any tattooing view instance being deleted runs this
		/// view's DeleteItems, whatever its number.
		/// </summary>
		private void TattooingViewInstance_Delete(object sender, EntityInstancePropertyBaseEventArgs<Tattooing, TattooingView> e)
		{
			// Takes no argument, so it works on the view's current state rather than on the
			// deleted row.
			DeleteItems();
		}

		private void MalesTattooingsProperty_PreviewAddItem(object sender, PreviewAddItemEventArgs<TattooingView> e)
		{
			// The sex is written through SetValueWithoutEdit before the number search, so the new
			// male row already carries its sex when SearchLastNumber runs.
			e.NewItem.SetValueWithoutEdit(TattooingView.SexProperty, Sex.Male);
			// A null FarrowingDate becomes DateTime.MinValue. The last flag is true only when
			// every link up to Owner.Owner exists and its EditState is New; a null anywhere in the
			// chain compares unequal to New, so the flag is false.
			SearchLastNumber(CrossBreed, FarrowingDate.GetValueOrDefault(), e?.ListView?.Owner?.Owner?.EditState == EditState.New);
		}

		private void FemalesTattooingsProperty_PreviewAddItem(object sender, PreviewAddItemEventArgs<TattooingView> e)
		{
			// Same as the male handler but with Sex.Female, written without an edit before the
			// number search.
			e.NewItem.SetValueWithoutEdit(TattooingView.SexProperty, Sex.Female);
			// Same call as in the male handler, so both lists search the last number with the same
			// cross breed, date and new-entry flag.
			SearchLastNumber(CrossBreed, FarrowingDate.GetValueOrDefault(), e?.ListView?.Owner?.Owner?.EditState == EditState.New);
		}

		/// <summary>
		/// Unlike the instance Delete handler, this one filters on the deleted rows.
		/// </summary>
		private void TattooingsProperty_DeleteItems(object sender, DeleteItemsEventArgs<TattooingView> e)
		{
			// Runs DeleteItems only when at least one deleted row had a tattoo number; deleting
			// only unnumbered rows, or an empty selection where Any is false, changes nothing.
			if (e.DeleteItems.Any(item => !item.TattooingNo.IsNullOrEmpty()))
				DeleteItems();
		}

		/// <summary>
		/// Shared by the female and male lists, after the row has passed its PreviewAddItem
		/// handler.
		/// </summary>
		private void TattooingsProperty_AddItem(object sender, AddItemEventArgs<TattooingView> e)
		{
			// AddItem runs only for a row whose TattooingNo is null or empty; a row that arrives
			// already numbered keeps its number and is passed over.
			if (e.NewItem.TattooingNo.IsNullOrEmpty())
				AddItem(e.NewItem);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Rights;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
	/// <summary>
	/// Type EntityView privé permettant l'accès aux données de l'entity UISowSheetBreedingWeaning
	/// </summary>
	public partial class UISowSheetBreedingWeaningView : SowSheetBreedingWeaningView<UISowSheetBreedingWeaning>
	{
		#region "Propriétés"

		#region "Calculées"

		/// <summary>
		/// Indique le solde entre le nombre de nés, les décédés, les adoptés, les cédés et le nombre sevré sur portée
		/// </summary>
		[DependOn("WeanedByNumber")]
		[DependOn("DeadNumber")]
		[DependOn("AdoptedNumber")]
		[DependOn("RemovedNumber")]
		public int Balance
		{
			get
			{
				UISowSheetView uiSowSheetView;
				SowSheetBreedingWeaning previousWeaningInSheet = null;
				SowSheetBreedingFarrowing latestFarrowing = null;

				// The parent is only a UISowSheetView when the weaning is edited inside a sow
				// sheet; otherwise the farrowing and previous weaning are left null and the
				// balance uses zeros for them.
				uiSowSheetView = this.ParentView as UISowSheetView;

				if (uiSowSheetView != null)
				{
					// Only a standard weaning of the same parity counts as the previous one;
					// excluding this event's own Id keeps an entry from subtracting its own weaned
					// count. The first match is taken, so with several candidates the list order
					// decides.
					previousWeaningInSheet = uiSowSheetView.UpdatingEntity.BreedingEvents.FirstOrDefault(item => (item.Kind == BreedingEventKind.Weaning) && (item.Nature == BreedingEventNature.Standard) && item.Parity == this.Parity && !item.Id.IsEqual(this.Id)) as SowSheetBreedingWeaning;
					latestFarrowing = this.Farrowing;
				}

				// Every missing input counts as zero: no parent sheet, no farrowing, an empty
				// count or no previous weaning all give 0 rather than failing, so the balance is
				// always computable.
				return BreedingWeaningRule.CalculateBalanceStandardWeaning(latestFarrowing == null ? 0 : latestFarrowing.LivebornNumber, this.DeadNumber ?? 0, this.AdoptedNumber ?? 0, this.RemovedNumber ?? 0, this.WeanedByNumber ?? 0, previousWeaningInSheet == null ? 0 : previousWeaningInSheet.WeanedByNumber);
			}
		}

		/// <summary>
		/// Calcul du stickyRemarks pour le fragment "sticky" remarques mammelles de la portée 
		/// </summary>
		[DependOn("RemarkValues.RemarksValueCount")]
		[DependOn("PigletsRemarkValues.RemarksValueCount")]
		public override int RemarkValuesCount
		{
			get
			{
				return this.RemarkValues.RemarksValueCount + this.PigletsRemarkValues.RemarksValueCount;
			}
		}

		/// <summary>
		/// Indique les droits de saisie d'une mortalité
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ProductionUnitChanged")]
		public RightType PigletMortalityValuesRightType
		{
			get
			{
				// Entry is granted when the unit's preference asks for dead piglets, or when
				// mortality rows already exist, so rows entered earlier stay visible after the
				// preference is turned off.
				return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputDeadPiglets.GetValueOrDefault(false) || !this.PigletMortalityValues.IsNullOrEmpty());
			}
		}

		/// <summary>
		/// Indique les droits de la commande de tatouage
		/// </summary>
		public RightType TattooingCommandRightType
		{
			get
			{
				// Only a weaning at date gets the module's tattooing right; every other nature
				// gets RightType.None.
				if (this.Nature == BreedingEventNature.AtDate)
				{
					return (this.Module as InputSowSheetModule).TattooingCommandRightType;
				}

				return RightType.None;
			}
		}

		#endregion "Calculées"

		#endregion "Propriétés"

		#region ctor

		/// <summary>
		/// Ctor statique
		/// </summary>
		static UISowSheetBreedingWeaningView()
		{
			// These handlers are static and registered once per type, so they are shared by every
			// view instance and read the view from the event arguments.
			UISowSheetBreedingWeaningViewInstance.Initialized += UISowSheetBreedingWeaningViewInstance_Initialized;
			AdoptedNumberProperty.Changing += AdoptedNumberProperty_Changing;
			RemovedNumberProperty.Changing += RemovedNumberProperty_Changing;
			DeadNumberProperty.Changing += DeadNumberProperty_Changing;
			PigletMortalityValueView.PigletMortalityValueViewInstance.Initialized += PigletMortalityValueViewInstance_InitializedForParent;

			// On connect l'évènement setDefaultValue sur le event "WeaningByNumber"
			// Afin de modifier la valeur à la création au fur et a mesure de la saisie des autres champs
			UISowSheetBreedingWeaningViewInstance.SetDefaultValues += UISowSheetBreedingWeaningViewInstance_SetDefaultValues1;
		}

		/// <summary>
		/// Transmet l'initialisation d'une mortalité à la vue sevrage parente
		/// </summary>
		/// <param name="sender">Expediteur de l'évènement</param>
		/// <param name="e">Données associées</param>
		private static void PigletMortalityValueViewInstance_InitializedForParent(object sender, EntityInstancePropertyInitializedEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
		{
			UISowSheetBreedingWeaningView weaningView = e.EntityView.ParentView as UISowSheetBreedingWeaningView;
			if (weaningView != null)
			{
				weaningView.PigletMortalityValueViewInstance_Initialized(sender, e);
			}
		}

		/// <summary>
		/// Ctor
		/// </summary>
		public UISowSheetBreedingWeaningView()
		{
		}

		/// <summary>
		/// UISowSheetBreedingWeaningViewInstance_SetDefaultValues
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs</param>
		private static void UISowSheetBreedingWeaningViewInstance_SetDefaultValues1(object sender, EntityInstancePropertySetDefaultValuesEventArgs<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView> e)
		{
			// Si le type de saisie porc vivant n'est pas le recalcul total alors on recalcul le porc vivant à la création
			if ((e.EntityView.PreferenceInputProductionUnit.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.Recalculation) && (e.NewEntity.Nature == BreedingEventNature.AtDate))
			{
				// In recalculation mode a new at-date weaning starts with the computed balance as
				// its weaned count; other modes keep the default.
				e.NewEntity.WeanedByNumber = e.EntityView.Balance;
			}
		}

		/// <summary>
		/// Evènement de mise à jour de la mortalité des porcelets
		/// </summary>
		/// <param name="sender">Expediteur de l'évènement</param>
		/// <param name="e">Données associées</param>
		private void PigletMortalityValueViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
		{
			UISowSheetView uiSowSheetView;
			DateTime? lastDate;

			lastDate = null;
			uiSowSheetView = this.ParentView as UISowSheetView;

			if (uiSowSheetView != null)
			{
				SowSheetBreedingEvent breedingEvent;

				// The farrowing must be on or before this weaning's date and of the same parity;
				// the first such match in list order supplies the date.
				breedingEvent = uiSowSheetView.UpdatingEntity.BreedingEvents.FirstOrDefault(
					item => item.EventDate.IsLessThanOrEqualTo(this.EventDate) &&
						!item.Id.IsEqual(this.Id) && item.Kind == BreedingEventKind.Farrowing &&
						item.Parity == this.Parity);

				if (breedingEvent != null)
				{
					lastDate = breedingEvent.EventDate;
				}
			}

			// With no matching farrowing, or outside a sow sheet, new mortality rows are dated
			// today.
			e.EntityView.PigletMortalityValueDateInit = lastDate.GetValueOrDefault(DateTime.Today);
		}
		#endregion ctor

		#region evenements
		/// <summary>
		/// Evènement de modification des cédés
		/// </summary>
		/// <param name="sender">Expediteur de l'évènement</param>
		/// <param name="e">Données associées</param>
		private static void RemovedNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView, System.Nullable<int>> e)
		{
			// Only at-date weanings are limited; an empty value or another nature passes without a
			// check.
			if (e.ProposedValue.HasValue && e.EntityView.Nature == BreedingEventNature.AtDate)
			{
				// With no limit set, int.MaxValue means no value can exceed it.
				int kindInputAdoptedRemovedNumberMax = SowSheetBreedingWeaningView<UISowSheetBreedingWeaning>.PreferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue);
				if (e.ProposedValue.GetValueOrDefault() > kindInputAdoptedRemovedNumberMax)
				{
					e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.RemovedNumberInvalid, "Core.Breeding.SowSheets.Errors.RemovedNumberMaxInvalid", SowSheetBreedingWeaningView<UISowSheetBreedingWeaning>.PreferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue));
				}
			}
		}

		/// <summary>
		/// Evènement de modification des adoptés
		/// </summary>
		/// <param name="sender">Expediteur de l'évènement</param>
		/// <param name="e">Données associées</param>
		private static void AdoptedNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView, System.Nullable<int>> e)
		{
			// Adopted and given-away counts share the same AdoptedOrRemovedNumberMax limit, again
			// only for at-date weanings.
			if (e.ProposedValue.HasValue && e.EntityView.Nature == BreedingEventNature.AtDate)
			{
				if (e.ProposedValue.Value > SowSheetBreedingWeaningView<UISowSheetBreedingWeaning>.PreferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue))
				{
					e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.AdoptedNumberInvalid, "Core.Breeding.SowSheets.Errors.AdoptedNumberMaxInvalid", SowSheetBreedingWeaningView<UISowSheetBreedingWeaning>.PreferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue));
				}
			}
		}

		/// <summary>
		/// Evenement lors de l'initiatisation de la vue
		/// </summary>
		/// <param name="sender">Expediteur de l'evenement</param>
		/// <param name="e">Parametres de l'evenement</param>
		private static void UISowSheetBreedingWeaningViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView> e)
		{
			// The total is added only once, so initialising the same list again does not register
			// a second sum.
			if (!e.EntityView.PigletMortalityValues.HasDataTotal)
			{
				// Ajouter le total du nombre de mortalité des porcelets
				e.EntityView.PigletMortalityValues.DataTotal.AddSum("TotalPigletMortalityValuesNumber", PigletMortalityValueView.NumberProperty.Name);
				e.EntityView.PigletMortalityValues.DataTotal.InitTotals(e.EntityView.PigletMortalityValues);
			}
		}

		/// <summary>
		/// Evènement de modification des morts a la naissance
		/// </summary>
		/// <param name="sender">Expediteur de l'évènement</param>
		/// <param name="e">Données associées</param>
		private static void DeadNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UISowSheetBreedingWeaning, UISowSheetBreedingWeaningView, System.Nullable<int>> e)
		{
			if (e.ProposedValue.HasValue)
			{
				// Dead counts are checked against the total-born-and-mummified limit, for every
				// nature, not only at date.
				if (e.ProposedValue.Value > SowSheetBreedingWeaningView<UISowSheetBreedingWeaning>.PreferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(int.MaxValue))
				{
					e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.DeadNumberInvalid, "Core.Breeding.SowSheets.Errors.DeadNumberMaxInvalid", SowSheetBreedingWeaningView<UISowSheetBreedingWeaning>.PreferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(int.MaxValue));
				}
			}
		}

		/// <summary>
		/// Evenement du notifier complexMortality
		/// </summary>
		/// <param name="sender">Expediteur de l'évènement</param>
		/// <param name="e">Données associées</param>
		private void AddPigletMortality_Notified(object sender, UINotifierAddedEventArgs<PigletMortality> e)
		{
			// Si la liste existante est vide . Sinon on ajoute la ligne directement dans la liste existante
			if (this.PigletMortalityValues.IsNullOrEmpty() && this.PigletMortalityValues.CurrentItem != null)
			{
				this.PigletMortalityValues.CurrentItem.BeginEdit();
				this.PigletMortalityValues.CurrentItem.PigletMortalityId = e.Value.Id;
			}
		}

		#endregion evenements
	}
}

using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
	/// <summary>
	/// Règles des saillies.
	/// </summary>
	public static class BreedingCoveringRule
	{
		#region CheckCovering
		/// <summary>
		/// Contrôle de la saillie.
		/// </summary>
		/// <param name="covering">Saillie.</param>
		/// <param name="coveringParity">Parité : en paramètre car en mise à jour sur un agrégat, déjà renseigné, il faut contrôler les valeurs en base.</param>
		/// <param name="sow">Information sur la truie de la saillie.</param>
		/// <param name="preferenceLimit">Limites préférences réproduction.</param>
		/// <param name="isAdding">Création ?</param>
		/// <returns>Résultat réglementaire.</returns>
		/// <exception cref="System.ArgumentNullException">Paramètres nuls non tolérés.</exception>
		/// <remarks>Cette méthode n'appelle pas les CheckBoar() et CheckUnicityCovering() car elle ne dispose pas des éléments permettant leur contrôle. L'appelant doit les contrôler en plus.</remarks>
		public static BusinessResult CheckCovering(BreedingCovering covering, Int32 coveringParity, CoveringSow sow, PreferenceLimit preferenceLimit, Boolean isAdding)
		{
			if (covering == null)
			{
				throw new ArgumentNullException("covering");
			}

			BusinessResult result = new BusinessResult();

			// Contrôle de la truie
			var resultSow = CheckSowId(covering.SowId);
			result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<Guid>(() => covering.SowId, resultSow));

			// The other checks only run once the sow id is valid. A missing preference limit is
			// then reported as ArgumentNullException, before any date check.
			if (result.IsSuccess)
			{
				#region Erreurs bloquantes

				if (preferenceLimit == null)
				{
					throw new ArgumentNullException("preferenceLimit");
				}

				// Contrôle de la date de saillie
				BusinessResult resultCoveringDate = CheckCoveringDate(covering.CoveringDate, covering.Id, coveringParity, sow, preferenceLimit, isAdding);
				result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<DateTime?>(() => covering.CoveringDate, resultCoveringDate));

				// The age check reads sow.BirthDate.Value and covering.CoveringDate.Value. It only
				// runs when the date checks succeeded, which guarantees a covering date, and when
				// a birth date is known.
				if (result.IsSuccess && sow.BirthDate.HasValue)
				{
					// Contrôle de l'age à la puberté lors de la saillie
					BusinessResult resultSowAgeAtevent = SowRule.CheckAgeAtEvent(sow.BirthDate.Value, covering.Parity, covering.CoveringDate.Value, BreedingEventKind.Covering, preferenceLimit);
					result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<DateTime?>(() => covering.CoveringDate, resultSowAgeAtevent));
				}
				// Contrôle de la parité max de la truie
				BusinessResult resultSowParityMax = SowRule.CheckParityMax(covering.Parity, preferenceLimit.CyclesMaxNumber.GetValueOrDefault());
				result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<Guid>(() => covering.SowId, resultSowParityMax));
				#endregion
			}

			return result;
		}

		/// <summary>
		/// Contrôle de la truie.
		/// </summary>
		/// <param name="sowId">Id de la truie.</param>
		/// <returns>Résultat réglementaire.</returns>
		public static BusinessResult CheckSowId(Guid sowId)
		{
			BusinessResult result = new BusinessResult();

			if (sowId.IsNullOrEmpty())
			{
				result.AddError(BusinessErrorKindsCore.SowEmpty, "Core.Breeding.Inputs.Coverings.Errors.SowEmpty");
				return result;
			}

			return result;
		}

		/// <summary>
		/// Contrôle de la truie déjà pleine.
		/// </summary>
		/// <param name="lastEventLastParityDate">Date du dernier événement, dernière parité, de cette truie.</param>
		/// <param name="lastEventLastParityKind">Nature du dernier événement, dernière parité, de cette truie.</param>
		/// <param name="lastEventLastParityNature">Genre du dernier événement, dernière parité, de cette truie.</param>
		/// <param name="lastCoveringDate">Date de la dernière saillie.</param>
		/// <returns>Résultat réglementaire (si un événement exite).</returns>
		public static BusinessResult CheckInPigSow(DateTime? lastEventLastParityDate, BreedingEventKind? lastEventLastParityKind, BreedingEventNature? lastEventLastParityNature, DateTime? lastCoveringDate)
		{
			BusinessResult result = new BusinessResult();

			if (lastEventLastParityDate.HasValue)
			{
				// The sow is taken as possibly pregnant when her last event is a covering, or a
				// pregnancy check marked Negative or CheckedPossible. This only gives a warning,
				// and it is skipped when no event date is known.
				if (lastEventLastParityKind == BreedingEventKind.Covering || (lastEventLastParityKind == BreedingEventKind.Breeding && (lastEventLastParityNature == BreedingEventNature.Negative || lastEventLastParityNature == BreedingEventNature.CheckedPossible)))
				{
					result.AddWarning(BusinessErrorKindsCore.InPigSow, "Core.Breeding.Inputs.Coverings.Errors.InPigSow", lastCoveringDate);
				}
			}
			return result;
		}

		/// <summary>
		/// Contrôle de la date de saillie.
		/// </summary>
		/// <remarks>
		/// En saisie de remplacement, on ne peut modifier que la dernière saillie. Pas de contrôle à effectuer sur l'intervalle qui reste le même par rapport à l'événement suivant.
		/// </remarks>
		/// <param name="coveringDate">La date de la saillie.</param>
		/// <param name="coveringId">L'identifiant de la saillie pour une modification.</param>
		/// <param name="coveringParity">Parité.</param>
		/// <param name="sow">Informations sur la truie de la saillie.</param>
		/// <param name="preferenceLimit">Limites préférences réproduction.</param>
		/// <param name="isAdding">Saisie complète ? En saisie rapide, on ne vérifie pas les saillies en doubles ou les erreurs de création/modification < dernier événement.</param>
		/// <returns>Bilan des test.</returns>
		/// <exception cref="ArgumentNullException">Paramètre préférences sur les limites réproduction obligatoire.</exception>
		public static BusinessResult CheckCoveringDate(DateTime? coveringDate, Guid coveringId, Int32 coveringParity, CoveringSow sow, PreferenceLimit preferenceLimit, Boolean isAdding)
		{
			if (sow == null)
			{
				throw new ArgumentNullException("sow");
			}

			BusinessResult result = new BusinessResult();

			// Contrôle de la date de saillie
			if (!coveringDate.HasValue)   	{
				result.AddError(BusinessErrorKindsCore.CoveringDateEmpty, "Core.Breeding.Inputs.Coverings.Errors.CoveringDateEmpty");
			}

			// This test runs only when the date is present, so coveringDate.Value is never read on
			// a null date. A missing output date counts as DateTime.MaxValue, so a sow still in
			// the herd is open-ended. The sow must be present from her entry date up to, but not
			// including, her output date.
			if (result.IsSuccess && (coveringDate.Value.IsLessThan(sow.EntryDate) 
								|| coveringDate.Value.IsGreaterThanOrEqualTo(sow.OutputDate.GetValueOrDefault(DateTime.MaxValue))))
			{
				result.AddError(BusinessErrorKindsCore.BreederNotPresent, "Core.Breeding.Inputs.Coverings.Errors.CoveringSowNotPresent", sow.RegisterNo);
			}

			if (result.IsSuccess)
			{
				#region Erreurs bloquantes

				if (isAdding)
				{
					#region Saisies que si saisie complete
					
					//date(s) de saillie saisie rapide : on n'empeche pas les doublons
					// Saillie antérieure au dernier événement ?
					if (coveringDate.IsLessThan(LastEventDateBreedingOrNot(sow)))
					{
						result.AddError(BusinessErrorKindsCore.CoveringLastEvent, "Core.Breeding.Inputs.Coverings.Errors.CoveringLastEventDate", Data.EnumHelper.GetResourceString(LastEventKindBreedingOrNot(sow)));
					}
					
					// Date identique à un événement de saillie ?
					if (LastEventKindBreedingOrNot(sow) == BreedingEventKind.Covering && coveringDate.IsEqualTo(LastEventDateBreedingOrNot(sow)))
					{
						result.AddError(BusinessErrorKindsCore.DoubleCovering, "Core.Breeding.Inputs.Coverings.Errors.DoubleCovering");
					}
					#endregion
				}

				// In replacement entry, only the sow's last event may be edited, so the id being
				// changed must match it. When the sow has an output date, GetLastEvent returns an
				// empty id, and any non-empty coveringId fails here.
				if (!isAdding && LastEventIdBreedingOrNot(sow) != coveringId)
				{
					// Si saisie remplacement, la date doit-être identique à l'événement de saillie courant
					result.AddError(BusinessErrorKindsCore.CoveringLastEvent, "Core.Breeding.Inputs.Coverings.Errors.CoveringLastEvent");
				}
				else 
				{
					if (! isAdding)
					{
						// Saillie antérieure à l'entrée de la mère de l'agrégat ?
						if (coveringDate.IsLessThan(sow.EntryDate))
						{
							result.AddError(BusinessErrorKindsCore.CoveringLastEvent, "Core.Breeding.Inputs.Coverings.Errors.CoveringLastEventDate", Data.EnumHelper.GetResourceString(BreedingEventKind.Entry));
						}
						// Saillie antérieure à un événement autre que l'entrée
						if (sow.NextToLastEventDate.HasValue && sow.NextToLastEventDate.IsGreaterThan(sow.EntryDate) // Voir Regle "Saisie des événements"
							&& coveringDate.IsLessThan(sow.NextToLastEventDate))
						{
							result.AddError(BusinessErrorKindsCore.CoveringLastEvent, "Core.Breeding.Inputs.Coverings.Errors.CoveringLastEventDate", Data.EnumHelper.GetResourceString(sow.NextToLastEventKind));
						}
						
						// Date identique à un événement de saillie ?
						if (sow.NextToLastEventKind == BreedingEventKind.Covering && coveringDate.IsEqualTo(sow.NextToLastEventDate))
						{
							result.AddError(BusinessErrorKindsCore.DoubleCovering, "Core.Breeding.Inputs.Coverings.Errors.DoubleCovering");
						}
					}
					else
					{
						// Nombre de saillie max. de la portée
						result.Merge(CheckCoveringParityMax(sow.LastParityCoveringCount, preferenceLimit));
					}
				
					if (sow.LastEventDate.HasValue) // Pas de contrôle pour message d'erreur à l'entrée.
					{
						// Intervalle de l'événement et ∂de la saillie.
						result.Merge(CheckIntervalMaxEvtCovering(coveringDate.Value, isAdding ? sow.LastEventDate : sow.NextToLastEventDate, preferenceLimit));
					}
				
					// Intervalle min et max entre deux saillies
					result.Merge(CheckIntervalMinMaxCovering(coveringDate.Value, coveringParity, isAdding ? sow.LastCoveringDate : sow.PreviousCoveringDate, isAdding ? sow.LastCoveringParity : sow.PreviousCoveringParity, preferenceLimit));
				}
				#endregion
			}
			
			return result;
		}
		
		/// <summary>
		/// Contrôle de l'intervalle max. entre l'événement et ∂de la saillie.
		/// </summary>
		/// <param name="coveringDate">Date de la saillie.</param>
		/// <param name="lastEventDate">date du dernier événement</param>
		/// <param name="preferenceLimit">Limites préférences réproduction.</param>
		/// <returns>Résultat règlementaire.</returns>
		/// <exception cref="System.ArgumentNullException">Paramètre préférences sur les limites réproduction obligatoire.</exception>
		public static BusinessResult CheckIntervalMaxEvtCovering(DateTime coveringDate, DateTime? lastEventDate, PreferenceLimit preferenceLimit)
		{
			if (preferenceLimit == null)
			{
				throw new ArgumentNullException("preferenceLimit");
			}
			
			BusinessResult result = new BusinessResult();
		
			// Moves the covering date back by the maximum interval and compares it with the event.
			// For example, with a covering on the 20th and a maximum of 5 days, an event before
			// the 15th gives the error. A null limit becomes 0, so any event earlier than the
			// covering fails.
			if (lastEventDate.HasValue 
			    && coveringDate.AddDays(-preferenceLimit.EventCoveringIntervalMax.GetValueOrDefault()).IsGreaterThan(lastEventDate))
			{
				result.AddError(BusinessErrorKindsCore.IntervalMaxEvtCovering, "Core.Breeding.Inputs.Coverings.Errors.IntervalMaxEvtCovering", preferenceLimit.EventCoveringIntervalMax.GetValueOrDefault());
			}
		
			return result;
		}
		
		
		/// <summary>
		/// Contrôle des intervalles min et max entre saillies
		/// </summary>
		/// <param name="coveringDate">date de la nouvelle saillie</param>
		/// <param name="coveringParity">parité de la nouvelle saillie</param>
		/// <param name="lastCoveringDate">date de la derniere saillie precedente</param>
		/// <param name="lastCoveringParity">parité de la dernière saillie</param>
		/// <param name="preferenceLimit">Limites réproduction</param>
		/// <returns>Résultat réglementaire.</returns>
		public static BusinessResult CheckIntervalMinMaxCovering(DateTime coveringDate, int coveringParity, DateTime? lastCoveringDate, int? lastCoveringParity, PreferenceLimit preferenceLimit)
		{
			BusinessResult result = new BusinessResult();

			// Comparing an int with an int? is false when lastCoveringParity is null, so a sow
			// with no earlier covering skips both checks. If the parity matches but
			// lastCoveringDate is null, .Value throws.
			if (coveringParity == lastCoveringParity)
			{
				if (preferenceLimit == null)
				{
					throw new ArgumentNullException("preferenceLimit");
				}

				// Intervalle min entre deux saillies
				if (coveringDate.IsGreaterThan(lastCoveringDate.Value) && coveringDate.IsLessThan(lastCoveringDate.Value.AddDays(preferenceLimit.BetweenTwoCoveringsIntervalMin.GetValueOrDefault())))
				{
					result.AddError(BusinessErrorKindsCore.IntervalMinCovering, "Core.Breeding.Inputs.Coverings.Errors.IntervalMinCovering", preferenceLimit.BetweenTwoCoveringsIntervalMin.GetValueOrDefault());
				}
				
				// Intervalle max entre deux saillies
				if (coveringDate.IsGreaterThan(lastCoveringDate.Value.AddDays(preferenceLimit.BetweenTwoCoveringsIntervalMax.GetValueOrDefault())))
				{
					result.AddError(BusinessErrorKindsCore.IntervalMaxCovering, "Core.Breeding.Inputs.Coverings.Errors.IntervalMaxCovering", preferenceLimit.BetweenTwoCoveringsIntervalMax.GetValueOrDefault());
				}
			}
			
			return result;
		}

		/// <summary>
		/// Contrôle de l'intervalle max entre saillies sur le même cycle (warning).
		/// </summary>
		/// <param name="coveringDate">date de la nouvelle saillie</param>
		/// <param name="coveringParity">parité de la nouvelle saillie</param>
		/// <param name="lastCoveringDate">date de la derniere saillie precedente</param>
		/// <param name="lastCoveringParity">parité de la dernière saillie</param>
		/// <param name="preferenceLimit">Limites réproduction</param>
		/// <returns>Résultat réglementaire.</returns>
		public static BusinessResult CheckIntervalMaxWarningCovering(DateTime coveringDate, int coveringParity, DateTime? lastCoveringDate, int? lastCoveringParity, PreferenceLimit preferenceLimit)
		{
			if (preferenceLimit == null)
			{
				throw new ArgumentNullException("preferenceLimit");
			}
			BusinessResult result = new BusinessResult();
			
			if (coveringParity == lastCoveringParity && lastCoveringDate.HasValue)
			{
				// Intervalle max entre deux saillies
				if (coveringDate.IsGreaterThan(lastCoveringDate.Value.AddDays(preferenceLimit.BetweenTwoCoveringsIntervalMaxWarning.GetValueOrDefault())))
				{
					// The warning reports the actual gap in whole days. Hours beyond the last full
					// day are dropped.
					result.AddWarning(BusinessErrorKindsCore.IntervalMaxCovering, "Core.Breeding.Inputs.Coverings.Errors.IntervalMaxCoveringWarning", coveringDate.Subtract(lastCoveringDate.Value).Days);
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Contrôle du nombre max de saillies par parité.
		/// </summary>
		/// <param name="lastParityCoveringCount">Nombre de saillie dans la parité du dernier cycle avant cet événement.</param>
		/// <param name="preferenceLimit">Limites réproduction</param>
		/// <returns>Résultat réglementaire.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "lastParityCoveringCount+1", Justification="Pas de risque d'overflow car le nombre de saillie est très faible (< 5)")]
		public static BusinessResult CheckCoveringParityMax(Int32 lastParityCoveringCount, PreferenceLimit preferenceLimit)
		{
			if (preferenceLimit == null)
			{
				throw new ArgumentNullException("preferenceLimit");
			}
			BusinessResult result = new BusinessResult();
			
			// The covering being added counts too. For example, with 2 coverings already in the
			// cycle and a maximum of 2, the third is refused. The comparison with a null maximum
			// is false, so no limit applies.
			if (lastParityCoveringCount + 1 > preferenceLimit.CoveringsByParityMaxNumber)
			{
				result.AddError(BusinessErrorKindsCore.CoveringParityMax, "Core.Breeding.Inputs.Coverings.Errors.CoveringParityMax", preferenceLimit.CoveringsByParityMaxNumber);
			}
			
			return result;
		}

		/// <summary>
		/// Contrôle du dernier événement, dernière parité, d'un agrégat truie.
		/// </summary>
		/// <param name="lastEventLastParityKind">Nature du dernier événement, dernière parité, de cet agrégat.</param>
		/// <param name="lastEventLastParityNature">Genre du dernier événement, dernière parité, de cet agrégat.</param>
		/// <param name="outputDate">Date de sortie.</param>
		/// <returns>Résultat réglementaire (si un événement exite).</returns>
		public static BusinessResult CheckLastEventLastParity(BreedingEventKind? lastEventLastParityKind, BreedingEventNature? lastEventLastParityNature, DateTime? outputDate)
		{
			BusinessResult result = new BusinessResult();

			// A covering is allowed after a weaning, return, abortion, check or covering, or after
			// an eviction marked Elimination or Other. It is also allowed when no event is known.
			// Any output date refuses it, whatever the last event.
			if ((lastEventLastParityKind.HasValue
				&& !((lastEventLastParityKind == BreedingEventKind.Weaning) || (lastEventLastParityKind == BreedingEventKind.Return)
					|| lastEventLastParityKind == BreedingEventKind.Abortion
					|| lastEventLastParityKind == BreedingEventKind.Breeding || lastEventLastParityKind == BreedingEventKind.Covering
					|| (lastEventLastParityKind == BreedingEventKind.Eviction && (lastEventLastParityNature == BreedingEventNature.Elimination || lastEventLastParityNature == BreedingEventNature.Other))))
				|| outputDate.HasValue)
			{
				result.AddError(BusinessErrorKindsCore.LastEventKindCoveringSow, "Core.Breeding.Inputs.Coverings.Errors.LastEventKindCoveringSow");
			}
			return result;
		}

		/// <summary>
		/// Contrôle du mâle de la saillie.
		/// </summary>
		/// <param name="coveringDate">Date de la saillie.</param>
		/// <param name="boarOrigin">Origine du mâle de la saillie.</param>
		/// <param name="boar">Caractéristiques du mâle de la saillie.</param>
		/// <param name="preferenceLimit">Limites préférences réproduction.</param>
		/// <returns>Résultat réglementaire en retour.</returns>
		public static BusinessResult CheckCoveringBoar(DateTime? coveringDate, CoveringTypeBoarOrigin? boarOrigin, BoarLookup boar, PreferenceLimit preferenceLimit)
		{
			BusinessResult result = new BusinessResult();

			if (boar == null)
			{
				result.AddError(BusinessErrorKindsCore.CoveringBoarInvalid, "Core.Breeding.Inputs.Coverings.Errors.CoveringBoarInvalid");
			}
			else
			{
				// Contrôles du mâle de la ferme ou d'insémination
				result.Merge(CheckCoveringBoarFarm(coveringDate, boarOrigin, boar));
				result.Merge(CheckCoveringBoarAI(coveringDate, boarOrigin, boar));

				if (result.IsSuccess && coveringDate.HasValue)
				{
					// Mâle d'insémination présent dans la ferme : il doit être présent ou en période de production lors de la saillie.
					// Si pas dans la ferme, pas de date d'entrée et de sortie, on les ignore.
					if ((boarOrigin == null
							|| boarOrigin == CoveringTypeBoarOrigin.DiscBoar
							|| boarOrigin == CoveringTypeBoarOrigin.Unknown)
						&& boar.IsBoarAI
						&& boar.EntryDate.HasValue
						&& !(coveringDate.IsGreaterThanOrEqualTo(boar.EntryDate, DateComparisonType.DateOnly) && coveringDate.IsLessThan(boar.OutputDate.GetValueOrDefault(DateTime.MaxValue), DateComparisonType.DateOnly))
						&& !(coveringDate.IsGreaterThanOrEqualTo(boar.StartProductionDate.GetValueOrDefault(DateTime.MinValue), DateComparisonType.DateOnly) && coveringDate.IsLessThan(boar.EndProductionDate.HasValue ? boar.EndProductionDate.Value.AddMonths(Constants.BoarAIFrozenMonthInterval) : DateTime.MaxValue, DateComparisonType.DateOnly)))
					{
						result.AddError(BusinessErrorKindsCore.CoveringBoarNotPresent, "Core.Breeding.Inputs.Coverings.Errors.CoveringBoarNotPresent", boar.Name.IsNullOrEmpty() ? boar.AdditionalNo : boar.Name);
					}

					// Contrôle de l'age à la puberté lors de la saillie
					if (boar.BirthDate.HasValue)
					{
						result.Merge(BoarRule.CheckAgeAtEvent(boar.BirthDate.Value, coveringDate.Value, BreedingEventKind.Covering, preferenceLimit));
					}
				}
			}
			return result;
		}
		
		private static BusinessResult CheckCoveringBoarFarm(DateTime? coveringDate, CoveringTypeBoarOrigin? boarOrigin, BoarLookup boar)
		{
			BusinessResult result = new BusinessResult();

			// Mâle de la ferme ou de la saillie.
			if (boarOrigin.HasValue && (boarOrigin == CoveringTypeBoarOrigin.IndoorUnit || boarOrigin == CoveringTypeBoarOrigin.Spoteane))
			{
				if (boar.EntryDate.HasValue == false)
				{
					result.AddError(BusinessErrorKindsCore.CoveringTypeBoarKindFarm, "Core.Breeding.Inputs.Coverings.Errors.CoveringTypeBoarKindFarm");
				}
			}
			if (result.IsSuccess && coveringDate.HasValue)
			{
				// Farm boars, and non-insemination boars of unknown origin, must be present on the
				// covering day. Unlike CheckCoveringDate for sows, the output day itself is
				// accepted.
				if (boarOrigin == CoveringTypeBoarOrigin.IndoorUnit || boarOrigin == CoveringTypeBoarOrigin.Spoteane
					|| ((boarOrigin == CoveringTypeBoarOrigin.DiscBoar || boarOrigin == CoveringTypeBoarOrigin.Unknown || boarOrigin == null) && boar.IsBoarAI == false))
				{
					if (coveringDate.IsLessThan(boar.EntryDate.GetValueOrDefault(DateTime.MinValue), DateComparisonType.DateOnly)
						|| coveringDate.IsGreaterThan(boar.OutputDate.GetValueOrDefault(DateTime.MaxValue), DateComparisonType.DateOnly))
					{
						result.AddError(BusinessErrorKindsCore.CoveringBoarFarmNotPresent, "Core.Breeding.Inputs.Coverings.Errors.CoveringBoarFarmNotPresentWithNo", boar.RegisterNo);
					}
				}
			}
			return result;
		}
		
		private static BusinessResult CheckCoveringBoarAI(DateTime? coveringDate, CoveringTypeBoarOrigin? boarOrigin, BoarLookup boar)
		{
			BusinessResult result = new BusinessResult();

			// Mâle d'insémination.
			if (boarOrigin.HasValue && (boarOrigin == CoveringTypeBoarOrigin.NuclearCenter || boarOrigin == CoveringTypeBoarOrigin.Production))
			{
				if (boar.IsBoarAI == false)
				{
					result.AddError(BusinessErrorKindsCore.CoveringTypeBoarKindAI, "Core.Breeding.Inputs.Coverings.Errors.CoveringTypeBoarKindAI");
				}
			}
			if (coveringDate.HasValue)
			{
				if (result.IsSuccess)
				{
					// Insemination origins, and unknown-origin boars never entered in the farm,
					// cannot be used before production starts.
					if ((boarOrigin == CoveringTypeBoarOrigin.NuclearCenter || boarOrigin == CoveringTypeBoarOrigin.Production)
						|| ((boarOrigin == CoveringTypeBoarOrigin.DiscBoar || boarOrigin == CoveringTypeBoarOrigin.Unknown || boarOrigin == null) && boar.EntryDate.HasValue == false))
					{
						if (coveringDate.IsLessThan(boar.StartProductionDate.GetValueOrDefault(DateTime.MinValue), DateComparisonType.DateOnly))
						{
							result.AddError(BusinessErrorKindsCore.CoveringBoarAIDateMin, "Core.Breeding.Inputs.Coverings.Errors.CoveringBoarAIDateMinWithNo", boar.Name.IsNullOrEmpty() ? boar.AdditionalNo : boar.Name);
						}
					}
				}
				// Fresh semen is accepted until BoarAIFreshDayInterval days after the end of
				// production, and not later.
				if (result.IsSuccess && boarOrigin == CoveringTypeBoarOrigin.Production && boar.IsBoarAI)
				{
					// En sperme Frais récolte max + 1 jour
					if (boar.EndProductionDate.HasValue)
					{
						if (coveringDate.IsGreaterThan(boar.EndProductionDate.Value.AddDays(Constants.BoarAIFreshDayInterval)))
						{
							result.AddError(BusinessErrorKindsCore.CoveringBoarAIDateMax, "Core.Breeding.Inputs.Coverings.Errors.CoveringBoarAIDateMaxWithNo", boar.Name.IsNullOrEmpty() ? boar.AdditionalNo : boar.Name);
						}
					}
				}
				// Frozen semen is accepted until BoarAIFrozenMonthInterval months after the end of
				// production. Without an end date there is no upper limit.
				if (result.IsSuccess && (boarOrigin == CoveringTypeBoarOrigin.NuclearCenter
					|| ((boarOrigin == CoveringTypeBoarOrigin.DiscBoar || boarOrigin == CoveringTypeBoarOrigin.Unknown || boarOrigin == null) && boar.EntryDate.HasValue == false)))
				{
					// En sperme congelé durée allmax depuis la récolte.
					if (boar.EndProductionDate.HasValue)
					{
						if (coveringDate.IsGreaterThan(boar.EndProductionDate.Value.AddMonths(Constants.BoarAIFrozenMonthInterval)))
						{
							result.AddError(BusinessErrorKindsCore.CoveringBoarAIFrozenDate, "Core.Breeding.Inputs.Coverings.Errors.CoveringBoarAIFrozenDateWithNo", boar.Name.IsNullOrEmpty() ? boar.AdditionalNo : boar.Name);
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Contrôle du mâle de la saillie.
		/// </summary>
		/// <param name="coveringDate">Date de la saillie</param>
		/// <param name="boarOrigin">Origine du mâle de la saillie</param>
		/// <param name="boar">Caractéristiques du mâle de la saillie</param>
		/// <param name="preferenceLimit">Préférences réproduction.</param>
		/// <returns>Résultat réglementaire en retour.</returns>
		public static BusinessResult CheckBoar(DateTime? coveringDate, CoveringTypeBoarOrigin? boarOrigin, BoarLookup boar, PreferenceLimit preferenceLimit)
		{
			BusinessResult result = new BusinessResult();
			
			BusinessResult resultCoveringBoar = CheckCoveringBoar(coveringDate, boarOrigin, boar, preferenceLimit);
			result.Merge(resultCoveringBoar);

			return result;
		}
		
		
		/// <summary>
		/// Contrôle les saillies invalides : une truie ne peut pas avoir 2 saillies en cours.
		/// </summary>
		/// <remarks>Contrôle à affectuer à chaque enregistrement.</remarks>
		/// <param name="eventId">Identifiant de l'événement de saillie, pour ne pas le contrôler sur lui-même, cad en création dans l'agrégat.</param>
		/// <param name="sowId">Identifiant de la truie.</param>
		/// <param name="breedingCoverings">Tableau des saillies non instanciés avec le minimum d'informations.</param>
		/// <returns>Résultat règlementaire.</returns>
		public static BusinessResult CheckUnicityCovering(Guid eventId, Guid sowId, List<BreedingCovering> breedingCoverings)
		{
			if (breedingCoverings == null)
			{
				throw new ArgumentNullException("breedingCoverings");
			}

			BusinessResult result = new BusinessResult();

			// Any covering for the same sow other than this event is an error. The list must
			// therefore only hold the coverings still in progress. An empty list passes.
			if (breedingCoverings.Find(item => !GuidHelper.IsEqual(item.Id, eventId) && GuidHelper.IsEqual(item.SowId, sowId)) != null)
			{
				result.AddError(BusinessErrorKindsCore.BreederAllreadyUsed, "Core.Breeding.Inputs.Coverings.Errors.BreederAllreadyUsed");
			}
			return result;
		}

		#endregion

		#region Méthodes pour contrôles sur saillie

		/// <summary>
		/// Obtient le dernier événement de truie.
		/// </summary>
		/// <param name="sow">Informations sur la truie.</param>
		/// <returns>Identifiant du dernier événement ou identifiant vide si entrée dans l'élevage.</returns>
		public static Guid LastEventIdBreedingOrNot(CoveringSow sow)
		{
			var result = GetLastEvent(sow);
			return result.LastEventId;
		}

		/// <summary>
		/// Obtient le type du dernier événement de truie.
		/// </summary>
		/// <param name="sow">Informations sur la truie.</param>
		/// <returns>Type du dernier événement.</returns>
		public static BreedingEventKind LastEventKindBreedingOrNot(CoveringSow sow)
		{
			var result = GetLastEvent(sow);
			return result.LastEventKind;
		}

		/// <summary>
		/// Obtient la parité du dernier événement de truie.
		/// </summary>
		/// <param name="sow">Informations sur la truie.</param>
		/// <returns>Parité du dernier événement.</returns>
		public static Int32? LastEventParityBreedingOrNot(CoveringSow sow)
		{
			var result = GetLastEvent(sow);
			return result.LastEventParity;
		}

		/// <summary>
		/// Obtient la date du dernier événement de truie.
		/// </summary>
		/// <param name="sow">Informations sur la truie.</param>
		/// <returns>La date du dernier événement.</returns>
		public static DateTime LastEventDateBreedingOrNot(CoveringSow sow)
		{
			var result = GetLastEvent(sow);
			return result.LastEventDate;
		}

		/// <summary>
		/// Builds the sow's latest event. It starts from the entry, with an empty id and Entry as
		/// the kind. A recorded last event replaces it, and an output date replaces both. When
		/// sow.LastEventDate is set, the last event's id, parity and kind must be set as well, or
		/// .Value throws.
		/// </summary>
		private static LastBreedingEvent GetLastEvent(CoveringSow sow)
		{
			LastBreedingEvent result = new LastBreedingEvent
			{
				LastEventId = Guid.Empty,
				LastEventDate = sow.EntryDate,
				LastEventParity = sow.EntryParity,
				LastEventKind = BreedingEventKind.Entry
			};

			DateTime lastEventDate = sow.EntryDate;

			if (sow.LastEventDate.HasValue)
			{
				result.LastEventId = sow.LastEventId.Value;
				result.LastEventDate = sow.LastEventDate.Value;
				result.LastEventParity = sow.LastEventParity.Value;
				result.LastEventKind = sow.LastEventKind.Value;
			}
			// La date/heure de sortie est supérieure ou égale à la date d'entrée
			if (sow.OutputDate.HasValue)
			{
				// The comparison uses the local lastEventDate, which is always the entry date and
				// never sow.LastEventDate. So any output on or after entry replaces the last event
				// with Output, an empty id and the output date. The parity stays the one of the
				// event that came before.
				if (sow.OutputDate.Value.IsGreaterThanOrEqualTo(lastEventDate))
				{
					result.LastEventId = Guid.Empty;
					result.LastEventDate = sow.OutputDate.Value;
					result.LastEventKind = BreedingEventKind.Output;
				}
			}
			return result;
		}

		private class LastBreedingEvent
		{
			public Guid LastEventId { get; set; }
			public BreedingEventKind LastEventKind { get; set; }
			public DateTime LastEventDate { get; set; }
			public Int32? LastEventParity { get; set; }
		}
		#endregion

	}
}

/// <summary>
/// Description résumée de SowRule.
/// </summary>
namespace Lanlavik.Porc.Core.Breeding {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Globalization;
	using System.Linq;

	using Lanlavik;
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Breeding.Preferences;
	using Lanlavik.Porc.Common;
	using System.Resources;

	/// <summary>
	/// Classe P.O.Breeding.SowRule.
	/// </summary>
	public static class SowRule {
		#region Covering


		/// <summary>
		/// Calcul la date estimée de monte.
		/// </summary>
		/// <param name="expectedFarrowingDate">Date estimée de mise bas.</param>
		/// <param name="coveringFarrowingAverageValue">Durée de gestation</param>
		/// <returns>Date estimée de monte.</returns>
		public static DateTime CalculateCoveringDate(DateTime expectedFarrowingDate, int coveringFarrowingAverageValue) {
			// Subtracts the gestation length from the expected farrowing date, so it is the
			// inverse of CalculateFarrowingDate; a farrowing expected 115 days after covering
			// gives back the covering date.
			return expectedFarrowingDate.AddDays(coveringFarrowingAverageValue * -1);

		}

		/// <summary>
		/// Calcul la date estimée de mise-bas.
		/// </summary>
		/// <param name="coveringDate">Date de monte.</param>
		/// <param name="coveringFarrowingAverageValue">Durée de gestation.</param>
		/// <returns>Date estimée de mise bas.</returns>
		public static DateTime CalculateFarrowingDate(DateTime coveringDate, int coveringFarrowingAverageValue) {
			// Adds the gestation length in whole days; a negative value moves the date backwards
			// rather than failing.
			return coveringDate.AddDays(coveringFarrowingAverageValue);
		}

		/// <summary>
		/// Calcule la date estimée de sevrage.
		/// </summary>
		/// <param name="farrowingDate">Date de mise bas.</param>
		/// <param name="averageAgeInTheWeaning">Age moyen des porcelets au sevrage.</param>
		/// <returns>Date estimée du sevrage.</returns>
		public static DateTime CalculateWeaningDate(DateTime farrowingDate, int averageAgeInTheWeaning) {
			// The weaning estimate is the farrowing date plus the average piglet age at weaning,
			// for example 28 days.
			return farrowingDate.AddDays(averageAgeInTheWeaning);
		}


		/// <summary>
		/// Calcul de la date estimée de monte à l'initialisation de l'animal.
		/// </summary>
		/// <param name="birthDate">Date de naissance.</param>
		/// <param name="entryDate">Date d'entrée.</param>
		/// <param name="entryNature">Nature de l'entrée.</param>
		/// <param name="lastEventLastParityKind">nature de l'évènement précédent.</param>
		/// <param name="lastEventLastParityDate">Date de l'évènement précédent.</param>
		/// <param name="preferenceLimit">Limite pour l'élevage.</param>
		/// <param name="preferenceAverageValue">Valeurs moyennes pour l'élevage.</param>
		/// <param name="isWorkSheet">Indique si le calcul est fait pour la feuille de travail.</param>
		/// <returns>Date estimée de monte.</returns>
		public static DateTime? InitCoveringDate(DateTime birthDate, DateTime entryDate, BreedingEventNature entryNature, Nullable<BreedingEventKind> lastEventLastParityKind, Nullable<DateTime> lastEventLastParityDate,
						PreferenceLimit preferenceLimit, PreferenceAverageValue preferenceAverageValue, bool isWorkSheet) {
			// Both preference objects are required up front, because each branch below reads at
			// least one of their values.
			if(preferenceAverageValue == null) {
				throw new ArgumentNullException("preferenceAverageValue");
			}
			if(preferenceLimit == null) {
				throw new ArgumentNullException("preferenceLimit");
			}
			DateTime? estimatedDate = null;
			// This is the earliest covering date allowed by age; it uses .Value, so
			// GiltFirstCoveringAgeMin must be set or this throws, even on branches that never use
			// it.
			DateTime estimatedFirstCoveringFromBirthDate = birthDate.AddDays(preferenceLimit.GiltFirstCoveringAgeMin.Value);

			// Having a previous event of the last parity takes priority over the entry nature;
			// every branch except Cycled reads lastEventLastParityDate.Value, so that date must be
			// set whenever the kind is one of those.
			if(lastEventLastParityKind != null) {
				switch(lastEventLastParityKind) {
					case BreedingEventKind.Cycled:
						if(entryNature == BreedingEventNature.Purchase) {
							// A purchased animal is not covered before it reaches the minimum age
							// nor before the entry-to-covering interval has passed, so the later
							// of the two dates is used.
							estimatedDate = PODateHelper.Max(estimatedFirstCoveringFromBirthDate, entryDate.AddDays(preferenceAverageValue.EntryCoveringIntervalAverageValue.Value));
						}
						else {
							estimatedDate = entryDate;
						}
						break;
					case BreedingEventKind.Heat:
						estimatedDate = PODateHelper.Max(lastEventLastParityDate.Value, estimatedFirstCoveringFromBirthDate);
						break;
					case BreedingEventKind.OtherCover:
						estimatedDate = lastEventLastParityDate.Value.AddDays(preferenceAverageValue.CoveringCoveringIntervalAverageValue.Value);
						break;
					case BreedingEventKind.Abortion0:
						if(isWorkSheet) {
							// On the worksheet the abortion date itself is shown, while elsewhere
							// the weaning-to-first-covering interval is added on top.
							estimatedDate = lastEventLastParityDate;
						}
						else {
							// The average interval is rounded arithmetically to whole days before
							// it is added, so 5.5 becomes 6 days.
							estimatedDate = lastEventLastParityDate.Value.AddDays((int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, preferenceAverageValue.Weaning1stCoveringIntervalAverageValue.Value, 0));
						}
						break;
					case BreedingEventKind.Farrowing:
						// A sow that has just farrowed gets no covering estimate until she is
						// weaned.
						estimatedDate = null;
						break;
					case BreedingEventKind.OtherEvents:
						estimatedDate = lastEventLastParityDate;
						break;
					case BreedingEventKind.Weaning1stCovering:
						estimatedDate = lastEventLastParityDate.Value.AddDays((int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, preferenceAverageValue.Weaning1stCoveringIntervalAverageValue.Value, 0));
						break;
					default:
						estimatedDate = null;
						break;
				}

				// For a sow-breeding entry, the estimate is never earlier than the entry date.
				if(entryNature == BreedingEventNature.SowBreeding && estimatedDate != null) {
					estimatedDate = PODateHelper.Max(entryDate, estimatedDate.Value);
				}
			}
			else {
				// Without any previous event, only a purchase gives an estimate; every other entry
				// nature returns null.
				if(entryNature == BreedingEventNature.Purchase) {
					estimatedDate = PODateHelper.Max(estimatedFirstCoveringFromBirthDate, entryDate.AddDays(preferenceAverageValue.EntryCoveringIntervalAverageValue.Value));
				}
				else {
					estimatedDate = null;
				}
			}
			return estimatedDate;
		}
		#endregion

		#region Parity

		/// <summary>
		/// Calcule la nouvelle parité de la truie.
		/// </summary>
		/// <param name="entryParity">Entry Parity.</param>
		/// <param name="lastEventLastParityKind">Last event kind.</param>
		/// <param name="lastEventLastParityNature">Last event nature.</param>
		/// <param name="lastEventLastParityDate">Last event date.</param>
		/// <param name="lastEventLastParityParity">Last event parity.</param>
		/// <param name="currentEventKind">nature de l'évènement.</param>
		/// <param name="lastCoveringDate">Date de monte.</param>
		/// <param name="intervalCoveringAbortionChangeParity">Durée de gestation.</param>
		/// <returns>gets the new parity.</returns>
		public static int CalculateNewParity(int entryParity, Nullable<BreedingEventKind> lastEventLastParityKind, Nullable<BreedingEventNature> lastEventLastParityNature, Nullable<DateTime> lastEventLastParityDate, Nullable<int> lastEventLastParityParity, BreedingEventKind currentEventKind, Nullable<DateTime> lastCoveringDate, int intervalCoveringAbortionChangeParity) {
			// The rules differ by the kind of the current event; parity goes up once per cycle,
			// either at farrowing or at weaning or covering, depending on what came before.
			int newCalculatedParity = 0;
			if(currentEventKind == BreedingEventKind.Farrowing) {
				// With no previous event, the new parity counts from the entry parity, so an entry
				// parity of 0 gives 1.
				if(lastEventLastParityKind == null || lastEventLastParityKind == BreedingEventKind.Null) {
					newCalculatedParity = entryParity + 1; //Récupérer parity d'entrée + 1
				}
				else if((lastEventLastParityKind == BreedingEventKind.Weaning1stCovering && (lastEventLastParityNature == BreedingEventNature.ObservedHeat || lastEventLastParityNature == BreedingEventNature.SowWeaning))
					|| (lastEventLastParityKind == BreedingEventKind.Abortion0 && lastCoveringDate.HasValue && DateHelper.IsGreaterThan(lastCoveringDate.Value.AddDays(intervalCoveringAbortionChangeParity), lastEventLastParityDate, DateComparisonType.DateOnly))) {
					// The parity goes up when the previous event closed a cycle: a weaning to
					// first covering of an observed heat or sow weaning nature, or an abortion
					// whose covering plus the interval falls after the abortion date.
					newCalculatedParity = lastEventLastParityParity.Value + 1;
				}
				else {
					// Every other previous kind keeps the previous parity;
					// lastEventLastParityParity must be set here, or .Value throws.
					newCalculatedParity = lastEventLastParityParity.Value;
				}
			}
			else if(currentEventKind == BreedingEventKind.Heat || currentEventKind == BreedingEventKind.OtherCover) {
				if(lastEventLastParityKind == null || lastEventLastParityKind == BreedingEventKind.Null) {
					newCalculatedParity = entryParity + 1; //Récupérer parity d'entrée + 1
				}
				else if(lastEventLastParityKind == BreedingEventKind.OtherEvents || lastEventLastParityKind == BreedingEventKind.Heat || lastEventLastParityKind == BreedingEventKind.OtherCover
					|| (lastEventLastParityKind == BreedingEventKind.Abortion0 && lastCoveringDate.HasValue && DateHelper.IsGreaterThan(lastCoveringDate.Value.AddDays(intervalCoveringAbortionChangeParity), lastEventLastParityDate, DateComparisonType.DateOnly))) {
					// Events that already belong to the current cycle, or a late abortion, keep
					// the parity unchanged.
					newCalculatedParity = lastEventLastParityParity.Value;
				}
				else {
					newCalculatedParity = lastEventLastParityParity.Value + 1;
				}
			}
			else {
				// Any other event keeps the last known parity, falling back to the entry parity.
				newCalculatedParity = lastEventLastParityParity != null ? lastEventLastParityParity.Value : entryParity;
			}

			return newCalculatedParity;
		}
		#endregion
		#region Check

		/// <summary>
		/// Check the age of sow parity.
		/// </summary>
		/// <param name="birthDate">BirthDate.</param>
		/// <param name="parity">Parity.</param>
		/// <param name="eventDate">Event date.</param>
		/// <param name="eventKind">Event kind.</param>
		/// <param name="preferenceLimit">Preference Limit.</param>
		/// <returns>Business result.</returns>
		public static BusinessResult CheckAgeAtEvent(DateTime birthDate, Nullable<Int32> parity, DateTime eventDate, BreedingEventKind eventKind, PreferenceLimit preferenceLimit) {
			if(preferenceLimit == null) {
				throw new ArgumentNullException("preferenceLimit");
			}
			BusinessResult result = new BusinessResult();

			// Récupération des paramètres
			Int32 giltFirstCoveringAgeMin = preferenceLimit.GiltFirstCoveringAgeMin.GetValueOrDefault(0);
			Int32? breederEntryAgeMin = preferenceLimit.BreederEntryAgeMin;
			Int32? breederEntryAgeMax = preferenceLimit.BreederEntryAgeMax;
			Int32? firstFarrowingAgeMin = preferenceLimit.FirstFarrowingAgeMin;
			Int32? firstFarrowingAgeMax = preferenceLimit.FirstFarrowingAgeMax;

			Int32 age = 0;
			// The age is counted in whole days between birth and the event, and is negative when
			// the event comes before birth.
			TimeSpan timeSpan = eventDate.Subtract(birthDate);
			age = timeSpan.Days;
			
			#region Evènement : Saillie
			// A missing GiltFirstCoveringAgeMin counts as 0, so the minimum-age check at covering
			// never fails then.
			if(eventKind == BreedingEventKind.OtherCover) {
				if(age < giltFirstCoveringAgeMin) {
					result.AddError(BusinessErrorKindsCore.Animal.FemaleFirstCoveringAgeMin, "Core.Breeding.Animal.ErrorFemaleFirstCoveringAgeMin", new object[] { preferenceLimit.GiltFirstCoveringAgeMin.GetValueOrDefault(0) });
				}
			}
			#endregion

			#region Evènement : Entrée
			if(eventKind == BreedingEventKind.Cycled) {
				if(breederEntryAgeMin != null) {
					if(age < breederEntryAgeMin.Value) {
						result.AddError(BusinessErrorKindsCore.Animal.BreederEntryAgeMin, "Core.Breeding.Animal.ErrorBreederEntryAgeMin", new object[] { preferenceLimit.BreederEntryAgeMin.Value });
					}
				}
			}

			#endregion

			#region Evènement : Entrée Truie
			// The maximum entry age applies only to animals entering at parity 0; a null parity
			// skips the check.
			if(parity != null && eventKind == BreedingEventKind.Cycled) {
				if(parity == 0) {
					if(breederEntryAgeMax != null) {
						if(age > breederEntryAgeMax.Value) {
							result.AddError(BusinessErrorKindsCore.Animal.FemaleEntryAgeMax, "Core.Breeding.Animal.ErrorFemaleEntryAgeMax", new object[] { preferenceLimit.BreederEntryAgeMax.Value });
						}
					}
				}
			}
			#endregion

			#region Evènement : Mise bas
			if(eventKind == BreedingEventKind.Farrowing) {
				// Both farrowing checks apply only to a first farrowing, that is parity 1; one
				// event can add both kinds of error.
				if(parity == 1) {
					if(firstFarrowingAgeMin != null) {
						if(age < firstFarrowingAgeMin.Value) {
							result.AddError(BusinessErrorKindsCore.Animal.FarrowingAgeMin, "Core.Breeding.Animal.ErrorFarrowingAgeMin", new object[] { preferenceLimit.FirstFarrowingAgeMin.Value });
						}
					}
				}

			}
			#endregion

			#region Evènement : Première mise bas
			if(eventKind == BreedingEventKind.Farrowing) {
				if(firstFarrowingAgeMax != null) {
					if(parity == 1) {
						if(age > firstFarrowingAgeMax.Value) {
							result.AddError(BusinessErrorKindsCore.Animal.FirstFarrowingAgeMax, "Core.Breeding.Animal.ErrorFirstFarrowingAgeMax", new object[] { preferenceLimit.FirstFarrowingAgeMax.Value });
						}
					}
				}
			}
			#endregion

			return result;
		}

		/// <summary>
		/// Vérifie la parité maximale.
		/// </summary>
		/// <param name="parity">Parity.</param>
		/// <param name="parityMax">Parity Max.</param>
		/// <returns>Business Result.</returns>
		public static BusinessResult CheckParityMax(int parity, int parityMax) {
			BusinessResult result = new BusinessResult();

			// A parity equal to the maximum is still accepted; only a higher one is reported.
			if(parity > parityMax) {
				result.AddError(BusinessErrorKindsCore.Animal.ParityMax, "Core.Breeding.Animal.ParityMax", new object[] { parityMax });
			}

			return result;
		}
		#endregion

		#region GetParityLabel
		/// <summary>
		/// Gets the parity label.
		/// </summary>
		/// <param name="entryParity">Entry Parity.</param>
		/// <param name="lastEventParity">Last Event Parity.</param>
		/// <param name="existCovering">Exist Covering.</param>
		/// <returns>Parity label.</returns>
		public static string GetParityLabel(int entryParity, Nullable<int> lastEventParity, bool existCovering) {
			// A gilt shows a text label instead of a number, even when a last event parity exists.
			if(IsGilt(entryParity, existCovering)) {
				return ApplicationResources.Instance.GetString("Core.Breeding.Animal.Gilt");
			}
			else {
				return GetParity(entryParity, lastEventParity).ToString(CultureInfo.CurrentCulture);
			}
		}

		/// <summary>
		/// Gets the parity.
		/// </summary>
		/// <param name="entryParity">Entry Parity.</param>
		/// <param name="lastEventParity">Last Event Parity.</param>
		/// <returns>Parity number.</returns>
		public static int GetParity(int entryParity, Nullable<int> lastEventParity) {
			if(lastEventParity == null) {
				return entryParity;
			}
			else {
				return lastEventParity.Value;
			}
		}

		/// <summary>
		/// Check if Sow is gilt.
		/// </summary>
		/// <param name="entryParity">Entry Parity.</param>
		/// <param name="existCovering">Exist Covering.</param>
		/// <returns>True if the sow is a gilt.</returns>
		public static bool IsGilt(int entryParity, bool existCovering) {
			bool isGilt = false;
			// A gilt is an animal that entered at parity 0 and has no covering yet; once it has a
			// covering it is counted by its parity.
			if((entryParity == 0) && (!existCovering)) {
				isGilt = true;
			}
			return isGilt;
		}

		/// <summary>
		/// Gets the parity for sort rule.
		/// </summary>
		/// <param name="entryParity">Entry Parity.</param>
		/// <param name="lastEventParity">Last Event Parity.</param>
		/// <param name="existCovering">Exist Covering.</param>
		/// <returns>Parity for sort.</returns>
		public static Nullable<int> GetParityForSort(Nullable<int> entryParity, Nullable<int> lastEventParity, Nullable<bool> existCovering) {
			// Missing values count as parity 0 and no covering, so an animal with no data sorts as
			// a gilt with 0.
			if(!SowRule.IsGilt(entryParity.GetValueOrDefault(0), existCovering.GetValueOrDefault(false))) {
				// The parity of the last event wins over the entry parity; the result can still be
				// null when both are null.
				return ((lastEventParity == null) ? entryParity : lastEventParity);
			}
			else {
				return 0; // Les jeunes truies ont toujours la parité = 0
			}
		}

		/// <summary>
		/// Gets the gilt status.
		/// </summary>
		/// <param name="entryParity">Entry Parity.</param>
		/// <param name="lastEventParity">Last Event Parity.</param>
		/// <param name="existCovering">Exist Covering.</param>
		/// <returns>GiltStatus.</returns>
		public static GiltStatus GetGiltStatus(int entryParity, Nullable<int> lastEventParity, bool existCovering) {
			// Cas d'une jeune truie qui a subi un cyclage
			if(entryParity == 0 && lastEventParity != null && lastEventParity.Value == 1 && !existCovering) {
				// Parity 1 on the last event with no covering means a gilt that went through a
				// cycling event, since cycling raises the parity.
				return GiltStatus.Cycled;
			}
			// Cas d'une jeune truie n'ayant subi aucun cyclage
			else if((lastEventParity == null ? entryParity : lastEventParity) == 0) {
				// When the effective parity is still 0, the gilt has not been cycled yet.
				return GiltStatus.NotCycled;
			}
			// Cas d'une truie ou d'une jeune truie (peu importe si elle a subi le cyclage)
			else {
				return GiltStatus.Unknown;
			}
		}

		/// <summary>
		/// Libelle en fonction du status de la jeune trui dans la bande.
		/// </summary>
		/// <param name="status">Status de la jeune truie.</param>
		/// <returns>Libelle.</returns>
		public static string GetWorkSheetGiltStatusLabel(GiltStatus status) {
			switch(status) {
				case GiltStatus.Cycled:
					return ApplicationResources.Instance.GetString("//Core.Breeding.Lookup.Cycled");
				case GiltStatus.NotCycled:
					return ApplicationResources.Instance.GetString("//Core.Breeding.Lookup.NotCycled");
				default:
					return ApplicationResources.Instance.GetString("//Core.Breeding.Lookup.AllGilts");
			}
		}
		#endregion

		#region GetPhysiologicalHerd
		/// <summary>
		/// Récupération du grand type physiologique.
		/// </summary>
		/// <param name="events">Lsit Breeding Event.</param>
		/// <returns>Physiological Herd Result.</returns>
		public static PhysiologicalHerdResult GetPhysiologicalHerd(List<BreedingEvent> events) {
			return GetPhysiologicalHerd(events, null);
		}

		/// <summary>
		/// Récupération du grand type physiologique à la date statusDate.
		/// </summary>
		/// <param name="events">Lsit Breeding Event.</param>
		/// <param name="statusDate">StatusDate.</param>
		/// <returns>Physiological Herd Result.</returns>
		public static PhysiologicalHerdResult GetPhysiologicalHerd(List<BreedingEvent> events, DateTime statusDate) {
			return GetPhysiologicalHerd(events, (Nullable<DateTime>)statusDate);
		}

		/// <summary>
		/// Rule - Gets the PhysiologicalHerd.
		/// </summary>
		/// <param name="events">Events.</param>
		/// <param name="statusDate">StatusDate.</param>
		/// <returns>PhysiologicalHerdResult.</returns>
		private static PhysiologicalHerdResult GetPhysiologicalHerd(List<BreedingEvent> events, Nullable<DateTime> statusDate) {
			// The events are read in list order, so the caller must pass them sorted by date;
			// oldest marks an active state, latestOldest marks a covered one, and gestating marks
			// a farrowed, nursing one.
			bool oldest = false;
			bool latestOldest = false;
			bool gestating = false;
			BreedingEvent lastActivEvent = null;
			BreedingEvent lastNonActiveEvent = null;
			BreedingEvent lastGestatingEvent = null;
			Nullable<Int32> currentParity = null;
			PhysiologicalHerdResult result = new PhysiologicalHerdResult();

			// Pour chaque événement
			foreach(BreedingEvent item in events) {
				// When a status date is given, events after it are ignored, except for the sow
				// weaning case handled below.
				if(statusDate == null || DateHelper.IsLessThanOrEqualTo(item.EventDate, statusDate.Value, DateComparisonType.DateOnly)) {
					switch(item.Kind) {
						case BreedingEventKind.Cycled:
							// A cycling event makes the sow active only if no covering is pending.
							oldest = !latestOldest;	// negation
							if(oldest) {
								lastActivEvent = item;
							}
							break;
						case BreedingEventKind.OtherEvents:
							oldest = item.Nature == BreedingEventNature.SeveranceLact;
							latestOldest = item.Nature != BreedingEventNature.SeveranceLact;
							if(oldest) {
								lastActivEvent = item;
							}
							break;
						case BreedingEventKind.Abortion0:
							oldest = true;
							latestOldest = false;
							currentParity = item.Parity;
							lastActivEvent = item;
							break;
						case BreedingEventKind.Farrowing:
							latestOldest = false;
							gestating = true;
							lastGestatingEvent = item;
							break;
						case BreedingEventKind.Weaning1stCovering:
							// A day saved for pigs' feed leaves every flag unchanged, so the sow
							// stays nursing.
							if(item.Nature == BreedingEventNature.DaySavedForPigsFeed) {
								break;
							}
							oldest = !latestOldest;	// negation
							gestating = false;
							currentParity = item.Parity;
							if(oldest) {
								lastActivEvent = item;
							}
							break;
						case BreedingEventKind.Heat:
							oldest = true;
							latestOldest = false;
							lastActivEvent = item;
							break;
						// A covering moves the sow into the covered group and remembers that
						// covering as the reference event.
						case BreedingEventKind.OtherCover:
							oldest = false;
							latestOldest = true;
							lastNonActiveEvent = item;
							break;
						default:
							break;
					}
				}
				// La gestion de l'évènement Weaning1stCovering à une date postérieure à
				// statusDate se fait ici
				else if(item.Kind == BreedingEventKind.Weaning1stCovering && item.Nature == BreedingEventNature.SowWeaning) {
					// A sow weaning dated after the status date that has the same parity as the
					// last weaning or abortion makes the sow count as still nursing on that date.
					if(item.Parity == currentParity) {
						gestating = true;
						lastGestatingEvent = item;
					}
				}
			}
			// The groups are checked by priority: nursing first, then covered, then active; when
			// no flag is set, the result keeps its default values.
			if(gestating) {
				result.PhysiologicalHerd = PhysiologicalHerd.Weaning;
				result.ReferenceEvent = lastGestatingEvent;
			}
			else if(latestOldest) {
				result.PhysiologicalHerd = PhysiologicalHerd.Abortion;
				result.ReferenceEvent = lastNonActiveEvent;
			}
			else if(oldest) {
				result.PhysiologicalHerd = PhysiologicalHerd.ActualHerd;
				result.ReferenceEvent = lastActivEvent;
			}
			return result;
		}
		#endregion

		#region LastEvent

		/// <summary>
		/// Retourne la description du dernier évènement.
		/// </summary>
		/// <param name="entryParity">Parité de la truie à l'arrivée.</param>
		/// <param name="existCovering">Existence de Covering.</param>
		/// <param name="entryDate">Date d'entrée.</param>
		/// <param name="lastEventKind">Nature du dernier évènement.</param>
		/// <param name="lastEventNature">Type du dernier évènement.</param>
		/// <param name="lastEventDate">Date du denier évènement.</param>
		/// <param name="lastEventParity">Parité de la truie lors du dernier évènement.</param>
		/// <param name="outputDate">Date de sortie.</param>
		/// <returns>Renvoi le libellé du dernier évènement.</returns>
		public static string GetLastEventLabel(int entryParity, bool existCovering, DateTime entryDate, Nullable<BreedingEventKind> lastEventKind, Nullable<BreedingEventNature> lastEventNature, Nullable<DateTime> lastEventDate, Nullable<int> lastEventParity, Nullable<DateTime> outputDate) {
			BreedingEventKind eventKind = BreedingEventKind.Null;
			BreedingEventNature eventNature = BreedingEventNature.Null;
			DateTime eventDate = DateTime.MinValue;
			int currentParity = 0;

			// Cas d'une sortie
			if(outputDate != null) {
				eventKind = BreedingEventKind.Cull;
				eventNature = BreedingEventNature.Null;
				eventDate = outputDate.Value;
				currentParity = lastEventParity.GetValueOrDefault(entryParity);
			}
			// Cas de l'événement le plus récent
			else if(lastEventDate != null && DateHelper.IsGreaterThanOrEqualTo(lastEventDate.Value, entryDate, DateComparisonType.DateOnly)) {
				eventKind = lastEventKind.Value;
				eventNature = lastEventNature.Value;
				eventDate = lastEventDate.Value;
				currentParity = lastEventParity.GetValueOrDefault(entryParity);

				// The nature is shown only for other events and for a weaning to first covering
				// that is not an observed heat; every other case blanks it.
				if(eventKind != BreedingEventKind.OtherEvents && (eventKind != BreedingEventKind.Weaning1stCovering || eventNature == BreedingEventNature.ObservedHeat)) {
					eventNature = BreedingEventNature.Null;
				}
			}
			// Cas de l'événement d'entrée
			else {
				eventKind = BreedingEventKind.Cycled;
				eventNature = BreedingEventNature.Null;
				eventDate = entryDate;
				currentParity = entryParity;
			}

			// Jeune truie ? Libellé spécial
			if(IsGilt(entryParity, existCovering)) {
				return ApplicationResources.Instance.GetString(new string[] { "Core.Breeding.Animal.LastEventGiltLabel" },
					new object[] {
						EnumHelper.GetResourceString(eventKind),
						EnumHelper.GetResourceString(eventNature),
						eventDate });
			}
			// Libellé sauf pour les génisses
			else {
				return ApplicationResources.Instance.GetString(new string[] { "Core.Breeding.Animal.LastEventLabel" },
					new object[] {
						currentParity,
						EnumHelper.GetResourceString(eventKind),
						EnumHelper.GetResourceString(eventNature),
						eventDate });
			}
		}

		/// <summary>
		/// Retourne la parité de l'animal en fonction des dernière valeurs en colonnes.
		/// </summary>
		/// <param name="entryDate">Date d'entrée.</param>
		/// <param name="entryParity">Parité à l'entrée.</param>
		/// <param name="lastEventDate">Date du dernier événement.</param>
		/// <param name="lastEventParity">Parité du dernier événement.</param>
		/// <returns>Parité calculée.</returns>
		public static Int32 GetLastEventParity(DateTime entryDate, Int32 entryParity, Nullable<DateTime> lastEventDate, Nullable<Int32> lastEventParity) {
			// The last event parity is used only when that event comes strictly after the entry
			// date; an event on the entry day itself keeps the entry parity.
			if(lastEventDate != null && lastEventParity != null
				&& (DateHelper.IsGreaterThan(lastEventDate.Value, entryDate, DateComparisonType.DateOnly))) {
				return lastEventParity.Value;
			}
			return entryParity;
		}

		/// <summary>
		/// Dertermine si la truie peut être couverte.
		/// </summary>
		/// <param name="lastEventKind">Type du dernier évènement.</param>
		/// <param name="lastEventNature">Nature du dernier évènement.</param>
		/// <param name="lastEventParity">Parité du dernier évènement.</param>
		/// <returns>Vrai si la truie peut être couverte.</returns>
		public static Boolean IsSowToCover(BreedingEventKind lastEventKind, BreedingEventNature lastEventNature, Int32 lastEventParity) {
			// Date de monte possible si le dernier evt est une entrée truie + parité > 0
			if(lastEventKind == BreedingEventKind.Cycled && lastEventParity >= 1
				// ou si le dernier evt est une chaleur
				|| lastEventKind == BreedingEventKind.Heat
				// ou si le dernier evt est un sevrage
				|| lastEventKind == BreedingEventKind.Weaning1stCovering &&
				(lastEventNature == BreedingEventNature.ObservedHeat || lastEventNature == BreedingEventNature.SowWeaning)
				// ou si le dernier événement est un avortement sans MAD
				|| lastEventKind == BreedingEventKind.Abortion0
				|| lastEventKind == BreedingEventKind.OtherEvents && lastEventNature == BreedingEventNature.SeveranceLact) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Détermine si la truie est gestante.
		/// </summary>
		/// <param name="lastEventKind">Type du dernier évènement.</param>
		/// <param name="lastEventNature">Nature du dernier évènement.</param>
		/// <returns>Vrai si la Truie est prete pour la confirmation de gestation.</returns>
		public static Boolean IsSowPregnant(BreedingEventKind lastEventKind, BreedingEventNature lastEventNature) {
			if(lastEventKind == BreedingEventKind.OtherCover ||
				(lastEventKind == BreedingEventKind.OtherEvents &&
				(lastEventNature == BreedingEventNature.PregnancyConfirmation ||
				lastEventNature == BreedingEventNature.NegativeReturnAfterCover))) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Detirmine si la truie allaitent peut sevré.
		/// </summary>
		/// <param name="lastEventKind">Type du dernier évènement.</param>
		/// <param name="lastEventNature">Nature du dernier évènement.</param>
		/// <returns>Vrai si la truie allaitent peut etre sevré.</returns>
		public static Boolean IsSowNursing(BreedingEventKind lastEventKind, BreedingEventNature lastEventNature) {
			// A day saved for pigs' feed keeps the sow counted as nursing.
			if(lastEventKind == BreedingEventKind.Farrowing ||
				(lastEventKind == BreedingEventKind.Weaning1stCovering &&
				lastEventNature == BreedingEventNature.DaySavedForPigsFeed)) {
				return true;
			}

			return false;
		}
		#endregion

		#region Nature Avortement
		/// <summary>
		/// Retourne la nature d'un avortement.
		/// </summary>
		/// <param name="abortion">Avortement concerné.</param>
		/// <param name="nextEvent"> Evenement post avortement.</param>
		/// <param name="previousCoveringDate"> Date de la dernière monte avant l'avortement.</param>
		/// <param name="coveringAbortionNewParityIntervalMin">Durée mini en jour entre la dernière monte et l'avortement pour l'attribution d1une nouvelle parité.</param>
		/// <param name="coveringAbortionForAdoptionIntervalMin">Durée mini en jour entre la dernière monte et l'avortement pour l'attribution d1une adoption.</param>
		/// <returns>nature d'un avortement.</returns>
		public static BreedingEventNature GetAbortionNature(BreedingEvent abortion, BreedingEvent nextEvent, DateTime previousCoveringDate, int coveringAbortionNewParityIntervalMin, int coveringAbortionForAdoptionIntervalMin) {
			if(abortion == null) {
				throw new ArgumentNullException("abortion");
			}

			BreedingEventNature result = default(BreedingEventNature);
			// When a next event exists, the nature comes from it: weaning or covering at the same
			// parity means the parity did not change.
			if(nextEvent != null
					&& abortion.Parity == nextEvent.Parity
					&& (nextEvent.Kind == BreedingEventKind.Heat || nextEvent.Kind == BreedingEventKind.OtherCover)) {
				result = BreedingEventNature.NoParityEvolution;
			}
			else if(nextEvent != null
					&& abortion.Parity == nextEvent.Parity
					&& nextEvent.Kind == BreedingEventKind.Weaning1stCovering
					&& nextEvent.Nature == BreedingEventNature.SowWeaning) {
				result = BreedingEventNature.LostByAdoption;
			}
			else if(nextEvent != null) {
				result = BreedingEventNature.Failure;
			}
			else {
				// Without a next event, the nature comes from the number of days between the
				// covering and the abortion; EventDate must be set. With limits of 40 and 80, 30
				// days gives no parity change, 60 gives a failure, and 90 gives lost by adoption.
				Int32 interval = abortion.EventDate.Value.Subtract(previousCoveringDate).Days;

				if(interval < coveringAbortionNewParityIntervalMin) {
					result = BreedingEventNature.NoParityEvolution;
				}
				else if(interval < coveringAbortionForAdoptionIntervalMin) {
					result = BreedingEventNature.Failure;
				}
				else {
					result = BreedingEventNature.LostByAdoption;
				}
			}

			return result;
		}
		#endregion
	}
}

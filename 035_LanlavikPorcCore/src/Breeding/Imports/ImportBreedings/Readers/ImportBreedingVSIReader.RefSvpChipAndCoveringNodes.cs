/*
 * Parses single XML elements of a breeding import into import objects: a leaving record becomes a
 * culling-out event, an artificial-weaning record is tied to a nursing robot, an electronic
 * identifier is assigned to a breeder, and a covering record becomes a covering event. Each method
 * reads attributes from the shared _xmlReader, so it must be called while the reader sits on the
 * matching element. The methods share caller-owned dictionaries (culling causes, covering types,
 * nursing robots, weanings, ear tags, production-unit breeders). They add entries when new codes
 * appear, so later records reuse them. Rejected data is reported by appending ImportBreedingError
 * entries to the caller's list. The two event-building methods return a BusinessResult whose Value
 * stays null when the record is rejected or skipped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.Resources;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
	#region Class ImportBreedingVSIReader

	/// <summary>
	/// <para>Project : PORC</para>
	/// <para>Classe ImportBreedingVSIReader</para>
	/// </summary>
	public partial class ImportBreedingVSIReader : IImportBreedingReader
	{
		#region Private Methods

		/// <summary>
		/// Node REF CPLT
		/// </summary>
		/// <param name="errors"></param>
		/// <param name="farmId"></param>
		/// <param name="male"></param>
		/// <param name="female"></param>
		/// <param name="pu"></param>
		/// <param name="cullingCauses"></param>
		/// <param name="countryCode"></param>
		/// <param name="productionUnitBreeder"></param>
		/// <param name="eventDateMax"></param>
		/// <returns></returns>
		private BusinessResult<ImportBreedingEvent> NodeRefCplt(List<ImportBreedingError> errors, Guid farmId, ImportBreedingStatementMale male, ImportBreedingStatementFemale female, ImportBreedingProductionUnitSelect pu, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingCullingCause> cullingCauses, CountryCode countryCode, ImportBreedingProductionUnitBreeder productionUnitBreeder, DateTime eventDateMax)
		{
			// Value stays null whenever the date check fails, so the caller must test Value before
			// using the event.
			BusinessResult<ImportBreedingEvent> result = new BusinessResult<ImportBreedingEvent> { Value = null };

			// DATE DE L'EVENEMENT (PICTO = Sortie initiale)
			string dateRef = _xmlReader.GetAttribute(_ref_OutputDate);
			DateTime outputDate = default(DateTime);
			// The date is accepted only if it is non-empty, parses with the current culture, is
			// not the default value and lies inside the breeder's presence range. An open range
			// end falls back to eventDateMax. Example: start 2020-01-10, no end and eventDateMax
			// 2020-06-30 accept 2020-03-01, while 2020-01-05 fails with EventDateError.
			if (dateRef.IsNotNullOrEmpty() && DateTime.TryParse(dateRef, out outputDate) &&
			    !outputDate.Equals(default(DateTime)) &&
			    outputDate.IsGreaterThanOrEqualTo(productionUnitBreeder.PresenceRangeStartDate) &&
			    outputDate.IsLessThanOrEqualTo(productionUnitBreeder.PresenceRangeEndDate ?? eventDateMax))
			{
				// MODE DE SORTIE (Picto = Sortie initiale)
				string leavingReasonText = NormalizeString(_xmlReader.GetAttribute(_ref_LeavingReason));
				// The leaving code maps "E" to Deleted and "M" to Dead. Any other value, including
				// an empty one, gives Culled.
				LeavingMode leavingMode = LeavingMode.Culled;
				if (leavingReasonText.Equals("E"))
				{
					leavingMode = LeavingMode.Deleted;
				}
				else if (leavingReasonText.Equals("M"))
				{
					leavingMode = LeavingMode.Dead;
				}
				else
				{
					leavingMode = LeavingMode.Culled;
				}

				// CAUSE DE REFORME (Picto = Sortie initiale)
				string cullingCauseCode = NormalizeString(_xmlReader.GetAttribute(_ref_CullingCause));
				// The cause is registered only once per farm and code in the shared dictionary,
				// while every event still carries its code. An empty code is not registered but is
				// still copied onto the event.
				if (cullingCauseCode.IsNotNullOrEmpty())
				{
					if (!cullingCauses.ContainsKey(new ImportBreedingFarmCodeIndex
					{
						FarmId = farmId,
						Code = cullingCauseCode
					}))
					{
						cullingCauses.Add(new ImportBreedingFarmCodeIndex
						{
							FarmId = farmId,
							Code = cullingCauseCode
						}, new ImportBreedingCullingCause
						{
							FarmId = farmId,
							Code = cullingCauseCode
						});
					}
				}

				// STATUT GESTATION (Picto = Sortie initiale)
				string pregnancyStateText = NormalizeString(_xmlReader.GetAttribute(_ref_PregnancyState));
				PregnancyState? pregnancyState = null;
				// Pregnancy is only set for females: "1" gives a positive diagnosis, "2" a
				// negative one, and anything else gives Undefined. Males always get null.
				if (male != null)
				{
					pregnancyState = null;
				}
				else
				{
					if (pregnancyStateText.Equals("2"))
					{
						pregnancyState = PregnancyState.Vet_PregnancyDiagnosticNegative;
					}
					else if (pregnancyStateText.Equals("1"))
					{
						pregnancyState = PregnancyState.Vet_PregnancyDiagnosticPositive;
					}
					else
					{
						pregnancyState = PregnancyState.Undefined;
					}
				}

				// MOTIF DE SORTIE (Picto = Sortie initiale)
				SaleReason? saleReason = null;
				// Deleted and dead animals get no sale reason. For culled animals the country
				// alone decides: CANADA or US gives ExportSale and every other country gives
				// LocalSale.
				if (leavingMode == LeavingMode.Deleted || leavingMode == LeavingMode.Dead)
				{
					saleReason = null;
				}
				else
				{
					if (leavingMode != LeavingMode.ExportSale &&
					    (countryCode == CountryCode.CANADA ||
					     countryCode == CountryCode.US))
					{
						saleReason = SaleReason.ExportSale;
					}
					else
					{
						saleReason = SaleReason.LocalSale;
					}
				}

				// EVENEMENT
				result.Value = new ImportBreedingEvent
				{
					FarmId = farmId,
					BreederId = ((male != null) ? male.BreederId : female.BreederId),
					CodeAnimal = ((male != null) ? male.CodeAnimal : female.CodeAnimal),
					Sex = ((male != null) ? Sex.Male : Sex.Female),
					Birthdate = ((male != null) ? male.BirthDate : female.BirthDate),
					BreedingEventId = Guid.NewGuid(),
					EventDate = ((outputDate.Equals(default(DateTime))) ? default(DateTime?) : outputDate),
					EventKind = BreedingEventKind.CullingOut,
					EventNature = BreedingEventNature.Validated,
					SequenceNumberForSorting = 1,
					ProductionUnitId = pu.ProductionUnitId,
					CullingCauseCode = cullingCauseCode,
					LeavingReason = leavingMode,
					Pregnancy = pregnancyState,
					SaleReason = saleReason,
					IsReal = true,
				};
			}
			else
			{
				// TryParse leaves outputDate at its default when the text is empty or unparseable,
				// which yields EventDateUnknown. A parsed date that is outside the presence range
				// yields EventDateError, with the date in short current-culture format.
				if (outputDate.Equals(default(DateTime)))
				{
					errors.Add(CreateError(farmId, pu.ProductionUnitId.GetValueOrDefault(), ((male != null) ? male.AdditionalNo : female.AdditionalNo), ErrorCode.EventDateUnknown, EnumHelper.GetResourceString(BreedingEventKind.CullingOut), ""));
				}
				else
				{
					errors.Add(CreateError(farmId, pu.ProductionUnitId.GetValueOrDefault(), ((male != null) ? male.AdditionalNo : female.AdditionalNo), ErrorCode.EventDateError, EnumHelper.GetResourceString(BreedingEventKind.CullingOut), outputDate.ToString("d", CultureInfo.CurrentCulture)));
				}
			}

			// No exception is raised for bad dates; the rejection reaches the caller only through
			// the errors list.
			return result;
		}

		/// <summary>
		/// Node SVP
		/// </summary>
		/// <param name="errors"></param>
		/// <param name="pu"></param>
		/// <param name="nursingRobots"></param>
		/// <param name="artificialWeanings"></param>
		/// <param name="aIncrementMethodRegisterNo"></param>
		/// <param name="eventDateMax"></param>
		private void NodeSvp(List<ImportBreedingError> errors, ImportBreedingProductionUnitSelect pu, Dictionary<ImportBreedingProductionUnitCodeIndex, ImportBreedingNursingRobot> nursingRobots, Dictionary<ImportBreedingArtificialWeaningsIndex, ImportBreedingArtificialWeaning> artificialWeanings, TattooingMaskInformation[] aIncrementMethodRegisterNo, DateTime eventDateMax)
		{
			//ID_PUC (il contient le code Id Puce)
			string nursingRobotKey = NormalizeString(_xmlReader.GetAttribute(_svp_Id));
			// The robot identifier must be 1 to 20 characters long. Otherwise a NursingRobotKO
			// error is recorded and none of the weaning attributes are read.
			if (nursingRobotKey.IsNotNullOrEmpty() &&
				nursingRobotKey.Length <= 20)
			{
				// Keys longer than 10 characters are cut to 10, and the cut key is used for the
				// lookup and stored on the robot and the weaning. For example, "ROBOT-0001-ABC"
				// becomes "ROBOT-0001".
				nursingRobotKey = ((nursingRobotKey.Length > 10) ? nursingRobotKey.Substring(0, 10) : nursingRobotKey);

				//RECHERCHE D'UN ROBOT;
				Guid guidNursingRobot;
				// Robots are indexed by production unit plus code, so the same key in two units
				// gives two robots.
				ImportBreedingProductionUnitCodeIndex npCodeIndex = new ImportBreedingProductionUnitCodeIndex { ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault(), Code = nursingRobotKey };
				if (nursingRobots.ContainsKey(npCodeIndex))
				{
					// An existing robot is reused, so every weaning read for that unit and key
					// points at the same robot Id.
					guidNursingRobot = nursingRobots[npCodeIndex].Id;
				}
				else
				{
					//Le robot n'existe pas alors on le recherche par son code
					guidNursingRobot = Guid.NewGuid();

					string newNursingRobotCode = ((nursingRobotKey.Length > 10) ? nursingRobotKey.Substring(0, 10) : nursingRobotKey);
					while (nursingRobots.ContainsKey(npCodeIndex))
					{
						newNursingRobotCode = Genetic.Lists.CrossBreedRule.NumberIncrementation(newNursingRobotCode, aIncrementMethodRegisterNo);
						npCodeIndex = new ImportBreedingProductionUnitCodeIndex { ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault(), Code = newNursingRobotCode };
					}

					// The new robot gets the generated Id, and its code is also used as its name.
					// Registering it in the shared dictionary lets later records with the same key
					// find it.
					ImportBreedingNursingRobot newNursingRobot = new ImportBreedingNursingRobot();
					newNursingRobot.ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault();
					newNursingRobot.Id = guidNursingRobot;
					newNursingRobot.NursingRobotKey = nursingRobotKey;
					newNursingRobot.Code = newNursingRobotCode;
					newNursingRobot.Name = newNursingRobotCode;

					nursingRobots.Add(npCodeIndex, newNursingRobot);
				}

				//DATE_SEV
				string weaningDateTxt = _xmlReader.GetAttribute("DateSev");
				DateTime weaningDate = default(DateTime);
				// Only an upper bound applies here: the weaning date must not be later than
				// eventDateMax.
				if (weaningDateTxt.IsNotNullOrEmpty() &&
				    DateTime.TryParse(weaningDateTxt, out weaningDate) &&
				    weaningDate.IsLessThanOrEqualTo(eventDateMax))
				{
					// A weaning is unique per production unit, robot key and weaning date. A
					// second record with the same triple is reported as DoubleArtificialWeaning.
					ImportBreedingArtificialWeaningsIndex artificialWeaningIndex = new ImportBreedingArtificialWeaningsIndex
					{
						ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault(),
						NursingRobot = nursingRobotKey,
						EventDate = weaningDate
					};

					if (!artificialWeanings.ContainsKey(artificialWeaningIndex))
					{
						DateTime adoptionDate;
						decimal weanedTotalWeight;
						int artificialWeaningAdaptedTxt;
						// The adopted (NbAd), removed (NbRe) and weaned (NbSev) counts must each
						// parse as non-negative integers. The first one that fails stops
						// processing with an ArtificialWeaningError that carries the weaning date.
						if (int.TryParse(_xmlReader.GetAttribute("NbAd"), out artificialWeaningAdaptedTxt) &&
						    artificialWeaningAdaptedTxt >= 0)
						{
							int artificialWeaningRemoved;
							if (int.TryParse(_xmlReader.GetAttribute("NbRe"), out artificialWeaningRemoved) &&
							    artificialWeaningRemoved >= 0)
							{
								int artificialWeaningWeanedBy;
								if (int.TryParse(_xmlReader.GetAttribute("NbSev"), out artificialWeaningWeanedBy) &&
								    artificialWeaningWeanedBy >= 0)
								{
									// Dead piglets are derived as adopted minus removed minus
									// weaned. For example, 12 adopted, 2 removed and 9 weaned give
									// 1 dead. With 11 weaned the result is -1, which is rejected
									// as an ArtificialWeaningError.
									if (artificialWeaningAdaptedTxt - artificialWeaningRemoved - artificialWeaningWeanedBy >= 0)
									{
										int artificialWeaningDead = artificialWeaningAdaptedTxt - artificialWeaningRemoved - artificialWeaningWeanedBy;

										// Initializer assignments run in order, so WeanedBy takes
										// the NbSev count before the AgeSev parse reuses the same
										// variable. The adoption date is kept only if it parses
										// and is strictly before the weaning date. PdsSev is
										// parsed invariantly with a decimal point only, so "12.5"
										// gives 12.5, while "12,5" or a signed value gives null.
										ImportBreedingArtificialWeaning artificialWeaning = new ImportBreedingArtificialWeaning
										{
											Id = Guid.NewGuid(),
											ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault(),
											NursingRobotKey = nursingRobotKey,
											NursingRobotId = guidNursingRobot,
											AdoptionDate = (DateTime.TryParse(_xmlReader.GetAttribute(_svp_AdoptedDate), out adoptionDate) && adoptionDate.IsLessThan(weaningDate)) ? adoptionDate : default(DateTime?),
											Adopted = artificialWeaningAdaptedTxt,
											Removed = artificialWeaningRemoved,
											Dead = artificialWeaningDead,
											WeaningDate = weaningDate,
											WeanedBy = artificialWeaningWeanedBy,
											WeanedAverageAge = (int.TryParse(_xmlReader.GetAttribute("AgeSev"), out artificialWeaningWeanedBy)) ? artificialWeaningWeanedBy : default(int?),
											WeanedTotalWeight = (decimal.TryParse(_xmlReader.GetAttribute("PdsSev"), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out weanedTotalWeight)) ? weanedTotalWeight : default(decimal?)
										};

										artificialWeanings.Add(artificialWeaningIndex, artificialWeaning);
									}
									else
									{
										errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), nursingRobotKey, ErrorCode.ArtificialWeaningError, weaningDate.ToString("d", CultureInfo.CurrentCulture), ""));
									}
								}
								else
								{
									errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), nursingRobotKey, ErrorCode.ArtificialWeaningError, weaningDate.ToString("d", CultureInfo.CurrentCulture), ""));
								}
							}
							else
							{
								errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), nursingRobotKey, ErrorCode.ArtificialWeaningError, weaningDate.ToString("d", CultureInfo.CurrentCulture), ""));
							}
						}
						else
						{
							errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), nursingRobotKey, ErrorCode.ArtificialWeaningError, weaningDate.ToString("d", CultureInfo.CurrentCulture), ""));
						}
					}
					else
					{
						errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), nursingRobotKey, ErrorCode.DoubleArtificialWeaning, weaningDate.ToString("d", CultureInfo.CurrentCulture), ""));
					}
				}
				else
				{
					// TryParse always fails on empty text, so ArtificialWeaningIgnore is reported
					// only when DateSev is missing or empty. Non-empty text that fails to parse,
					// or a date after eventDateMax, is dropped without an error.
					if (weaningDateTxt.IsNullOrEmpty() && !DateTime.TryParse(weaningDateTxt, out weaningDate))
					{
						errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), nursingRobotKey, ErrorCode.ArtificialWeaningIgnore, "", ""));
					}
				}
			}
			else
			{
				// The key shown in the error is the raw normalized value, because it is rejected
				// before truncation.
				errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), nursingRobotKey, ErrorCode.NursingRobotKO, "", ""));
			}
		}

		/// <summary>
		/// Node ID PUCE
		/// </summary>
		/// <param name="productionUnitBreeder"></param>
		/// <param name="male"></param>
		/// <param name="female"></param>
		/// <param name="productionUnitBreeders"></param>
		/// <param name="earTagNos"></param>
		private void NodeIdPuce(ImportBreedingProductionUnitBreeder productionUnitBreeder, ImportBreedingStatementMale male, ImportBreedingStatementFemale female, Dictionary<ImportBreedingProductionUnitBreederIndex, ImportBreedingProductionUnitBreeder> productionUnitBreeders, Dictionary<ImportBreedingProductionUnitCodeIndex, Guid> earTagNos)
		{
			// IDENTIFIANT SUR PUCE
			Guid breederId = ((male == null) ? female.BreederId : male.BreederId);
			// The NoPuce identifier must be 1 to 16 characters long. Otherwise the breeder's
			// EarTagNo is left unchanged.
			string earTagNo = NormalizeString(_xmlReader.GetAttribute("NoPuce"));
			if (earTagNo.IsNotNullOrEmpty() &&
				earTagNo.Length <= 16)
			{
				// s'il existe déjà un reproducteur avec le même identifiant sur puce 
				// (il peut s'agir du même reproducteur ou d'un cas d'erreur de saisie)
				ImportBreedingProductionUnitCodeIndex earTagIndex = new ImportBreedingProductionUnitCodeIndex { ProductionUnitId = productionUnitBreeder.ProductionUnitId, Code = earTagNo };

				// earTagNos maps production unit plus identifier to the breeder holding it. If the
				// identifier is taken, it is only reconsidered when the current breeder is still
				// present, meaning it has no end date or a default one. A breeder that has already
				// left gets nothing.
				if (earTagNos.ContainsKey(earTagIndex))
				{
					// on a trouvé un reproducteur de même identifiant présent toujours sur l'élevage alors on annule l'identifiant que l'on attribue à ce reproducteur
					if (productionUnitBreeder.PresenceRangeEndDate == null ||
					    productionUnitBreeder.PresenceRangeEndDate == default(DateTime))
					{
						// The index of the current holder is rebuilt so that its own presence
						// range can be checked.
						Guid otherbreederId = earTagNos[earTagIndex];
						ImportBreedingProductionUnitBreederIndex otherProductionUnitBreederIndex = new ImportBreedingProductionUnitBreederIndex { ProductionUnitId = productionUnitBreeder.ProductionUnitId, BreederId = otherbreederId };

						if (productionUnitBreeders.ContainsKey(otherProductionUnitBreederIndex))
						{
							// If the current holder is also still present, the incoming breeder
							// loses the identifier. If the holder has left, its identifier is
							// cleared and ownership moves to the incoming breeder in earTagNos.
							if (productionUnitBreeders[otherProductionUnitBreederIndex].PresenceRangeEndDate == null ||
							    productionUnitBreeders[otherProductionUnitBreederIndex].PresenceRangeEndDate == default(DateTime))
							{
								earTagNo = null;
							}
							else
							{
								productionUnitBreeders[otherProductionUnitBreederIndex].EarTagNo = null;
								earTagNos[earTagIndex] = breederId;
							}
						}

						// If the holder is not found among productionUnitBreeders, the incoming
						// breeder still gets the identifier, while earTagNos keeps pointing at the
						// holder.
						productionUnitBreeder.EarTagNo = earTagNo;
					}
				}
				else
				{
					// A first use of the identifier in this unit assigns it and records the owner,
					// so later breeders with the same identifier hit the conflict branch.
					productionUnitBreeder.EarTagNo = earTagNo;
					earTagNos.Add(earTagIndex, breederId);
				}
			}
		}

		/// <summary>
		/// Node SAI
		/// </summary>
		/// <param name="errors"></param>
		/// <param name="farmId"></param>
		/// <param name="female"></param>
		/// <param name="pu"></param>
		/// <param name="coveringTypes"></param>
		/// <param name="iEventParityOrigin"></param>
		/// <param name="productionUnitBreeder"></param>
		/// <param name="productionUnitBreeders"></param>
		/// <param name="breederPresenceRanges"></param>
		/// <param name="eventDateMax"></param>
		/// <returns></returns>
		private BusinessResult<ImportBreedingEvent> NodeSai(List<ImportBreedingError> errors, Guid farmId, ImportBreedingStatementFemale female, ImportBreedingProductionUnitSelect pu, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingCoveringType> coveringTypes, int iEventParityOrigin, ImportBreedingProductionUnitBreeder productionUnitBreeder, Dictionary<ImportBreedingProductionUnitBreederIndex, ImportBreedingProductionUnitBreeder> productionUnitBreeders, Dictionary<Guid, string> breederPresenceRanges, DateTime eventDateMax)
		{
			// Value stays null when the covering is rejected, ignored or assigned to an earlier
			// stay.
			BusinessResult<ImportBreedingEvent> result = new BusinessResult<ImportBreedingEvent>();

			// 114 days is the longest gap accepted between a covering and the start of the sow's
			// stay.
			int limitDaysInterval = 114;

			// DATE DE L'EVENEMENT
			string dateSai = _xmlReader.GetAttribute(_sai_CoveringDate);
			DateTime coveringDate = default(DateTime);
			// A missing, unparseable or default date falls through to the EventDateUnknown error
			// at the end.
			if (dateSai.IsNotNullOrEmpty() && DateTime.TryParse(dateSai, out coveringDate) && !coveringDate.Equals(default(DateTime)))
			{
				// A covering later than the stay end, or later than eventDateMax for an open stay,
				// gives EventDateError.
				if (coveringDate.IsLessThanOrEqualTo(productionUnitBreeder.PresenceRangeEndDate ?? eventDateMax))
				{
					// C'est une saillie antérieur à la date début de séjour de la truie
					if (coveringDate.IsLessThan(productionUnitBreeder.PresenceRangeStartDate))
					{
						// breederPresenceRanges holds "productionUnitGuid,endDate" text per
						// breeder. Index 0 is parsed as a Guid and index 1 as a date, so the
						// stored value must contain a comma.
						if (breederPresenceRanges.ContainsKey(female.BreederId))
						{
							DateTime previousDateMax;
							// A covering that falls after the recorded previous end and before the
							// end of that previous stay is left to that stay. The method returns
							// with a null Value and no error.
							if (DateTime.TryParse(breederPresenceRanges[female.BreederId].Split(',')[1], out previousDateMax) &&
							    coveringDate.IsGreaterThan(previousDateMax))
							{
								ImportBreedingProductionUnitBreederIndex previousProductionUnitBreederIndex = new ImportBreedingProductionUnitBreederIndex
								{
									ProductionUnitId = Guid.Parse(breederPresenceRanges[female.BreederId].Split(',')[0]),
									BreederId = female.BreederId
								};

								if (productionUnitBreeders.ContainsKey(previousProductionUnitBreederIndex))
								{
									if (coveringDate.IsLessThan(productionUnitBreeders[previousProductionUnitBreederIndex].PresenceRangeEndDate ?? eventDateMax))
									{
										// la saillie appartient à la précédente période de séjour
										return result;
									}
								}
							}
						}

						// S'il y a plus de temps que la limite entre la date de mise bas et la date du séjour (114j), on ignore
						if ((productionUnitBreeder.PresenceRangeStartDate - coveringDate).Days > limitDaysInterval)
						{
							// Example: a stay starting 2021-05-01 with a covering on 2021-01-01
							// gives a gap of 120 days, which is more than 114, so the covering is
							// logged as IgnoredCovering. A covering on 2021-01-10 gives 111 days
							// and is kept.
							errors.Add(CreateError(farmId, pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.IgnoredCovering, coveringDate.ToString("d", CultureInfo.CurrentCulture), ""));
							return result;
						}
					}

					// TYPE DE SAILLIE
					string coveringType = _xmlReader.GetAttribute(_sai_CoveringType);
					// Covering types are registered once per farm from the raw attribute, which,
					// unlike the other codes here, is not passed through NormalizeString.
					if (coveringType.IsNotNullOrEmpty())
					{
						if (!coveringTypes.ContainsKey(new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = coveringType }))
						{
							coveringTypes.Add(new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = coveringType }, new ImportBreedingCoveringType { FarmId = farmId, Code = coveringType });
						}
					}

					// EVENEMENT
					result.Value = new ImportBreedingEvent
					{
						FarmId = farmId,
						BreederId = female.BreederId,
						CodeAnimal = female.CodeAnimal,
						Sex = Sex.Female,
						Birthdate = female.BirthDate,
						BreedingEventId = Guid.NewGuid(),
						EventDate = coveringDate,
						EventKind = BreedingEventKind.Covering,
						SequenceNumberForSorting = 1,
						EventParityOrigin = iEventParityOrigin,
						ProductionUnitId = pu.ProductionUnitId,
						CoveringTypeCode = coveringType,
						InterventionNumber = 1,
						IsReal = true,
					};
				}
				else if (coveringDate.Equals(default(DateTime)))
				{
					errors.Add(CreateError(farmId, pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.EventDateUnknown, EnumHelper.GetResourceString(BreedingEventKind.Covering), ""));
				}
				else
				{
					errors.Add(CreateError(farmId, pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.EventDateError, EnumHelper.GetResourceString(BreedingEventKind.Covering), coveringDate.ToString("d", CultureInfo.CurrentCulture)));
				}
			}
			else
			{
				// This branch covers both an absent date and an unparseable one.
				errors.Add(CreateError(farmId, pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.EventDateUnknown, EnumHelper.GetResourceString(BreedingEventKind.Covering), ""));
			}

			// On success Value holds a covering event with a new Id, the caller's parity origin
			// and intervention number 1.
			return result;
		}
		#endregion
	}

	#endregion
}

using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
		/// <summary>
		/// Permet de fournir les assertions métiers des sorties d'animaux du cheptel.
		/// </summary>
		public static class BreedingOutputRule
		{
				#region CheckUnicityOutput
				/// <summary>
				/// Contrôle l'unicité d'une sortie d'éleveur.
				/// </summary>
				/// <param name="breederId">Id d'éleveur à contrôler.</param>
				/// <param name="updatingEntity">Sortie d'éleveur en cours de mise à jour.</param>
				/// <param name="breedingOutputs">Sortie des animaux du cheptel.</param>
				/// <returns>
				/// <para>Un <see cref="BusinessError"/> de type <see cref="Lanlavik.Porc.Core.BusinessErrorKindsCore.BreederAllreadyUsed"/> si une autre sortie référence le même éleveur.</para>
				/// <para>Un résultat sans erreur si l'éleveur est nouveau.</para>
				/// </returns>
				public static BusinessResult CheckUnicityOutput(Guid breederId, BreedingOutput updatingEntity, List<BreedingOutput> breedingOutputs)
				{
						if (updatingEntity == null)
						{
								throw new ArgumentNullException("updatingEntity");
						}
						if (breedingOutputs == null)
						{
								throw new ArgumentNullException("breedingOutputs");
						}

						BusinessResult result = new BusinessResult();
						Guid breedingOutputId = updatingEntity.Id;
						// The entity being updated is excluded by Id, so saving it again does not
						// count as a duplicate of itself.
						BreedingOutput findResults = breedingOutputs.Find(item => !GuidHelper.IsEqual(item.Id, breedingOutputId) && GuidHelper.IsEqual(item.BreederId, breederId));
						if (findResults != null)
						{
								result.AddError(BusinessErrorKindsCore.BreederAllreadyUsed, "Core.Breeding.Inputs.Outputs.Errors.BreederAllreadyUsed");
						}

						return result;
				}
				#endregion

				#region CheckOutputDate
				/// <summary>
				/// Contrôle la date de sortie d'un animal du cheptel.
				/// </summary>
				/// <param name="outputDate">Date de sortie de l'animal du cheptel.</param>
				/// <returns>
				/// <para>Un résultat sans erreur si la date de sortie est correcte.</para>
				/// <para>Un <see cref="BusinessError"/> de type <see cref="Lanlavik.Porc.Core.BusinessErrorKindsCore.OutputDateMandatory"/> si la date de sortie n'est pas valide.</para>
				/// </returns>
				public static BusinessResult CheckOutputDate(DateTime? outputDate)
				{
						BusinessResult result = new BusinessResult();

						if (!outputDate.HasValue)
						{
								result.AddError(BusinessErrorKindsCore.OutputDateMandatory, "//Core.Breeding.Inputs.Outputs.Errors.OutputDateMandatory");
						}

						return result;
				}

				/// <summary>
				/// Contrôle la date de sortie d'un animal du cheptel.
				/// </summary>
				/// <param name="outputDate">Date de sortie de l'animal du cheptel.</param>
				/// <param name="breeder">Animal du cheptel.</param>
				/// <returns>
				/// Un résultat sans erreur si la date de sortie est correcte.
				/// Un <see cref="BusinessError"/> de type <see cref="Lanlavik.Porc.Core.BusinessErrorKindsCore.OutputDateInvalid"/> si la date de sortie n'est pas valide.
				/// Un <see cref="BusinessError"/> de type <see cref="Lanlavik.Porc.Core.BusinessErrorKindsCore.NextEventAllreadyExists"/> s'il existe un événement dont la date est plus important que la date de sortie.
				/// </returns>
				public static BusinessResult CheckOutputDate(DateTime? outputDate, OutputBreeder breeder)
				{
						if (breeder == null)
						{
								throw new ArgumentNullException("breeder");
						}

						BusinessResult result = new BusinessResult();

						// The exit may not fall on a day before entry, compared by day only.
						if (DateHelper.IsGreaterThan(breeder.EntryDate, outputDate, DateComparisonType.DateOnly))
						{
								result.AddError(BusinessErrorKindsCore.OutputDateInvalid,
										"Core.Breeding.Inputs.Outputs.Errors.OutputDateBeforeEntry");
						}
						else if (DateHelper.IsEqualTo(breeder.EntryDate, outputDate, DateComparisonType.DateOnly) &&
							breeder.EntryNature == BreedingEventNature.Output4)
						{
								result.AddError(BusinessErrorKindsCore.OutputDateInvalid, "Core.Breeding.Inputs.Outputs.Errors.OuputDateGreaterThanTransfertDate",
										breeder.EntryDate);
						}
						else if (breeder.Sex == Sex.Female)
						{
								// For sows, no recorded event may fall on a later day than the
								// exit. LastEventKind must have a value whenever LastEventDate
								// does.
								if (breeder.LastEventDate.HasValue &&
										DateHelper.IsGreaterThan(breeder.LastEventDate, outputDate, DateComparisonType.DateOnly))
								{
										result.AddError(BusinessErrorKindsCore.NextEventAllreadyExists,
												"Core.Breeding.Inputs.Outputs.Errors.NextEventAllreadyExistError", breeder.LastEventKind.Value.GetResourceString(), breeder.LastEventDate.Value);
								}
						}

						return result;
				}
				#endregion

				#region CheckTreatmentDate
				/// <summary>
				/// Contrôle la date de sortie par rapport aux dates de traitements.
				/// </summary>
				/// <param name="outputDate">Date de sortie de l'élevage.</param>
				/// <param name="lastTreatmentDate">Date du dernier traitement de l'animal.</param>
				/// <param name="endLastTreatmentDate">Date de fin du dernier traitement de l'animal.</param>
				/// <param name="slaughterDateMin">Date minimum par rapport à la satisfaction des prescriptions des traitements de l'animal.</param>
				/// <param name="chineSlaughterDateMin">Date minimum dû à un cumul des traitements.</param>
				/// <returns>Un avertissement de type <see cref="Lanlavik.Porc.Core.BusinessErrorKindsCore.Health.TreatmentDateOutputDateWarning"/> si la date de sortie précède la fin d'un traitement.</returns>
				public static BusinessResult CheckTreatmentDate(DateTime outputDate, DateTime? lastTreatmentDate, DateTime? endLastTreatmentDate, DateTime? slaughterDateMin, DateTime? chineSlaughterDateMin)
				{
						BusinessResult result = new BusinessResult();

						// The first warning covers an exit falling within the last treatment
						// period, from its start day up to, but not including, its end day.
						if (lastTreatmentDate.HasValue && DateHelper.IsGreaterThanOrEqualTo(outputDate, lastTreatmentDate, DateComparisonType.DateOnly) 
							&& endLastTreatmentDate.HasValue && DateHelper.IsLessThan(outputDate, endLastTreatmentDate, DateComparisonType.DateOnly))
						{
								result.AddWarning(BusinessErrorKindsCore.Health.TreatmentDateOutputDateWarning, "Core.Breeding.Inputs.Outputs.Errors.TreatmentDateOutputDateWarning1");
						}
					else if (slaughterDateMin.HasValue && DateHelper.IsLessThan (outputDate, slaughterDateMin, DateComparisonType.DateOnly))
					{
						result.AddWarning (BusinessErrorKindsCore.Health.TreatmentDateOutputDateWarning, "Core.Breeding.Inputs.Outputs.Errors.TreatmentDateOutputDateWarning2", slaughterDateMin.Value);
					}
					else if (chineSlaughterDateMin.HasValue && DateHelper.IsLessThan (outputDate, chineSlaughterDateMin, DateComparisonType.DateOnly))
					{
						result.AddWarning (BusinessErrorKindsCore.Health.TreatmentDateOutputDateWarning, "Core.Breeding.Inputs.Outputs.Errors.TreatmentDateOutputDateWarning3", chineSlaughterDateMin.Value);
					}

						return result;
				}

				#endregion

				#region CheckPigletsAgeMax
				public static BusinessResult CheckPigletsAgeMax(DateTime? outputDate, LeavingMode leavingReason, OutputBreeder breeder, int? pigletAgeMax)
				{
						if (breeder == null)
						{
								throw new ArgumentNullException("breeder");
						}

						BusinessResult result = new BusinessResult();
						// Only these two exit reasons are limited by the maximum age of the
						// suckled piglets.
						if (leavingReason == LeavingMode.SoldSow || leavingReason == LeavingMode.SceduledCulling)
						{
								if (breeder.LastEventKind != null &&
							(breeder.LastEventKind == BreedingEventKind.Farrowing || breeder.LastEventNature == BreedingEventNature.Nursing)
							&& pigletAgeMax.HasValue)
								{
										// The piglet age counts whole days between farrowing and
										// exit. Example: farrowing on the 1st and exit on the 30th
										// gives 29 days. This expects outputDate and FarrowingDate
										// to have values whenever the last event is a farrowing or
										// nursing.
										if (outputDate.Value.Subtract(breeder.FarrowingDate.Value).Days >
													pigletAgeMax.Value)
										{
												result.AddError(BusinessErrorKindsCore.SucklingDurationInvalid, "//Core.Breeding.Inputs.Outputs.Errors.SucklingDurationInvalid",
														breeder.RegisterNo, pigletAgeMax.Value);
										}
								}
						}

						return result;
				}
				#endregion

				#region CheckLeavingMode
				/// <summary>
				/// Contrôle la raison de sortie
				/// </summary>
				/// <param name="leavingReason">Raison de sortie</param>
				public static BusinessResult CheckLeavingMode(LeavingMode leavingReason, BreedingEventKind? lastEventKind, BreedingEventNature? lastEventNature)
				{
						BusinessResult result = new BusinessResult();

						if (leavingReason == LeavingMode.Unknow)
						{
								result.AddError(BusinessErrorKindsCore.LeavingModeMandatory, "//Core.Breeding.Inputs.Outputs.Errors.LeavingModeMandatory");
						}

						// A sow that is farrowed or nursing cannot be sold for breeding or
						// recorded as dead.
						if (leavingReason == LeavingMode.SoldForBreeding ||
							leavingReason == LeavingMode.Dead)
						{
								if (lastEventKind == BreedingEventKind.Farrowing ||
										(lastEventKind == BreedingEventKind.Gestation && lastEventNature == BreedingEventNature.Nursing))
								{
										result.AddError(BusinessErrorKindsCore.SaleOfSucklingSowInvalid, "Core.Breeding.Inputs.Outputs.Errors.SaleOfSucklingSowInvalid");
								}
						}

						return result;
				}
				#endregion

				#region CheckSaleReason
				/// <summary>
				/// Contrôle l'utilisation de la raison de vente.
				/// </summary>
				/// <param name="leavingReason">Raison de sortie.</param>
				/// <param name="saleReason">Raison de vente.</param>
				public static BusinessResult CheckSaleReason(LeavingMode leavingReason, SaleReason? saleReason)
				{
						BusinessResult result = new BusinessResult();

						// A sale reason is required only when the animal is sold for breeding.
						if (leavingReason == LeavingMode.SoldForBreeding && !saleReason.HasValue)
						{
								result.AddError(BusinessErrorKindsCore.SaleReasonMandatory, "//Core.Breeding.Inputs.Outputs.Errors.SaleReasonMandatory");
						}

						return result;
				}
				#endregion

				#region CheckCullingCause
				/// <summary>
				/// Contrôle la raison de cull.
				/// </summary>
				public static BusinessResult CheckCullingCause(Guid? cullingCauseId)
				{
						BusinessResult result = new BusinessResult();

						if (!cullingCauseId.HasValue)
						{
								result.AddError(BusinessErrorKindsCore.CullingCauseIdMandatory, "//Core.Breeding.Inputs.Outputs.Errors.CullingCauseIdMandatory");
						}

						return result;
				}
				#endregion

				#region CheckSexCullingCause
				/// <summary>
				/// Contrôle que le sexe de la cull est compatible avec la cull.
				/// </summary>
				public static BusinessResult CheckSexCullingCause(bool isUsedForSow, bool isUsedForBoar, Sex sex)
				{
						BusinessResult result = new BusinessResult();

						// Any other sex value passes without an error.
						if ((sex == Sex.Female && !isUsedForSow) || (sex == Sex.Male && !isUsedForBoar))
						{
								result.AddError(BusinessErrorKindsCore.CullingCauseSexInvalid, "//Core.Breeding.Inputs.Outputs.Errors.CullingCauseSexInvalid", new object[0]);
						}

						return result;
				}
				#endregion

				#region CheckOutputWeight
				/// <summary>
				/// Contrôle la poids de sortie.
				/// </summary>
				public static BusinessResult<decimal?> CheckOutputWeight(bool isInputBreederWeight, decimal? weight, Sex sex, int? cullSowWeightMin, int? cullSowWeightMax, int? cullBoarWeightMin, int? cullBoarWeightMax)
				{
					BusinessResult<decimal?> result = new BusinessResult<decimal?> ();
						if (weight.HasValue)
						{
						// Both bounds stay 0 when the sex is neither sow nor boar, so any positive
						// weight then exceeds the maximum.
						int minWeight = 0, maxWeight = 0;

								if (sex == Sex.Female)
							{
							GetMiniMaxiWeight (cullSowWeightMin, cullSowWeightMax, null, null, out minWeight, out maxWeight);
						}
						else if (sex == Sex.Male)
						{
							GetMiniMaxiWeight (null, null, cullBoarWeightMin, cullBoarWeightMax, out minWeight, out maxWeight);
						}

						// A weight not entered by the user is dropped silently when out of range
						// instead of raising an error. Once it is set to null, the maximum check
						// below no longer triggers.
						if (weight < minWeight)
						{
							if (!isInputBreederWeight)
							{
								weight = null;
							}
							else
							{
								result.AddError (BusinessErrorKindsCore.OutputWeightInvalid, "//Core.Breeding.Inputs.Outputs.Errors.OutputWeightLowerThanMin", minWeight);
							}
						}

						if (weight > maxWeight)
						{
							if (!isInputBreederWeight)
							{
								weight = null;
							}
							else
							{
								result.AddError (BusinessErrorKindsCore.OutputWeightInvalid, "//Core.Breeding.Inputs.Outputs.Errors.OutputWeightUpperThanMax", maxWeight);
							}
						}
					}

					// The returned value is the weight to keep, which is null when an out-of-range
					// weight was not entered by the user.
					result.Value = weight;
					return result;
				}

				public static BusinessResult CheckDefaultOutputWeight(decimal? weight, int? cullSowWeightMin, int? cullSowWeightMax, int? cullBoarWeightMin, int? cullBoarWeightMax)
				{
						BusinessResult result = new BusinessResult();
						if (weight.HasValue)
						{
								int minWeight, maxWeight;

								// The default weight is checked against the merged range of both
								// sexes, since the sex is not known here.
								GetMiniMaxiWeight(cullSowWeightMin, cullSowWeightMax, cullBoarWeightMin, cullBoarWeightMax, out minWeight, out maxWeight);

										if (weight < minWeight)
										{
												result.AddError(BusinessErrorKindsCore.OutputWeightInvalid, "//Core.Breeding.Inputs.Outputs.Errors.OutputWeightLowerThanMin", minWeight);
										}

										if (weight > maxWeight)
										{
												result.AddError(BusinessErrorKindsCore.OutputWeightInvalid, "//Core.Breeding.Inputs.Outputs.Errors.OutputWeightUpperThanMax", maxWeight);
										}
						}

						return result;
				}

				/// <summary>
				/// Merges the sow and boar bounds into one range. Passing null for one sex's pair
				/// yields that of the other sex alone.
				/// </summary>
				internal static void GetMiniMaxiWeight(int? cullSowWeightMin, int? cullSowWeightMax, int? cullBoarWeightMin, int? cullBoarWeightMax,
			out int cullAnimalWeightMin, out int cullAnimalWeightMax)
				{
						if (cullSowWeightMin.HasValue && cullBoarWeightMin.HasValue)
						{
								// The smaller minimum is kept so the combined range covers both
								// sexes. Example: sow min 80 and boar min 120 give 80.
								cullAnimalWeightMin = cullSowWeightMin.Value < cullBoarWeightMin.Value ? cullSowWeightMin.Value : cullBoarWeightMin.Value;
						}
						else if (cullSowWeightMin == null && cullBoarWeightMin == null)
						{
								// With no minimum configured on either side, the lower bound falls
								// back to 0, so any non-negative weight passes the lower check.
								cullAnimalWeightMin = 0;
						}
						else if (cullSowWeightMin.HasValue)
						{
								cullAnimalWeightMin = cullSowWeightMin.Value;
						}
						else
						{
								cullAnimalWeightMin = cullBoarWeightMin.Value;
						}

						if (cullSowWeightMax.HasValue && cullBoarWeightMax.HasValue)
						{
								// The larger maximum is kept so a weight valid for either sex
								// passes. Example: sow max 300 and boar max 400 give 400.
								cullAnimalWeightMax = cullSowWeightMax.Value > cullBoarWeightMax.Value ? cullSowWeightMax.Value : cullBoarWeightMax.Value;
						}
						else if (cullSowWeightMax == null && cullBoarWeightMax == null)
						{
								// With no maximum configured on either side, the upper bound falls
								// back to 999, so any weight up to 999 passes.
								cullAnimalWeightMax = 999;
						}
						else if (cullSowWeightMax.HasValue)
						{
								cullAnimalWeightMax = cullSowWeightMax.Value;
						}
						else
						{
								// Only the boar maximum is set here, so the wider range is the
								// boar range.
								cullAnimalWeightMax = cullBoarWeightMax.Value;
						}
				}
				#endregion

				public static SaleReason GetDefaultSaleReason(string country)
				{
						// Italy gets a negotiated sale by default. Every other country gets
						// Unknow.
						if (POCountryHelper.GetCountryCode(country) == Resources.CountryCode.Italy)
						{
								return SaleReason.Negotiated;
						}

						return SaleReason.Unknow;
				}

				public static int? GetNumberDead(int numberLiveborn, int numberAdopted, int numberRemoved, int numberWeaned)
				{
						// Dead is what is left of born alive plus adopted after removals and
						// weaning. Example: 12 + 1 - 2 - 9 gives 2. The result can be negative
						// when the counts are inconsistent.
						return (numberLiveborn + numberAdopted) - numberRemoved - numberWeaned;
				}

				public static int? GetNumberAdopted(int numberLiveborn, int numberWeaned, int numberRemoved, int numberDead)
				{
						// Adopted is the count beyond the born alive. Example: 2 + 1 + 11 - 12
						// gives 2.
						return (numberRemoved + numberDead + numberWeaned) - numberLiveborn;
				}

				public static PregnancyState? GetPregnancyState(BreedingEventKind? kind, BreedingEventNature? nature, Sex sex)
				{
						PregnancyState? pregnancyState = null;
						// A sow with no qualifying event is awaiting verification. A boar keeps
						// null unless an event below matches.
						if (sex == Sex.Female)
								pregnancyState = PregnancyState.AwaitingVerif;

						if (kind != null && nature != null)
						{
								// The last condition binds as (Pregnancy && Positive), because &&
								// takes precedence over ||. Sterility, farrowing and gestation
								// count as gestating whatever the nature, as long as a nature is
								// present.
								if (kind == BreedingEventKind.Sterility ||
								kind == BreedingEventKind.Farrowing ||
								kind == BreedingEventKind.Gestation ||
								kind == BreedingEventKind.Pregnancy && nature == BreedingEventNature.Positive)
										pregnancyState = PregnancyState.Gestating;
								else if (kind == BreedingEventKind.Pregnancy && nature == BreedingEventNature.Negative)
										pregnancyState = PregnancyState.Open;

						}

						return pregnancyState;
				}

				#region Check Boar State
				public static BusinessResult CheckBoarLastEvent(DateTime? outputDate, DateTime? lastNaturalInseminationDate, DateTime? lastOtherInseminationDate)
				{
						BusinessResult result = new BusinessResult();

						if (outputDate.HasValue)
						{
								// A natural insemination after the exit is an error. Another kind
								// of insemination after the exit only raises a warning, and it is
								// checked only when the natural one passes.
								if (lastNaturalInseminationDate.HasValue && DateHelper.IsLessThan(outputDate, lastNaturalInseminationDate, DateComparisonType.DateOnly))
								{
										result.AddError(BusinessErrorKindsCore.LastInseminationDateError,
												"Core.Breeding.Inputs.Outputs.Errors.NaturalInseminationAfterOutputDate", lastNaturalInseminationDate.Value);
								}
								else if (lastOtherInseminationDate.HasValue && DateHelper.IsLessThan(outputDate, lastOtherInseminationDate, DateComparisonType.DateOnly))
								{
										result.AddWarning(BusinessErrorKindsCore.LastInseminationDateWarning,
												"Core.Breeding.Inputs.Outputs.Errors.CoveringAfterOutputdate", lastOtherInseminationDate.Value);
								}
						}

						return result;
				}
				#endregion
		}
}

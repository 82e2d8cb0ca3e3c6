/*
 * Builds the list of planned health treatments for a farm group. It asks the health protocol
 * projection for every due treatment and groups the projected rows by scheduled date, veterinary
 * product, batch and protocol, with one detail row per breeder in each group. It then loads
 * breeder names for every breeder id it saw. The other two methods save and restore a user's last
 * filter flags as "1"/"0" preference strings, under separate key sets for breeders and piglets.
 * SaveLastFilter and LoadLastFilter read and write the same preference form, so their key names
 * must match.
 */
namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments
{
    using System;
    using System.Collections.Generic;
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Porc.Common.DefaultValues;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Health.Lists;
    using Lanlavik.Porc.Core.Health.Projections;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Stateless service: each call builds its own result object and shares nothing with other
    /// calls.
    /// </summary>
    public class ScheduledHealthTreatmentService : ServiceBase, IScheduledHealthTreatmentService
    {
        /// <summary>
        /// Returns every grouped treatment in a single result; the projection does the filtering,
        /// and this method only groups rows and attaches breeder names.
        /// </summary>
        public PaginatedBusinessResult<ScheduledHealthTreatmentKey?, ScheduledHealthTreatmentLoaded> LoadScheduledHealthTreatments(Guid farmGroupId, Guid productionUnitId, ScheduledHealthTreatmentParams filter, DateTime today, int nbMax, ScheduledHealthTreatmentKey? firstScheduledHealthTreatmentKey)
        {
            // Checked before any data access because CreateProjectionFilter reads the filter's
            // members without a null check.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            var businessResult = new PaginatedBusinessResult<ScheduledHealthTreatmentKey?, ScheduledHealthTreatmentLoaded>() { Value = new ScheduledHealthTreatmentLoaded() };
            HashSet<Guid> breederIds = new HashSet<Guid>();
            List<ProjectionHealthTreatment> projectionFamilyTreatments = new List<ProjectionHealthTreatment>();

            // If the projection fails, the list stays empty and the result is returned with its
            // empty treatment dictionary and the merged failure.
            var getProjectionResult = new HealthProtocolService().GetHealthProtocolProjection(farmGroupId, CreateProjectionFilter(filter), today);
            businessResult.Merge(getProjectionResult);
            if (businessResult.IsSuccess)
            {
                projectionFamilyTreatments = getProjectionResult.Value.Treatments;
            }

            // With no projected rows, grouping, the breeder-name query and the NextKey reset are
            // all skipped.
            if (businessResult.IsSuccess && projectionFamilyTreatments.IsNotNullOrEmpty())
            {
                foreach (var projectionHealthTreatment in projectionFamilyTreatments)
                {
                    // Rows whose four key values match fall into one group: two sows treated with
                    // the same product on the same date, in the same batch and protocol, give one
                    // ScheduledHealthTreatment with two details. A row without a protocol gets
                    // Guid.Empty, so all such rows group together. A null TreatmentDate or
                    // VeterinaryProductId throws here.
                    var key = new ScheduledHealthTreatmentKey
                                  {
                                      ScheduledDate = projectionHealthTreatment.TreatmentDate.Value,
                                      VeterinaryProductId = projectionHealthTreatment.VeterinaryProductId.Value,
                                      BatchId = projectionHealthTreatment.BatchId,
                                      ProtocolId = projectionHealthTreatment.HealthProtocolId.GetValueOrDefault()
                                  };
                    ScheduledHealthTreatment scheduledHealthTreatment;
                    // For an existing group only a breeder detail is added, so the group keeps the
                    // treatment fields (dose, route, withdrawal periods, comment) taken from the
                    // first row that created it.
                    if (businessResult.Value.ScheduledHealthTreatments.ContainsKey(key))
                    {
                        var prodBreeders = businessResult.Value.ScheduledHealthTreatments[key].Breeders;
                        // Parity is raised by one only when the breeder is pregnant and its last
                        // event is an ongoing pregnancy. Previous parity 3 gives 4 in that case
                        // and stays 3 otherwise. This expression repeats in the new-group branch
                        // below and the two must stay in step.
                        var detailForOneBreeder = new ScheduledHealthTreatmentDetail()
                        {
                            BreederId = projectionHealthTreatment.BreederId.Value,
                            Parity = (projectionHealthTreatment.Pregnant && projectionHealthTreatment.PreviousEventKind == BreedingEventKind.OnGoingPregnancy) ? projectionHealthTreatment.PreviousEventParity + 1 : projectionHealthTreatment.PreviousEventParity,
                            BatchId = projectionHealthTreatment.BatchId,
                            LocalizationId = projectionHealthTreatment.LocalizationId,
                            LastEventKind = projectionHealthTreatment.PreviousEventKind,
                            LastEventNature = projectionHealthTreatment.PreviousEventNature,
                            LastEventDate = projectionHealthTreatment.PreviousEventDate,
                            PigletsNumber = projectionHealthTreatment.MaxPigletsNumber,
                            IsSelect = true, // default value
                            IsGilt = projectionHealthTreatment.GiltStatus
                        };

                        prodBreeders.Add(detailForOneBreeder);
                    }
                    else
                    {
                        // The first row seen for a key supplies every treatment-level field of the
                        // group.
                        scheduledHealthTreatment = new ScheduledHealthTreatment()
                        {
                            Key = key,
                            IsBreeder = projectionHealthTreatment.IsBreeder,
                            ScheduledDate = projectionHealthTreatment.TreatmentDate.Value,
                            BatchId = projectionHealthTreatment.BatchId,
                            ProtocolId = projectionHealthTreatment.HealthProtocolId.GetValueOrDefault(),
                            HealthReasonId = projectionHealthTreatment.HealthReasonId,
                            Kind = projectionHealthTreatment.Kind,
                            VeterinaryProductId = projectionHealthTreatment.VeterinaryProductId.Value,
                            DoseLevel = projectionHealthTreatment.DoseLevel,
                            HealthUnitId = projectionHealthTreatment.HealthUnitId,
                            UnitFactorId = projectionHealthTreatment.UnitFactorId,
                            Duration = projectionHealthTreatment.Duration,
                            MedicationInterval = projectionHealthTreatment.MedicationInterval,
                            AdministrationRouteId = projectionHealthTreatment.AdministrationRouteId,
                            WithdrawalPeriod = projectionHealthTreatment.WithdrawalPeriod,
                            ChineWithdrawalPeriod = projectionHealthTreatment.ChineWithdrawalPeriod,
                            OperatorThirdId = projectionHealthTreatment.OperatorThirdId,
                            PrescriberThirdId = projectionHealthTreatment.PrescriberThirdId,
                            PrescriptionNo = projectionHealthTreatment.PrescriptionNo,
                            Comment = projectionHealthTreatment.Comment
                        };

                        // The first breeder detail goes in before the group is stored, so no group
                        // in the dictionary is ever empty.
                        var breeders = scheduledHealthTreatment.Breeders;

                        var detailForOneBreeder = new ScheduledHealthTreatmentDetail()
                        {
                            BreederId = projectionHealthTreatment.BreederId.Value,
                            Parity = (projectionHealthTreatment.Pregnant && projectionHealthTreatment.PreviousEventKind == BreedingEventKind.OnGoingPregnancy) ? projectionHealthTreatment.PreviousEventParity + 1 : projectionHealthTreatment.PreviousEventParity,
                            BatchId = projectionHealthTreatment.BatchId,
                            LocalizationId = projectionHealthTreatment.LocalizationId,
                            LastEventKind = projectionHealthTreatment.PreviousEventKind,
                            LastEventNature = projectionHealthTreatment.PreviousEventNature,
                            LastEventDate = projectionHealthTreatment.PreviousEventDate,
                            PigletsNumber = projectionHealthTreatment.MaxPigletsNumber,
                            IsSelect = true, // default value
                            IsGilt = projectionHealthTreatment.GiltStatus
                        };
                        breeders.Add(detailForOneBreeder);

                        // Safe to Add because the ContainsKey check above has ruled out this key.
                        businessResult.Value.ScheduledHealthTreatments.Add(scheduledHealthTreatment.Key, scheduledHealthTreatment);
                    }

                    // The set removes duplicates, so a breeder listed in several groups is queried
                    // only once for its name.
                    breederIds.Add(projectionHealthTreatment.BreederId.Value);
                }

                // recuperer les noms des animaux
                BusinessResult<Dictionary<Guid, HealthTreatmentBreeder>> getBreedersResult = ScheduledHealthTreatmentDal.LoadHealthTreatmentBreeders(ServiceContext.Current.DomainId, productionUnitId, breederIds, today);
                // The outcome is merged into the returned result, but the treatments already
                // grouped into Value stay there whether the name query succeeds or not.
                businessResult.Merge(getBreedersResult);
                // Names replace the loaded dictionary only when the query succeeded and found at
                // least one breeder. Otherwise HealthTreatmentBreeders keeps the value it started
                // with.
                if (getBreedersResult.IsSuccess && getBreedersResult.Value.IsNotNullOrEmpty())
                {
                    businessResult.Value.HealthTreatmentBreeders = getBreedersResult.Value;
                }

                // No continuation key is given back, so the caller treats this as the last page.
                businessResult.NextKey = null;
            }

            return businessResult;
        }

        /// <summary>
        /// Maps the screen filter onto the projection filter; the caller must pass a non-null
        /// filter.
        /// </summary>
        private static HealthProjectionFilter CreateProjectionFilter(ScheduledHealthTreatmentParams filter)
        {
            HealthProjectionFilter projectionFilter = new HealthProjectionFilter();
            projectionFilter.BreederLocalizationIds = null;
            // A missing entry date becomes an open bound. For example, no start date with an end
            // date of 31 March gives every entry from DateTime.MinValue up to that date.
            projectionFilter.EntryDateFrom = filter.EntryStartDate.GetValueOrDefault(DateTime.MinValue);
            projectionFilter.EntryDateTo = filter.EntryEndDate.GetValueOrDefault(DateTime.MaxValue);
            projectionFilter.IsExcludedToCull = filter.ExcludeToCull;
            // Treatments already recorded are always left out, whatever the caller's filter says.
            projectionFilter.IsExcludedTreated = true;
            // The "treatment" flag means non-vaccine products, so the vaccine and treatment flags
            // together pick one or both kinds.
            projectionFilter.IsNotVaccine = filter.IsTreatment;
            projectionFilter.IsVaccine = filter.IsVaccine;

            // Piglet screens always ask for the Piglet population only, and any Populations in the
            // filter are ignored.
            if (!filter.IsBreeder)
            {
                projectionFilter.Populations.Add(HealthProtocolPopulation.Piglet);
            }
            else
            {
                // A breeder screen with no chosen population asks for breeders, gilts and breeding
                // males together. A non-empty choice is used as given, replacing the default list
                // by reference.
                if (filter.Populations.IsNullOrEmpty())
                {
                    projectionFilter.Populations.Add(HealthProtocolPopulation.Breeder);
                    projectionFilter.Populations.Add(HealthProtocolPopulation.Gilt);
                    projectionFilter.Populations.Add(HealthProtocolPopulation.BreedingMale);
                }
                else
                {
                    projectionFilter.Populations = filter.Populations;
                }
            }

            projectionFilter.ProductionUnitId = filter.ProductionUnitId;
            projectionFilter.ProtocolIds = filter.ProtocolIds;
            projectionFilter.SowsGroupOperator = filter.OperatorGroup;
            projectionFilter.SowsGroupIds = filter.SowsGroupIds;

            // A fresh list is created each time. It holds the filter's batch id only when that id
            // passes the IsNullOrEmpty check, and stays empty otherwise.
            projectionFilter.TreatmentBatchIds = new List<Guid>();
            if (!filter.BatchId.IsNullOrEmpty())
            {
                projectionFilter.TreatmentBatchIds.Add(filter.BatchId.Value);
            }

            // Unlike entry dates, treatment dates pass through unchanged, null included.
            projectionFilter.TreatmentDateFrom = filter.TreatmentStartDate;
            projectionFilter.TreatmentDateTo = filter.TreatmentEndDate;
            projectionFilter.TreatmentLocalizationIds = filter.LocalizationIds;
            projectionFilter.VeterinaryProductIds = filter.VeterinaryProductIds;

            return projectionFilter;
        }

        /// <summary>
        /// Loads the user's whole preference dictionary for the health-treatments form, updates
        /// only the flags for the current screen, and writes the dictionary back, so keys saved by
        /// other screens survive.
        /// </summary>
        public BusinessResult SaveLastFilter(Guid userId, ScheduledHealthTreatmentParams filter)
        {
            BusinessResult businessResult = new BusinessResult();

            // This check comes after the result is created, but still before any preference is
            // read.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            var prefKeys = DefaultValueDal.Load(ServiceContext.Current.DomainId, userId, null, null, null, DefaultValueConceptKind.Preference, EnumHelper.GetDataValue<Lanlavik.Porc.Common.DefaultValues.DefaultValueForm>(Lanlavik.Porc.Common.DefaultValues.DefaultValueForm.HealthTreatments));
            businessResult.Merge(prefKeys);
            // Nothing is saved if the load fails, which avoids overwriting stored preferences with
            // a partial dictionary.
            if (businessResult.IsSuccess)
            {
                // Breeder screens store three flags and piglet screens two. Piglet screens never
                // store an exclude-to-cull flag.
                if (filter.IsBreeder)
                {
                    // Each flag is stored as "1" or "0", overwriting the existing key or adding it
                    // when absent. LoadLastFilter reads these exact key names.
                    if (prefKeys.Value.ContainsKey("BreederIsVaccine"))
                    {
                        prefKeys.Value["BreederIsVaccine"] = filter.IsVaccine ? "1" : "0";
                    }
                    else
                    {
                        prefKeys.Value.Add("BreederIsVaccine", filter.IsVaccine ? "1" : "0");
                    }

                    if (prefKeys.Value.ContainsKey("BreederIsTreatment"))
                    {
                        prefKeys.Value["BreederIsTreatment"] = filter.IsTreatment ? "1" : "0";
                    }
                    else
                    {
                        prefKeys.Value.Add("BreederIsTreatment", filter.IsTreatment ? "1" : "0");
                    }

                    if (prefKeys.Value.ContainsKey("BreederExcludeToCull"))
                    {
                        prefKeys.Value["BreederExcludeToCull"] = filter.ExcludeToCull ? "1" : "0";
                    }
                    else
                    {
                        prefKeys.Value.Add("BreederExcludeToCull", filter.ExcludeToCull ? "1" : "0");
                    }
                }
                else
                {
                    if (prefKeys.Value.ContainsKey("PigletIsVaccine"))
                    {
                        prefKeys.Value["PigletIsVaccine"] = filter.IsVaccine ? "1" : "0";
                    }
                    else
                    {
                        prefKeys.Value.Add("PigletIsVaccine", filter.IsVaccine ? "1" : "0");
                    }

                    if (prefKeys.Value.ContainsKey("PigletIsTreatment"))
                    {
                        prefKeys.Value["PigletIsTreatment"] = filter.IsTreatment ? "1" : "0";
                    }
                    else
                    {
                        prefKeys.Value.Add("PigletIsTreatment", filter.IsTreatment ? "1" : "0");
                    }
                }

                // The same domain, user and form identifiers as the load are used, so the updated
                // dictionary replaces the one just read.
                businessResult.Merge(DefaultValueDal.Save(ServiceContext.Current.DomainId, userId, null, null, null, DefaultValueConceptKind.Preference, EnumHelper.GetDataValue<Lanlavik.Porc.Common.DefaultValues.DefaultValueForm>(Lanlavik.Porc.Common.DefaultValues.DefaultValueForm.HealthTreatments), prefKeys.Value));
            }

            return businessResult;
        }

        /// <summary>
        /// Load default filter
        /// </summary>
        /// <param name="userId">userId connected</param>
        /// <param name="isBreeder">isBreeder or not</param>
        /// <returns>Default filter</returns>
        public BusinessResult<ScheduledHealthTreatmentParams> LoadLastFilter(Guid userId, bool isBreeder)
        {
            // Value starts as a new parameter object, so the caller gets a usable filter even when
            // the preference load fails.
            BusinessResult<ScheduledHealthTreatmentParams> businessResult = new BusinessResult<ScheduledHealthTreatmentParams>() { Value = new ScheduledHealthTreatmentParams() };

            var prefKeys = DefaultValueDal.Load(ServiceContext.Current.DomainId, userId, null, null, null, DefaultValueConceptKind.Preference, EnumHelper.GetDataValue<Lanlavik.Porc.Common.DefaultValues.DefaultValueForm>(Lanlavik.Porc.Common.DefaultValues.DefaultValueForm.HealthTreatments));
            businessResult.Merge(prefKeys);
            // On a load failure no flag is applied and the merged failure is returned with the
            // fresh parameters.
            if (businessResult.IsSuccess)
            {
                // isBreeder only chooses which key set is read; it is not copied into the returned
                // filter.
                if (isBreeder)
                {
                    if (prefKeys.Value.ContainsKey("BreederIsVaccine"))
                    {
                        // A stored value counts as true only if it equals "1" (case-insensitive
                        // comparison), so any other text reads as false.
                        businessResult.Value.IsVaccine = prefKeys.Value["BreederIsVaccine"].Equals("1", StringComparison.InvariantCultureIgnoreCase);
                    }
                    else
                    {
                        // With no stored preference, vaccines and treatments both default to
                        // shown.
                        businessResult.Value.IsVaccine = true;
                    }

                    if (prefKeys.Value.ContainsKey("BreederIsTreatment"))
                    {
                        businessResult.Value.IsTreatment = prefKeys.Value["BreederIsTreatment"].Equals("1", StringComparison.InvariantCultureIgnoreCase);
                    }
                    else
                    {
                        businessResult.Value.IsTreatment = true;
                    }

                    if (prefKeys.Value.ContainsKey("BreederExcludeToCull"))
                    {
                        businessResult.Value.ExcludeToCull = prefKeys.Value["BreederExcludeToCull"].Equals("1", StringComparison.InvariantCultureIgnoreCase);
                    }
                    else
                    {
                        // Breeders marked for culling are included by default until the user saves
                        // otherwise.
                        businessResult.Value.ExcludeToCull = false;
                    }
                }
                else
                {
                    // Piglet screens read only two flags; ExcludeToCull keeps the default of a new
                    // ScheduledHealthTreatmentParams.
                    if (prefKeys.Value.ContainsKey("PigletIsVaccine"))
                    {
                        businessResult.Value.IsVaccine = prefKeys.Value["PigletIsVaccine"].Equals("1", StringComparison.InvariantCultureIgnoreCase);
                    }
                    else
                    {
                        businessResult.Value.IsVaccine = true;
                    }

                    if (prefKeys.Value.ContainsKey("PigletIsTreatment"))
                    {
                        businessResult.Value.IsTreatment = prefKeys.Value["PigletIsTreatment"].Equals("1", StringComparison.InvariantCultureIgnoreCase);
                    }
                    else
                    {
                        businessResult.Value.IsTreatment = true;
                    }
                }
            }

            return businessResult;
        }
    }
}

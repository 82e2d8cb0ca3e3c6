/*
 * Reads and prepares the data for the sow breeding-results screens: sow input delays, the stored
 * default delay values for a production unit, and the list of the latest breeding, tattoo and
 * health events. Each public method chains data-layer and preference loads in a set order, merging
 * every partial result into one BusinessResult and running later steps only while it is still
 * successful. The delay defaults are stored as a string dictionary under one form key, written by
 * SaveSowInputDelayDefaultValue and read back by the private LoadSowInputDelaysDefaultValues
 * overload. When nothing is stored yet, that overload builds the defaults from the preference
 * averages and saves them. The last-information list is put together in a fixed display order,
 * with a placeholder entry for each event kind that has no record.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Progiciel.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Results.BreedingResults
{
    /// <summary>
    /// Service de gestion des résultats d'élevage
    /// </summary>
    public class BreedingResultService : Lanlavik.ServiceModel.ServiceBase, IBreedingResultService
    {
        /// <summary>
        /// Charge les répétitions
        /// </summary>
        /// <param name="specificationId">Cahier</param>
        /// <param name="filterSowInputDelay">Filtre</param>
        /// <returns>Liste des répétitions correspondant aux critères.</returns>
        /// <exception cref="ArgumentNullException">L'argument 'filterSowInputDelay' ne peut pas avoir la valeur Null.</exception>
        public BusinessResult<List<SowInputDelay>> LoadSowInputDelays(int specificationId, FilterSowInputDelay filterSowInputDelay)
        {
            // The null check comes before any loading because the filter's ProductionUnitId, Kind
            // and Today are read all through the method.
            if (filterSowInputDelay == null)
            {
                throw new ArgumentNullException("filterSowInputDelay");
            }

            // Fallback values for when the preferences are not loaded. The flag stays true only
            // when the preference load does not succeed, and the averages stay null so the
            // default-value step falls back to 0.
            bool coveringWithWean1 = true;
            decimal? weaning1stCoveringIntervalAverageValue = null;
            int? entryCoveringIntervalAverageValue = null;
            int? coveringFarrowingAverageValue = null;
            int? averageAgeInTheWeaning = null;

            // The two preference results start as empty BusinessResult objects so their Value can
            // still be passed to the rule at the end even when a branch that fills them is
            // skipped.
            BusinessResult<List<SowInputDelay>> businessResult = new BusinessResult<List<SowInputDelay>>();
            BusinessResult<PreferenceAverageValue> preferenceAverageValueSowInputDelaysResult = new BusinessResult<PreferenceAverageValue>();
            BusinessResult<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceLimit> preferenceLimitResult = new BusinessResult<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceLimit>();

            // The raw delays are loaded by domain and production unit only; specificationId is
            // used just for the preference reads that follow. The dictionary keyed by Guid is
            // passed unchanged to BreedingResultRule.GetSowInputDelays.
            BusinessResult<Dictionary<Guid, List<SowInputDelay>>> loadSowInputDelaysResult =
                BreedingResultDal.LoadSowInputDelays(ServiceContext.Current.DomainId, filterSowInputDelay.ProductionUnitId);
            businessResult.Merge(loadSowInputDelaysResult);

            BusinessResult<DefaultValueSowInputDelay> defaultValuesResult = new BusinessResult<DefaultValueSowInputDelay>();
            // Preferences and default values are loaded only when the delay data loaded without
            // error, so a failed data-layer call leaves defaultValuesResult as the empty result
            // created just above.
            if (businessResult.IsSuccess)
            {
                Lanlavik.Porc.Core.Common.Preferences.PreferenceService preferenceService = new Lanlavik.Porc.Core.Common.Preferences.PreferenceService();

                preferenceLimitResult = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                businessResult.Merge(preferenceLimitResult);

                // Reads the same PreferenceEventDateCalculation preference that
                // LoadBreedingLastInformation reads as useGestationPeriod, here at production-unit
                // level for the filtered building.
                BusinessResult<bool?> preferenceCoveringWtih1stWeanResult = Lanlavik.Porc.Core.Common.Preferences.PreferenceDal.LoadPreferenceValue<bool>(specificationId,
                        ServiceContext.Current.DomainId, Lanlavik.Porc.Core.Common.Preference.PreferenceEventDateCalculation
                        , null, SaveLevel.ProductionUnit, filterSowInputDelay.ProductionUnitId);
                businessResult.Merge(preferenceCoveringWtih1stWeanResult);

                if (preferenceCoveringWtih1stWeanResult.IsSuccess)
                {
                    // A successful load with no stored value gives false, so the true fallback
                    // above is kept only when the load fails.
                    coveringWithWean1 = preferenceCoveringWtih1stWeanResult.Value.GetValueOrDefault(false);
                }

                // The average values are loaded only when both the limit load and the event-date
                // preference load merged without error.
                if (businessResult.IsSuccess)
                {
                    preferenceAverageValueSowInputDelaysResult = preferenceService.LoadPreferenceAverageValue(specificationId, filterSowInputDelay.ProductionUnitId);
                    businessResult.Merge(preferenceAverageValueSowInputDelaysResult);

                    if (preferenceAverageValueSowInputDelaysResult.IsSuccess)
                    {
                        // These four averages are the fallbacks the private overload uses when the
                        // building has no stored default values yet.
                        entryCoveringIntervalAverageValue = preferenceAverageValueSowInputDelaysResult.Value.EntryCoveringIntervalAverageValue;
                        weaning1stCoveringIntervalAverageValue = preferenceAverageValueSowInputDelaysResult.Value.Weaning1stCoveringIntervalAverageValue;
                        coveringFarrowingAverageValue = preferenceAverageValueSowInputDelaysResult.Value.CoveringFarrowingAverageValue;
                        averageAgeInTheWeaning = preferenceAverageValueSowInputDelaysResult.Value.AverageAgeInTheWeaning;
                    }
                }

                // Chargement des valeurs par défaut
                if (businessResult.IsSuccess)
                {
                    // This call may save a set of defaults built from the averages when the
                    // building has none yet, so loading delays can write to the default-value
                    // store as a side effect.
                    defaultValuesResult = LoadSowInputDelaysDefaultValues(filterSowInputDelay.ProductionUnitId, weaning1stCoveringIntervalAverageValue, entryCoveringIntervalAverageValue, coveringFarrowingAverageValue, averageAgeInTheWeaning);
                    businessResult.Merge(defaultValuesResult);
                }
            }

            if (businessResult.IsSuccess)
            {
                // All inputs are passed to the rule together, so every one of them must be loaded
                // first; the final IsSuccess check means the rule is not called on a partly failed
                // load.
                businessResult.Value = BreedingResultRule.GetSowInputDelays(loadSowInputDelaysResult.Value,
                              filterSowInputDelay.Kind, defaultValuesResult.Value, coveringWithWean1, preferenceLimitResult.Value, preferenceAverageValueSowInputDelaysResult.Value, filterSowInputDelay.Today);
            }

            return businessResult;
        }

        /// <summary>
        /// Enregistre des valeurs par défaut pour les répétitions.
        /// </summary>
        /// <param name="productionUnitId">Bâtiment.</param>
        /// <param name="defaultValue">Valeurs à enregistrer.</param>
        /// <returns>Résultat de l'enregistrement.</returns>
        public BusinessResult SaveSowInputDelayDefaultValue(Guid productionUnitId, DefaultValueSowInputDelay defaultValue)
        {
            // Thrown before anything is written, so a null argument never leads to a partial save.
            if (defaultValue == null)
            {
                throw new ArgumentNullException("defaultValue");
            }

            // Keys and values are written with the invariant culture so the private load overload
            // can read them back with int.Parse and the same key names. A key renamed here and not
            // there would be ignored on load.
            Dictionary<string, string> dicValues = new Dictionary<string, string>();
            dicValues.Add("EntryWithoutCovering", defaultValue.EntryWithoutCovering.ToString(System.Globalization.CultureInfo.InvariantCulture));
            dicValues.Add("OutputFarrowingWithoutCovering", defaultValue.OutputFarrowingWithoutCovering.ToString(System.Globalization.CultureInfo.InvariantCulture));
            dicValues.Add("WeaningWithoutCovering", defaultValue.WeaningWithoutCovering.ToString(System.Globalization.CultureInfo.InvariantCulture));
            dicValues.Add("CoveringWithoutFarrowing", defaultValue.CoveringWithoutFarrowing.ToString(System.Globalization.CultureInfo.InvariantCulture));
            dicValues.Add("FarrowingWithoutWeaning", defaultValue.FarrowingWithoutWeaning.ToString(System.Globalization.CultureInfo.InvariantCulture));

            // Uses the same argument set as the load in the private overload: null animal,
            // specification definition and packaging, DefaultValueConceptKind.None and the
            // SowInputDelayDefaultValue form. The stored values are found again only when all of
            // these match.
            return DefaultValueDal.Save(
                ServiceContext.Current.DomainId,
                null,
                null, // specificationDefinitionId
                null, // packagingId
                productionUnitId,
                Lanlavik.Porc.Common.DefaultValues.DefaultValueConceptKind.None,
                DefaultValueForm.SowInputDelayDefaultValue.GetDataValue(),
                dicValues);
        }

        /// <summary>
        /// Charge les valeurs par défaut des répétitions.
        /// </summary>
        /// <param name="specificationId">Cahier</param>
        /// <param name="productionUnitId">Bâtiment.</param>
        /// <returns>Valeurs des répétitions pour le bâtiment spécifié.</returns>
        public BusinessResult<DefaultValueSowInputDelay> LoadSowInputDelaysDefaultValues(int specificationId, Guid productionUnitId)
        {
            // Value starts as an empty DefaultValueSowInputDelay, so a caller gets an object and
            // not null when the average-value load fails.
            BusinessResult<DefaultValueSowInputDelay> businessResult = new BusinessResult<DefaultValueSowInputDelay>();
            businessResult.Value = new DefaultValueSowInputDelay();

            decimal? weaning1stCoveringIntervalAverageValue = null;
            int? entryCoveringIntervalAverageValue = null;
            int? coveringFarrowingAverageValue = null, averageAgeInTheWeaning = null;

            BusinessResult<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue> preferenceAverageValueSowInputDelaysResult = new BusinessResult<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue>();
            Lanlavik.Porc.Core.Common.Preferences.PreferenceService preferenceService = new Lanlavik.Porc.Core.Common.Preferences.PreferenceService();
            // The averages are loaded here only to serve as fallbacks when the building has no
            // stored defaults.
            preferenceAverageValueSowInputDelaysResult = preferenceService.LoadPreferenceAverageValue(specificationId, productionUnitId);
            businessResult.Merge(preferenceAverageValueSowInputDelaysResult);

            if (businessResult.IsSuccess)
            {
                entryCoveringIntervalAverageValue = preferenceAverageValueSowInputDelaysResult.Value.EntryCoveringIntervalAverageValue;
                weaning1stCoveringIntervalAverageValue = preferenceAverageValueSowInputDelaysResult.Value.Weaning1stCoveringIntervalAverageValue;
                coveringFarrowingAverageValue = preferenceAverageValueSowInputDelaysResult.Value.CoveringFarrowingAverageValue;
                averageAgeInTheWeaning = preferenceAverageValueSowInputDelaysResult.Value.AverageAgeInTheWeaning;
            }
            if (businessResult.IsSuccess)
            {
                // Replaces the whole result with the overload's result. This runs only after
                // success, so no merged error is lost.
                businessResult = LoadSowInputDelaysDefaultValues(productionUnitId, weaning1stCoveringIntervalAverageValue, entryCoveringIntervalAverageValue, coveringFarrowingAverageValue, averageAgeInTheWeaning);
            }
            return businessResult;
        }

        /// <summary>
        /// Charge les valeurs par défaut des répétitions.
        /// </summary>
        /// <param name="productionUnitId">Bâtiment.</param>
        /// <param name="weaning1stCoveringIntervalAverageValue">Intervalle sevrage saillie 1 conseillé (jour)</param>
        /// <param name="entryCoveringIntervalAverageValue">Intervalle entrée saillie conseillé (jour)</param>
        /// <param name="coveringFarrowingAverageValue">Intervalle saillie mise bas conseillé (nb truies mises)</param>
        /// <returns>Valeurs des répétitions pour le bâtiment spécifié.</returns>
        private BusinessResult<DefaultValueSowInputDelay> LoadSowInputDelaysDefaultValues(Guid productionUnitId, decimal? weaning1stCoveringIntervalAverageValue, int? entryCoveringIntervalAverageValue, int? coveringFarrowingAverageValue, int? averageAgeInTheWeaning)
        {
            // Value is set before loading so that, when the store holds only some keys, the
            // missing properties keep the values of a new DefaultValueSowInputDelay.
            var businessResult = new BusinessResult<DefaultValueSowInputDelay>();
            businessResult.Value = new DefaultValueSowInputDelay();

            // Looks up the defaults under the same key set that SaveSowInputDelayDefaultValue
            // writes to; the dictionary maps property names to invariant-culture integer text.
            BusinessResult<Dictionary<string, string>> defaultValuesResult = DefaultValueDal.Load(
                ServiceContext.Current.DomainId,
                null, // animalId
                null, // specificationDefinitionId
                null, // packagingId,
                productionUnitId,
                Lanlavik.Porc.Common.DefaultValues.DefaultValueConceptKind.None,
                DefaultValueForm.SowInputDelayDefaultValue.GetDataValue());
            businessResult.Merge(defaultValuesResult);

            if (businessResult.IsSuccess)
            {
                // Any stored key means the building already has defaults, and only the stored
                // values are used; the averages are ignored even for keys that are missing.
                if (defaultValuesResult.Value.Keys.Any())
                {
                    if (defaultValuesResult.Value.ContainsKey("EntryWithoutCovering"))
                    {
                        // Parsed with the invariant culture to match how the save writes it.
                        // Stored text that is not an integer makes int.Parse throw a
                        // FormatException rather than return a failed result.
                        businessResult.Value.EntryWithoutCovering = int.Parse(defaultValuesResult.Value["EntryWithoutCovering"], System.Globalization.CultureInfo.InvariantCulture);
                    }

                    if (defaultValuesResult.Value.ContainsKey("OutputFarrowingWithoutCovering"))
                    {
                        businessResult.Value.OutputFarrowingWithoutCovering = int.Parse(defaultValuesResult.Value["OutputFarrowingWithoutCovering"], System.Globalization.CultureInfo.InvariantCulture);
                    }

                    if (defaultValuesResult.Value.ContainsKey("WeaningWithoutCovering"))
                    {
                        businessResult.Value.WeaningWithoutCovering = int.Parse(defaultValuesResult.Value["WeaningWithoutCovering"], System.Globalization.CultureInfo.InvariantCulture);
                    }

                    if (defaultValuesResult.Value.ContainsKey("CoveringWithoutFarrowing"))
                    {
                        businessResult.Value.CoveringWithoutFarrowing = int.Parse(defaultValuesResult.Value["CoveringWithoutFarrowing"], System.Globalization.CultureInfo.InvariantCulture);
                    }

                    if (defaultValuesResult.Value.ContainsKey("FarrowingWithoutWeaning"))
                    {
                        businessResult.Value.FarrowingWithoutWeaning = int.Parse(defaultValuesResult.Value["FarrowingWithoutWeaning"], System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    // A null average gives 0. A decimal average is cut toward zero by the cast,
                    // for example 5.7 days becomes 5.
                    businessResult.Value.EntryWithoutCovering = entryCoveringIntervalAverageValue.GetValueOrDefault();
                    businessResult.Value.OutputFarrowingWithoutCovering = (int)weaning1stCoveringIntervalAverageValue.GetValueOrDefault();
                    businessResult.Value.WeaningWithoutCovering = (int)weaning1stCoveringIntervalAverageValue.GetValueOrDefault();
                    businessResult.Value.CoveringWithoutFarrowing = coveringFarrowingAverageValue.GetValueOrDefault();
                    businessResult.Value.FarrowingWithoutWeaning = averageAgeInTheWeaning.GetValueOrDefault();
                    // Saving the computed values means the next load finds keys and takes the
                    // branch above, so later changes to the averages no longer affect this
                    // building's defaults.
                    SaveSowInputDelayDefaultValue(productionUnitId, businessResult.Value);
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Charge les dernieres informations de performance d'un bâtiment
        /// </summary>
        /// <param name="specificationId">Identifiant du cahier</param>
        /// <param name="productionUnitId">Bâtiment.</param>
        /// <returns>Résultats d'élevage.</returns>
        public BusinessResult<List<BreedingLastInformation>> LoadBreedingLastInformation(int specificationId, Guid productionUnitId)
        {
            // Each sub-result starts empty, so the assembly step can read
            // loadArtificalWeaningLastInformationResult.Value even when that load was skipped, and
            // gets null.
            BusinessResult<List<BreedingLastInformation>> businessResult = new BusinessResult<List<BreedingLastInformation>>();
            BusinessResult<List<BreedingLastInformation>> loadLastInformationResult = new BusinessResult<List<BreedingLastInformation>>();
            BusinessResult<BreedingLastInformation> loadArtificalWeaningLastInformationResult = new BusinessResult<BreedingLastInformation>();
            BusinessResult<BreedingLastInformation> loadTattooingLastInformationResult = new BusinessResult<BreedingLastInformation>();

            // Chargement de la préférence "Calcul des dates depuis les valeurs saisies"
            bool useGestationPeriod = true;
            // The event-date calculation preference decides whether the weaning-to-first-covering
            // interval and covering-without-farrowing entries are added; a missing stored value
            // counts as false.
            BusinessResult<bool?> preferenceUseGestationPeriodResult = Lanlavik.Porc.Core.Common.Preferences.PreferenceDal.LoadPreferenceValue<bool>(specificationId,
                ServiceContext.Current.DomainId, Lanlavik.Porc.Core.Common.Preference.PreferenceEventDateCalculation, null, SaveLevel.ProductionUnit, productionUnitId);
            businessResult.Merge(preferenceUseGestationPeriodResult);
            if (preferenceUseGestationPeriodResult.IsSuccess)
            {
                useGestationPeriod = preferenceUseGestationPeriodResult.Value.GetValueOrDefault();
            }

            // Load preference "Les périodes de lactation et de gestation intersèvrages ne sont pas cumulées"
            bool showOnlyFirstSemenDuringLastWeaningPeriod = true;
            // The second preference is read only when the first merged without error; it decides
            // whether the weaning-without-covering entry is shown and is also passed to the data
            // layer.
            if (businessResult.IsSuccess)
            {
                BusinessResult<bool?> preferenceShowOnlyFirstSemenResult = Lanlavik.Porc.Core.Common.Preferences.PreferenceDal.LoadPreferenceValue<bool>(specificationId,
                    ServiceContext.Current.DomainId, Lanlavik.Porc.Core.Common.Preference.PreferenceShowOnlyTheFirstSowInputBetweenTwoWeaningsInSowBreedingResultsScreen, null, SaveLevel.ProductionUnit, productionUnitId);
                businessResult.Merge(preferenceShowOnlyFirstSemenResult);
                if (preferenceShowOnlyFirstSemenResult.IsSuccess)
                {
                    // A successful load with no stored value gives false; the true fallback above
                    // stays only when the load does not succeed.
                    showOnlyFirstSemenDuringLastWeaningPeriod = preferenceShowOnlyFirstSemenResult.Value.GetValueOrDefault(false);
                }

                businessResult.Merge(preferenceShowOnlyFirstSemenResult);
            }

            // Both preference flags go to the data layer, so they can change which records come
            // back as well as which entries are listed.
            if (businessResult.IsSuccess)
            {
                // Chargement des informations des performances d'élevage(performances techniques)
                loadLastInformationResult = BreedingResultDal.LoadBreedingLastInformation(ServiceContext.Current.DomainId, productionUnitId, useGestationPeriod, showOnlyFirstSemenDuringLastWeaningPeriod);
                businessResult.Merge(loadLastInformationResult);
            }

            // Artificial weaning comes from a separate query and is returned as one item, or null
            // when there is none.
            if (businessResult.IsSuccess)
            {
                // Chargement des informations des performances d'élevage(sevrage artificiel)
                loadArtificalWeaningLastInformationResult = BreedingResultDal.LoadArtificalWeaningLastInformation(ServiceContext.Current.DomainId, productionUnitId);
                businessResult.Merge(loadArtificalWeaningLastInformationResult);
            }

            if (businessResult.IsSuccess)
            {
                // Entries are added in display order, one per event kind, and each one is either
                // the matching record or a placeholder from GetBreedingLastInformation. For
                // example, with both preferences false, no Genetic licence and no artificial
                // weaning, the list holds Covering, Farrowing, Weaned, Weaning and
                // AdjustedTurnover, in that order.
                businessResult.Value = new List<BreedingLastInformation>();

                // Saillie
                businessResult.Value.Add(GetBreedingLastInformation(loadLastInformationResult.Value, BreedingEventKind.Covering));
                // Inter-sevrage sans sillie
                if (showOnlyFirstSemenDuringLastWeaningPeriod)
                {
                    // Added only when the show-only-first-input preference is on.
                    businessResult.Value.Add(GetBreedingLastInformation(loadLastInformationResult.Value, BreedingEventKind.WeaningWithoutCovering));
                }
                // Intervalle sevrage-saillie
                if (useGestationPeriod)
                {
                    // These two entries go together: both appear only when the event-date
                    // calculation preference is on.
                    businessResult.Value.Add(GetBreedingLastInformation(loadLastInformationResult.Value, BreedingEventKind.WeaningFirstCoveringInterval));
                    businessResult.Value.Add(GetBreedingLastInformation(loadLastInformationResult.Value, BreedingEventKind.CoveringWithoutFarrowing));
                }
                // Mise bas
                businessResult.Value.Add(GetBreedingLastInformation(loadLastInformationResult.Value, BreedingEventKind.Farrowing));
                // Sevrage 
                businessResult.Value.Add(GetBreedingLastInformation(loadLastInformationResult.Value, BreedingEventKind.Weaned));

                // Tatouage
                if (businessResult.IsSuccess && Lanlavik.Porc.Core.Administration.LicenseHelper.HasLicenseModule(ServiceContext.Current.InstalledLicence, Lanlavik.Porc.Common.Administration.LicenseModule.Genetic))
                {
                    // The tattoo entry is loaded and added only when the installed licence
                    // includes the Genetic module.
                    loadTattooingLastInformationResult = BreedingResultDal.LoadTattooingLastInformation(ServiceContext.Current.DomainId, productionUnitId);
                    businessResult.Merge(loadTattooingLastInformationResult);
                    if (businessResult.IsSuccess && loadTattooingLastInformationResult.Value != null)
                    {
                        // Only the building, date and batch are copied from the loaded item, and
                        // the entry gets the PigletTattoo kind and its label.
                        businessResult.Value.Add(new BreedingLastInformation
                        {
                            ProductionUnitId = loadTattooingLastInformationResult.Value.ProductionUnitId,
                            EventKind = LastEventKind.PigletTattoo,
                            EventDate = loadTattooingLastInformationResult.Value.EventDate,
                            EventKindLabel = EnumHelper.GetResourceString(LastEventKind.PigletTattoo),
                            BatchId = loadTattooingLastInformationResult.Value.BatchId
                        });
                    }
                    else
                    {
                        // A placeholder with no date keeps the tattoo row in the list when no
                        // tattoo record is returned or the merged result is no longer successful.
                        businessResult.Value.Add(new BreedingLastInformation
                        {
                            ProductionUnitId = productionUnitId,
                            EventKind = LastEventKind.PigletTattoo,
                            EventKindLabel = EnumHelper.GetResourceString(LastEventKind.PigletTattoo)
                        });
                    }
                }

                // Sevrage effectif
                businessResult.Value.Add(GetBreedingLastInformation(loadLastInformationResult.Value, BreedingEventKind.Weaning));

                // Sevrage artificiel
                if (loadArtificalWeaningLastInformationResult.Value != null)
                {
                    // Artificial weaning is added only when a record exists; unlike the other
                    // kinds it gets no placeholder.
                    businessResult.Value.Add(loadArtificalWeaningLastInformationResult.Value);
                }

                // BandeMiseBas
                businessResult.Value.Add(GetBreedingLastInformation(loadLastInformationResult.Value, BreedingEventKind.AdjustedTurnover));
            }

            // Chargement du traitement de santé : Element
            if (ServiceContext.Current.InstalledLicence.Modules.Any(module => EnumHelper.GetValueOfEnum<Lanlavik.Porc.Common.Administration.LicenseModule>(module.Code) == Lanlavik.Porc.Common.Administration.LicenseModule.ReproductionSanitaire))
            {
                // If an earlier step failed, Value may still be null here while the result is
                // already failed, so the placeholders below are only added when Value is set.
                BusinessResult<Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments.BreederHealthTreatment> loadTreatmentResult = BreederHealthTreatmentDal.GetLastBreederHealthTreatment(ServiceContext.Current.DomainId, productionUnitId);
                // This block runs whatever the earlier steps gave, but each entry is added only
                // when Value exists, as the existing comment explains.
                businessResult.Merge(loadTreatmentResult);
                if (businessResult.IsSuccess && loadTreatmentResult.Value != null)
                {
                    // A treatment record without a date gives the same placeholder as no record at
                    // all.
                    if (loadTreatmentResult.Value.TreatmentDate.HasValue)
                    {
                        businessResult.Value.Add(new BreedingLastInformation
                        {
                            ProductionUnitId = productionUnitId,
                            EventKind = LastEventKind.MedicalTreatmentElement,
                            EventDate = loadTreatmentResult.Value.TreatmentDate.Value,
                            BatchId = loadTreatmentResult.Value.BatchId,
                            EventKindLabel = EnumHelper.GetResourceString(LastEventKind.MedicalTreatmentElement)
                        });
                    }
                    else
                    {
                        // Placeholder for a record with no date: only the building, the kind and
                        // its label are set.
                        businessResult.Value.Add(new BreedingLastInformation { ProductionUnitId = productionUnitId, EventKind = LastEventKind.MedicalTreatmentElement, EventKindLabel = EnumHelper.GetResourceString(LastEventKind.MedicalTreatmentElement) });
                    }
                }
                else if (businessResult.Value != null)
                {
                    businessResult.Value.Add(new BreedingLastInformation { ProductionUnitId = productionUnitId, EventKind = LastEventKind.MedicalTreatmentElement, EventKindLabel = EnumHelper.GetResourceString(LastEventKind.MedicalTreatmentElement) });
                }

                // Chargement du traitement de santé : Porcelet
                BusinessResult<PigletHealthTreatment> loadPigletsTreatmentResult = PigletHealthTreatmentDal.GetLastPigletHealthTreatment(ServiceContext.Current.DomainId, productionUnitId);
                // The piglet treatment follows the same pattern as the breeder treatment above,
                // with the MedicalTreatmentPiglets kind.
                businessResult.Merge(loadPigletsTreatmentResult);
                if (businessResult.IsSuccess && loadPigletsTreatmentResult.Value != null)
                {
                    // As for breeders, a piglet treatment with no date is listed as a placeholder.
                    if (loadPigletsTreatmentResult.Value.TreatmentDate.HasValue)
                    {
                        businessResult.Value.Add(new BreedingLastInformation
                        {
                            ProductionUnitId = productionUnitId,
                            EventKind = LastEventKind.MedicalTreatmentPiglets,
                            EventDate = loadPigletsTreatmentResult.Value.TreatmentDate.Value,
                            BatchId = loadPigletsTreatmentResult.Value.BatchId,
                            EventKindLabel = EnumHelper.GetResourceString(LastEventKind.MedicalTreatmentPiglets)
                        });
                    }
                    else
                    {
                        businessResult.Value.Add(new BreedingLastInformation { ProductionUnitId = productionUnitId, EventKind = LastEventKind.MedicalTreatmentPiglets, EventKindLabel = EnumHelper.GetResourceString(LastEventKind.MedicalTreatmentPiglets) });
                    }
                }
                else if (businessResult.Value != null)
                {
                    // Placeholder when the piglet treatment is missing or the merged result has
                    // failed but the list was already built.
                    businessResult.Value.Add(new BreedingLastInformation { ProductionUnitId = productionUnitId, EventKind = LastEventKind.MedicalTreatmentPiglets, EventKindLabel = EnumHelper.GetResourceString(LastEventKind.MedicalTreatmentPiglets) });
                }
            }

            // The list ends with the breeder treatment and then the piglet treatment, each present
            // only with the ReproductionSanitaire module.
            return businessResult;
        }

        /// <summary>
        /// Retourne un item BreedingLastInformation depuis une liste d'item BreedingLastInformation
        /// </summary>
        /// <param name="breedingLastInformations">Liste d'item BreedingLastInformation</param>
        /// <param name="kind">Type d'evenement</param>
        /// <returns>Item BreedingLastInformation</returns>
        private static BreedingLastInformation GetBreedingLastInformation(List<BreedingLastInformation> breedingLastInformations, BreedingEventKind kind)
        {
            // The breeding event kind is turned into a LastEventKind through its data value, so
            // the two enums need matching data values for the lookup to find anything.
            LastEventKind lastEventKind = Lanlavik.Data.EnumHelper.GetValueOfEnum<LastEventKind>(kind.GetDataValue());
            // Find returns the first item with that kind, so a duplicate kind in the list shows
            // only its first occurrence.
            BreedingLastInformation breedingLastInformation = breedingLastInformations.Find(item => item.EventKind == lastEventKind);
            if (breedingLastInformation == null)
            {
                // The placeholder has no date and no ProductionUnitId, and its label comes from
                // the BreedingEventKind resource, unlike the tattoo and treatment placeholders,
                // which set the building.
                breedingLastInformation = new BreedingLastInformation { EventKind = lastEventKind, EventKindLabel = EnumHelper.GetResourceString(kind) };
            }

            return breedingLastInformation;
        }

        /// <summary>
        /// Retourne la date du dernier sevrage
        /// </summary>
        /// <param name="productionUnitIds">Batiments</param>
        /// <returns>Date du dernier sevrage</returns>
        public BusinessResult<DateTime?> GetLastWeaningDate(IList<Guid> productionUnitIds)
        {
            // Returns the latest date of BreedingEventKind.Weaning over all the given buildings;
            // ToList throws ArgumentNullException when productionUnitIds is null.
            return BreedingResultDal.GetLastEventDate(ServiceContext.Current.DomainId, productionUnitIds.ToList(), BreedingEventKind.Weaning);
        }
    }
}

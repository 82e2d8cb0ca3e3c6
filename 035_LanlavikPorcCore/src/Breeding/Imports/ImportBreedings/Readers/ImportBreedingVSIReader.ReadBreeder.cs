/*
 * Reads VSI breeding XML files for the selected production units in two full passes over each
 * stream, driven by a loop in which ReadNode returns the VSIReadState that picks a handler while
 * the shared _xmlReader stands on the matching node. The first pass builds the male, female, breed
 * and additional-number dictionaries and the presence ranges, then removes breeders whose ranges
 * are incoherent and fills in missing birth dates. The second pass needs those dictionaries: it
 * reads ear tags, identification numbers, events, weights and tattoos and attaches them to the
 * animals found. Each stream is rewound after each pass, and data problems are mostly added to
 * Errors.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    /// <summary>
    /// Reader des fichiers xml VSI.
    /// </summary>
    public partial class ImportBreedingVSIReader : IImportBreedingReader
    {
        #region Méthodes publiques

        /// <summary>
        /// Lit une/des structures et ses/leurs élevages 
        /// </summary>
        /// <param name="streams">Dictionnaire clé = nom du fichier|valeur = stream de lecture des fichiers d'élevages VSI</param>
        /// <param name="productionUnits">Liste des structures importées</param>
        /// <param name="countryCode">Code du pays</param>
        /// <param name="today">Date du jour</param>
        /// <param name="preferenceSpecification">Préférences de sites</param>
        /// <param name="preferenceLimit">Préférences des limitations</param>
        /// <param name="haveGeneticModule">Indique que le module génétique est actif</param>        
        public BusinessResult<ImportBreedingReadData> ReadImportBreedingBreeder(Dictionary<string, Stream> streams, List<ImportBreedingProductionUnitSelect> productionUnits, CountryCode countryCode, DateTime today, PreferenceSpecification preferenceSpecification, PreferenceLimit preferenceLimit, bool haveGeneticModule)
        {
            // Only these three arguments are checked up front. preferenceLimit may be null, in
            // which case the farrowing handler falls back to a limit of 35; countryCode is only
            // passed on and haveGeneticModule is only tested before reading tattoos.
            if (streams == null) { throw new ArgumentNullException("streams"); }
            if (productionUnits == null) { throw new ArgumentNullException("productionUnits"); }
            if (preferenceSpecification == null) { throw new ArgumentNullException("preferenceSpecification"); }

            // result is the one accumulator for both passes: its Value gathers errors, breeders,
            // presence ranges, events and tattoos, and each sub-result from ReadNode and the Node
            // methods is merged into it, which is why the read loops test result.IsSuccess after
            // merging rather than the sub-result alone.
            var result = new BusinessResult<ImportBreedingReadData> { Value = new ImportBreedingReadData() };
            // Comments, processing instructions and whitespace-only text are skipped by the reader
            // itself, so ReadNode never meets them as nodes. CloseInput keeps its default of
            // false, so disposing the XmlReader at the end of each using block leaves the caller's
            // stream open for the Seek that rewinds it.
            var xmlReaderSettings = new XmlReaderSettings();
            //Propriétés par défaut du reader de fichier
            xmlReaderSettings.IgnoreComments = true;
            xmlReaderSettings.IgnoreProcessingInstructions = true;
            xmlReaderSettings.IgnoreWhitespace = true;
            // True only between a ProductionUnit node that matched the selected unit and the next
            // EndProductionUnit. Every animal handler tests it, so blocks for other sites in the
            // same file are walked through by ReadNode but contribute nothing.
            var isInProgress = false;
            // Keyed by farm id plus animal code and shared by all selected units. Pass one fills
            // them through NodeAni; pass two looks animals up in them by the same kind of key, so
            // an animal missing here has none of its events, ear tag or identification numbers
            // read.
            var males = new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementMale>();
            var females = new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementFemale>();
            var breeds = new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingBreed>();

            // The animal of the Ani node being read. All three are cleared on every Ani node, so
            // child nodes such as entries, outputs or InfoCIA attach only to the animal just read,
            // and not to the previous one when the new one is rejected.
            ImportBreedingStatementFemale female = null;
            ImportBreedingStatementMale male = null;
            ImportBreedingProductionUnitBreeder breeder = null;
            // tattooingNoList is the reference built per unit from its identification kind and
            // handed to NodeAni; tattooingNoListMale is built once after pass one with a fixed
            // length of 10 and used by NodeSvp and NodeEntCplt in pass two. Either keeps its
            // previous value, or null, when loading it fails.
            var tattooingNoResult = new BusinessResult<TattooingMaskInformation[]>();
            TattooingMaskInformation[] tattooingNoList = null;
            TattooingMaskInformation[] tattooingNoListMale = null;
            var additionalNos = new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingAdditionalNo>();
            // breederWithoutAdditionalNo counts Ani nodes with a blank number; in pass one it is
            // not reset between units and is passed to NodeAni, and it restarts at zero for pass
            // two. totalBreederWithoutAdditionalNo, despite its name, counts every Ani node read
            // inside a matching block; a zero at the block's end raises BaliseAni.
            int breederWithoutAdditionalNo = 0;
            int totalBreederWithoutAdditionalNo = 0;

            //Initialisation des dictionnaires de données
            var registerNos = new Dictionary<ImportBreedingProductionUnitCodeIndex, ImportBreedingRegisterNo>();
            // femaleEvent is the event stored last for the current animal, whatever its sex, and
            // is what CoveringBoar, Weight and Tattooing nodes work on. femaleBackupEvent is a
            // deep copy of the latest covering, handed to NodeMba and dropped after each abortion
            // or farrowing.
            ImportBreedingEvent femaleEvent = null, femaleBackupEvent = null;
            // Per-cycle state of the current female: the parity read from the Cycle node, and the
            // number of weanings already stored in that cycle, which NodeSev receives together
            // with the limit of 2. Both are set afresh on every Cycle node.
            var femaleBackupEventParity = 0;
            var femaleBackupAge = 0;
            // Date of the latest stored covering, passed to NodeSaiVer for the boars read under
            // that covering.
            DateTime? femaleBackupEventDate = null;
            // Not changed anywhere in this method; it is passed as is to NodeCoord.
            var checkSourceSite = true;
            // isPregnancyInSeries becomes true once a farrowing is stored in the current cycle and
            // gates tattoo reading. isSeriesInError is set when an event is a duplicate and
            // cleared at the matching End node, so the child nodes of that rejected event are
            // ignored.
            var isPregnancyInSeries = true;
            var isSeriesInError = false;
            // Kind and date of the last abortion or farrowing stored in the cycle. A non-null kind
            // is what allows a Weaning node to be read; without it the weaning is only reported as
            // WeaningKO.
            BreedingEventKind? femaleBackupEventKind = null;
            DateTime? femaleBackupEventDateDontUpdate = null;
            // Dates, kinds and natures of the farrowings and weanings stored in the current cycle,
            // searched by date when a Weight2 node arrives to decide which event its weight
            // belongs to.
            var farrowingAddEventsItems = new List<ImportBreedingPregnancy>();

            #region COLLECTE DES ELEVAGES, MALES, FEMELLES, RACES, ANCIENNETE ET PERIODES PER
            //Collecte des données des fichiers sur les élevages
            //Lancement pour chaque structure sélectionnée
            foreach (var productionUnit in productionUnits)
            {
                // The dictionary indexer throws KeyNotFoundException when FileName is not a key.
                // Several units may name the same file, since the stream is rewound after each
                // unit and each unit only takes the block matching its own site.
                _stream = streams[productionUnit.FileName];
                // Reset per unit so a previous stream that ended inside a matching block does not
                // leave this unit reading animals before its own ProductionUnit node.
                isInProgress = false;

                // _xmlReader is an instance field, and the GetAttribute calls below read the
                // attributes of the node the reader currently stands on, so each handler has to
                // run before the next ReadNode call moves it.
                using (_xmlReader = XmlReader.Create(_stream, xmlReaderSettings))
                {
                    // Priming read: the first state is fetched before the loop and copied into
                    // _currentReadState only when the merged result still succeeds; a failure here
                    // skips the loop for this stream.
                    var currentReadStateResult = ReadNode();
                    result.Merge(currentReadStateResult);
                    if (result.IsSuccess)
                    {
                        _currentReadState = currentReadStateResult.Value;
                    }

                    //---Boucle de lecture des exploitations, des individus
                    //Boucle des noeuds dont on ne connait pas à l'avance le nombre                
                    while (result.IsSuccess && _currentReadState != VSIReadState.End)
                    {
                        #pragma warning disable CC60
                        //Lecture des structures
                        if (_currentReadState == VSIReadState.ProductionUnit)
                        {
                            // Restarted at each ProductionUnit node, so the BaliseAni check below
                            // judges each matching block on its own Ani count.
                            totalBreederWithoutAdditionalNo = 0;
                            // ReadProductionUnit reads the unit's coordinates from the current
                            // node; both a successful merged result and a non-null value are
                            // required before they are compared with the selected unit.
                            var resultStruct = ReadProductionUnit(String.Empty);
                            result.Merge(resultStruct);
                            if (result.IsSuccess && resultStruct.Value != null)
                            {
                                // A block is taken only when country, site code and site name all
                                // match the selected unit by Equals and the unit is not yet
                                // Processed. Marking it Processed means only the first matching
                                // block in the file is read; a second block for the same site
                                // leaves isInProgress false and is skipped.
                                if (resultStruct.Value.SourceCountry.Equals(productionUnit.SourceCountry) &&
                                    resultStruct.Value.SourceSiteCode.Equals(productionUnit.SourceSiteCode) &&
                                    resultStruct.Value.SourceSiteName.Equals(productionUnit.SourceSiteName) &&
                                    !productionUnit.Processed)
                                {
                                    isInProgress = true;
                                    productionUnit.Processed = true;

                                    //Charge la référence pour calculer les bornes
                                    var length = (productionUnit.IdentificationKind == IdentificationKind.French ? Constants.FrenchAdditionalNoLength : Constants.FreeAdditionalNoMaxLength);
                                    tattooingNoResult = CrossBreedRule.LoadingIncrementationMethod("0".PadRight(length, '0'),
                                                                                                   "Z".PadRight(length, 'Z'),
                                                                                                   "1".PadRight(length, '1'), "");
                                    result.Merge(tattooingNoResult);
                                    // If the load fails or returns null, tattooingNoList keeps the
                                    // list of the previous unit, or null for the first one, and
                                    // NodeAni receives that.
                                    if (tattooingNoResult.IsSuccess && tattooingNoResult.Value != null)
                                    {
                                        tattooingNoList = tattooingNoResult.Value;
                                    }
                                }
                            }
                        }

                        //Fin d'une exploitation
                        if (_currentReadState == VSIReadState.EndProductionUnit)
                        {
                            // A matching block that ended with no Ani node read is reported as
                            // BaliseAni with an empty animal code. Non-matching blocks never raise
                            // it because isInProgress is false for them.
                            if (isInProgress && totalBreederWithoutAdditionalNo == 0)
                            {
                                result.Value.Errors.Add(CreateError(productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), string.Empty, ErrorCode.BaliseAni));
                            }
                            isInProgress = false;
                        }

                        //Lecture de l'animal
                        if (_currentReadState == VSIReadState.Ani && isInProgress)
                        {
                            // Counted before any validation, so an animal rejected below still
                            // keeps the block from being reported as empty.
                            totalBreederWithoutAdditionalNo++;
                            male = null;
                            female = null;
                            breeder = null;

                            //Init du sexe
                            var additionalNo = NormalizeString(_xmlReader.GetAttribute(_ani_AdditionalNo));
                            // An additional number longer than FreeAdditionalNoMaxLength is
                            // reported and the animal is skipped; male, female and breeder stay
                            // null, so its entries, outputs and InfoCIA node are ignored as well.
                            if (additionalNo.Length > Constants.FreeAdditionalNoMaxLength)
                            {
                                result.Value.Errors.Add(CreateError(productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), additionalNo, ErrorCode.AdditionalNoKO));
                            }
                            else
                            {
                                // Incremented before the sex is checked, so an animal with neither
                                // number nor sex still moves the counter on. Pass two increments
                                // its own counter at the same point, so both passes count the same
                                // Ani nodes in the same order.
                                if (String.IsNullOrWhiteSpace(additionalNo))
                                {
                                    //Comptabilisation des N° de boucles inexistants
                                    breederWithoutAdditionalNo++;
                                }
                                // In this pass an Ani node without a Sexe attribute is skipped
                                // with no error; only a value that EnumHelper.Parse rejects
                                // produces SexeUnknown.
                                if (!String.IsNullOrWhiteSpace(_xmlReader.GetAttribute("Sexe")))
                                {
                                    Sex sex;
                                    if (EnumHelper.Parse(_xmlReader.GetAttribute("Sexe"), out sex))
                                    {
                                        // NodeAni receives the dictionaries, the error list and
                                        // the unit's reference list and returns a code. The animal
                                        // is then looked up by farm id and that returned code
                                        // rather than by the raw attribute, and stays null when no
                                        // entry of the parsed sex exists under it.
                                        var breederResult = NodeAni(result.Value.Errors, productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), productionUnit.IdentificationKind, sex, breederWithoutAdditionalNo, additionalNo, males, females, breeds, additionalNos, tattooingNoList, today);
                                        result.Merge(breederResult);
                                        if (breederResult.IsSuccess && EnumerableHelper.IsNotNullOrEmpty(breederResult.Value))
                                        {
                                            var index = new ImportBreedingFarmCodeIndex { FarmId = productionUnit.FarmId.GetValueOrDefault(), Code = breederResult.Value };

                                            if (sex == Sex.Female && females.ContainsKey(index))
                                            {
                                                female = females[index];
                                            }
                                            if (sex == Sex.Male && males.ContainsKey(index))
                                            {
                                                male = males[index];
                                            }
                                        }

                                        //Comptabilisation des N° de boucles inexistants
                                        if (breederResult.Value.IsNullOrEmpty() && String.IsNullOrWhiteSpace(additionalNo))
                                        {
                                            result.Value.BreederWithoutAdditionalNo++;
                                        }
                                    }
                                    else
                                    {
                                        result.Value.Errors.Add(CreateError(productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), additionalNo, ErrorCode.SexeUnknown));
                                    }
                                }
                            }
                        }

                        // InfoCIA nodes only enrich males; a female or a rejected animal leaves
                        // male null and the node is passed over.
                        if (_currentReadState == VSIReadState.InfoCIA && isInProgress && male != null)
                        {
                            result.Merge(NodeInfoCIA(male));
                        }
                        #pragma warning restore CC60
                        //Lectures des entrées pour restreindre les males - femelles qui ne sont jamais entrés
                        if (_currentReadState == VSIReadState.Entry && isInProgress && (male != null || female != null))
                        {
                            //Update dates de min et de max des période de présences des individus
                            result.Merge(NodeEnt(result.Value.Errors, productionUnit, result.Value.ProductionUnitBreeders, result.Value.BreederPresenceRanges, male, female, today.AddDays(preferenceSpecification.EntryDateToleranceMax)));
                        }

                        //Lectures des sorties pour restreindre les males - femelles qui ne sont jamais sorties
                        if (_currentReadState == VSIReadState.Output && isInProgress &&
                           (male != null || female != null))
                        {
                            // Outputs, like entries above, are handled only for an animal read in
                            // this block. The limit passed is today shifted by
                            // OutputDateToleranceMax days, so a tolerance of 2 sends the day after
                            // tomorrow; the entry handler uses EntryDateToleranceMax the same way.
                            result.Merge(NodeRef(result.Value.ProductionUnitBreeders, male, female, productionUnit.ProductionUnitId.GetValueOrDefault(), today.AddDays(preferenceSpecification.OutputDateToleranceMax)));
                        }

                        // The reader is advanced only while the merged result succeeds, and the
                        // new state is taken only if that read succeeded too; otherwise the while
                        // condition ends the loop on the last state seen.
                        if (result.IsSuccess)
                        {
                            currentReadStateResult = ReadNode();
                            result.Merge(currentReadStateResult);
                        }

                        if (result.IsSuccess)
                        {
                            _currentReadState = currentReadStateResult.Value;
                        }
                    }
                }

                //Comptabilisation des N° de boucles inexistants
                if (result.Value.BreederWithoutAdditionalNo > 0)
                {
                    // Animals with neither a number nor a returned code are reported as one error
                    // per unit, with the count inserted into the resource text; the count is then
                    // reset so the next unit starts from zero.
                    result.Value.Errors.Add(new ImportBreedingError
                    {
                        FarmId = productionUnit.FarmId.GetValueOrDefault(),
                        ProductionUnitId = productionUnit.ProductionUnitId.GetValueOrDefault(),
                        Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.BreederWithoutAdditionalNo", result.Value.BreederWithoutAdditionalNo),
                        IsError = true
                    });
                }
                result.Value.BreederWithoutAdditionalNo = 0;
                // Rewinding is what lets pass two read the same stream again; Stream.Seek throws
                // NotSupportedException on a stream that cannot seek.
                _stream.Seek(0, SeekOrigin.Begin);
            }

            // The dictionaries are published only after every unit has been read, so they hold
            // animals of all farms keyed by farm id; the lookups in Females and Males below search
            // these same instances.
            result.Value.Females = females;
            result.Value.Males = males;
            result.Value.Breeds = breeds;
            result.Value.AdditionalNos = additionalNos;

            //Déplacement des individus entrés puis sortis dans le tableau des erreurs
            if (EnumerableHelper.IsNotNullOrEmpty(result.Value.BreederPresenceRanges))
            {
                // Each presence range is a comma-separated string keyed by breeder id. The copy is
                // what the loop enumerates, because the loop rewrites entries of the original
                // dictionary.
                Guid breederId;
                var breederPresencesRanges = new Dictionary<Guid, string>();
                foreach (var p in result.Value.BreederPresenceRanges)
                {
                    breederPresencesRanges.Add(p.Key, p.Value);
                }

                foreach (var s in breederPresencesRanges)
                {
                    //S'il y a des dates
                    if (s.Value.GetSearchedTextPatternCount(",") > 1)
                    {
                        // Only ranges with at least two commas are examined. Field 0 holds the
                        // production unit id and field 3 the output date; DateTime.Parse uses the
                        // current culture and throws FormatException on text that does not fit it.
                        var outputDate = DateTime.Parse(s.Value.Split(',')[3], CultureInfo.CurrentCulture);
                        var productionUnitId = Guid.Parse(s.Value.Split(',')[0]);
                        // The farm id comes from the selected unit whose ProductionUnitId equals
                        // the parsed id.
                        var farmId = productionUnits.FirstOrDefault(pu => pu.ProductionUnitId.IsEqual(productionUnitId)).FarmId.GetValueOrDefault();
                        breederId = s.Key;
                        male = null;
                        female = null;

                        var index = new ImportBreedingProductionUnitBreederIndex
                        {
                            ProductionUnitId = productionUnitId,
                            BreederId = breederId
                        };

                        // s'il a une DDS et dans le même uel
                        if (result.Value.ProductionUnitBreeders.ContainsKey(index))
                        {
                            // The breeder is kept when the output date is known and its recorded
                            // range end date is set and not later than the output date, compared
                            // on dates only. For example, an end date on day 10 with an output on
                            // day 12 passes; an end date on day 15, no end date, or an output
                            // parsed as DateTime.MinValue falls through to the error.
                            if (outputDate != DateTime.MinValue &&
                                result.Value.ProductionUnitBreeders[index].PresenceRangeEndDate != null &&
                                result.Value.ProductionUnitBreeders[index].PresenceRangeEndDate != DateTime.MinValue &&
                                !result.Value.ProductionUnitBreeders[index].PresenceRangeEndDate.IsGreaterThan(outputDate, DateComparisonType.DateOnly))
                            {
                                continue;
                            }

                            // Both dictionaries are searched by breeder id because the range is
                            // keyed by id, not by code; the male's number goes into the error when
                            // a male is found, otherwise the female's.
                            female = result.Value.Females.Values.FirstOrDefault(fem => fem.BreederId.IsEqual(breederId));
                            male = result.Value.Males.Values.FirstOrDefault(mal => mal.BreederId.IsEqual(breederId));

                            // The error carries the range start date formatted as a short date in
                            // the current culture.
                            result.Value.Errors.Add(CreateError(
                                farmId,
                                productionUnitId,
                                male != null ? male.AdditionalNo : female.AdditionalNo,
                                ErrorCode.EntExitProdUnitIncohDate,
                                result.Value.ProductionUnitBreeders[index].PresenceRangeStartDate.ToString("d", CultureInfo.CurrentCulture)));

                            // The breeder loses its record for this unit, so pass two leaves
                            // breeder null for it and reads none of its ear tags or events. Its
                            // range stays in BreederPresenceRanges, cut to fields 2 and 3, so pass
                            // two raises no EntryDateUnknow for such a female, and at the
                            // birth-date step field 1 of the new value is the old field 3.
                            result.Value.ProductionUnitBreeders.Remove(index);
                            result.Value.BreederPresenceRanges[breederId] = s.Value.Split(',')[2] + "," + s.Value.Split(',')[3];
                        }
                    }
                }
            }
            //Initialisation date de naissance par l'entrée - 200 jours si elle est NULL
            foreach (var m in result.Value.Males.Values)
            {
                // Only males with no birth date, flagged IsEntry and owning a presence range get
                // one, taken from field 1 of that range; for a range rewritten above, field 1 is
                // the former output field.
                if (!m.BirthDate.HasValue && m.IsEntry && result.Value.BreederPresenceRanges.ContainsKey(m.BreederId))
                {
                    m.BirthDate = DateTime.Parse(result.Value.BreederPresenceRanges[m.BreederId].Split(',')[1], CultureInfo.CurrentCulture).AddDays(-200);
                }
            }

            // Females follow exactly the rule applied to males above.
            foreach (var f in result.Value.Females.Values)
            {
                if (!f.BirthDate.HasValue && f.IsEntry && result.Value.BreederPresenceRanges.ContainsKey(f.BreederId))
                {
                    f.BirthDate = DateTime.Parse(result.Value.BreederPresenceRanges[f.BreederId].Split(',')[1], CultureInfo.CurrentCulture).AddDays(-200);
                }
            }

            //Vide les critères de la boucle pour la nouvelle référence
            tattooingNoResult = CrossBreedRule.LoadingIncrementationMethod("0".PadRight(10, '0'),
                                                                                                   "Z".PadRight(10, 'Z'),
                                                                                                   "1".PadRight(10, '1'), "");
            // The male reference is built once for all units with a fixed length of 10, not per
            // identification kind; if the load fails, tattooingNoListMale stays null for pass two.
            result.Merge(tattooingNoResult);
            if (tattooingNoResult.IsSuccess && tattooingNoResult.Value != null)
            {
                tattooingNoListMale = tattooingNoResult.Value;
            }

            #endregion

            #region COLLECTE DES EVENEMENTS ET DES PUCES
            //Création des lectures après avoir eu connaissance des individus concernés            
            var earTagNosCodes = new Dictionary<ImportBreedingProductionUnitCodeIndex, Guid>();
            // Per-animal and per-cycle state is reset so nothing left over from pass one carries
            // into pass two.
            femaleEvent = null;
            femaleBackupEvent = null;
            femaleBackupEventParity = 0;
            femaleBackupAge = 0;
            femaleBackupEventDate = null;
            isPregnancyInSeries = false;
            isSeriesInError = false;
            femaleBackupEventKind = null;
            femaleBackupEventDateDontUpdate = null;
            breederWithoutAdditionalNo = 0;

            foreach (var productionUnit in productionUnits)
            {
                _stream = streams[productionUnit.FileName];
                isInProgress = false;
                // Processed is cleared so each unit can claim its first matching block again in
                // this pass.
                productionUnit.Processed = false;

                using (_xmlReader = XmlReader.Create(_stream, xmlReaderSettings))
                {
                    var currentReadStateResult = ReadNode();
                    result.Merge(currentReadStateResult);
                    if (result.IsSuccess)
                    {
                        _currentReadState = currentReadStateResult.Value;
                    }

                    while (result.IsSuccess && _currentReadState != VSIReadState.End)
                    {
                        //Lecture des structures
                        if (_currentReadState == VSIReadState.ProductionUnit && !productionUnit.Processed)
                        {
                            // NodeCoord is given the selected unit's country, site code and site
                            // name, and a non-null result is what opens the block; the returned
                            // unit is added to ProductionUnits, so each selected unit is added at
                            // most once per call.
                            var resultStruct = NodeCoord(productionUnit.SourceCountry, productionUnit.SourceSiteCode, productionUnit.SourceSiteName, checkSourceSite);
                            result.Merge(resultStruct);
                            if (result.IsSuccess && resultStruct.Value != null)
                            {
                                isInProgress = true;
                                productionUnit.Processed = true;
                                result.Value.ProductionUnits.Add(resultStruct.Value);
                            }
                        }

                        //Fin d'une exploitation
                        if (_currentReadState == VSIReadState.EndProductionUnit)
                        {
                            // Closing the block stops all animal handlers; Processed keeps any
                            // later block from reopening it for this unit.
                            isInProgress = false;
                        }

                        if (_currentReadState == VSIReadState.NursingRobot && isInProgress)
                        {
                            // NodeSvp's outcome is not merged into result; it receives the Errors
                            // list, the nursing robot and artificial weaning collections and the
                            // male reference list directly, with a limit of today plus
                            // WeaningDateToleranceMax days.
                            NodeSvp(result.Value.Errors, productionUnit, result.Value.NursingRobots, result.Value.ArtificialWeanings, tattooingNoListMale, today.AddDays(preferenceSpecification.WeaningDateToleranceMax));
                        }

                        //Lecture de l'animal
                        if (_currentReadState == VSIReadState.Ani && isInProgress)
                        {
                            // Clearing femaleEvent per animal stops a CoveringBoar, Weight or
                            // Tattooing node from attaching to the previous animal's event.
                            femaleEvent = null;
                            male = null;
                            female = null;
                            breeder = null;

                            //Init du sexe
                            var additionalNo = NormalizeString(_xmlReader.GetAttribute(_ani_AdditionalNo));
                            // Over-long numbers were already reported in pass one, so here the
                            // animal is skipped without a second error.
                            if (additionalNo.Length <= Constants.FreeAdditionalNoMaxLength)
                            {
                                if (additionalNo.IsNullOrEmpty())
                                {
                                    breederWithoutAdditionalNo++;
                                    // A blank number is replaced by the running count padded with
                                    // zeros to AdditionalNoMaxLength; with a length of 6 the third
                                    // such animal becomes "000003".
                                    additionalNo = breederWithoutAdditionalNo.ToString(CultureInfo.CurrentCulture).PadLeft(Constants.AdditionalNoMaxLength, '0');
                                }
                                else
                                {
                                    // Other numbers are padded on the right with spaces to
                                    // AdditionalNoMaxLength, so the lookup below only finds
                                    // animals stored under the same padded form.
                                    additionalNo = additionalNo.PadRight(Constants.AdditionalNoMaxLength);
                                }

                                // Unlike pass one, an empty Sexe attribute is reported here as
                                // SexeUnknown, while a value that EnumHelper.Parse rejects is
                                // skipped without error.
                                var ancestorTypeAttribute = _xmlReader.GetAttribute("Sexe");
                                if (ancestorTypeAttribute.IsNotNullOrEmpty())
                                {
                                    Sex sex;
                                    if (EnumHelper.Parse(ancestorTypeAttribute, out sex))
                                    {
                                        //Recherche du reproducteur correspondant
                                        var index = new ImportBreedingFarmCodeIndex
                                        {
                                            FarmId = productionUnit.FarmId.GetValueOrDefault(),
                                            Code = additionalNo
                                        };

                                        // Only animals flagged AnimalSheet are followed in this
                                        // pass; for the others male and female stay null and all
                                        // their child nodes are ignored.
                                        if (sex == Sex.Female && females.ContainsKey(index) && females[index].AnimalSheet)
                                        {
                                            female = females[index];
                                        }
                                        else if (sex == Sex.Male && males.ContainsKey(index) && males[index].AnimalSheet)
                                        {
                                            male = males[index];
                                        }

                                        //Lecture de la puce s'il l'animal à un enregistrement
                                        if (male != null || female != null)
                                        {
                                            // The unit-and-breeder key links the animal to its
                                            // record for this unit, which is what ear tags and
                                            // events are attached to.
                                            var productionUnitIndex = new ImportBreedingProductionUnitBreederIndex
                                            {
                                                ProductionUnitId = productionUnit.ProductionUnitId.GetValueOrDefault(),
                                                BreederId = male == null ? female.BreederId : male.BreederId
                                            };

                                            // Without a record for this unit, breeder stays null,
                                            // which disables every event handler below for the
                                            // animal.
                                            if (result.Value.ProductionUnitBreeders.ContainsKey(productionUnitIndex))
                                            {
                                                breeder = result.Value.ProductionUnitBreeders[productionUnitIndex];
                                                var earTagNo = NormalizeString(_xmlReader.GetAttribute("NoPuce"));
                                                var breederId = male == null ? female.BreederId : male.BreederId;
                                                // Ear tags that are empty or longer than 16
                                                // characters are ignored and the breeder's tag is
                                                // left as it was.
                                                if (earTagNo.IsNotNullOrEmpty() && earTagNo.Length <= 16)
                                                {
                                                    var productionUnitCodeIndex = new ImportBreedingProductionUnitCodeIndex
                                                    {
                                                        ProductionUnitId = breeder.ProductionUnitId,
                                                        Code = earTagNo
                                                    };
                                                    // earTagNosCodes maps each unit and tag to the
                                                    // breeder currently holding it. A tag already held
                                                    // is only considered for a breeder still present,
                                                    // meaning with no range end date; a breeder that has
                                                    // already left is not given it.
                                                    if (earTagNosCodes.ContainsKey(productionUnitCodeIndex))
                                                    {
                                                        //Récupère la valeur de l'individu qui possède déjà la puce
                                                        if (breeder.PresenceRangeEndDate == null || breeder.PresenceRangeEndDate == DateTime.MinValue)
                                                        {
                                                            // The earlier holder is looked up in the same unit.
                                                            // If it is still present, the new breeder gets no
                                                            // tag; if it has left, it loses the tag and the map
                                                            // now names the new breeder. Example: sow A has
                                                            // left, sow B is present, both read the same tag,
                                                            // and B ends up with it while A's tag becomes null.
                                                            var breederIdEarTag = earTagNosCodes[productionUnitCodeIndex];
                                                            var breederIndex = new ImportBreedingProductionUnitBreederIndex
                                                            {
                                                                ProductionUnitId = breeder.ProductionUnitId,
                                                                BreederId = breederIdEarTag
                                                            };
                                                            if (result.Value.ProductionUnitBreeders.ContainsKey(breederIndex))
                                                            {
                                                                //Recherche que le 'ProductionUnitBreeder' a toujours l'UEL du 'ImportBreedingRegisterNo'
                                                                if (result.Value.ProductionUnitBreeders[breederIndex].PresenceRangeEndDate == null || result.Value.ProductionUnitBreeders[breederIndex].PresenceRangeEndDate == DateTime.MinValue)
                                                                {
                                                                    earTagNo = null;
                                                                }
                                                                else
                                                                {
                                                                    result.Value.ProductionUnitBreeders[breederIndex].EarTagNo = null;
                                                                    earTagNosCodes[productionUnitCodeIndex] = breederId;
                                                                }
                                                            }
                                                            // When the earlier holder has no record for this
                                                            // unit, the tag is given to the new breeder but the
                                                            // map still names the earlier one.
                                                            breeder.EarTagNo = earTagNo;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // First sighting of the tag in this unit: it is
                                                        // assigned and recorded as held by this breeder.
                                                        breeder.EarTagNo = earTagNo;
                                                        earTagNosCodes.Add(productionUnitCodeIndex, breederId);
                                                    }
                                                }
                                            }
                                            else 
                                            {
                                                // Only females raise an error here, and only when
                                                // BreederPresenceRanges has no entry for their id; a
                                                // male without a unit record is skipped silently.
                                                if (male == null && female != null && !female.BreederId.IsNullOrEmpty())
                                                {
                                                    if (!result.Value.BreederPresenceRanges.ContainsKey(female.BreederId))
                                                        result.Value.Errors.Add(CreateError(productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), male == null ? female.CodeAnimal : male.CodeAnimal, ErrorCode.EntryDateUnknow, EnumHelper.GetResourceString(BreedingEventKind.Registering), String.Empty));
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    result.Value.Errors.Add(CreateError(productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), additionalNo, ErrorCode.SexeUnknown));
                                }
                            }
                        }

                        //Lecture des informations supplémentaires des mâles
                        if (_currentReadState == VSIReadState.InfoCIA && isInProgress && male != null)
                        {
                            // Males that passed the AnimalSheet check are handed to NodeInfoCIA a
                            // second time in this pass, with its outcome merged as before.
                            result.Merge(NodeInfoCIA(male));
                        }

                        // Identification numbers are applied whenever an animal was found, even
                        // without a unit record, since this block does not test breeder.
                        if (_currentReadState == VSIReadState.Identification && isInProgress)
                        {
                            if (male != null || female != null)
                            {
                                var originNo = _xmlReader.GetAttribute("NoOrig");
                                originNo = originNo.IsNullOrEmpty() ? null : originNo.Trim();
                                // Trimmed numbers longer than OriginNoMaxLength keep only their
                                // last characters; with a maximum of 4, "AB12345" becomes "2345".
                                // An empty value becomes null.
                                originNo = originNo.IsNullOrEmpty() || originNo.Length <= Constants.OriginNoMaxLength ? originNo : originNo.Substring(originNo.Length - Constants.OriginNoMaxLength, Constants.OriginNoMaxLength);
                                var specificNo = NormalizeString(_xmlReader.GetAttribute("NoCplt"));
                                specificNo = specificNo.IsNullOrEmpty() ? null : specificNo.Trim();
                                // NoCplt is normalized first, then trimmed and cut to its last
                                // SpecificNoMaxLength characters in the same way.
                                specificNo = specificNo.IsNullOrEmpty() || specificNo.Length <= Constants.SpecificNoMaxLength ? specificNo : specificNo.Substring(specificNo.Length - Constants.SpecificNoMaxLength, Constants.SpecificNoMaxLength);

                                if (male != null)
                                {
                                    // An empty or missing value never clears a number already on
                                    // the animal; only a non-empty one replaces it.
                                    male.OriginNo = originNo.IsNotNullOrEmpty() ? originNo : male.OriginNo;
                                    male.SpecificNo = specificNo.IsNotNullOrEmpty() ? specificNo : male.SpecificNo;
                                }
                                else
                                {
                                    female.OriginNo = originNo.IsNotNullOrEmpty() ? originNo : female.OriginNo;
                                    female.SpecificNo = specificNo.IsNotNullOrEmpty() ? specificNo : female.SpecificNo;
                                }
                            }
                        }

                        //Lectures des entrées pour restreindre les males - femelles qui ne sont jamais entrés
                        if (_currentReadState == VSIReadState.Entry && isInProgress)
                        {
                            if (male != null || female != null)
                            {
                                //Traite l'entrée de la bête reproductrice
                                if (breeder != null)
                                {
                                    // NodeEntCplt also receives registerNos, which persists across
                                    // all units of pass two, and the male reference list; the
                                    // entry limit is today plus EntryDateToleranceMax days.
                                    var resultsEvent = NodeEntCplt(result.Value.Errors, male, female, productionUnit, registerNos, tattooingNoListMale, breeder, result.Value.ProductionUnitBreeders, today.AddDays(preferenceSpecification.EntryDateToleranceMax));
                                    result.Merge(resultsEvent);
                                    if (resultsEvent.IsSuccess && resultsEvent.Value != null)
                                    {
                                        // Events are unique per farm, breeder, date and kind. A
                                        // first occurrence is stored and becomes femaleEvent; a
                                        // repeat is reported as DoubleEvent and sets
                                        // isSeriesInError until the matching End node. Every event
                                        // handler below follows this scheme.
                                        var index = new ImportBreedingEventIndex
                                        {
                                            FarmId = resultsEvent.Value.FarmId.GetValueOrDefault(),
                                            BreederId = resultsEvent.Value.BreederId,
                                            EventDate = resultsEvent.Value.EventDate.GetValueOrDefault(),
                                            Kind = resultsEvent.Value.EventKind
                                        };
                                        if (!result.Value.Events.ContainsKey(index))
                                        {
                                            femaleEvent = resultsEvent.Value;
                                            result.Value.Events.Add(index, femaleEvent);
                                        }
                                        else
                                        {
                                            // The kind shown in the duplicate message is fixed per
                                            // handler rather than read from the event.
                                            result.Value.Errors.Add(CreateError(productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), resultsEvent.Value.CodeAnimal, ErrorCode.DoubleEvent, EnumHelper.GetResourceString(BreedingEventKind.WeaningRegistering), resultsEvent.Value.EventDate.Value.ToString("d", CultureInfo.CurrentCulture)));
                                            isSeriesInError = true;
                                        }
                                    }
                                }
                            }
                        }

                        // Each End node closes the series opened by its start node, so the next
                        // event is read normally even after a duplicate.
                        if (_currentReadState == VSIReadState.EndEntry)
                        {
                            isSeriesInError = false;
                        }

                        //Lecture des puces de sortie s'elles existent
                        if (_currentReadState == VSIReadState.EarTagNo && isInProgress)
                        {
                            if (male != null || female != null)
                            {
                                //Traite l'ajout de la ref dans la liste des individus reproducteurs de l'unité d'élevage
                                if (breeder != null)
                                {
                                    // NodeIdPuce receives the tag map filled on the Ani node
                                    // together with the unit records, so tags read here are kept
                                    // against the same holders.
                                    NodeIdPuce(breeder, male, female, result.Value.ProductionUnitBreeders, earTagNosCodes);
                                }
                            }
                        }

                        //Lectures des sorties pour restreindre les males - femelles qui ne sont jamais sorties
                        if (_currentReadState == VSIReadState.Output && isInProgress)
                        {
                            if (male != null || female != null)
                            {
                                //Traite l'ajout de la ref dans la liste des individus reproducteurs de l'unité d'élevage
                                if (breeder != null)
                                {
                                    // NodeRefCplt receives the culling cause collection and the
                                    // country code; a stored output becomes femaleEvent like any
                                    // other event.
                                    var resultsEvent = NodeRefCplt(result.Value.Errors, productionUnit.FarmId.GetValueOrDefault(), male, female, productionUnit, result.Value.CullingCauses, countryCode, breeder, today.AddDays(preferenceSpecification.OutputDateToleranceMax));
                                    result.Merge(resultsEvent);
                                    if (resultsEvent.IsSuccess && resultsEvent.Value != null)
                                    {
                                        var index = new ImportBreedingEventIndex
                                        {
                                            FarmId = resultsEvent.Value.FarmId.GetValueOrDefault(),
                                            BreederId = resultsEvent.Value.BreederId,
                                            EventDate = resultsEvent.Value.EventDate.GetValueOrDefault(),
                                            Kind = resultsEvent.Value.EventKind
                                        };

                                        if (!result.Value.Events.ContainsKey(index))
                                        {
                                            femaleEvent = resultsEvent.Value;
                                            result.Value.Events.Add(index, femaleEvent);
                                        }
                                        else
                                        {
                                            result.Value.Errors.Add(CreateError(productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), resultsEvent.Value.CodeAnimal, ErrorCode.DoubleEvent, EnumHelper.GetResourceString(BreedingEventKind.ReverseRegistering), resultsEvent.Value.EventDate.Value.ToString("d", CultureInfo.CurrentCulture)));
                                            isSeriesInError = true;
                                        }
                                    }
                                }
                            }
                        }

                        if (_currentReadState == VSIReadState.EndOutput)
                        {
                            isSeriesInError = false;
                        }

                        //Lecture du nombre de mises bas unitaire
                        if (_currentReadState == VSIReadState.Cycle && isInProgress && female != null)
                        {
                            // A parity that is missing or not an integer is treated as 0; the
                            // value is passed to every female event handler of the cycle.
                            var parity = _xmlReader.GetAttribute(_cyc_Parity);
                            var numParity = 0;
                            
                            if (Int32.TryParse(parity, out numParity))
                            {
                                femaleBackupEventParity = numParity;
                            }
                            else
                            {
                                femaleBackupEventParity = 0;
                            }

                            // A new cycle starts with no stored farrowing, no abortion or
                            // farrowing kind, no dates for weights to match and no weanings
                            // counted, so weanings need a fresh farrowing or abortion and tattoos
                            // a fresh farrowing within this cycle.
                            isPregnancyInSeries = false;
                            femaleBackupEventKind = null;
                            femaleBackupEventDateDontUpdate = null;
                            farrowingAddEventsItems.Clear();
                            femaleBackupAge = 0;
                        }

                        //Lectures des monte pour récuperer les individus reproducteurs
                        if (_currentReadState == VSIReadState.Covering && isInProgress && female != null && breeder != null)
                        {
                            // Coverings need both the female and her unit record; NodeSai also
                            // gets the covering types, the unit records and the presence ranges,
                            // with a limit of today plus CoveringDateToleranceMax days.
                            var resultsEvent = NodeSai(result.Value.Errors, productionUnit.FarmId.GetValueOrDefault(), female, productionUnit, result.Value.CoveringTypes, femaleBackupEventParity, breeder, result.Value.ProductionUnitBreeders, result.Value.BreederPresenceRanges, today.AddDays(preferenceSpecification.CoveringDateToleranceMax));
                            result.Merge(resultsEvent);
                            if (resultsEvent.IsSuccess && resultsEvent.Value != null)
                            {
                                var index = new ImportBreedingEventIndex
                                {
                                    FarmId = productionUnit.FarmId.GetValueOrDefault(),
                                    BreederId = resultsEvent.Value.BreederId,
                                    EventDate = resultsEvent.Value.EventDate.GetValueOrDefault(),
                                    Kind = resultsEvent.Value.EventKind
                                };
                                if (!result.Value.Events.ContainsKey(index))
                                {
                                    femaleEvent = resultsEvent.Value;
                                    result.Value.Events.Add(index, femaleEvent);
                                    // The covering date and a deep copy of the event are kept so
                                    // the boars read afterwards and the next farrowing can refer
                                    // to this covering after femaleEvent moves on.
                                    femaleBackupEventDate = femaleEvent.EventDate;

                                    femaleBackupEvent = resultsEvent.Value.DeepCopy<ImportBreedingEvent>();
                                }
                                else
                                {
                                    result.Value.Errors.Add(CreateError(productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), resultsEvent.Value.CodeAnimal, ErrorCode.DoubleEvent, EnumHelper.GetResourceString(BreedingEventKind.Registering), resultsEvent.Value.EventDate.Value.ToString("d", CultureInfo.CurrentCulture)));
                                    isSeriesInError = true;
                                }
                            }
                        }

                        if (_currentReadState == VSIReadState.EndCovering)
                        {
                            isSeriesInError = false;
                        }

                        //Lectures des etalons dans les monte
                        if (_currentReadState == VSIReadState.CoveringBoar && isInProgress && female != null && !isSeriesInError && breeder != null && femaleEvent != null)
                        {
                            // Boar nodes are skipped while the covering they belong to is a
                            // duplicate, and need some event already stored for the animal. Taking
                            // the copy after NodeSaiVer carries any change it made to femaleEvent
                            // into the event later handed to NodeMba.
                            NodeSaiVer(productionUnit, males, breeds, femaleBackupEventDate, femaleEvent);
                            //Recupère les informations de la monte uniquement
                            femaleBackupEvent = femaleEvent.DeepCopy<ImportBreedingEvent>();
                        }

                        //Lectures des échographies
                        if (_currentReadState == VSIReadState.Ultrasonography && isInProgress && female != null && breeder != null)
                        {
                            // Ultrasonography events are stored like coverings but change neither
                            // the covering copy nor the cycle state.
                            var resultsEvent = NodeEcho(result.Value.Errors, female, productionUnit, femaleBackupEventParity, breeder, today.AddDays(preferenceSpecification.UltrasonographyDateToleranceMax));
                            result.Merge(resultsEvent);
                            if (resultsEvent.IsSuccess && resultsEvent.Value != null)
                            {
                                var index = new ImportBreedingEventIndex
                                {
                                    FarmId = resultsEvent.Value.FarmId.GetValueOrDefault(),
                                    BreederId = resultsEvent.Value.BreederId,
                                    EventDate = resultsEvent.Value.EventDate.GetValueOrDefault(),
                                    Kind = resultsEvent.Value.EventKind
                                };
                                if (!result.Value.Events.ContainsKey(index))
                                {
                                    femaleEvent = resultsEvent.Value;
                                    result.Value.Events.Add(index, femaleEvent);
                                }
                                else
                                {
                                    result.Value.Errors.Add(CreateError(productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), resultsEvent.Value.CodeAnimal, ErrorCode.DoubleEvent, EnumHelper.GetResourceString(BreedingEventKind.Echography), resultsEvent.Value.EventDate.Value.ToString("d", CultureInfo.CurrentCulture)));
                                    isSeriesInError = true;
                                }
                            }
                        }


                        if (_currentReadState == VSIReadState.EndUltrasonography)
                        {
                            isSeriesInError = false;
                        }

                        //Lectures des avortements
                        if (_currentReadState == VSIReadState.Abortion && isInProgress && female != null && breeder != null)
                        {
                            // A stored abortion records its kind and date, which is what later
                            // allows a weaning in this cycle.
                            var resultsEvent = NodeAvo(result.Value.Errors, female, productionUnit, femaleBackupEventParity, breeder, today.AddDays(preferenceSpecification.AbortionDateToleranceMax));
                            result.Merge(resultsEvent);
                            if (resultsEvent.IsSuccess && resultsEvent.Value != null)
                            {
                                var index = new ImportBreedingEventIndex { FarmId = resultsEvent.Value.FarmId.GetValueOrDefault(), BreederId = resultsEvent.Value.BreederId, EventDate = resultsEvent.Value.EventDate.GetValueOrDefault(), Kind = resultsEvent.Value.EventKind };
                                if (!result.Value.Events.ContainsKey(index))
                                {
                                    femaleEvent = resultsEvent.Value;
                                    result.Value.Events.Add(index, femaleEvent);
                                    femaleBackupEventKind = femaleEvent.EventKind;
                                    femaleBackupEventDateDontUpdate = femaleEvent.EventDate;
                                }
                                else
                                {
                                    result.Value.Errors.Add(CreateError(productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), resultsEvent.Value.CodeAnimal, ErrorCode.DoubleEvent, EnumHelper.GetResourceString(BreedingEventKind.Abortion), resultsEvent.Value.EventDate.Value.ToString("d", CultureInfo.CurrentCulture)));
                                    isSeriesInError = true;
                                }
                            }
                            // The covering copy is dropped whether or not the abortion was stored,
                            // so a later farrowing in the cycle receives null from it.
                            femaleBackupEvent = null;
                        }

                        if (_currentReadState == VSIReadState.EndAbortion)
                        {
                            isSeriesInError = false;
                        }

                        //Lectures des mises-bas
                        if (_currentReadState == VSIReadState.Farrowing && isInProgress && female != null && breeder != null)
                        {
                            // The maximum for total born plus mummified comes from the limit
                            // preferences and falls back to 35 when either the preferences or the
                            // value is missing.
                            var totalBornAndMummifiedNumberMax = preferenceLimit != null && preferenceLimit.TotalBornAndMummifiedNumberMax != null ? preferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault() : 35;
                            // NodeMba receives the covering copy taken earlier, or null when no
                            // covering was stored since the last abortion or farrowing.
                            var resultsEvent = NodeMba(result.Value.Errors, female, productionUnit, femaleBackupEventParity, breeder, today.AddDays(preferenceSpecification.FarrowingDateToleranceMax), totalBornAndMummifiedNumberMax, femaleBackupEvent);
                            result.Merge(resultsEvent);
                            if (resultsEvent.IsSuccess && resultsEvent.Value != null)
                            {
                                var index = new ImportBreedingEventIndex { FarmId = resultsEvent.Value.FarmId.GetValueOrDefault(), BreederId = resultsEvent.Value.BreederId, EventDate = resultsEvent.Value.EventDate.GetValueOrDefault(), Kind = resultsEvent.Value.EventKind };
                                if (!result.Value.Events.ContainsKey(index))
                                {
                                    femaleEvent = resultsEvent.Value;
                                    result.Value.Events.Add(index, femaleEvent);
                                    femaleBackupEventKind = femaleEvent.EventKind;
                                    femaleBackupEventDateDontUpdate = femaleEvent.EventDate;
                                    // The farrowing is listed with the Farrowing nature so a
                                    // Weight2 node on the same date sets its live-born weight, and
                                    // isPregnancyInSeries lets the litter's tattoos be read.
                                    farrowingAddEventsItems.Add(new ImportBreedingPregnancy { EventDate = femaleBackupEventDateDontUpdate.GetValueOrDefault(), Kind = femaleBackupEventKind.GetValueOrDefault(), Nature = BreedingEventNature.Farrowing });
                                    isPregnancyInSeries = true;
                                }
                                else
                                {
                                    result.Value.Errors.Add(CreateError(productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), resultsEvent.Value.CodeAnimal, ErrorCode.DoubleEvent, EnumHelper.GetResourceString(BreedingEventKind.Farrowing), resultsEvent.Value.EventDate.Value.ToString("d", CultureInfo.CurrentCulture)));
                                    isSeriesInError = true;
                                }
                            }
                            // Dropped after each farrowing so a later litter cannot reuse this
                            // covering.
                            femaleBackupEvent = null;
                        }

                        if (_currentReadState == VSIReadState.EndFarrowing)
                        {
                            isSeriesInError = false;
                        }

                        //Lectures du poids de naissance
                        if (_currentReadState == VSIReadState.Weight && isInProgress && female != null && breeder != null)
                        {
                            // A birth weight is applied only to the event stored last, when it is
                            // a farrowing and DatePeses, parsed in the current culture, falls on
                            // its day.
                            if (femaleEvent != null && femaleEvent.EventKind == BreedingEventKind.Farrowing)
                            {
                                var datePeses = _xmlReader.GetAttribute("DatePeses");
                                var datePesesDate = new DateTime();
                                if (datePeses.IsNotNullOrEmpty() && DateTime.TryParse(datePeses, out datePesesDate))
                                {
                                    if (datePesesDate.IsEqualTo(femaleEvent.EventDate, DateComparisonType.DateOnly))
                                    {
                                        // A missing TypePeses is not "NV", so the weight is ignored.
                                        if ("NV".Equals(_xmlReader.GetAttribute("TypePeses")))
                                        {
                                            decimal weight;
                                            // PdsPeses must be digits with an optional decimal
                                            // point: "1.45" is accepted, "1,45" and "-1" are not,
                                            // and a value that fails to parse leaves the weight
                                            // unchanged.
                                            if (decimal.TryParse(_xmlReader.GetAttribute("PdsPeses"), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out weight))
                                            {
                                                femaleEvent.LiveBornWeight = weight;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Tattoos are read only with the genetic module, for a female whose cycle
                        // already holds a stored farrowing, outside a duplicate series and with an
                        // event and a unit record present.
                        if (_currentReadState == VSIReadState.Tattooing && haveGeneticModule
                            && isInProgress && female != null && isPregnancyInSeries && !isSeriesInError && femaleEvent != null && breeder != null)
                        {
                            // femaleEvent has to still be a farrowing; when a later event of
                            // another kind has taken its place, the tattoo is reported as
                            // TattooingWithoutFarrowing with that event's parity.
                            if (femaleEvent.EventKind == BreedingEventKind.Farrowing)
                            {
                                var resultsTattooing = NodeTat(result.Value, female, productionUnit, femaleEvent, femaleBackupEventDateDontUpdate, females, males, breeds, result.Value.BreederPresenceRanges);
                                result.Merge(resultsTattooing);
                                if (resultsTattooing.IsSuccess && resultsTattooing.Value != null)
                                {
                                    // Tattoo numbers are unique per farm. A new one is stored and
                                    // added to the farrowing's female or male tally, which starts
                                    // from zero when empty; a repeat is reported as
                                    // TattooingNoExist.
                                    var index = new ImportBreedingFarmCodeIndex { FarmId = resultsTattooing.Value.FarmId, Code = resultsTattooing.Value.TattooingNo };
                                    if (!result.Value.Tattooings.ContainsKey(index))
                                    {
                                        result.Value.Tattooings.Add(index, resultsTattooing.Value);
                                        femaleEvent.TattooingFemale = femaleEvent.TattooingFemale.GetValueOrDefault() + (resultsTattooing.Value.Sex == Sex.Female ? 1 : 0);
                                        femaleEvent.TattooingMale = femaleEvent.TattooingMale.GetValueOrDefault() + (resultsTattooing.Value.Sex == Sex.Male ? 1 : 0);
                                    }
                                    else
                                    {
                                        result.Value.Errors.Add(CreateError(productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), femaleEvent.CodeAnimal, ErrorCode.TattooingNoExist, resultsTattooing.Value.TattooingNo));
                                    }
                                }
                            }
                            else
                            {
                                result.Value.Errors.Add(CreateError(productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), femaleEvent.CodeAnimal, ErrorCode.TattooingWithoutFarrowing, femaleEvent.EventParity.ToString()));
                            }
                        }

                        //Lectures des sevrages
                        if (_currentReadState == VSIReadState.Weaning && isInProgress && female != null && !isSeriesInError && breeder != null)
                        {
                            // A weaning needs an abortion or farrowing stored earlier in the same
                            // cycle.
                            if (femaleBackupEventKind != null)
                            {
                                // NodeSev receives this limit of 2 together with femaleBackupAge,
                                // the number of weanings already stored in the cycle.
                                var weaningLimit = 2;
                                var resultsEvent = NodeSev(result.Value.Errors, female, productionUnit, femaleEvent, femaleBackupEventParity, femaleBackupAge, weaningLimit, femaleBackupEventKind, breeder, today.AddDays(preferenceSpecification.WeaningDateToleranceMax));
                                result.Merge(resultsEvent);
                                if (resultsEvent.IsSuccess && resultsEvent.Value != null)
                                {
                                    var index = new ImportBreedingEventIndex { FarmId = resultsEvent.Value.FarmId.GetValueOrDefault(), BreederId = resultsEvent.Value.BreederId, EventDate = resultsEvent.Value.EventDate.GetValueOrDefault(), Kind = resultsEvent.Value.EventKind };
                                    if (!result.Value.Events.ContainsKey(index))
                                    {
                                        femaleEvent = resultsEvent.Value;
                                        // The list keeps the nature NodeSev gave the event while
                                        // the stored event is relabelled Farrowing; Weight2 uses
                                        // the list's nature to tell a weaning weight from an
                                        // adoptive one.
                                        farrowingAddEventsItems.Add(new ImportBreedingPregnancy { EventDate = femaleEvent.EventDate.GetValueOrDefault(), Kind = femaleEvent.EventKind, Nature = femaleEvent.EventNature });
                                        femaleEvent.EventNature = BreedingEventNature.Farrowing;
                                        result.Value.Events.Add(index, femaleEvent);

                                        // Counts stored weanings for the next NodeSev call in this
                                        // cycle.
                                        femaleBackupAge++;
                                    }
                                    else
                                    {
                                        result.Value.Errors.Add(CreateError(productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), resultsEvent.Value.CodeAnimal, ErrorCode.DoubleEvent, EnumHelper.GetResourceString(BreedingEventKind.Weaning), resultsEvent.Value.EventDate.Value.ToString("d", CultureInfo.CurrentCulture)));
                                        isSeriesInError = true;
                                    }
                                }
                            }
                            else
                            {
                                // Without a prior farrowing or abortion the weaning is only
                                // reported, and only when DateSev parses as a date; otherwise it
                                // is dropped without an error.
                                var breedingEventWeaningDate = _xmlReader.GetAttribute("DateSev");
                                var breedingEventWeaningDateDate = new DateTime();
                                if (breedingEventWeaningDate.IsNotNullOrEmpty() && DateTime.TryParse(breedingEventWeaningDate, out breedingEventWeaningDateDate))
                                {
                                    result.Value.Errors.Add(CreateError(productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), female.CodeAnimal, ErrorCode.WeaningKO, breedingEventWeaningDateDate.ToString("d", CultureInfo.CurrentCulture)));
                                }
                            }
                        }

                        if (_currentReadState == VSIReadState.EndWeaning)
                        {
                            isSeriesInError = false;
                        }

                        //Lectures des poids de sevrage
                        if (_currentReadState == VSIReadState.Weight2 && isInProgress && female != null && breeder != null)
                        {
                            var datePeses = _xmlReader.GetAttribute("DatePeses");

                            var datePesesDate = new DateTime();
                            // DatePeses must equal, time included, the date of a farrowing or
                            // weaning listed in this cycle, and TypePeses must be "NV".
                            if (datePeses.IsNotNullOrEmpty() && DateTime.TryParse(datePeses, out datePesesDate) &&
                                farrowingAddEventsItems.Any(item => item.EventDate.Equals(datePesesDate)) &&
                                "NV".Equals(_xmlReader.GetAttribute("TypePeses")))
                            {
                                // Among listed events on that day, the one first by date and then
                                // by kind is chosen; its kind and DatePeses rebuild the event key,
                                // so the weight is applied only if that event was stored under
                                // that exact date.
                                var dateEvent = farrowingAddEventsItems.OrderBy(item => item.EventDate).ThenBy(item => item.Kind).FirstOrDefault(item => item.EventDate.IsEqualTo(datePesesDate, DateComparisonType.DateOnly));
                                var breedingEventKind = dateEvent.Kind;
                                var eventKey = new ImportBreedingEventIndex
                                {
                                    FarmId = productionUnit.FarmId.Value,
                                    BreederId = female.BreederId,
                                    EventDate = datePesesDate,
                                    Kind = breedingEventKind
                                };
                                decimal weight;
                                if (result.Value.Events.ContainsKey(eventKey) &&
                                    decimal.TryParse(_xmlReader.GetAttribute("PdsPeses"), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out weight))
                                {
                                    // A farrowing takes the live-born weight, a weaning-nature
                                    // entry the weaned total weight, and any other nature the
                                    // adoptive weaned total weight.
                                    if (breedingEventKind == BreedingEventKind.Farrowing)
                                    {
                                        result.Value.Events[eventKey].LiveBornWeight = weight;
                                    }
                                    else if (dateEvent.Nature == BreedingEventNature.Weaning)
                                    {
                                        result.Value.Events[eventKey].WeanedTotalWeight = weight;
                                    }
                                    else
                                    {
                                        result.Value.Events[eventKey].AdoptiveWeanedTotalWeight = weight;
                                    }
                                }
                            }
                        }

                        //Lectures des chaleurs de retours
                        if (_currentReadState == VSIReadState.Heat && isInProgress && female != null && breeder != null)
                        {
                            // Return heats are stored like other events, with a limit of today
                            // plus HeatDateToleranceMax days, and leave the cycle state untouched.
                            var resultsEvent = NodeReg(result.Value.Errors, female, productionUnit, femaleBackupEventParity, breeder, today.AddDays(preferenceSpecification.HeatDateToleranceMax));
                            result.Merge(resultsEvent);
                            if (resultsEvent.IsSuccess && resultsEvent.Value != null)
                            {
                                var index = new ImportBreedingEventIndex { FarmId = resultsEvent.Value.FarmId.GetValueOrDefault(), BreederId = resultsEvent.Value.BreederId, EventDate = resultsEvent.Value.EventDate.GetValueOrDefault(), Kind = resultsEvent.Value.EventKind };
                                if (!result.Value.Events.ContainsKey(index))
                                {
                                    femaleEvent = resultsEvent.Value;
                                    result.Value.Events.Add(index, femaleEvent);
                                }
                                else
                                {
                                    result.Value.Errors.Add(CreateError(productionUnit.FarmId.GetValueOrDefault(), productionUnit.ProductionUnitId.GetValueOrDefault(), resultsEvent.Value.CodeAnimal, ErrorCode.DoubleEvent, EnumHelper.GetResourceString(BreedingEventKind.Heat), resultsEvent.Value.EventDate.Value.ToString("d", CultureInfo.CurrentCulture)));
                                    isSeriesInError = true;
                                }
                            }
                        }

                        if (_currentReadState == VSIReadState.EndHeat)
                        {
                            isSeriesInError = false;
                        }

                        if (result.IsSuccess)
                        {
                            currentReadStateResult = ReadNode();
                            result.Merge(currentReadStateResult);
                        }
                        if (result.IsSuccess)
                        {
                            _currentReadState = currentReadStateResult.Value;
                        }

                    }
                }

                //Comptabilisation des tatouages manquants
                if (result.Value.TattooedWithoutAdditionalNo > 0)
                {
                    result.Value.Errors.Add(new ImportBreedingError
                    {
                        FarmId = productionUnit.FarmId.GetValueOrDefault(),
                        ProductionUnitId = productionUnit.ProductionUnitId.GetValueOrDefault(),
                        Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.TattooedWithoutAdditionalNo", result.Value.TattooedWithoutAdditionalNo),
                        IsError = true
                    });
                }
                result.Value.TattooedWithoutAdditionalNo = 0;
                // The second rewind leaves each stream at its start for the caller.
                _stream.Seek(0, SeekOrigin.Begin);
            }

            #endregion
            // The result is returned even when a read failed, holding whatever was collected up to
            // that point together with the merged failure.
            return result;
        }
        #endregion
    }
}

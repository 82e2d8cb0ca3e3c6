/*
 * Prepares breeding data for an IRTA export and writes the formatted result to disk. CheckData
 * edits the loaded ExportBreedingData in place: it fills in missing output culling-cause codes,
 * drops breeders with no usable additional number or birth date, and reworks each remaining
 * breeder's event list (weaning counts, events before entry, close coverings, abortions followed
 * by an adoptive weaning). All warnings are gathered into one text set on the treatment report.
 * GetFormatSteps returns a single step covering every production unit. SendData writes only the
 * first format entry, either as a .vsi file or as a .vsi entry inside a zip.
 */
namespace Lanlavik.Porc.Core.Breeding.Exports
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.IO;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Common.ExportDatas;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Progiciel.Data.Treatment;

    /// <summary>
    /// Implementation des exports pour IRTA.
    /// </summary>
    public class ExportBreedingIrtaImplementation : IExportBreedingImplementation
    {
        /// <summary>
        /// Written into any breeder output whose repository culling-cause code is null or empty;
        /// the same value is quoted in the warning sent for each such culling cause.
        /// </summary>
        private const string DefaultRepositoryCullingCauseCode = "0";

        //// ' Membres privées
        private ExportDataFilter _filter;
        /// <summary>
        /// Like the filter and writer fields, this is created on first access by its property and
        /// then reused, so every later read returns the same instance.
        /// </summary>
        private ExportDataTarget _target;
        private BreedingIrtaWriter _writer;
        //// ' Propriétés
        /// <summary>
        /// Obtient le filtre.
        /// </summary>
        public ExportDataFilter Filter
        {
            get
            {
                // Lazy creation: the first call builds an IRTA filter and later calls return that
                // same object, so settings made on it are kept.
                if (this._filter == null) this._filter = new ExportBreedingIrtaFilter();
                return this._filter;
            }
        }
        /// <summary>
        /// Obtient la cible.
        /// </summary>
        public ExportDataTarget Target
        {
            get
            {
                if (this._target == null) this._target = new ExportBreedingIrtaTarget();
                return this._target;
            }
        }
        /// <summary>
        /// Obtient la coquille.
        /// </summary>
        public IBreedingWriter Writer
        {
            get
            {
                // The field is typed as the concrete writer while the property exposes the
                // interface.
                if (this._writer == null) this._writer = new BreedingIrtaWriter();
                return this._writer;
            }
        }
        /// <summary>
        /// Obtient le titre.
        /// </summary>
        public string Title
        {
            get 
            {
                // Looked up in the application resources on every read, so it follows the current
                // resource set.
                return ApplicationResources.Instance.GetString("Core.Breeding.Exports.ExportBreedingForm.FormIrtaTitle");
            }
        }
        /// <summary>
        /// Obtient le titre pour le filtre.
        /// </summary>
        public string FilterTitle
        {
            get 
            {
                return ApplicationResources.Instance.GetString("Core.Breeding.Exports.ExportBreedingFilterControl.IrtaTitle");
            }
        }
        /// <summary>
        /// Obtient le titre des messages d'erreur.
        /// </summary>
        public string TreatmentReportTitle
        {
            get 
            {
                return ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.IrtaTreatmentReportTitle");
            }
        }
        //// ' Methodes publiques
        /// <summary>
        /// Vérifie les données.
        /// </summary>
        /// <param name="data">Données chargées.</param>
        /// <param name="treatmentReport">Les messages.</param>
        /// <param name="preferenceLimit">Les limites.</param>
        /// <param name="defaultRepositoryCodes">Les codes des dépots par défaut.</param>
        /// <returns>Un resultat métier.</returns>
        public BusinessResult CheckData(ExportBreedingData data, TreatmentReport treatmentReport, PreferenceLimit preferenceLimit, Dictionary<RepositoryKind, string> defaultRepositoryCodes)
        {
            // treatmentReport and preferenceLimit are checked, but only treatmentReport is used
            // below; defaultRepositoryCodes is not checked.
            if (data == null) throw new ArgumentNullException("data");
            if (treatmentReport == null) throw new ArgumentNullException("treatmentReport");
            if (preferenceLimit == null) throw new ArgumentNullException("preferenceLimit");

            // Returned as created; every problem found is reported through the messages text, not
            // through this result.
            BusinessResult businessResult = new BusinessResult();
            StringBuilder messages = new StringBuilder();
            // Keyed by culling-cause Id so that each culling cause gets one replacement warning,
            // however many breeders use it.
            Dictionary<Guid, CullingCause> createdCullingCauses = new Dictionary<Guid, CullingCause>();
            foreach (Guid productionUnitId in data.ProductionUnitBreeders.Keys)
            {
                // The header is written only when the unit is found in data.ProductionUnits, but
                // its breeders are processed either way.
                ProductionUnit ProductionUnit = data.ProductionUnits.FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(item.Id, productionUnitId));
                if (ProductionUnit != null)
                {
                    messages.AppendLine(ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.TreatmentReportProductionUnitHeader", ProductionUnit.SiteNumber, ProductionUnit.Name));
                }
                // Copies the breeders first because the loop removes entries from this dictionary,
                // and removing while enumerating its own Values would throw.
                List<ExportBreedingProductionUnitBreeder> values = new List<ExportBreedingProductionUnitBreeder>(data.ProductionUnitBreeders[productionUnitId].Values);
                foreach (ExportBreedingProductionUnitBreeder breeder in values)
                {
                    if (breeder.Output != null)
                    {
                        // Runs before the validity checks, so a breeder that is dropped below
                        // still has its output code set to the default.
                        if (string.IsNullOrEmpty(breeder.Output.RepositoryCullingCauseCode))
                        {
                            breeder.Output.RepositoryCullingCauseCode = DefaultRepositoryCullingCauseCode;
                            CullingCause cullingCause = data.CullingCauses.FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(item.Id, breeder.Output.CullingCauseId));
                            // If the culling-cause Id is not in data.CullingCauses, the code is
                            // still replaced but no warning is written.
                            if (cullingCause != null)
                            {
                                if (!createdCullingCauses.ContainsKey(cullingCause.Id))
                                {
                                    createdCullingCauses.Add(cullingCause.Id, cullingCause);
                                    messages.AppendLine(ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.ReplacementMissingCullingCause", cullingCause.Code, DefaultRepositoryCullingCauseCode));
                                }
                            }
                        }
                    }
                    
                    // Every production-unit breeder must have a matching entry in data.Breeders; a
                    // missing one stops the whole check with an exception.
                    if (!data.Breeders.ContainsKey(breeder.Id)) throw new KeyNotFoundException("Breeder not found");
                    // The checks run in order and only the first failure is reported. A blank
                    // additional number, one longer than 18 characters, or a missing birth date
                    // each remove the breeder from its production unit and add a message.
                    if (string.IsNullOrWhiteSpace(data.Breeders[breeder.Id].AdditionalNo))
                    {
                        data.ProductionUnitBreeders[productionUnitId].Remove(breeder.Id);
                        messages.AppendLine(ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.IrtaAdditionalNoEmpty", breeder.RegisterNo));
                    }
                    else if (data.Breeders[breeder.Id].AdditionalNo.Length > 18)
                    {
                        data.ProductionUnitBreeders[productionUnitId].Remove(breeder.Id);
                        messages.AppendLine(ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.IrtaAdditionalNoMaxLength", data.Breeders[breeder.Id].AdditionalNo));
                    }
                    else if (!data.Breeders[breeder.Id].BirthDate.HasValue)
                    {
                        data.ProductionUnitBreeders[productionUnitId].Remove(breeder.Id);
                        messages.AppendLine(ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.IrtaBirthDateEmpty", breeder.RegisterNo));
                    }
                    else
                    {
                        // These hold the most recent event overall and the most recent covering,
                        // farrowing-or-abortion and weaning seen so far. They are updated only at
                        // the end of each pass, so the checks in a pass compare the current event
                        // with earlier ones.
                        ExportBreedingEvent eventLast, eventCoveringLast, eventWeaningLast, eventFarrowingLast;
                        List<ExportBreedingEvent> lsCullingPrevious;

                        eventLast = null;
                        eventCoveringLast = null;
                        eventFarrowingLast = null;
                        eventWeaningLast = null;
                        lsCullingPrevious = new List<ExportBreedingEvent>();
                        // The bound is read again on each pass. The only change to the list inside
                        // the loop swaps an earlier element for another one, so the count and the
                        // current index stay valid.
                        for (int i = 0; i < breeder.BreedingEvents.Count; i++)
                        {
                            ExportBreedingEvent eventThis = breeder.BreedingEvents[i];

                            // ' *---------------------------------------------------------*
                            // ' | Repositionnement des sevrages suite aux avortements     |
                            // ' *---------------------------------------------------------*
                            if (
                                eventLast != null &&
                                eventThis.Parity != eventLast.Parity &&
                                eventWeaningLast != null &&
                                eventFarrowingLast != null &&
                                eventWeaningLast.Parity == eventFarrowingLast.Parity
                            )
                            {
                                // TimeSpan.Days counts whole days, truncated. Example: farrowing
                                // on day 1 at 10:00 and weaning on day 7 at 09:00 gives 5 days 23
                                // hours, so Days is 5 and the weaning is moved. This block runs
                                // each time the parity changes, but because WeanedByNumber is set
                                // to 0 after the first move, any later pass adds 0.
                                if (eventWeaningLast.EventDate.Subtract(eventFarrowingLast.EventDate).Days < 7)
                                {
                                    // An adoptive weaning keeps the weaned count on itself as
                                    // removed. A standard weaning moves it onto the farrowing, but
                                    // only when the last birth event is a real farrowing and not
                                    // an abortion.
                                    if (eventWeaningLast.Nature == BreedingEventNature.Adoptive)
                                    {   // ' Sevrage adoptif
                                        ExportBreedingAdoptiveWeaning evtWeaning = eventWeaningLast as ExportBreedingAdoptiveWeaning;
                                        evtWeaning.RemovedNumber += evtWeaning.WeanedByNumber;
                                        evtWeaning.WeanedByNumber = 0;
                                    }
                                    else
                                    {
                                        ExportBreedingWeaning evtWeaning = eventWeaningLast as ExportBreedingWeaning;
                                        if (eventFarrowingLast.Kind == BreedingEventKind.Farrowing)
                                        {
                                            (eventFarrowingLast as ExportBreedingFarrowing).RemovedNumber += evtWeaning.WeanedByNumber;
                                        }
                                        evtWeaning.WeanedByNumber = 0;
                                    }
                                }
                            }

                            // ' *---------------------------------------------------------*
                            // ' | Traitement des événements antérieurs à l'entrée         |
                            // ' *---------------------------------------------------------*
                            if (
                                !eventThis.IsExclude &&
                                breeder.Entry.Nature == BreedingEventNature.Lead &&
                                DateHelper.IsLessThan(eventThis.EventDate, breeder.Entry.EventDate, DateComparisonType.DateOnly)
                            )
                            {
                                // Applies only when the entry is a lead entry and the event falls
                                // on an earlier calendar day than the entry. Coverings are held
                                // back until a later pre-entry farrowing or abortion, which
                                // excludes them together with itself. Any other kind is excluded
                                // at once, and pre-entry coverings with no such birth event after
                                // them stay included.
                                if (eventThis.Kind == BreedingEventKind.Covering)
                                {   // ' Saillie
                                    lsCullingPrevious.Add(eventThis);
                                }
                                else if (
                                    eventThis.Kind == BreedingEventKind.Farrowing ||
                                    eventThis.Kind == BreedingEventKind.Abortion
                                )
                                {   // ' Mise bas ou Avortement
                                    foreach (ExportBreedingEvent evtCulling in lsCullingPrevious)
                                    {
                                        evtCulling.IsExclude = true;
                                    }
                                    lsCullingPrevious.Clear();
                                    eventThis.IsExclude = true;
                                }
                                else
                                {
                                    eventThis.IsExclude = true;
                                }
                            }

                            // ' *---------------------------------------------------------*
                            // | Vérification des IV                                     |
                            // ' *---------------------------------------------------------*
                            if (
                                eventCoveringLast != null &&
                                eventCoveringLast.Kind == BreedingEventKind.Covering &&
                                eventThis.Kind == BreedingEventKind.Covering &&
                                eventThis.Parity == eventCoveringLast.Parity
                            )
                            {
                                // eventCoveringLast is the latest covering, which need not be the
                                // previous event. Example: coverings on days 1, 4 and 8 of one
                                // parity are 3 and then 4 days apart, so the first two are
                                // excluded and only the day-8 covering stays.
                                if (eventThis.EventDate.Subtract(eventCoveringLast.EventDate).Days < 10)
                                {
                                    // The earlier covering is marked even if it was already
                                    // excluded, and it still becomes the comparison point until a
                                    // newer covering replaces it.
                                    eventCoveringLast.IsExclude = true;
                                    messages.AppendLine(ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.IRTACoveringCoveringIntervalMin", eventCoveringLast.EventDate, breeder.RegisterNo));
                                }
                            }

                            // ' *---------------------------------------------------------*
                            // ' | Mise bas vide au lieu d'avortement si sevrage adoptif   |
                            // ' *---------------------------------------------------------*
                            if (
                                eventThis.Kind == BreedingEventKind.Weaning &&
                                eventThis.Nature == BreedingEventNature.Adoptive &&
                                eventFarrowingLast != null &&
                                eventFarrowingLast.Kind == BreedingEventKind.Abortion &&
                                eventFarrowingLast.Parity == eventThis.Parity
                            )
                            {
                                // An abortion of the same parity followed by an adoptive weaning
                                // is turned into an empty farrowing with all counts set to zero.
                                ExportBreedingAbortion abt = eventFarrowingLast as ExportBreedingAbortion;
                                // The abortion comes before the current event, so removing it and
                                // inserting the replacement at the same index leaves the current
                                // event at position i.
                                int indexOfEvt = breeder.BreedingEvents.IndexOf(abt);
                                    breeder.BreedingEvents.RemoveAt(indexOfEvt);
                                // The new farrowing takes the abortion's Id, batch, date, parity
                                // and remarks.
                                eventFarrowingLast = new ExportBreedingFarrowing()
                                {
                                    Id = abt.Id,
                                    AdoptedNumber = 0,
                                    BatchId = abt.BatchId,
                                    DeadNumber = 0,
                                    EventDate = abt.EventDate,
                                    FemaleLivebornNumber = 0,
                                    IsExclude = false,
                                    IsReal = true,
                                    KeptNumber = 0,
                                    Kind = BreedingEventKind.Farrowing,
                                    LivebornNumber = 0,
                                    LivebornTotalWeight = 0M,
                                    MaleLivebornNumber = 0,
                                    MummifiedNumber = 0,
                                    Nature = BreedingEventNature.Standanrd,
                                    OperatorThirdId = default(Guid?),
                                    ChildBreedId = default(Guid?),
                                    Parity = abt.Parity,
                                    RemarkValues = abt.RemarkValues,
                                    RemovedNumber = 0,
                                    StillbornNumber = 0,
                                    TotalBornNumber = 0
                                };
                                // The replacement becomes eventFarrowingLast, so a later weaning
                                // move treats it as a farrowing and can add to its RemovedNumber.
                                breeder.BreedingEvents.Insert(indexOfEvt, eventFarrowingLast);
                            }

                            eventLast = eventThis;
                            if (eventThis.Kind == BreedingEventKind.Covering)
                            {
                                eventCoveringLast = eventThis;
                            }
                            // Abortions also count as the last birth event; the weaning checks
                            // rely on this to tell the two kinds apart through Kind.
                            if (eventThis.Kind == BreedingEventKind.Farrowing || eventThis.Kind == BreedingEventKind.Abortion)
                            {
                                eventFarrowingLast = eventThis;
                            }
                            if (eventThis.Kind == BreedingEventKind.Weaning)
                            {
                                eventWeaningLast = eventThis;
                            }
                        }
                        // ' *---------------------------------------------------------*
                        // ' | Repositionnement du dernier sevrage                     |
                        // ' *---------------------------------------------------------*
                        if (eventWeaningLast != null && eventFarrowingLast != null && eventWeaningLast.Parity == eventFarrowingLast.Parity)
                        {
                            // Same under-seven-whole-days rule and the same moves of the weaned
                            // count as inside the loop.
                            if (eventWeaningLast.EventDate.Subtract(eventFarrowingLast.EventDate).Days < 7)
                            {
                                if (eventWeaningLast.Nature == BreedingEventNature.Adoptive)
                                {   // ' Sevrage adoptif
                                    ExportBreedingAdoptiveWeaning evtWeaning = eventWeaningLast as ExportBreedingAdoptiveWeaning;
                                    evtWeaning.RemovedNumber += evtWeaning.WeanedByNumber;
                                    evtWeaning.WeanedByNumber = 0;
                                }
                                else
                                {
                                    ExportBreedingWeaning evtWeaning = eventWeaningLast as ExportBreedingWeaning;
                                    if (eventFarrowingLast.Kind == BreedingEventKind.Farrowing)
                                    {
                                        (eventFarrowingLast as ExportBreedingFarrowing).RemovedNumber += evtWeaning.WeanedByNumber;
                                    }
                                    evtWeaning.WeanedByNumber = 0;
                                }
                            }
                        }
                    }
                }
            }
            // Every message gathered for all production units is stored as one text, including
            // headers for units that produced no warnings.
            treatmentReport.Comment = messages.ToString().ToCharArray();
            return businessResult;
        }

        /// <summary>
        /// Obtient les étapes de la mise en forme.
        /// </summary>
        /// <param name="productionUnits">Les unités de production.</param>
        /// <param name="filter">Le filtre.</param>
        /// <param name="today">Date du jour pour la mise en forme.</param>
        /// <returns>Un tableau d'intervalle.</returns>
        public List<ExportBreedingFormatData> GetFormatSteps(List<ExportBreedingProductionUnit> productionUnits, ExportDataFilter filter, DateTime today)
        {
            // The filter type is checked even though the step built below takes nothing from it.
            if (filter == null) throw new ArgumentNullException("filter");
            if (!(filter is ExportBreedingIrtaFilter)) throw new ArgumentException("Wrong parameter type", "filter");
            if (productionUnits == null) throw new ArgumentNullException("productionUnits");

            // Returns one step holding every production unit's Id, with no minimum output date and
            // no since date, so nothing is cut by date. Example: units A and B give a single step
            // with Ids [A, B].
            return new List<ExportBreedingFormatData>
            {
                new ExportBreedingFormatData
                {
                    ProductionUnitIds = productionUnits.Select(item => item.Id).ToList()
                    , MinOutputDate = null
                    , DataSinceDate = null
                }
            };
        }

        /// <summary>
        /// Obtient le paramètre de chargement.
        /// </summary>
        /// <returns>Un paramétre de chargement.</returns>
        public ExportBreedingLoadParameter GetLoadParameter()
        {
            // Inseminations of the Relapsed, Difficulty and Late natures are left out at load. No
            // remarks are loaded, and both absent breeders and events not marked real are
            // included.
            return new ExportBreedingLoadParameter
            {
                ExcludeEvents =
                {
                    new ExportBreedingEventDescription
                    {
                        Kind = BreedingEventKind.Insemination,
                        Nature = BreedingEventNature.Relapsed
                    },
                    new ExportBreedingEventDescription
                    {
                        Kind = BreedingEventKind.Insemination,
                        Nature = BreedingEventNature.Difficulty
                    },
                    new ExportBreedingEventDescription
                    {
                        Kind = BreedingEventKind.Insemination,
                        Nature = BreedingEventNature.Late
                    },
                },
                LoadCareerRemarks = false,
                LoadEventRemarks = false,
                OnlyPresentBreeder = false,
                OnlyRealEvent = false
            };
        }

        /// <summary>
        /// Envoi les données.
        /// </summary>
        /// <param name="targetParameter">La cible.</param>
        /// <param name="productionUnits">Les unités de production.</param>
        /// <param name="formatDatas">Les données à envoyer.</param>
        /// <returns>Un résultat métier.</returns>
        public BusinessResult SendData(ExportDataTarget targetParameter, List<ExportBreedingProductionUnit> productionUnits, List<ExportBreedingFormatData> formatDatas)
        {
            // Only an IRTA target is accepted; any other target type, or null, throws
            // ArgumentException.
            ExportBreedingIrtaTarget target = targetParameter as ExportBreedingIrtaTarget;
            if (target == null) throw new ArgumentException("Wrong parameter type", "targetParameter");
            if (productionUnits == null) throw new ArgumentNullException("productionUnits");
            if (formatDatas == null) throw new ArgumentNullException("formatDatas");

            BusinessResult businessResult = new BusinessResult();
            // UTF-8 written without a byte-order mark, for both the plain file and the zip entry.
            Encoding encoding = new UTF8Encoding(false);
            // Only the File target kind writes anything; for any other kind, the method returns
            // the result without writing.
            if (target.TargetKind == ExportDataTargetKind.File)
            {
                // Uses only formatDatas[0]. This matches the single step GetFormatSteps returns,
                // and an empty list throws when it is indexed.
                if (!target.IsCompress)
                {
                    // Writes Path\FileName.vsi and replaces any existing file of that name.
                    File.WriteAllText(
                        Path.Combine(target.Path, string.Concat(target.FileName, ".vsi")), 
                        formatDatas[0].FormatData,
                        encoding
                    );
                }
                else
                {   // ' Compression
                    // Creates Path\FileName.zip at medium compression, holding one entry named
                    // FileName.vsi.
                    using (IFileSetWriter fsw = FileSetHelper.CreateFileSetWriter(Path.Combine(target.Path, string.Concat(target.FileName, ".zip")), Lanlavik.IO.FileSetMode.Create, Lanlavik.IO.FileSetCompressionLevel.Medium))
                    {
                        // The text is encoded to bytes in memory first, so no temporary .vsi file
                        // is written to disk.
                        using (MemoryStream stream2 = new MemoryStream(encoding.GetBytes(formatDatas[0].FormatData)))
                        {
                            fsw.AddFileStream(string.Concat(target.FileName, ".vsi"), stream2);
                        }
                        // Save is called after the entry's stream has been disposed, then the
                        // writer itself is disposed when its using block ends.
                        fsw.Save();
                    }
                }
            }
            // As in CheckData, the result is returned just as it was created.
            return businessResult;
        }
    }
}

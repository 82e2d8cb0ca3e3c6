/*
 * Implements the VSI-Ifip variant of the breeding export. It supplies the writer, target and
 * filter objects, the load parameters and the per-site export steps, then corrects the loaded data
 * and writes the result. GetLoadParameter shapes what is loaded. CheckData changes events and
 * breeders in place (IsExclude flags, default values, merged weanings) while building a text
 * report, so anything that formats the data afterwards sees these changes. GetFormatSteps creates
 * one format entry per site, and SendData writes each entry's text either as an XML file or as an
 * entry of one archive.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Gestion spécifique des exports vers VSI-Ifip
    /// </summary>
    public class ExportBreedingVsiIfipImplementation : IExportBreedingImplementation
    {
        #region Constantes

        /// <summary>
        /// Fallback centre and farm numbers for artificial-insemination boars whose own value is
        /// null, empty or whitespace; each replacement is written to the report.
        /// </summary>
        private const string DefaultBoarAICenterAINumber = "FRCIAX";
        private const string DefaultBoarAIFarmAINumber = "FR75CIA";

        #endregion

        #region Membres privés

        /// <summary>
        /// Backing fields for the lazily built accessors; each stays null until its accessor is
        /// first read, and the same instance is returned afterwards.
        /// </summary>
        private BreedingVSIWriter _writer;
        private ExportDataTarget _target;
        private ExportDataFilter _filter;
        #endregion

        #region Accesseurs

        /// <summary>
        /// Accesseur pour le format spécifique
        /// </summary>
        public virtual IBreedingWriter Writer
        {
            get
            {
                if (this._writer == null)
                {
                    this._writer = new BreedingVSIWriter();
                }
                return this._writer;
            }
        }

        /// <summary>
        /// Accesseur pour le chemin de destination spécifique
        /// </summary>
        public ExportDataTarget Target
        {
            // Not virtual, so derived implementations share this target type, which SendData
            // requires.
            get
            {
                if (this._target == null)
                {
                    this._target = new ExportBreedingVsiIfipTarget();
                }

                return this._target;
            }
        }

        /// <summary>
        /// Accesseur pour les paramètres de l'écran d'export spécifique
        /// </summary>
        public virtual ExportDataFilter Filter
        {
            get
            {
                if (this._filter == null)
                {
                    this._filter = new ExportBreedingVsiIfipFilter();
                }

                return this._filter;
            }
        }

        /// <summary>
        /// Accesseur pour le titre de l'écran d'export
        /// </summary>
        public virtual string Title
        {
            get { return ApplicationResources.Instance.GetString("Core.Breeding.Exports.ExportBreedingForm.FormVSITitle"); }
        }

        /// <summary>
        /// Accesseur pour le titre du filtre de l'écran d'export
        /// </summary>
        public string FilterTitle
        {
            get { return ApplicationResources.Instance.GetString("Core.Breeding.Exports.ExportBreedingFilterControl.VSITitle"); }
        }

        /// <summary>
        /// Accesseur pour le titre du rapport de traitement spécifique
        /// </summary>
        public string TreatmentReportTitle
        {
            get { return ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.VSITreatmentReportTitle"); }
        }

        #endregion

        #region Méthodes / fonctions

        /// <summary>
        /// Contrôle des données générales avant l'export sur un site Génisis ou site Paérbos
        /// </summary>
        /// <param name="data">Données à exporter</param>
        /// <param name="treatmentReport">Rapport de traitement</param>
        /// <param name="preferenceLimit">Paramétrages généraux</param>
        /// <param name="defaultRepositoryCodes">Valeurs par défaut des méthodes de calcul depuis les préférences</param>
        /// <returns>Résultat du controle</returns>
        public Lanlavik.Data.BusinessResult CheckData(ExportBreedingData data, Lanlavik.Progiciel.Data.Treatment.TreatmentReport treatmentReport, PreferenceLimit preferenceLimit, Dictionary<RepositoryKind, string> defaultRepositoryCodes)
        {
            if (data == null) throw new ArgumentNullException("data");
            if (treatmentReport == null) throw new ArgumentNullException("treatmentReport");
            if (preferenceLimit == null) throw new ArgumentNullException("preferenceLimit");

            // No error is ever added to this result here; every correction is reported as a line
            // of the report text instead.
            Lanlavik.Data.BusinessResult result = new Lanlavik.Data.BusinessResult();
            StringBuilder builder = new StringBuilder();
            // Culling causes already reported, shared across all sites and breeders, so each
            // cause's replacement message appears once per call however many breeders use it.
            Dictionary<Guid, CullingCause> dictionnaryRepo = new Dictionary<Guid, CullingCause>();

            // Sites are visited in the key order of ProductionUnitBreeders; a site id missing from
            // ProductionUnits still has its breeders checked, only without a header line.
            foreach (var productionUnitId in data.ProductionUnitBreeders.Keys)
            {
                ProductionUnit productionUnit = data.ProductionUnits.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, productionUnitId));
                if (productionUnit != null)
                {
                    builder.AppendLine(Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.TreatmentReportProductionUnitHeader", productionUnit.SiteNumber, productionUnit.Name));
                }
                foreach (var breeder in data.ProductionUnitBreeders[productionUnitId].Values)
                {
                    // A missing repository culling cause code is filled from the preference
                    // default only when a CullingCause default exists; the code is set on every
                    // such breeder, but the message is logged once per cause.
                    if (breeder.Output != null &&
                          string.IsNullOrEmpty(breeder.Output.RepositoryCullingCauseCode) &&
                          defaultRepositoryCodes.ContainsKey(RepositoryKind.CullingCause))
                    {
                        breeder.Output.RepositoryCullingCauseCode = defaultRepositoryCodes[RepositoryKind.CullingCause];
                        // If the output's CullingCauseId is not found in data.CullingCauses, the
                        // code is still replaced but nothing is reported.
                        CullingCause cause = data.CullingCauses.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breeder.Output.CullingCauseId));
                        if (cause != null && !dictionnaryRepo.ContainsKey(cause.Id))
                        {
                            dictionnaryRepo.Add(cause.Id, cause);
                            builder.AppendLine(Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.ReplacementMissingCullingCause", cause.Code, breeder.Output.RepositoryCullingCauseCode));
                        }
                    }
                    // Per-breeder trackers: each holds the latest event of its kind seen before
                    // the current one, and the checks below compare every event with its
                    // neighbours in list order.
                    ExportBreedingEvent lastEvent = null;
                    ExportBreedingEvent lastMatingEvent = null;
                    ExportBreedingEvent lastParturitionEvent = null;
                    ExportBreedingEvent firstWeaningEvent = null;
                    ExportBreedingEvent lastCoveringEvent = null;
                    
                    for (int index = 0; index < breeder.BreedingEvents.Count; index++)
                    {
                        ExportBreedingEvent currentEvent = breeder.BreedingEvents[index];
                        // Double S/F, S/F En double
                        if (!currentEvent.IsExclude &&
                            breeder.Entry.Nature == BreedingEventNature.C &&
                            DateHelper.IsLessThan(currentEvent.EventDate, breeder.Entry.EventDate, DateComparisonType.DateOnly))
                        {
                            // Applies only when the breeder's entry nature is C and the event
                            // falls before the entry day, skipping events already excluded. Each
                            // new M excludes the pending M, so only the latest survives; an X or A
                            // excludes itself and the pending M and clears it; any other kind is
                            // excluded outright. Example: M, M, X before entry leaves all three
                            // excluded, while M, M leaves only the second.
                            if (currentEvent.Kind == BreedingEventKind.M)
                            {
                                if (lastCoveringEvent != null)
                                {
                                    lastCoveringEvent.IsExclude = true;
                                }

                                lastCoveringEvent = currentEvent;
                            }
                            else if (currentEvent.Kind == BreedingEventKind.X || currentEvent.Kind == BreedingEventKind.A)
                            {
                                if (lastCoveringEvent != null)
                                {
                                    lastCoveringEvent.IsExclude = true;
                                }
                                lastCoveringEvent = null;
                                currentEvent.IsExclude = true;

                            }
                            else
                            {
                                currentEvent.IsExclude = true;
                            }
                        }

                        // Contôle Echo - Muet
                        if (lastEvent != null && lastEvent.Kind == BreedingEventKind.E && lastEvent.Nature == BreedingEventNature.P
                            && (currentEvent.Kind != BreedingEventKind.M &&
                                currentEvent.Kind != BreedingEventKind.B))
                        {
                            // The echo is judged by the event that follows it: a P echo stands
                            // only when followed by M or B, a D echo only when followed by X or A;
                            // otherwise the echo, not the current event, is excluded and reported.
                            // An echo that is the breeder's final event has no follower and is
                            // left as is.
                            lastEvent.IsExclude = true;
                            builder.AppendLine(Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.UltrasonographyNegativeWithoutCovering", breeder.RegisterNo, lastEvent.EventDate));
                        }
                        else if (lastEvent != null && lastEvent.Kind == BreedingEventKind.E && lastEvent.Nature == BreedingEventNature.D
                            && (currentEvent.Kind != BreedingEventKind.X &&
                                currentEvent.Kind != BreedingEventKind.A))
                        {
                            lastEvent.IsExclude = true;
                            builder.AppendLine(Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.UltrasonographyPositiveWithoutPregnancy", breeder.RegisterNo, lastEvent.EventDate));
                        }

                        // Avortement prématuré
                        if (currentEvent.Kind == BreedingEventKind.A)
                        {
                            bool exclude = false;
                            // An abortion that is not the last event counts as premature when the
                            // very next event is a B or M of the same parity, e.g. A at parity 2
                            // followed by M at parity 2.
                            if (index < breeder.BreedingEvents.Count - 1)
                            {
                                var next = breeder.BreedingEvents[index + 1];
                                exclude = next.Parity == currentEvent.Parity &&
                                          (next.Kind == BreedingEventKind.B || next.Kind == BreedingEventKind.M);
                            }
                            else
                            {
                                // On the last event, this compares against the last M. Nothing is
                                // excluded if no M preceded the abortion. A null
                                // CoveringAbortionNewParityIntervalMin becomes 0, so nothing is
                                // excluded. With a limit of 30 days, an abortion 20 days after
                                // mating is excluded.
                                exclude = lastMatingEvent != null &&
                                          (currentEvent.EventDate - lastMatingEvent.EventDate).Days <
                                          preferenceLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault();
                            }

                            if (exclude)
                            {
                                currentEvent.IsExclude = true;
                                builder.AppendLine(Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.AbortionPremature", breeder.RegisterNo, currentEvent.EventDate));
                            }
                        }

                        // Regroupement sevrages
                        if (currentEvent.Kind == BreedingEventKind.WEAN && currentEvent.Nature == BreedingEventNature.FSTSW)
                        {
                            // Keeps the latest first weaning so that a later second weaning of the
                            // same parity can absorb it.
                            firstWeaningEvent = currentEvent;
                        }
                        // A second weaning merges with the stored first weaning only when their
                        // parities match. Otherwise, if an X has been seen, its age becomes the
                        // days since that X.
                        if (currentEvent.Kind == BreedingEventKind.WEAN && currentEvent.Nature == BreedingEventNature.SECSTW
                            && firstWeaningEvent != null
                            && firstWeaningEvent.Parity == currentEvent.Parity)
                        {
                            // The merge expects WEAN events to be ExportBreedingWeaning instances;
                            // weaning and secondWeaning refer to the same object.
                            var firstWeaning = (firstWeaningEvent as ExportBreedingWeaning);
                            var secondWeaning = (currentEvent as ExportBreedingWeaning);
                            ExportBreedingWeaning weaning = secondWeaning;
                            // Head-weighted average age from the last farrowing (X). Example: 4
                            // piglets at 21 days and 6 at 28 days give (84+168)/10 = 25.2. If no
                            // X was seen, the age is left as read. This divides by zero if both
                            // counts are 0. The counts must be added only after this line.
                            if (lastParturitionEvent != null)
                            {
                                weaning.WeanedAverageAge = (decimal)((firstWeaning.WeanedByNumber * (firstWeaning.EventDate - lastParturitionEvent.EventDate).Days)
                                                              + (secondWeaning.WeanedByNumber * (secondWeaning.EventDate - lastParturitionEvent.EventDate).Days))
                                                              / (firstWeaning.WeanedByNumber + secondWeaning.WeanedByNumber);
                            }
                            // The second weaning absorbs the first: counts add up (4 + 6 = 10),
                            // and the first weaning's weight is added only when it has one. If the
                            // second weaning has no weight, the nullable sum stays null.
                            secondWeaning.WeanedByNumber += firstWeaning.WeanedByNumber;
                            if (firstWeaning.WeanedTotalWeight.HasValue)
                            {
                                weaning.WeanedTotalWeight = (weaning.WeanedTotalWeight
                                                    + firstWeaning.WeanedTotalWeight.GetValueOrDefault());
                            }

                        }
                        else if (currentEvent.Kind == BreedingEventKind.WEAN && currentEvent.Nature == BreedingEventNature.SECSTW
                            && lastParturitionEvent != null)
                        {
                            (currentEvent as ExportBreedingWeaning).WeanedAverageAge = (currentEvent.EventDate - lastParturitionEvent.EventDate).Days;
                        }

                        // Limitation du nombre de mâle
                        if (currentEvent is ExportBreedingCovering)
                        {
                            var covering = currentEvent as ExportBreedingCovering;
                            // Only the first three boars are kept; five ids lose the last two
                            // through RemoveRange(3, 2).
                            if (covering.BoarIds.Count > 3)
                            {
                                covering.BoarIds.RemoveRange(3, covering.BoarIds.Count - 3);
                                builder.AppendLine(Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.MaxBoarForCovering", breeder.RegisterNo, covering.EventDate));
                            }
                        }

                        // Trackers are updated only after all the checks, so every check above
                        // sees the events before the current one; updating them earlier would make
                        // an event compare with itself.
                        lastEvent = currentEvent;
                        if (currentEvent.Kind == BreedingEventKind.M)
                        {
                            lastMatingEvent = currentEvent;
                        }
                        if (currentEvent.Kind == BreedingEventKind.X)
                        {
                            lastParturitionEvent = currentEvent;
                        }
                    }

                }
                // This loop is inside the site loop, so it runs once per site over every breeder,
                // not only that site's breeders. After the first pass the boars' values are filled
                // in, so later passes change nothing and the messages appear once, under the first
                // site's header. With no sites it never runs.
                foreach (var breeder in data.Breeders.Values)
                {
                    if (breeder is ExportBreedingBoarAI)
                    {
                        ExportBreedingBoarAI breeder2 = (breeder as ExportBreedingBoarAI);
                        if (!breeder2.StartDate.HasValue)
                        {
                            ExportBreedingBoarAI boarAI = breeder2;
                            // The missing start date is the birth date plus the minimum
                            // first-covering age in days, or 0 days if unset; a minimum of 240
                            // gives 240 days after birth. BirthDate must have a value here.
                            boarAI.StartDate = breeder2.BirthDate.Value.AddDays(preferenceLimit.BoarFirstCoveringAgeMin.GetValueOrDefault());
                            builder.AppendLine(Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.ReplacementMissingBoarAIStartDate", breeder2.AdditionalNo, breeder2.StartDate));
                        }
                        if (string.IsNullOrWhiteSpace(breeder2.CenterAINumber))
                        {
                            breeder2.CenterAINumber = DefaultBoarAICenterAINumber;
                            builder.AppendLine(Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.ReplacementMissingBoarAICenterAINumber", breeder2.AdditionalNo, DefaultBoarAICenterAINumber));
                        }
                        if (string.IsNullOrWhiteSpace(breeder2.FarmAINumber))
                        {
                            breeder2.FarmAINumber = DefaultBoarAIFarmAINumber;
                            builder.AppendLine(Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Exports.Messages.ReplacementMissingBoarAIFarmAINumber", breeder2.AdditionalNo, DefaultBoarAIFarmAINumber));
                        }
                    }
                }
            }

            // The report text is handed over as a char array, replacing any earlier comment.
            treatmentReport.Comment = builder.ToString().ToCharArray();
            return result;
        }

        /// <summary>
        /// Obtenir les paramètres initiaux à passer à <see cref="BreedingBAL.LoadDataForExport(Guid,ExportBreedingLoadParameter)"/>
        /// </summary>
        /// <returns>Les paramètres du chargement</returns>
        public ExportBreedingLoadParameter GetLoadParameter()
        {
            // Excludes B events of nature None and first weanings (WEAN/FSTSW) from loading, skips
            // career and event remarks, does not limit the export to present breeders, and loads
            // only real events.
            return new ExportBreedingLoadParameter
            {
                ExcludeEvents = new List<ExportBreedingEventDescription>
                {
                    new ExportBreedingEventDescription
                    {
                        Kind = BreedingEventKind.B, Nature = BreedingEventNature.None
                    },
                    new ExportBreedingEventDescription
                    {
                        Kind = BreedingEventKind.WEAN, Nature = BreedingEventNature.FSTSW
                    }
                },
                LoadCareerRemarks = false,
                LoadEventRemarks = false,
                OnlyPresentBreeder = false,
                OnlyRealEvent = true
            };
        }

        /// <summary>
        /// Envoi du fichier VSI
        /// </summary>
        /// <param name="targetParameter">Lieu sélectionné pour générer le fichier</param>
        /// <param name="productionUnits">Liste des sites Génisis / Paérbos sélectionnés</param>
        /// <param name="formatDatas">Texte généré à l'export filtré par <paramref name="productionUnits"/></param>
        /// <returns>BusinessResult</returns>
        public Lanlavik.Data.BusinessResult SendData(ExportDataTarget targetParameter, List<ExportBreedingProductionUnit> productionUnits, List<ExportBreedingFormatData> formatDatas)
        {
            // The target must be the VSI-Ifip target type that the Target accessor builds; any
            // other type throws ArgumentException.
            ExportBreedingVsiIfipTarget target = targetParameter as ExportBreedingVsiIfipTarget;
            if (target == null)
            {
                throw new ArgumentException("Wrong parameter type", "targetParameter");
            }

            if (productionUnits == null) throw new ArgumentNullException("productionUnits");
            if (formatDatas == null) throw new ArgumentNullException("formatDatas");

            Lanlavik.Data.BusinessResult result = new Lanlavik.Data.BusinessResult();
            // UTF-8 without a byte order mark, used both for plain files and for archive entries.
            Encoding encoding = new UTF8Encoding(false);
            // Only file targets are handled; for any other target kind nothing is written and an
            // empty result is returned.
            if (target.TargetKind == ExportDataTargetKind.File)
            {
                if (!target.IsCompress)
                {
                    foreach (var formatData in formatDatas)
                    {
                        // Each format entry holds one site id, as GetFormatSteps builds it, and
                        // only that first id is used to name the output.
                        Guid productionUnitId = formatData.ProductionUnitIds[0];
                        ExportBreedingProductionUnit productionUnit = productionUnits.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, productionUnitId));

                        if (productionUnit != null)
                        {
                            // Fixed VSI name pattern with the site number, so site 123 gives
                            // VSIGTTT_BRT_GTTTP_123.xml; two sites with the same number write the
                            // same path, and WriteAllText lets the later one overwrite.
                            string fileName = string.Format(System.Globalization.CultureInfo.InvariantCulture, "VSIGTTT_BRT_GTTTP_{0}.xml", productionUnit.SiteNumber);
                            System.IO.File.WriteAllText(System.IO.Path.Combine(target.Path, fileName), formatData.FormatData, encoding);// Attention : ne pas s'aventurer à utiliser System.IO.File.WriteAllText avec encoding null pour l'export (cela gènère un fichier en 16 bit donc source d'erreurs dans le VSI)
                        }
                        else
                        {
                            // A site that is not found adds an error but does not stop the loop,
                            // so the other sites are still written.
                            result.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.ProductionUnitNull,
                                            "Core.Breeding.Exports.Messages.ProductionUnitNotFound");
                        }
                    }
                }
                else
                {
                    // In compressed mode a single archive is created at Path combined with
                    // FileName, holding one entry per site named as in plain mode.
                    using (Lanlavik.IO.IFileSetWriter writer = Lanlavik.IO.FileSetHelper.CreateFileSetWriter(System.IO.Path.Combine(target.Path, target.FileName), Lanlavik.IO.FileSetMode.Create, Lanlavik.IO.FileSetCompressionLevel.Normal))
                    {
                        foreach (var formatData in formatDatas)
                        {
                            Guid productionUnitId = formatData.ProductionUnitIds[0];
                            ExportBreedingProductionUnit productionUnit = productionUnits.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, productionUnitId));
                            if (productionUnit != null)
                            {
                                string entryName = string.Format(System.Globalization.CultureInfo.InvariantCulture, "VSIGTTT_BRT_GTTTP_{0}.xml", productionUnit.SiteNumber);
                                using (System.IO.Stream stream = new System.IO.MemoryStream(encoding.GetBytes(formatData.FormatData)))// Attention : ne pas s'aventurer à utiliser un fichier texte Unicode pour l'export (cela gènère un fichier en 16 bit donc source d'erreurs dans le VSI)
                                {
                                    writer.AddFileStream(entryName, stream);
                                }
                            }
                            else
                            {
                                result.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.ProductionUnitNull,
                                                "Core.Breeding.Exports.Messages.ProductionUnitNotFound");
                            }
                        }

                        // Save runs inside the using block, after all entries have been added and
                        // before the writer is disposed.
                        writer.Save();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Obtenir le texte généré pour l'export
        /// </summary>
        /// <param name="productionUnits">Liste des sites sélectionnées</param>
        /// <param name="filter">Paramètres du générateur</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Le texte à exporter par site</returns>
        public virtual List<ExportBreedingFormatData> GetFormatSteps(List<ExportBreedingProductionUnit> productionUnits, ExportDataFilter filter, DateTime today)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            // The checks run in order: filter null, filter type, then productionUnits null.
            if (!(filter is ExportBreedingVsiIfipFilter))
            {
                throw new ArgumentException("Wrong parameter type", "filter");
            }
            if (productionUnits == null)
            {
                throw new ArgumentNullException("productionUnits");
            }

            ExportBreedingVsiIfipFilter parameter = filter as ExportBreedingVsiIfipFilter;
            List<ExportBreedingFormatData> formatDatas = new List<ExportBreedingFormatData>();
            foreach (var productionUnit in productionUnits)
            {
                // One entry per selected site, in the given order. MinOutputDate is 18 months
                // before today only when neither SendAllBreeder nor SendAllDataSince is set, and
                // is null otherwise; AddMonths keeps the day of month and clamps it to the end of
                // a shorter month. DataSinceDate is copied from the filter unchanged.
                formatDatas.Add(
                    new ExportBreedingFormatData
                    {
                        ProductionUnitIds = new List<Guid>{productionUnit.Id},
                        MinOutputDate = (!parameter.SendAllBreeder && !parameter.SendAllDataSince)?today.AddMonths(-18):new DateTime?(),
                        DataSinceDate = parameter.DataSinceDate
                    });
            }

            return formatDatas;
        }

        #endregion

    }
}

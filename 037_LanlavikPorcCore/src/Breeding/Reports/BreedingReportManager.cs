using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.NativeInterop;
using Lanlavik.Progiciel.Windows;
using System.Drawing.Imaging;
using Report = Lanlavik.Porc.Core.Common.Reports.Report;
using GenerationStepKind = Lanlavik.Reporting.NativeInterop.GenerationStep;

namespace Lanlavik.Porc.Core.Breeding.Reports
{
    /// <summary>
    /// Classe Manager d'édition des états Reportings
    /// </summary>
    public class BreedingReportManager : DescriptableObjectContextOwnerBase
    {
        #region Attributs

        /// <summary>
        /// Gère les número des élevages courants et le nombre de pages associées à cet élevage
        /// </summary>
        static IterationContextDescription _iterationContextDescription = new IterationContextDescription() { FieldName = "IT_SOWCONTEXT_RegisterNo", IterationName = "SOWCONTEXT" };

        /// <summary>
        /// Numéro de la dernière truie dont l'étiquette a été affichée
        /// </summary>
        static string _lastBreederRegisterNo = string.Empty;

        /// <summary>
        /// Numéro de la dernière page de l'étiquette de la truie courante
        /// </summary>
        static int _lastBreederPageNo = 0;

        #endregion

        #region Propriétés

        /// <summary>
        /// Gestionnaire d'édition des documents Reportings
        /// </summary>
        private ReportManager ReportManager { get; set; }

        /// <summary>
        /// True when the sows of the report settings are already filtered and sorted (see <see cref="ShowPreview"/>).
        /// </summary>
        private bool IsFilteredAndSorted { get; set; }

        #endregion

        #region Méthodes statics

        /// <summary>
        /// Afficher l'aperçu des états des truies inscrites à l'élevage
        /// </summary>
        /// <param name="reportFunctionalityId">Type fonctionnel de l'état</param>
        /// <param name="breederIds">Liste des truies des états à éditer</param>
        /// <param name="isPreviewModal">Vrai si l'aperçu est modal</param>
        /// <param name="isCalledFromMainRibbon">Vrai si la méthode a été appelé à partir du ruban principal (IW-25947)</param>
        /// <param name="productionUnitId">Identifiant de l'établissement (IW-37884)</param>
        /// <param name="isFilteredAndSorted">True when the sows are given already filtered and in the order to print (the sow card data pool keeps that order)</param>
        public static BusinessResult ShowPreview(ReportFunctionalityId reportFunctionalityId, List<Guid> breederIds = null, Guid? reportId = null, bool isPreviewModal = true, bool isCalledFromMainRibbon = false, Guid? productionUnitId = null, bool isFilteredAndSorted = false)
        {
            // Builds one manager and one report settings object per call; the per-sow page
            // numbering state, however, is static and shared by every preview this class starts.
            BusinessResult result = new BusinessResult();
            BreedingReportManager breedingReportManager = new BreedingReportManager();

            ReportManager reportManager = breedingReportManager.InstanceFor<ReportManager>(ReportManager.Description);
            // The SOWCONTEXT iteration context must be registered here, or GenerationStep never
            // receives a register number and pages keep no per-sow numbering.
            reportManager.IterationContextDescriptions = new Collection<IterationContextDescription>() { _iterationContextDescription };
            reportManager.GenerationStep = GenerationStep;
            reportManager.ReportSettings = new UISelectBreedingReport();

            reportManager.ReportSettings.Functionality = ReportFunctionalityRule.ReportFunctionalities.First(item => item.Id == reportFunctionalityId);
            // Without an explicit production unit, falls back to the global navigation context,
            // whose ProductionUnitId must then have a value or this line throws.
            reportManager.ReportSettings.ProductionUnitId = productionUnitId ?? NavigationDataProvider.GlobalNavigationContext.ProductionUnitId.Value;
            breedingReportManager.ReportManager = reportManager;
            breedingReportManager.IsFilteredAndSorted = isFilteredAndSorted;

            // A null or empty sow list sends the user to the selection dialog, where the sows are
            // chosen (into an empty list).
            bool containsDialogParams = breederIds.IsNullOrEmpty();
            // Duplicate sow ids are removed so each sow is requested once; for example ids A,
            // B, A become A, B.
            reportManager.ReportSettings.BreederIds = (breederIds ?? new List<Guid>()).Distinct().ToList();

            BusinessResult<List<Report>> brReports = breedingReportManager.InstanceFor<ReportDataProvider>(ReportDataProvider.Description).LoadReports(NavigationDataProvider.GlobalNavigationContext.POContext, reportFunctionalityId);
            result.Merge(brReports);
            if (brReports.IsSuccess)
            {
                // No report configured for this functionality is a business error; the dialog
                // is not shown and no preview is built.
                if (brReports.Value.IsNullOrEmpty())
                {
                    result.AddError(BusinessErrorKindsCore.ReportFunctionalityNotFound, "Core.Common.Reports.Messages.ReportFunctionalityNotFound");
                }
                else if (brReports.Value.Count > 1 && (!reportId.HasValue || !brReports.Value.Exists(report => report.Id.IsEqual(reportId.Value))))
                {
                    // The dialog opens on the first report of the functionality; the user may
                    // choose another.
                    containsDialogParams = true;
                    reportManager.ReportSettings.ReportId = brReports.Value[0].Id;
                }
                else
                {
                    // The given report is taken when it is in the list; otherwise the first
                    // report is taken, which is also the only one when the count is 1.
                    reportManager.ReportSettings.ReportId = (brReports.Value.FirstOrDefault(report => reportId.HasValue && report.Id.IsEqual(reportId.Value)) ?? brReports.Value[0]).Id;
                }
            }

            // The dialog opens only when parameters are still missing, and the preview is built
            // only if it returns OK; any earlier error stops both.
            if (result.IsSuccess && (!containsDialogParams || SelectBreedingReportFormProxy.Instance.ShowDialog(reportManager) == DialogResult.OK))
            {
                // Report context must be set before the data callbacks are attached and
                // CreatePreview runs, since they read ReportSettings.ReportId.
                reportManager.SetReportContextStatic(reportManager.ReportSettings.Functionality.Id, reportManager.ReportSettings.ReportId, isCalledFromMainRibbon);
                reportManager.NeedDocumentPackage = breedingReportManager.NeedDocumentPackage;
                reportManager.NeedOverloadedUniqueFieldsData = breedingReportManager.NeedOverloadedUniqueFieldsData;

                Report report = breedingReportManager.InstanceFor<ReportDataProvider>(ReportDataProvider.Description).LoadReport(reportManager.ReportSettings.ReportId);
                // The iteration callback is attached only for individual sow card parameters with
                // QRCode set, so QR images are generated only when the report asks for them.
                if (report != null && report.ReportParameterDetail is IndividualSowCardReportParameter && ((IndividualSowCardReportParameter)report.ReportParameterDetail).QRCode)
                {
                    reportManager.NeedOverloadedIterationOccurrenceData = breedingReportManager.NeedOverloadedIterationOccurrenceData;
                }

                reportManager.CreatePreview(isPreviewModal);
            }

            return result;
        }

        /// <summary>
        /// Méthode appelée à chaque étape de génération des états
        /// </summary>
        /// <param name="e">EventArgs</param>
        /// <param name="context">Liste du contexte d'itération</param>
        private static void GenerationStep(GenerationStepEventArgs e, Collection<IterationContextDescription> context)
        {
            // GeneratePreLoad clears the last register number so a new generation restarts
            // numbering even if its first sow matches the last sow of a previous run.
            if (e.Step == GenerationStepKind.GeneratePreLoad)
            {
                _lastBreederRegisterNo = string.Empty;
            }
            else if (e.Step == GenerationStepKind.GenerateItem
                    && !context.IsNullOrEmpty() && e.IterationContextValues.ContainsKey(_iterationContextDescription))
            {
                string breederRegisterNo = e.IterationContextValues[_iterationContextDescription].ToString();

                // Si elle a changé depuis l'appel précédent de cette méthode, on re-commence la numérotation des pages
                if (!breederRegisterNo.Equals(_lastBreederRegisterNo, StringComparison.CurrentCultureIgnoreCase))
                {
                    _lastBreederRegisterNo = breederRegisterNo;
                    // Page count restarts per sow: pages for sows 12, 12, 15 are titled 12/1,
                    // 12/2, 15/1. This relies on pages of one sow arriving consecutively.
                    _lastBreederPageNo = 0;
                }

                _lastBreederPageNo++;

                e.PageTitle = ApplicationResources.Instance.GetString("Core.Breeding.Errors.ReportPreviewPageNameRegisterNo", _lastBreederRegisterNo, _lastBreederPageNo);
            }
        }

        /// <summary>
        /// Méthode appelée suite à la sélection d'un état dans la liste.
        /// </summary>
        /// <param name="parameter">paramètre passé à la commande (type d'état)</param>
        public static void SelectBreedingReportCommandExecuted(object parameter)
        {
            if (parameter is ReportFunctionalityId)
            {
                // Il n'y a pas de truies spécifiées
                // On ouvre la fenêtre de sélection d'édition des états de truie 
                ShowPreview((ReportFunctionalityId)parameter, isPreviewModal: false, isCalledFromMainRibbon: true);
            }
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Méthode permettant de fournir le package de document a édité
        /// </summary>
        /// <param name="e">e</param>
        private void NeedDocumentPackage(Reporting.Data.Behaviors.Request.NeedDocumentPackageEventArgs e)
        {
            // The report is reloaded on every package request; the switch assumes it is found,
            // since a null report throws here.
            Report report = InstanceFor<ReportDataProvider>(ReportDataProvider.Description).LoadReport(ReportManager.ReportSettings.ReportId);
            switch (report.ReportFunctionalThemeId)
            {
                case ReportFunctionalThemeId.FarrowingSowCardReports:
                case ReportFunctionalThemeId.IndividualSowCardReports:
                case ReportFunctionalThemeId.MatingSowCardReports:
                case ReportFunctionalThemeId.GestationSowCardReports:
                    // Edition de fiches de truies individuelles ou collectives
                    ReportSowCardDataPoolRequestData requestBreedingCard = new ReportSowCardDataPoolRequestData
                    {
                        Today = DateTime.Today,
                        POContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext,
                        ProductionUnitId = ReportManager.ReportSettings.ProductionUnitId,
                        Report = report,
                        SpecificationId = UserContext.Current.Specification.Id
                    };
                    // First request starts an unsorted context from the chosen sows; later
                    // requests pass back the context the service returned, which drives
                    // pagination.
                    if (e.Context == null)
                    {
                        requestBreedingCard.Context = new ReportSowCardDataPoolContext { IsSorted = IsFilteredAndSorted, SowIds = ReportManager.ReportSettings.BreederIds };
                    }
                    else
                    {
                        requestBreedingCard.Context = e.Context as ReportSowCardDataPoolContext;
                    }

                    // The response is disposed after the package is built from its stream, so
                    // DocumentPackage.FromStream must finish reading it inside this block.
                    using (ReportSowCardDataPoolResponseData response = ServiceProviderHelper<IReportSowCardDataPoolServiceStreaming>.Instance.LoadFarrowingBarnSowCardsPaginated(requestBreedingCard))
                    {
                        e.BusinessResult.Merge(response.Br);
                        // Context and package are replaced only on success, so a failed page
                        // leaves the previous context and no package.
                        if (e.BusinessResult.IsSuccess)
                        {
                            e.Context = response.Context;
                            e.Package = DocumentPackage.FromStream(response.Stream);
                        }
                    }
                    break;
                // Same request shape as the sow card themes, but served by the life history
                // endpoint. Other themes fall through the switch and leave the package unset.
                case ReportFunctionalThemeId.LifeHistorySowCardReports:
                    // Edition de fiches de truies individuelles ou collectives
                    ReportSowCardDataPoolRequestData requestLifeHistoryBreedingCard = new ReportSowCardDataPoolRequestData
                    {
                        Today = DateTime.Today,
                        POContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext,
                        ProductionUnitId = ReportManager.ReportSettings.ProductionUnitId,
                        Report = report,
                        SpecificationId = UserContext.Current.Specification.Id
                    };
                    if (e.Context == null)
                    {
                        requestLifeHistoryBreedingCard.Context = new ReportSowCardDataPoolContext { IsSorted = IsFilteredAndSorted, SowIds = ReportManager.ReportSettings.BreederIds };
                    }
                    else
                    {
                        requestLifeHistoryBreedingCard.Context = e.Context as ReportSowCardDataPoolContext;
                    }

                    using (ReportSowCardDataPoolResponseData response = ServiceProviderHelper<IReportSowCardDataPoolServiceStreaming>.Instance.LoadLifeHistorySowCardsPaginated(requestLifeHistoryBreedingCard))
                    {
                        e.BusinessResult.Merge(response.Br);
                        if (e.BusinessResult.IsSuccess)
                        {
                            e.Context = response.Context;
                            e.Package = DocumentPackage.FromStream(response.Stream);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Méthode permettant de fournir les données pour les champs surchargés
        /// </summary>
        /// <param name="e">e</param>
        private void NeedOverloadedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            foreach (FieldData fieldData in e.FieldsData)
            {
                switch (fieldData.Field.Name)
                {
                    case "UF_APPNAME":
                        // Footer combines the application name and the current Millesime into one
                        // resource-formatted string.
                        fieldData.Value = ApplicationResources.Instance.GetString("//Application.Main.ReportFooter",
                                                                                  ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"),
                                                                                  Progiciel.Windows.Application.Current.Millesime);
                        break;
                    case "UF_IMAGE2":
                        // Image overrides are applied only when the field really is an image
                        // field; other field kinds keep their value.
                        if (fieldData is ImageFieldData)
                        {
                            ReportManager.SetImageToField(fieldData as ImageFieldData, "IconeFlatRougeAlert");
                        }
                        break;
                    case "UF_IMAGE3":
                        if (fieldData is ImageFieldData)
                        {
                            ReportManager.SetImageToField(fieldData as ImageFieldData, "IconeAlerte1");
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Méthode permettant de fournir les données pour les itérations surchargées
        /// </summary>
        /// <param name="e">e</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Si on ferme le stream, l'édition plante")]
        private void NeedOverloadedIterationOccurrenceData(NeedIterationOccurrenceDataEventArgs e)
        {
            // Only the SOW iteration carries the register number and QR code fields.
            if (e.Iteration.Name == "SOW")
            {
                object registerNo = null;
                foreach (FieldData fieldData in e.FieldsData)
                {
                    switch (fieldData.Field.Name)
                    {
                        // The register number must be read before the QR code field in the same
                        // pass; if the QR field comes first, it is left without an image.
                        case "IT_SOW_REGISTERNO":
                            registerNo = fieldData.Value;
                            break;
                        case "IT_SOW_QRCODE":
                            if (registerNo != null)
                            {
                                // The temp file is keyed by register number and reused across
                                // previews, so an existing file for the same number is not
                                // regenerated.
                                string fileName = Path.GetTempPath() + registerNo.ToString() + ".bmp";
                                if (!File.Exists(fileName))
                                {
                                    QrCodeHelper.CreateImageFromData(registerNo.ToString(), fileName, ImageFormat.Bmp);
                                }
                                // Checked again because image creation may not have produced the
                                // file; in that case the field keeps its value.
                                if (File.Exists(fileName))
                                {
                                    // The memory stream is left open because the report engine
                                    // reads it later, as the suppression justification states.
                                    MemoryStream memoryStream = new MemoryStream();
                                    File.OpenRead(fileName).CopyTo(memoryStream);
                                    fieldData.Value = memoryStream;
                                }
                            }
                            break;
                    }
                }
            }
        }

        #endregion
    }
}

/*
 * Supplies the paginated life-history sow card entry point and two handlers for report request
 * events. The entry point sends requests down the same path as the farrowing-barn cards. One
 * handler collects the body template id and up to four optional extra template ids, loads them in
 * a single call, and has ReportRule join them into one report stream. The other handler fills each
 * requested unique field, in one of three ways: a label translated from resources, a value read
 * from the report and its parameter detail, or a 0/1 flag from the installed licence or preference
 * objects held in fields. Both handlers read the shared _report and merge most sub-results into
 * e.BusinessResult, so errors build up there and do not throw.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Reports;

namespace Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool
{
    /// <summary>
    /// Implémentation du service WCF de <see cref="ReportSowCardDataPoolServiceStreaming"/>.
    /// </summary>
    public partial class ReportSowCardDataPoolServiceStreaming : Lanlavik.ServiceModel.ServiceBase, IReportSowCardDataPoolServiceStreaming
    {
        #region Méthodes

        #region LoadLifeHistorySowCardsPaginated
        /// <summary>
        /// Charger les fiches mère.
        /// Partie utilisée par le Viewer pour l'affichage des données du rapport.
        /// </summary>
        /// <param name="requestData">Ensemble des paramètres.</param>
        /// <returns>Données du rapport paginées.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "On ne fait pas de Dispose() sur response, géré par les outils.")]
        public ReportSowCardDataPoolResponseData LoadLifeHistorySowCardsPaginated(ReportSowCardDataPoolRequestData requestData)
        {
            // Life-history requests reuse the farrowing-barn loader as they are, so any change to
            // that method also changes what this method returns.
            return this.LoadFarrowingBarnSowCardsPaginated(requestData);
        }
        #endregion

        #region requestBehavior_NeedReport
        /// <summary>
        /// Demande du rapport
        /// </summary>
        /// <param name="sender">Le Service faisant appel.</param>
        /// <param name="e">Les arguments en entrée.</param>
        private void requestBehavior_NeedReport(object sender, Reporting.Data.Behaviors.Request.NeedReportEventArgs e)
        {
            // The body template is required. Without its id nothing is loaded, the optional
            // template ids are ignored, and only the ReportContentNotFound error, carrying the
            // report name, is added.
            if (_report.BodyContentId.HasValue)
            {
                // Chargement des modèles de rapport
                List<Guid> reportContentIds = new List<Guid> { _report.BodyContentId.Value };

                // The body id is always first in the list. Each optional id is added only when it
                // has a value, so the list holds between one and five ids.
                if (_report.HighDocContentId.HasValue)
                {
                    reportContentIds.Add(_report.HighDocContentId.Value);
                }

                if (_report.HighPageContentId.HasValue)
                {
                    reportContentIds.Add(_report.HighPageContentId.Value);
                }

                if (_report.LowDocContentId.HasValue)
                {
                    reportContentIds.Add(_report.LowDocContentId.Value);
                }

                if (_report.LowPageContentId.HasValue)
                {
                    reportContentIds.Add(_report.LowPageContentId.Value);
                }

                // All template contents are fetched in one data access call rather than one call
                // per id.
                var reportContentsResult = ReportDal.LoadReportContents(reportContentIds);

                // The load result is merged before it is checked, so load errors reach the caller
                // even when no stream is built.
                e.BusinessResult.Merge(reportContentsResult);

                // When the load fails or returns nothing, e.ReportStream is left unset and only
                // the merged errors explain why.
                if (reportContentsResult.IsSuccess && !reportContentsResult.Value.IsNullOrEmpty())
                {
                    // Contents are matched back by id, and list position is not used. If the body
                    // id is not among the returned contents, bodyReportContent is null and is
                    // passed on that way.
                    var bodyReportContent = reportContentsResult.Value.FirstOrDefault(rc => rc.Id.IsEqual(_report.BodyContentId.Value));
                    // Each optional content below stays null when its id is unset or was not
                    // returned. The stream builder receives it as null in either case.
                    ReportContent highDocReportContent = null;

                    if (_report.HighDocContentId.HasValue)
                    {
                        highDocReportContent = reportContentsResult.Value.FirstOrDefault(rc => rc.Id.IsEqual(_report.HighDocContentId.Value));
                    }

                    ReportContent highPageReportContent = null;

                    if (_report.HighPageContentId.HasValue)
                    {
                        highPageReportContent = reportContentsResult.Value.FirstOrDefault(rc => rc.Id.IsEqual(_report.HighPageContentId.Value));
                    }

                    ReportContent lowDocReportContent = null;

                    if (_report.LowDocContentId.HasValue)
                    {
                        lowDocReportContent = reportContentsResult.Value.FirstOrDefault(rc => rc.Id.IsEqual(_report.LowDocContentId.Value));
                    }

                    ReportContent lowPageReportContent = null;

                    if (_report.LowPageContentId.HasValue)
                    {
                        lowPageReportContent = reportContentsResult.Value.FirstOrDefault(rc => rc.Id.IsEqual(_report.LowPageContentId.Value));
                    }

                    // Récupération du stream du modèle de rapport en concaténant s'il y a des doc et pages complémentaires
                    var reportStreamResult = ReportRule.GetReportStream(_report.Name, bodyReportContent, highDocReportContent, highPageReportContent, lowDocReportContent, lowPageReportContent);

                    // The result of building the stream is merged in as well. This is the result
                    // of combining the body with whichever high and low doc and page contents were
                    // found.
                    e.BusinessResult.Merge(reportStreamResult);

                    // The stream is assigned only when building succeeded and produced a value.
                    // Otherwise e.ReportStream is left as it was.
                    if (reportStreamResult.IsSuccess && reportStreamResult.Value != null)
                    {
                        e.ReportStream = reportStreamResult.Value;
                    }
                }
            }
            else
            {
                // This is the only error this handler adds itself. Every other failure comes from
                // the merged results.
                e.BusinessResult.AddError(BusinessErrorKindsCore.ReportContentNotFound, "Core.Common.Reports.Messages.ReportContentNotFound", _report.Name);
            }
        }
        #endregion

        #region requestBehavior_NeedUniqueFieldsData
        /// <summary>
        /// Demande unique des champs de données
        /// </summary>
        /// <param name="sender">Le Service faisant appel.</param>
        /// <param name="e">Les arguments en entrée.</param>
        private void requestBehavior_NeedUniqueFieldsData(object sender, Reporting.Data.Behaviors.Request.NeedUniqueFieldsDataEventArgs e)
        {
            // Prefix and suffix tests below ignore case (OrdinalIgnoreCase). The switch further
            // down compares names exactly and with case.
            string labelPrefixField = "UF_LABEL_";
            string withColonSuffix = "_WITHCOLON";
            string uppercaseSuffix = "_UPPERCASE";

            foreach (var fieldData in e.FieldsData)
            {
                // Label fields are translated and then skip the switch. For example,
                // "UF_LABEL_Parity_WITHCOLON" yields the code "Parity_WITHCOLON". The suffix is
                // then removed, and the resource "Core.Common.Reports.SowCardLabels.Parity" is
                // looked up with " :" appended.
                if (fieldData.Field.Name.StartsWith(labelPrefixField, StringComparison.OrdinalIgnoreCase))
                {
                    ///////
                    // Traduction
                    ///////
                    var labelCode = fieldData.Field.Name.Substring(labelPrefixField.Length);

                    // The colon suffix is tested first, and only one suffix is removed. A name
                    // ending "_UPPERCASE_WITHCOLON" keeps "_UPPERCASE" in its resource key and is
                    // not upper-cased.
                    if (labelCode.EndsWith(withColonSuffix, StringComparison.OrdinalIgnoreCase)) 
                    {
                        //////
                        // Ajout du libellé suivi des ":"
                        /////
                        labelCode = labelCode.Substring(0, labelCode.Length - withColonSuffix.Length);
                        // The suffix is removed before the namespace is added, so the key ends
                        // with the bare label code.
                        labelCode = "Core.Common.Reports.SowCardLabels." + labelCode;

                        // The translated text gets a space and a colon. continue skips the field
                        // switch for this field.
                        fieldData.Value = Lanlavik.ApplicationResources.Instance.GetString(labelCode) + " :";
                        continue;
                    }
                    else if (labelCode.EndsWith(uppercaseSuffix, StringComparison.OrdinalIgnoreCase))
                    {
                        //////
                        // Ajout du libellé en majuscule
                        /////
                        labelCode = labelCode.Substring(0, labelCode.Length - uppercaseSuffix.Length);
                        labelCode = "Core.Common.Reports.SowCardLabels." + labelCode;

                        // ToUpper() without arguments follows the current culture's casing rules.
                        fieldData.Value = Lanlavik.ApplicationResources.Instance.GetString(labelCode).ToUpper();
                        continue;
                    }

                    // A label with neither suffix uses the code exactly as it follows the prefix.
                    labelCode = "Core.Common.Reports.SowCardLabels." + labelCode;

                    // The plain translation is stored as it is.
                    fieldData.Value = Lanlavik.ApplicationResources.Instance.GetString(labelCode);
                    continue;
                }

                ///////
                // Remplissage des champs
                ///////
                switch (fieldData.Field.Name)
                {
                    // UF_IMAGE2 and UF_IMAGE3 are matched but not assigned, so their value stays
                    // as it arrived.
                    case "UF_IMAGE2":
                        break;
                    case "UF_IMAGE3":
                        break;
                    case "UF_FARMNAME":
                        {
                            // Without a farm id in the context the field is left unset. No error
                            // is added.
                            if (!_poContext.FarmId.HasValue)
                            {
                                break;
                            }

                            // Farms are loaded for the current domain, farm group and farm id. The
                            // result is merged so load errors are reported.
                            var farmResult = Company.FarmDal.LoadFarms(Progiciel.ServiceModel.ServiceContext.Current.DomainId, _poContext.FarmGroupId, _poContext.FarmId);
                            e.BusinessResult.Merge(farmResult);

                            // A failed or empty farm load leaves the field unset.
                            if (!farmResult.IsSuccess || farmResult.Value.IsNullOrEmpty())
                            {
                                break;
                            }

                            // The farm is picked from the returned list by id.
                            var selectedFarm = farmResult.Value.FirstOrDefault(farm => farm.Id.IsEqual(_poContext.FarmId.Value));
                            // If the farm is not in the list, its id formatted with "D" stands in
                            // for the name.
                            var farmName = (selectedFarm == null) ? _poContext.FarmId.Value.ToString("D", System.Globalization.CultureInfo.CurrentCulture) : selectedFarm.Name;

                            // This production unit result is not merged into e.BusinessResult, so
                            // a failure here reports no error.
                            var productionUnitResult = Company.ProductionUnitDal.LoadProductionUnit(Progiciel.ServiceModel.ServiceContext.Current.DomainId, _productionUnitId, Company.ProductionUnitPart.Description);

                            // When the production unit cannot be loaded, _productionUnitId
                            // formatted with "D" replaces the site number.
                            var siteNumber = (productionUnitResult.IsSuccess && productionUnitResult.Value != null) ? productionUnitResult.Value.SiteNumber : _productionUnitId.ToString("D", System.Globalization.CultureInfo.CurrentCulture);

                            // There is exactly one site number, and "," is the separator passed to
                            // the formatter.
                            fieldData.Value = ReportRule.GetFarmNameAndSiteNumbers(farmName, new List<string>() { siteNumber }, ",");
                            break;
                        }
                    case "UF_TITLE":
                        {
                            // The report name doubles as the printed title.
                            fieldData.Value = _report.Name;
                            break;
                        }
                    case "UF_SHOWTITLE":
                        {
                            // The title flag is always 1 for this report.
                            fieldData.Value = 1;
                            break;
                        }
                    // Default 0. The flag becomes 1 only when the parameter detail is an
                    // IndividualSowCardReportParameter with QRCode set. A null or other detail
                    // type keeps 0.
                    case "UF_PARAM_QRCODE":
                        {
                            fieldData.Value = 0;

                            if (_report.ReportParameterDetail == null || !(_report.ReportParameterDetail is IndividualSowCardReportParameter))
                            {
                                break;
                            }

                            fieldData.Value = ((IndividualSowCardReportParameter)_report.ReportParameterDetail).QRCode ? 1 : 0;
                            break;
                        }
                    case "UF_PARAM_ShowTattooedInputSheet":
                        {
                            fieldData.Value = 0;

                            // Same type guard as the QR code case: any other parameter detail
                            // keeps the 0 default.
                            if (_report.ReportParameterDetail == null || !(_report.ReportParameterDetail is IndividualSowCardReportParameter))
                            {
                                break;
                            }

                            var reportParameter = (IndividualSowCardReportParameter)_report.ReportParameterDetail;

                            // Both conditions are needed. A null line count counts as 0, so
                            // ShowTattooedInputSheet true with TattooedInputSheetLineNumber null
                            // or 0 still gives 0, while true with 12 gives 1.
                            fieldData.Value = (reportParameter.ShowTattooedInputSheet && (reportParameter.TattooedInputSheetLineNumber ?? 0) > 0) ? 1 : 0;
                            break;
                        }
                    case "UF_PARAM_ShowInputHeathTreatmentSheet":
                        {
                            fieldData.Value = 0;

                            if (_report.ReportParameterDetail == null || !(_report.ReportParameterDetail is IndividualSowCardReportParameter))
                            {
                                break;
                            }

                            var reportParameter = (IndividualSowCardReportParameter)_report.ReportParameterDetail;

                            // Same rule as the tattooed sheet: the flag is set and the line count
                            // is positive. A null count counts as 0.
                            fieldData.Value = (reportParameter.ShowHealthTreatmentInputSheet && (reportParameter.HealthTreatmentInputSheetLineNumber ?? 0) > 0) ? 1 : 0;
                            break;
                        }
                    case "UF_PARAM_ShowBreederHealthTreatments":
                        {
                            fieldData.Value = 0;

                            // This guard tests the interface, not the concrete sow card parameter.
                            // Any detail type that implements
                            // IHealthTreatmentHistoryReportParameterDetail qualifies.
                            if (_report.ReportParameterDetail == null || !(_report.ReportParameterDetail is IHealthTreatmentHistoryReportParameterDetail))
                            {
                                break;
                            }

                            var reportParameter = (IHealthTreatmentHistoryReportParameterDetail)_report.ReportParameterDetail;

                            // HideHealthHistory overrides everything. For example, hide false with
                            // individual false and collective true gives 1. Hide true gives 0
                            // whatever the other flags are.
                            fieldData.Value = !reportParameter.HideHealthHistory && (reportParameter.ShowIndividualTreatments || reportParameter.ShowCollectiveTreatments) ? 1 : 0;
                            break;
                        }
                    case "UF_PARAM_ShowPigletHealthTreatments":
                        {
                            fieldData.Value = 0;

                            if (_report.ReportParameterDetail == null || !(_report.ReportParameterDetail is IHealthTreatmentHistoryReportParameterDetail))
                            {
                                break;
                            }

                            var reportParameter = (IHealthTreatmentHistoryReportParameterDetail)_report.ReportParameterDetail;

                            // Piglet treatments follow the same override: shown only when history
                            // is not hidden and ShowPigletTreatments is set.
                            fieldData.Value = !reportParameter.HideHealthHistory && reportParameter.ShowPigletTreatments ? 1 : 0;
                            break;
                        }
                    case "UF_LICENSE_Sanitary":
                        // Licence fields are 1 when the installed licence contains the named
                        // module and 0 otherwise.
                        fieldData.Value = Administration.LicenseHelper.HasLicenseModule(Progiciel.ServiceModel.ServiceContext.Current.InstalledLicence, Porc.Common.Administration.LicenseModule.ReproductionSanitaire) ? 1 : 0;
                        break;
                    case "UF_LICENSE_Genetic1":
                        fieldData.Value = Administration.LicenseHelper.HasLicenseModule(Progiciel.ServiceModel.ServiceContext.Current.InstalledLicence, Porc.Common.Administration.LicenseModule.Genetic) ? 1 : 0;
                        break;
                    case "UF_PREF_BatchesManagementMode":
                        // The numeric batches management mode is passed through as it is. 0 stands
                        // in when the preference object is null.
                        fieldData.Value = _preferenceBatchesManagement == null ? 0 : _preferenceBatchesManagement.BatchesManagementModeValue;
                        break;
                    case "UF_PREF_IsInputAdditionalNo":
                        // Each preference flag from here on is 1 only when its preference object
                        // is not null and the flag is true. A null object yields 0.
                        fieldData.Value = _preferenceInputFarm != null && _preferenceInputFarm.IsInputAdditionalNo ? 1 : 0;
                        break;
                    case "UF_PREF_IdentificationKind":
                        // The identification kind is sent as its enum numeric value, or 0 when
                        // farm input preferences are null.
                        fieldData.Value = _preferenceInputFarm == null ? 0 : Data.EnumHelper.GetNumericValue<IdentificationKind>(_preferenceInputFarm.IdentificationKind);
                        break;
                    case "UF_PREF_IsInputOriginNo":
                        fieldData.Value = _preferenceInputFarm != null && _preferenceInputFarm.IsInputOriginNo ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputSpecificNo":
                        fieldData.Value = _preferenceInputFarm != null && _preferenceInputFarm.IsInputSpecificNo ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputBirthDate":
                        // From here the flags read _preferenceInputProductionUnit, not the farm
                        // preferences. They give 0 when it is null.
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputBirthDate ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputStockFarmOfBirth":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputStockFarmOfBirth ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputStockFarmOfOrigin":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputStockFarmOfOrigin ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputBreed":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputBreed ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputGenealogy":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputGenealogy ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputFullSowAtEntry":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputFullSowAtEntry ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputParityAtEntry":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputParityAtEntry ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputDeliveryInformation":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputDeliveryInformation ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputLocalization":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputLocalization ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputSowGroup":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputSowGroup ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputBreederWeight":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputBreederWeight ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputDepartureInformation":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputDepartureInformation ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputGeneticWeaned":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputGeneticWeaned ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputCoveringEvent":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputCoveringEvent ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputEventOperator":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputEventOperator ? 1 : 0;
                        break;
                    case "UF_PREF_IsCoveringDateRecalculateFromFarrowingDate":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsCoveringDateRecalculateFromFarrowingDate ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputCoveringMoment":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputCoveringMoment ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputHeatManaging":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputHeatManaging ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputMummified":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputMummified ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputKept":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputKept ? 1 : 0;
                        break;
                    case "UF_PREF_PigletInputMode":
                        // This field takes its value from IsInputStillbornValue, sent as a 1/0
                        // flag.
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputStillbornValue ? 1 : 0;
                        break;
                    case "UF_PREF_AdoptedRemovedDeadInputMode":
                        // The adopted/removed/dead input mode is passed as its raw numeric value,
                        // or 0 when preferences are null.
                        fieldData.Value = _preferenceInputProductionUnit == null ? 0 : _preferenceInputProductionUnit.AdoptedRemovedDeadInputModeValue;
                        break;
                    case "UF_PREF_IsInputLivebornDetail":
                        // This is a three-state field: 0 when preferences or the nullable
                        // IsInputMaleLivebornValue are null, 1 when it is true, 2 when it is
                        // false.
                        fieldData.Value = _preferenceInputProductionUnit == null || _preferenceInputProductionUnit.IsInputMaleLivebornValue == null ? 0 : _preferenceInputProductionUnit.IsInputMaleLivebornValue.Value ? 1 : 2;
                        break;
                    case "UF_PREF_IsInputLivebornWeight":
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputLivebornWeight ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputDeadPiglets":
                        // IsInputDeadPiglets is compared with == true, so a null value gives 0.
                        fieldData.Value = _preferenceInputProductionUnit != null && _preferenceInputProductionUnit.IsInputDeadPiglets == true ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputPrescriber":
                        // Health input flags read _preferenceHealthProductionUnit and give 0 when
                        // it is null.
                        fieldData.Value = _preferenceHealthProductionUnit != null && _preferenceHealthProductionUnit.IsInputPrescriber  ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputPrescriptionNo":
                        fieldData.Value = _preferenceHealthProductionUnit != null && _preferenceHealthProductionUnit.IsInputPrescriptionNo ? 1 : 0;
                        break;
                    case "UF_PREF_IsInputChineWithdrawalPeriod":
                        fieldData.Value = _preferenceHealthProductionUnit != null && _preferenceHealthProductionUnit.IsInputChineWithdrawalPeriod ? 1 : 0;
                        break;
                    case "UF_PARAM_IMAGE1":
                        {
                            // This field only says whether a bottom image is configured (1/0).
                            // UF_IMAGE1 below supplies the image itself.
                            fieldData.Value = 0;

                            if (_report.ReportParameterDetail == null || !(_report.ReportParameterDetail is IndividualSowCardReportParameter))
                            {
                                break;
                            }

                            fieldData.Value = ((IndividualSowCardReportParameter)_report.ReportParameterDetail).BottomImageId.HasValue ? 1 : 0;
                            break;
                        }
                    case "UF_IMAGE1":
                        {
                            // Without an IndividualSowCardReportParameter detail, the image field
                            // is left unset.
                            if (_report.ReportParameterDetail == null || !(_report.ReportParameterDetail is IndividualSowCardReportParameter))
                            {
                                break;
                            }

                            var bottomImageId = ((IndividualSowCardReportParameter)_report.ReportParameterDetail).BottomImageId;

                            // When no bottom image id is configured, nothing is loaded and the
                            // field stays unset.
                            if (!bottomImageId.HasValue)
                            {
                                break;
                            }

                            // The image is loaded by id within the current domain. Its result is
                            // merged so load errors are reported.
                            var imageResult = Common.Images.ImageDal.LoadImage(Progiciel.ServiceModel.ServiceContext.Current.DomainId, bottomImageId.Value);

                            e.BusinessResult.Merge(imageResult);

                            if (imageResult.IsSuccess)
                            {
                                // The loaded image is assigned only on success. After a failure
                                // the field stays unset.
                                fieldData.Value = imageResult.Value;
                            }

                            break;
                        }
                    // Field names not listed above are left with their incoming value.
                    default:
                        break;
                }
            }
        }
        #endregion

        #endregion
    }
}

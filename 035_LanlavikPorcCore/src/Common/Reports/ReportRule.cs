namespace Lanlavik.Porc.Core.Common.Reports
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    using Lanlavik.Data;
    using Lanlavik.Porc.Common.Administration;
    using Lanlavik.Progiciel.Data.Licence;
    using Lanlavik.Reporting.Data.NativeReport;

    /// <summary>
    /// Les règles applicables aux rapports.
    /// </summary>
    public static class ReportRule
    {
        /// <summary>
        /// Test si le détail de paramètres de rapport doit être affiché selon les modules du client.
        /// </summary>
        /// <param name="detail">Détail de paramètres de rapport.</param>
        /// <param name="modules">Modules.</param>
        /// <returns>Un boolean.</returns>
        public static bool ShowReportParameterDetail(ReportParameterDetail detail, ModuleCollection modules)
        {
            bool result = false;
            // An individual sow card parameter is always shown, whatever modules the customer
            // holds.
            if (detail is Breeding.Reports.IndividualSowCardReportParameter)
            {
                result = true;
            }
            else if (detail is Breeding.Reports.LifeHistorySowCardReportParameter)
            {
                // The life-history sow card is shown only when one of the customer's modules has a
                // code that maps to the individual animal management module. Any other detail
                // type, and an empty module collection, leave the result false.
                if (modules.Any(module => ((LicenseModule)EnumHelper.GetValueOfEnum<LicenseModule>(module.Code))
                            == LicenseModule.IndividualAnimalManagement))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Rassemble les contenus de rapport pour obtenir un flux de rapport complet dans le cas d'un rapport mixte.
        /// </summary>
        /// <remarks>
        /// Le contenu du corps est obligatoire.
        /// S'il n'y a pas de contenus de pied de page ni de contenu de fin de page, le corps est utilisé pour composer le rapport.
        /// Sinon, le système assemble les contenu en utilisant de préférence (lorsqu'il existe) le contenu de pied de page 
        /// ou le contenu de fin de page spécifique à la dernière page.
        /// </remarks>
        /// <param name="reportName">Nom du rapport.</param>
        /// <param name="bodyContent">Contenu du corps.</param>
        /// <param name="highDocContent">Contenu de haut de document. Pas d'entête de page dans le cas de rapport multi-pages (valeur optionnelle par défaut null).</param>
        /// <param name="highPageContent">Contenu de haut de page, nécéssaire à un rapport multi-page (valeur optionnelle par défaut null).</param>
        /// <param name="lowDocContent">Contenu de bas de document, nécéssaire à un rapport multi-page (valeur optionnelle par défaut null).</param>
        /// <param name="lowPageContent">Contenu de bas de page. Pas de fin de page dans le cas de rapport multi-pages (valeur optionnelle par défaut null).</param>
        /// <returns> Le flux de rapport complet.</returns>
        [SuppressMessage(
                "Microsoft.Reliability",
                "CA2000:Dispose objects before losing scope",
                Justification = "La ressource de type MemoryStream ne peut être libérée car elle est renvoyée en retour de la méthode")]
        public static BusinessResult<Stream> GetReportStream(string reportName, ReportContent bodyContent, ReportContent highDocContent = null, ReportContent highPageContent = null, ReportContent lowDocContent = null, ReportContent lowPageContent = null)
        {
            // The value is always a stream, even when an error is added. On error it stays the
            // empty stream created here.
            BusinessResult<Stream> result = new BusinessResult<Stream>();
            result.Value = new MemoryStream();
            // A null body and a body with zero bytes are treated alike: both produce the
            // content-not-found error.
            if (!(bodyContent is null) && bodyContent.Data.Length > 0)
            {
                // The merger is used only when at least one extra part is given. A part that is
                // passed but empty still triggers the merge.
                if (!(highDocContent is null) || !(highPageContent is null) || !(lowDocContent is null) || !(lowPageContent is null))
                {
                    using (NativeReportMerger merger = new NativeReportMerger())
                    {
                        // The body is always merged. Each other part is set only when given, so
                        // the merger sees null for a part that is absent.
                        merger.ReportParameters.Streams.ReportStreamOfBody = new MemoryStream(bodyContent.Data);
                        if (!(highDocContent is null))
                        {
                            merger.ReportParameters.Streams.ReportStreamOfHighDoc = new MemoryStream(highDocContent.Data);
                        }

                        if (!(highPageContent is null))
                        {
                            merger.ReportParameters.Streams.ReportStreamOfHighPage = new MemoryStream(highPageContent.Data);
                        }

                        if (!(lowDocContent is null))
                        {
                            merger.ReportParameters.Streams.ReportStreamOfLowDoc = new MemoryStream(lowDocContent.Data);
                        }

                        if (!(lowPageContent is null))
                        {
                            merger.ReportParameters.Streams.ReportStreamOfLowPage = new MemoryStream(lowPageContent.Data);
                        }

                        // The merged document is written into the stream already held by the
                        // result. Disposing the merger afterwards does not affect that stream.
                        merger.Execute(result.Value);
                    }
                }
                else
                {
                    // The body-only case replaces the empty stream with one wrapping the body
                    // bytes directly. No merge takes place.
                    result.Value = new MemoryStream(bodyContent.Data);
                }
            }
            else
            {
                // The report name is passed as the message argument so the error says which report
                // had no body.
                result.AddError(BusinessErrorKindsCore.ReportContentNotFound, "Core.Common.Reports.Messages.ReportContentNotFound", new string[] { reportName });
            }

            return result;
        }

        /// <summary>
        /// Retourne le nom de la ferme et du site concaténées au format standard.
        /// </summary>
        /// <param name="farmName">Nom de la ferme.</param>
        /// <param name="siteNumber">Numéro du site.</param>
        /// <returns>Le nom de la ferme et du site concaténées au format standard.</returns>
        public static string GetFarmNameAndSiteNumber(string farmName, string siteNumber)
        {
            // The single-site form always uses a comma, whatever the list form's default would
            // later become.
            string separator = ",";
            System.Collections.Generic.List<string> siteNumbers = new System.Collections.Generic.List<string>();
            siteNumbers.Add(siteNumber);
            return ReportRule.GetFarmNameAndSiteNumbers(farmName, siteNumbers, separator);
        }

        /// <summary>
        /// Retourne le nom de la ferme et des sites concaténés au format standard.
        /// </summary>
        /// <param name="farmName">Nom de la ferme.</param>
        /// <param name="siteNumbers">Numéro des sites. Peut être null.</param>
        /// <param name="separator">Séparateur des numéros de sites (valeur optionnelle par défaut une virgule).</param>
        /// <returns>Le nom de la ferme et des sites concaténés au format standard.</returns>
        public static string GetFarmNameAndSiteNumbers(string farmName, System.Collections.Generic.List<string> siteNumbers, string separator = ",")
        {
            string siteNumbersList = string.Empty;
            if (siteNumbers != null)
            {
                // The separator is checked only when there are site numbers to join. With a null
                // list, a null separator is accepted.
                if (separator == null)
                {
                    throw new ArgumentNullException("separator");
                }

                foreach (string siteNumber in siteNumbers)
                {
                    // Each number is prefixed with the separator. For example, sites "1" and "2"
                    // with "," give ",1,2", which becomes "1,2" after the leading separator is
                    // removed below.
                    siteNumbersList = siteNumbersList + separator + siteNumber;
                }

                // An empty list leaves the string empty, and nothing is removed. A list holding a
                // single empty string also yields an empty result here.
                if (!siteNumbersList.IsEmpty())
                {
                    siteNumbersList = siteNumbersList.Substring(separator.Length);
                }
            }

            // The final layout of farm name and sites comes from the localized resource. A null
            // list gives an empty site part.
            return ApplicationResources.Instance.GetString("Core.Common.Reports.Messages.FarmAndSitesNames", farmName, siteNumbersList);
        }

        /// <summary>
        /// Retourne la clé des ressources d'une image de jauge.
        /// </summary>
        /// <param name="index">Index de l'image de jauge.</param>
        /// <returns>La clé des ressources d'une image de jauge.</returns>
        public static string GetGaugeImageKey(int index)
        {
            // Keys are numbered from one, so index 0 gives "IconeNiveau1".
            return string.Format(CultureInfo.InvariantCulture, "IconeNiveau{0}", index + 1);
        }
    }
}

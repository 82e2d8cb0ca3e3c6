/*
 * Serves a mobile synchronization client through web operations: it reports the range of supported
 * synchronization versions, lists the domains a client can reach with their version compatibility,
 * and lists the production units a user may access once authenticated. The three operations each
 * set the JSON, CORS and gzip response headers first. On failure they set an HTTP status and put a
 * URL-encoded message in the Warning header. Production units come from a chain of authentication,
 * user lookup, portfolio loading and unit loading, where each step runs only while the shared
 * BusinessResult is still successful. A static helper builds the server's culture list, which
 * always starts with French.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Web;
using System.Web.Script.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Startup;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.ServiceModel.Web;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.JSON;
using System.ServiceModel.Web;
using System.Web.Hosting;

namespace Lanlavik.Porc.Core.Mobility
{
    public partial class MobileSyncService : ServiceBase, IExternalMobileSyncServiceV1
    {
        /// <summary>
        /// Version minimale de la version synchronisation du composer mobile initiale.
        /// </summary>
        private const string MinSynchroMobileVersion = "1.00.000";

        private const int TattooHistoricMonthNumber = 13;

        /// <summary>
        /// Ajout des headers de réponse contenant le status à l'appelant.
        /// </summary>
        private static void InsertResponseHeaders()
        {
            WebOperationContext.Current.OutgoingResponse.ContentType = "application/json;charset=UTF-8";
            WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
            // Error details travel in the Warning header, so it must be exposed for cross-origin
            // callers to read it.
            WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Expose-Headers", "Warning");
            WebOperationContext.Current.OutgoingResponse.Headers.Add(HttpResponseHeader.ContentEncoding, "gzip");
        }

        /// <summary>
        /// The message is URL-encoded so that line breaks and accented text can travel in a header
        /// value; a null or empty message sets only the status.
        /// </summary>
        private static void SetResponseError(HttpStatusCode errorStatusCode, string errorWarningMessage)
        {
            WebOperationContext.Current.OutgoingResponse.StatusCode = errorStatusCode;
            if (!String.IsNullOrEmpty(errorWarningMessage))
                WebOperationContext.Current.OutgoingResponse.Headers.Add(HttpResponseHeader.Warning, HttpUtility.UrlEncode(errorWarningMessage));
        }

        /// <summary>
        /// Standard d'interface du composer mobile connecté sur le serveur.
        /// </summary>
        /// <param name="timestamp">Identifiant de la requête.</param>
        /// <returns>Standard de l'interface pour les composers mobile connectés.</returns>
        public string GetServerSynchroVersionsRange(string timestamp)
        {
            InsertResponseHeaders();

            try
            {
                // Builds "minimum-maximum" from the constant and the configured server version,
                // e.g. a configured "1.02.003" gives "1.00.000-1.02.003".
                return String.Format(CultureInfo.InvariantCulture, "{0}-{1}", MinSynchroMobileVersion, ConfigDeployment.ApplicationInformations.MobileSynchroVersion);
            }
            catch (FormatException fEx)
            {
                // Unlike the other operations, this failure path returns an empty string rather
                // than null, together with a 500 status.
                SetResponseError(HttpStatusCode.InternalServerError, fEx.Message);
                return string.Empty;
            }
        }
        

        /// <summary>
        /// Récupère la liste des domaines d'une exploitation donnée.
        /// </summary>
        /// <param name="clientId">Identifiant de l'exploitation (exemple : VG001).</param>
        /// <param name="timestamp">Identifiant technique de l'appel au service de navigation(pour l'historisation et la traçabilité)</param>
        /// <returns>Liste des domaines accessibles.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public Stream GetDomainList(string timestamp, string mobileSynchroVersion, string clientId)
        {
            Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "MobileSyncService.GetDomainList - {0}", clientId), TraceLevel.Info);
            
            InsertResponseHeaders();
            try
            {
                // The literal text "null", in any casing, is treated like a missing client id, so
                // both cases take the startup-configuration branch below.
                if (String.IsNullOrEmpty(clientId) || clientId.Equals("null", StringComparison.OrdinalIgnoreCase))
                {
                    clientId = string.Empty;
                }

                BusinessResult result = new BusinessResult();
                BusinessResult businessResult;
                string login = null;
                // The mode stays Unknown unless the single-domain, single-user case below switches
                // it to FixedLogon.
                MobileAuthenticationMode authenticationMode = MobileAuthenticationMode.Unknown;
                IEnumerable<DomainContextInformation> availableLocationList = null;
                List<MobileDomain> mobileDomainList = new List<MobileDomain>();
                // With a client id, domains come from that client; without one, they come from the
                // general startup configuration.
                if (!String.IsNullOrEmpty(clientId))
                {
                    availableLocationList = InProcessAuthenticationProvider.GetDomainsList(clientId, ConfigDeployment.ApplicationInformations, out businessResult);
                    result.Merge(businessResult);
                }
                else
                {
                    StartupGeneralConfiguration startupGeneralConfiguration = InProcessAuthenticationProvider.GetStartupGeneralConfiguration(ConfigDeployment.ApplicationInformations, out businessResult);
                    result.Merge(businessResult);

                    if (result.IsSuccess)
                    {
                        // FixedLogon needs exactly one application domain and a configuration that
                        // reports a unique user; that user's login is then copied onto every
                        // returned domain.
                        if (!EnumerableHelper.IsNullOrEmpty<DomainContextInformation>(startupGeneralConfiguration.ApplicationDomainsList) &&
                            startupGeneralConfiguration.ApplicationDomainsList.Count() == 1 &&
                            startupGeneralConfiguration.AuthenticationSpecificCasesInfo.DomainUsersState == DomainUsersState.ContainsUniqueUser)
                        {
                            authenticationMode = MobileAuthenticationMode.FixedLogon;
                            login = startupGeneralConfiguration.AuthenticationSpecificCasesInfo.UniqueUsersList[0].LocatedUser.Login;
                        }
                    }

                    availableLocationList = startupGeneralConfiguration.ApplicationDomainsList;
                }

                // A successful result with a null or empty domain list still serializes, giving an
                // empty JSON list.
                if (result.IsSuccess &&
                    !EnumerableHelper.IsNullOrEmpty<DomainContextInformation>(availableLocationList))
                {
                    foreach (DomainContextInformation locatedDomain in availableLocationList)
                    {
                        MobileDomain mobileDomain = new MobileDomain();
                        mobileDomain.DomainId = locatedDomain.DomainId;
                        mobileDomain.DomainName = locatedDomain.DomainLocation.Name;
                        mobileDomain.DataSetLabel = locatedDomain.DataSetLabel;
                        mobileDomain.ClientId = locatedDomain.ClientId;
                        mobileDomain.AuthenticationMode = authenticationMode;
                        if (authenticationMode == MobileAuthenticationMode.FixedLogon)
                        {
                            mobileDomain.Logon = login;
                        }

                        // Fills the domain's version string and its compatibility flags before it
                        // is added to the response.
                        CheckDomainVersion(locatedDomain, mobileDomain);

                        mobileDomainList.Add(mobileDomain);
                    }
                }

                if (result.IsSuccess)
                {
                    return JsonHelper.Serialize(mobileDomainList, new List<JavaScriptConverter>() { new DateTimeJSONConverter() });
                }

                // A business failure returns null with a BadRequest status and the violation
                // messages in the Warning header.
                SetResponseError(HttpStatusCode.BadRequest, result.GetAllViolationMessages());
                // Reached when any merged step has failed, whether the client lookup or the
                // startup configuration.
                return null;
            }
            catch (Exception ex)
            {
                // Any unexpected exception, including a malformed version string in
                // CheckDomainVersion, ends here as a 500 with a null body.
                SetResponseError(HttpStatusCode.InternalServerError, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Vérifie que la version du domaine est compatible avec celle du serveur mobile.
        /// </summary>
        /// <param name="domain">Caractéristiques du domaine demandé</param>
        /// <param name="mobileDomain">Informations retournées à l'appelant</param>
        private static void CheckDomainVersion(DomainContextInformation domain, MobileDomain mobileDomain)
        {
            // Both strings go through the Version constructor, which throws if either one is
            // malformed; that exception reaches GetDomainList's general handler.
            Version serverInformationVersionBaseMax = new Version(ConfigDeployment.ApplicationInformations.VersionBaseMax);
            Version domainVersionBase = new Version(domain.DomainLocation.VersionBase);
            // ToString(3) keeps major.minor.build and throws if the domain version has fewer than
            // three components.
            mobileDomain.Version = domainVersionBase.ToString(3);
            mobileDomain.IsDomainVersionValid = domainVersionBase == serverInformationVersionBaseMax;

            if (!mobileDomain.IsDomainVersionValid)
            {
                // NeedUpgrade is only assigned for an invalid domain, so a valid domain keeps the
                // object's default value.
                mobileDomain.NeedUpgrade = domainVersionBase > serverInformationVersionBaseMax;
            }
        }

        /// <summary>
        /// Retourne la liste des zones d'élevages dont l'utilisateur a accès.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public Stream GetProductionUnitList(string timestamp, string mobileSynchroVersion, string clientId, string domainId, string dataSetLabel, string logon, string password)
        {
            // The trace line records the logon but not the password.
            Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "MobileSyncService.GetProductionUnitList - {0} - {1} - {2} - {3}", clientId, domainId, dataSetLabel, logon), TraceLevel.Info);

            InsertResponseHeaders();

            BusinessResult result;

            List<MobileProductionUnitInfo> productionUnitInfoList;
            int numDomain;
            string domainName;
            Guid userId;
            List<Guid> productionUnitIdsList;
            POUser poUser;

            try
            {
                result = new BusinessResult();

                productionUnitInfoList = new List<MobileProductionUnitInfo>();
                numDomain = 0;
                domainName = string.Empty;
                userId = Guid.Empty;
                productionUnitIdsList = new List<Guid>();
                poUser = null;

                // Contôle du numDomain passé en paramètre
                if (!Int32.TryParse(domainId, out numDomain))
                {
                    result.AddError(BusinessErrorKindsCore.ErrorMobility.DomainIdInvalid, "Core.Mobility.Errors.DomainIdInvalid", domainId);
                }

                if (result.IsSuccess)
                {
                    // Authentification
                    BusinessResult<User> authenticatedUserResult = Authenticate(clientId, numDomain, dataSetLabel, logon, password, true);
                    result.Merge(authenticatedUserResult);

                    if (result.IsSuccess)
                    {
                        // The user id and domain name are read only after authentication succeeds,
                        // because Value is used only on that path.
                        userId = authenticatedUserResult.Value.Id;
                        domainName = authenticatedUserResult.Value.Domain.Name;
                    }
                }

                if (result.IsSuccess)
                {
                    // Retourne un POUser avec ses clés étrangères (dont le profil dont est sûr d'avoir besoin)
                    POUserService poUserService = new POUserService();
                    // The user is looked up by the authenticated directory id, and its database Id
                    // and profiles feed the portfolio query.
                    BusinessResult<POUser> poUserResult = poUserService.LoadUserByUserDirectoryId(userId);
                    result.Merge(poUserResult);

                    if (poUserResult.IsSuccess)
                    {
                        poUser = poUserResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    // Récupération du portfeuille de l'utilisateur courant
                    BusinessResult<PortFolio> portFolioResult = PortFolioDal.LoadPortFolio(numDomain, poUser.Id, poUser.UserProfiles[0].ProfileId.Value);
                    result.Merge(portFolioResult);

                    if (result.IsSuccess)
                    {
                        productionUnitIdsList = portFolioResult.Value.ProductionUnitIds;
                    }
                }

                if (result.IsSuccess)
                {
                    // The units are limited to the portfolio's ids and loaded with the domain name
                    // taken from the authenticated user.
                    BusinessResult<List<MobileProductionUnitInfo>> productionUnitInfoResult = MobileSyncDal.LoadProductionUnits(numDomain, domainName, productionUnitIdsList);
                    result.Merge(productionUnitInfoResult);

                    if (result.IsSuccess)
                    {
                        productionUnitInfoList = productionUnitInfoResult.Value;
                    }
                }

                Stream outputStream;

                if (result.IsSuccess)
                {
                    outputStream = JsonHelper.Serialize(productionUnitInfoList, new List<JavaScriptConverter>() { new DateTimeJSONConverter() });
                }
                else
                {
                    BusinessViolationCollection businessViolations = result.AllViolations();
                    // A single violation is sent as its own message. Several violations are sent
                    // as the combined text from GetAllViolationMessages.
                    if (businessViolations.Count == 1)
                    {
                        // on assume que s'il n'y a qu'une seule erreur, l'utilisateur veut juste le message lisible
                        // et que seule la première partie du message nous intéresse (ce sera le cas pour les scripts des développeurs Client)
                        SetResponseError(HttpStatusCode.BadRequest, businessViolations[0].Message);
                    }
                    else
                    {
                        SetResponseError(HttpStatusCode.BadRequest, result.GetAllViolationMessages());
                    }

                    outputStream = null;
                }

                return outputStream;
            }
            catch (Exception ex)
            {
                SetResponseError(HttpStatusCode.InternalServerError, ex.Message);
                return null;
            }
        }

        public static List<CultureInfo> GetInstalledCultures()
        {
            CultureInfo[] allCulturesInstalled = CultureInfo.GetCultures(CultureTypes.AllCultures);
            // The folder is derived from the executing assembly's CodeBase URI, which is unescaped
            // so that encoded characters such as spaces become real path characters.
            string exeLocation = Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(Assembly.GetExecutingAssembly().CodeBase).Path));

            // Retourne les cultures installées spécifiquement avec la PO Mobile
            List<CultureInfo> intranetCultures = allCulturesInstalled.Where(cultureInfo => File.Exists(Path.Combine(exeLocation, cultureInfo.Name, "PO.Res.Localized.resources.dll"))).ToList();

            // Il faut toujours forcer la culture fr dans la liste des cultures supportées,
            // même si celle-ci n'est pas installée.
            List<CultureInfo> cultures = new List<CultureInfo>(intranetCultures.Count + 1);
            // French is always first, whether or not its satellite assembly is present.
            cultures.Add(allCulturesInstalled.FirstOrDefault(item => item.Name == "fr"));

            foreach (CultureInfo culture in intranetCultures)
            {
                // A culture is added when no culture already in the list shares its two-letter
                // language (fr-CA and en-CA entries are ignored in that check), and fr-CA and
                // en-CA are always added. Installed fr, fr-CA, en and en-GB give fr, fr-CA, en:
                // the installed fr duplicates the forced one, and en-GB follows en in GetCultures
                // order.
                if (!cultures.Exists(item =>
                                     item.TwoLetterISOLanguageName.Equals(culture.TwoLetterISOLanguageName, StringComparison.InvariantCultureIgnoreCase) &&
                                     !item.Name.Equals("fr-CA", StringComparison.InvariantCultureIgnoreCase) &&
                                     !item.Name.Equals("en-CA", StringComparison.InvariantCultureIgnoreCase))
                    ||
                    // Sert à avoir le Bon-On dans la langue fr-CA
                    culture.Name.Equals("fr-CA", StringComparison.InvariantCultureIgnoreCase) ||
                    culture.Name.Equals("en-CA", StringComparison.InvariantCultureIgnoreCase))
                {
                    cultures.Add(culture);
                }
            }

            return cultures;
        }
    }
}

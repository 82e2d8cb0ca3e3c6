namespace Lanlavik.Progiciel.ExternalServiceManager {

	using System;
	using System.Collections.ObjectModel;
	using System.Diagnostics.CodeAnalysis;
	using System.IO;
	using System.Net;

	using Lanlavik.Data;
	using Lanlavik.Progiciel.Data.Domain;
	using Lanlavik.Progiciel.ServiceModel;
	using Lanlavik.ServiceModel;
	using Lanlavik.ServiceModel.Web;


	/// <summary>
	/// Implémentation du service REST du service Manager de services externes (Web API), pour la version 1.
	/// </summary>
	public class RestExternalServiceManagerV1 : ServiceBase, IRestExternalServiceManagerV1 {

		#region " Properties "


		/// <summary>
		/// Service Progiciel de gestion des services externes (V1)
		/// </summary>
		/// <returns></returns>
		private ExternalServiceManagerV1 LocalExternalServiceManagerV1 {

			get {
				if (localExternalServiceManagerV1 == null) {
					localExternalServiceManagerV1 = new ExternalServiceManagerV1();
				}
				return localExternalServiceManagerV1;
			}
		}
		private ExternalServiceManagerV1 localExternalServiceManagerV1 = null;

		#endregion

		#region " RestIsContextSupported "


		/// <summary>
		/// Indique si le Contexte Externe est pris en charge par le ServiceManager.
		/// </summary>
		/// <param name="radicalApplication">Nom de l'application vitale</param>
		/// <param name="language">Langue vitale</param>
		/// <param name="clientId">Identification du client vitale</param>
		/// <param name="domainId">Identification du domaine client vitale</param>
		/// <param name="dataSetLabel">Nom du jeu de données (optionnel)</param>
		/// <returns>True si OK, sinon False</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public bool RestIsContextSupported(string radicalApplication, string language, string clientId, string domainId, string dataSetLabel) {

			try {

				//insert common headers
				WebServiceHelper.InsertHeaders();

				// Headers are inserted first so they are present on both the success and the error
				// response.
				return IsContextSupported(radicalApplication, language, clientId, domainId, dataSetLabel);

			} catch (Exception ex) {

				// ManageServiceException reports the failure to the caller; the return value below
				// only satisfies the compiler.
				WebServiceHelper.ManageServiceException(ex);

				//to prevent warning compilation
				return false;
			}
		}

		/// <summary>
		/// Indique si le Contexte Externe est pris en charge par le ServiceManager.
		/// </summary>
		/// <param name="radicalApplication">Nom de l'application vitale</param>
		/// <param name="language">Langue vitale</param>
		/// <param name="clientId">Identification du client vitale</param>
		/// <param name="domainId">Identification du domaine client vitale</param>
		/// <param name="dataSetLabel">Nom du jeu de données (optionnel)</param>
		/// <returns>True si OK, sinon False</returns>
		private static bool IsContextSupported(string radicalApplication, string language, string clientId, string domainId, string dataSetLabel) {

			//control parameters
			radicalApplication = (string.IsNullOrEmpty(radicalApplication)) ? null : radicalApplication;
			// Empty strings become null so the context check sees one form of "absent" instead of
			// two.
			language = (string.IsNullOrEmpty(language)) ? null : language;
			clientId = (string.IsNullOrEmpty(clientId)) ? null : clientId;
			int domId;

			// A missing or non-numeric domain id makes the context unsupported before any lookup;
			// "12x" or "" both return false here.
			if (string.IsNullOrEmpty(domainId) || ! int.TryParse(domainId, out domId)) {
				return false;
			}

			// Clients may send the literal text "null" for an absent data set; any casing is
			// treated as no data set.
			if (dataSetLabel != null && string.Compare(dataSetLabel, "null", StringComparison.OrdinalIgnoreCase) == 0) {
				dataSetLabel = null;
			}

			//load context
			var context = new ExternalContextV1 { RadicalApplication = radicalApplication, Language = language, ClientId = clientId, DomainId = domId, UserId = null, DataSetLabel = dataSetLabel };

			// UserId is left null: this check covers the application, language, client, domain and
			// data set only.
			return ServiceApplicationBase.Instance.CheckContext(context);
		}


		#endregion

		#region " RestGetExternalEndPointList "


		/// <summary>
		/// Retourne la liste des Endpoints enregistrés comme Service Externe (Implmente la version 1), ou Null si aucun n'est configuré.
		/// </summary>
		/// <param name="radicalApplication">Nom de l'application vitale</param>
		/// <param name="language">Langue vitale</param>
		/// <param name="clientId">Identification du client vitale</param>
		/// <param name="domainId">Identification du domaine client vitale</param>
		/// <param name="dataSetLabel">Nom du jeu de données (optionnel)</param>
		/// <returns>Flux JSon</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public Stream RestGetExternalEndPointList(string radicalApplication, string language, string clientId, string domainId, string dataSetLabel) {

			try {

				//insert common headers
				WebServiceHelper.InsertHeaders();

				//control parameters
				radicalApplication = (string.IsNullOrEmpty(radicalApplication)) ? null : radicalApplication;
				language = (string.IsNullOrEmpty(language)) ? null : language;
				clientId = (string.IsNullOrEmpty(clientId)) ? null : clientId;
				int domId;

				// The domain id is parsed here as well because the context built below needs the
				// integer; an unparsable id gives a null body.
				if (string.IsNullOrEmpty(domainId) || ! int.TryParse(domainId, out domId)) {
					return null;
				}

				if (dataSetLabel != null && string.Compare(dataSetLabel, "null", StringComparison.OrdinalIgnoreCase) == 0) {
					dataSetLabel = null;
				}

				// The raw domain string is passed so IsContextSupported repeats its own parsing
				// and normalisation.
				if (IsContextSupported(radicalApplication, language, clientId, domainId, dataSetLabel)) {

					//load context
					var context = new ExternalContextV1 { RadicalApplication = radicalApplication, Language = language, ClientId = clientId, DomainId = domId, UserId = null, DataSetLabel = dataSetLabel };

					//call Progiciel local service
					SimpleBusinessResult<Collection<ExternalServiceEndPointV1>> br = LocalExternalServiceManagerV1.GetExternalEndPointList(context);
					if (br.IsSuccess) {

						//adapter le champ d'adresse afin d'avoir l'adresse relative uniquement
						if (br.Value != null) {
							foreach (ExternalServiceEndPointV1 easmep in br.Value) {
								if (!string.IsNullOrEmpty(easmep.Address)) {
									try {
										var absolute = new Uri(easmep.Address);
										easmep.Address = absolute.AbsolutePath;
									} catch (UriFormatException ex) {
										Diagnostics.Trace.Write(ex, string.Format(System.Globalization.CultureInfo.InvariantCulture, "RestGetExternalEndPointList: l'adresse d'un EndPoint du service externe {0} semble mal formatée. Impossible d'extraire l'adresse relative équivalente.", (easmep.ContractName ?? string.Empty)));
									}
								}
							}
						}

						return JsonHelper.Serialize(br.Value);

					} else if (br.ErrorId == 10004) {

						//no values, that's ok : return
						return null;

					} else {
						// Any other business error is turned into an HTTP 500 carrying the error
						// id and message.
						WebServiceHelper.ManageKnownErrors(HttpStatusCode.InternalServerError, br.ErrorId + " - " + br.ErrorMessage);
						return null;
					}

				} else {
					return null;
				}

			} catch (Exception ex) {

				WebServiceHelper.ManageServiceException(ex);
				return null;

			}
		}


		#endregion

		#region " RestGetDomains "


		/// <summary>
		/// Retourne la liste des domaines du client.
		/// </summary>
		/// <param name="clientId">Identification du client vitale</param>
		/// <returns>Flux JSon</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public Stream RestGetDomains(string clientId) {

			try {

				//insert common headers
				WebServiceHelper.InsertHeaders();

				// No client id gives a null body instead of an error.
				if (!string.IsNullOrEmpty(clientId)) {

					var application = GetApplicationInfo();
					var br = new BusinessResult();
					var domainsList = Startup.InProcessAuthenticationProvider.GetDomainsList(clientId, application, out br);
					var restDomains = new System.Collections.Generic.List<RestDomainV1>();
					// Null entries are skipped so RestDomainV1.CreateFrom never receives null.
					foreach (DomainContextInformation domain in domainsList) {
						if (domain != null) {
							restDomains.Add(RestDomainV1.CreateFrom(domain));
						}
					}

					return JsonHelper.Serialize(restDomains);

				} else {
					return null;
				}
			} catch (Exception ex) {

				WebServiceHelper.ManageServiceException(ex);
				return null;

			}
		}

		/// <summary>
		/// Récupère les infos requises sur l'application actuelle
		/// </summary>
		/// <returns></returns>
		private static Lanlavik.Data.ApplicationDescription GetApplicationInfo() {

			// The description is rebuilt from deployment configuration on every call.
			var applicationDescription = new Lanlavik.Data.ApplicationDescription(
				Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.ApplicationName,
				Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.ApplicationPath
			) {
				VersionBaseMin = Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.VersionBaseMin,
				Version = Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.Version,
				VersionBaseMax = Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.VersionBaseMax
			};

			return applicationDescription;

		}

		#endregion


	}

}

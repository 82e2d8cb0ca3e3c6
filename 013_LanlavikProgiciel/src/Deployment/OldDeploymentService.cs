using Lanlavik.Data;
using Lanlavik.Deployment;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;

namespace Lanlavik.Progiciel.Deployment
{
  /// <summary>
  /// Implementation of the deployment service in charge of update client
  /// </summary>
  public class OldDeploymentService : ServiceBase, IDeploymentServiceV1
  {
    private Lanlavik.Deployment.IDeploymentServiceV2 _localDeploymentService;

    /// <summary>
    /// Gets or sets the local deployment service
    /// </summary>
    public Lanlavik.Deployment.IDeploymentServiceV2 LocalDeploymentService
    {
      get
      {
        if (_localDeploymentService == null)
        {
          // Created lazily on first read from the "ConfigClientUpdater" local configuration and
          // then reused for the life of this instance; a value set through the setter replaces it,
          // and null triggers recreation.
          _localDeploymentService = new ServiceProvider("ConfigClientUpdater", ConfigurationType.LocalConfiguration, ServiceProvider.Instance.ClientContext).GetService<IDeploymentServiceV2>();
        }
        return _localDeploymentService;
      }
      set
      {
        _localDeploymentService = value;
      }
    }

    /// <summary>
    /// Retourne les informations sur le dernier SETUP disponible
    /// </summary>
    /// <param name="infos">Informations sur l'application et le poste demandeur</param>
    /// <returns>Les informations sur le setup, si un setup est disponible, pour le produit, la plateforme et la version spécifié. Un setup vide sinon.</returns>
    public SimpleBusinessResult<SetupDescriptionV1> GetLastSetupInfo(DeploymentProviderInfosV1 infos)
    {
      // Both setups and executables qualify; the local service decides which single description is
      // most relevant.
      SimpleBusinessResult<SetupDescriptionV1> result = LocalDeploymentService.GetMostRelevantUpdateDescription(infos, UpdateKindFiltersV1.Setup | UpdateKindFiltersV1.Executable);
      return result;
    }

    /// <summary>
    /// Récupère un flux de données (asynchrone) qui est uniquement constitué du contenu du setup (pas de ses informations SetupInfo). Si le plugin de setup a été chargé correctement, et que le CheckSum calculé est identique, le paquet sera de taille de zéro. (stream vide)
    /// </summary>
    /// <param name="param">Paramètres de recherche du setup</param>
    /// <returns>Le flux à télécharger sur le poste de l'utilisateur</returns>
    public SetupStreamResponseV1 GetSetup(GetSetupParametersV1 param)
    {
      // The stream is returned unbuffered and may be empty when the client already holds a setup
      // with a matching checksum.
      SetupStreamResponseV1 result = LocalDeploymentService.GetUpdatePackageByStream(param);
      return result;
    }

    /// <summary>
    /// Met à jour la dernière date de connection à un motif de mise à jour.
    /// </summary>
    /// <param name="lastAuthenticateInformations">Informations de dernière authentification</param>
    /// <returns>le résultat de l'appel</returns>
    public SimpleBusinessResult SetLastAuthenticateInfos(LastAuthenticateInformationsV1 lastAuthenticateInformations)
    {
      // Does nothing and always reports success, so callers get no error even though nothing is
      // stored.
      return new SimpleBusinessResult();
    }

    /// <summary>
    /// Mise à jour du clientId dans la base de SETUP centralisée
    /// </summary>
    /// <param name="applicationName">Nom de l'application pour laquelle on souhaite mettre à jour le identifiant client.</param>
    /// <param name="clientId">Identifiant à mettre à jour</param>
    /// <returns>le résultat de l'appel</returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "applicationName")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "clientId")]
    public SimpleBusinessResult UpdateClientId(string applicationName, string clientId)
    {
      // Always reports success without using either argument.
      return new SimpleBusinessResult();
    }

    /// <summary>
    /// Get BELLATRO setup service parameters
    /// </summary>
    /// <param name="applicationName">Application name</param>
    /// <returns>Deployment parameters</returns>
    public SimpleBusinessResult<DeploymentParametersV1> GetDeploymentParameters(string applicationName)
    {
      // Returns an empty result with no Value, whatever the application name.
      SimpleBusinessResult<DeploymentParametersV1> result = new SimpleBusinessResult<DeploymentParametersV1>();

      return result;
    }

    /// <summary>
    /// Returns an empty result with no Value, whatever the application name and version.
    /// </summary>
    public SimpleBusinessResult<DeploymentParametersV1> GetVersionnedDeploymentParameters(string applicationName, string version)
    {
      SimpleBusinessResult<DeploymentParametersV1> result = new SimpleBusinessResult<DeploymentParametersV1>();

      return result;
    }


    /// <summary>
    /// Set BELLATRO setup service parameter
    /// </summary>
    /// <param name="parameters">Deployment parameters to set</param>
    public SimpleBusinessResult SetDeploymentParameters(DeploymentParametersV1 parameters)
    {
      // Always reports success; the parameters are not used.
      return new SimpleBusinessResult();
    }
  }
}

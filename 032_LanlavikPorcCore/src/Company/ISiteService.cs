using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Company
{
	/// <summary>
	/// Interface du service des sites
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface ISiteService : IServiceBase
	{
		#region Public methods

		/// <summary>
		/// Charger les sites en fonction des droits de l'utilisateur
		/// </summary>
		/// <returns>Les sites chargés</returns>
		[OperationContract]
		BusinessResult<List<Site>> LoadSites();

		/// <summary>
		/// Charger les identifiants des sites d'un groupe d'élevages
		/// </summary>
		/// <param name="farmGroupId">Le groupe d'élevages pour lequel il faut charger les identifiants des sites</param>
		/// <returns>Les identifiants des sites chargés</returns>
		[OperationContract]
		BusinessResult<List<System.Guid>> LoadSiteIds(System.Guid farmGroupId);

		/// <summary>
		/// Vérifier que les sites avec les identifiants spécifiés n'a pas de dépendance avant de les supprimer
		/// </summary>
		/// <param name="ids">Les identifiants des sites à vérifier</param>
		/// <returns>Les identifiants des sites qui ne peuvent pas être supprimés, en cas d'erreur lors des vérifications un résultat bloquant sera retourné</returns>
		[OperationContract]
		BusinessResult<List<System.Guid>> DeleteSites(List<System.Guid> ids);

		/// <summary>
		/// Ajouter un site
		/// </summary>
		/// <param name="site">Le site à ajouter</param>
		/// <returns>Le résultat de l'ajout, en cas d'erreur un résultat bloquant sera retourné</returns>
		[OperationContract]
		BusinessResult AddSite(Site site);

		/// <summary>
		/// Modifier un site
		/// </summary>
		/// <param name="site">Le site à modifier</param>
		/// <returns>Le résultat de la modification, en cas d'erreur un résultat bloquant sera retourné</returns>
		[OperationContract]
		BusinessResult UpdateSite(Site site);
		#endregion
	}
}

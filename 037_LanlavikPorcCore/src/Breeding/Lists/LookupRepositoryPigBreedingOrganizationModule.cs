using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
	/// <summary>
	/// Lookup de référentiel pour l'organisation.
	/// </summary>
	public class LookupRepositoryPigBreedingOrganizationModule
		: UICustomLookupModule<LookupRepositoryPigBreedingOrganizationModule, RepositoryPigBreedingOrganization, RepositoryConceptEntityKey, RepositoryPigBreedingOrganizationParams>
	{
		/// <summary>
		/// Renvoie l'entité correspondant à la clé.
		/// </summary>
		/// <param name="key">Clé d'entité</param>
		/// <returns>Entité</returns>
		protected override RepositoryPigBreedingOrganization KeyToEntity(RepositoryConceptEntityKey key)
		{
			//Chargement de l'entité
			BusinessResult<RepositoryPigBreedingOrganization> result = this.InstanceFor<RepositoryPigBreedingOrganizationDataProvider>(RepositoryPigBreedingOrganizationDataProvider.Description).LoadEntity(key);

			if (!this.CheckBusinessResult(result))
			{
				return null;
			}

			return result.Value;
		}

		/// <summary>
		/// Renvoie les entités disponibles.
		/// </summary>
		/// <returns>Les entités</returns>
		protected override IEnumerable<RepositoryPigBreedingOrganization> LoadEntities()
		{
			// Chargement
			BusinessResult result = new BusinessResult();
			// The initial BusinessResult is always overwritten by the out parameter.
			IEnumerable<RepositoryPigBreedingOrganization> collection = this.InstanceFor<RepositoryPigBreedingOrganizationDataProvider>(RepositoryPigBreedingOrganizationDataProvider.Description).GetEntities(this.Params.UpdatingEntity, out result);

			// The result is checked but not used to filter; the collection is returned even when
			// loading failed.
			this.CheckBusinessResult(result);

			return collection;
		}

		/// <summary>
		/// Renvoie le texte associé à une vue.
		/// </summary>
		/// <param name="view">Vue à convertir</param>
		/// <returns>Le texte</returns>
		protected override string ViewToText(EntityViewBase<RepositoryPigBreedingOrganization> view)
		{
			if(view == null)
			{
				throw new ArgumentNullException("view");
			}

			// Organisations are shown by name, whereas culling causes are shown by code.
			return view.Entity.Name;
		}
	}
}

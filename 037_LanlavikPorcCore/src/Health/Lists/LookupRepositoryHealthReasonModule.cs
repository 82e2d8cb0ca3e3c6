using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Health.Lists.InputHealthReason;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Health.Lists
{
	/// <summary>
	/// Liste déroulante des motifs sanitaires
	/// </summary>
	public class LookupRepositoryHealthReasonModule : POCustomLookupModule<LookupRepositoryHealthReasonModule, RepositoryHealthReason, RepositoryHealthReasonView, RepositoryConceptEntityKey, RepositoryHealthReasonParams, RepositoryHealthReasonParamsView>
	{
		/// <summary>
		/// Convertit un clef en une entité
		/// </summary>
		/// <param name="key">la clef de l"entité que l'on veut</param>
		/// <returns>l'entité à partir de sa clef</returns>
		protected override RepositoryHealthReason KeyToEntity(RepositoryConceptEntityKey key)
		{
			BusinessResult<RepositoryHealthReason> result = this.InstanceFor<RepositoryHealthReasonDataProvider>(RepositoryHealthReasonDataProvider.Description).LoadEntity(key);
			CheckBusinessResult(result);
			return result.Value;
		}

		/// <summary>
		/// Charge toutes les entités de la liste déroulante
		/// </summary>
		/// <returns>toutes les entités de la liste déroulante</returns>
		protected override IEnumerable<RepositoryHealthReason> LoadEntities()
		{
			BusinessResult result = new BusinessResult();
			IEnumerable<RepositoryHealthReason> repositoryHealthReasons = this.InstanceFor<RepositoryHealthReasonDataProvider>(RepositoryHealthReasonDataProvider.Description).GetEntities(Params.UpdatingEntity, out result);
			if (CheckBusinessResult(result))
			{
				// Free utilization keeps nothing. ForHerdDossier keeps only items whose name is
				// not already among the herd file reasons. Any other utilization keeps everything.
				repositoryHealthReasons = repositoryHealthReasons.Where(item => ((Params.UpdatingEntity.Utilization != Utilization.Free) && (Params.UpdatingEntity.Utilization != Utilization.ForHerdDossier || !IsUsed(item).Value)) ||
												((Params.UpdatingEntity.Utilization == Utilization.ForHerdDossier) && !IsUsed(item).Value)
												);
			}
			// When the result check fails, the sequence is returned unfiltered.
			return repositoryHealthReasons;
		}

		/// <summary>
		/// Exception PORC2014 : le motif sanitaire ne doit pas être proposé car déjà utilisé dans le dossier troupeau 
		/// </summary>
		BusinessResult<bool> IsUsed(RepositoryHealthReason repositoryHealthReason)
		{
			BusinessResult<bool> result = new BusinessResult<bool>();
			BusinessResult<IEnumerable<HealthReason>> hrResult = this.InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReasons();
			result.Merge(hrResult);

			// A failed or empty load counts as "not used", so the item stays offered instead of
			// being hidden.
			if (!hrResult.IsSuccess || hrResult.Value == null)
				result.Value = false;
			else
				result.Value = hrResult.Value.Any(item => POStringHelper.AreEqual(item.Name, repositoryHealthReason.Name));

			return result;
		}

		/// <summary>
		/// converti une entité en une chaîne de caractères en fonction d'une vue de cette entité
		/// </summary>
		/// <param name="view">vue à partir de laquelle on veut la chaîne de caractères</param>
		/// <returns>la chaîne de caractères équivalente à l'entité en fonction de la vue</returns>
		protected override string ViewToText(RepositoryHealthReasonView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");

			return view.Entity.Name;
		}

		/// <summary>
		/// Permet une initialisation alternative au point d'entrée de ce module
		/// </summary>
		/// <param name="trigger">la source de l'appel</param>
		/// <param name="param">les paramètres du point d'entrée</param>
		protected override void OnInitialize(InitializeTrigger trigger, ref object param)
		{
			RepositoryHealthReasonParams repositoryHealthReasonParams = param as RepositoryHealthReasonParams;
			if (repositoryHealthReasonParams == null)
				return;

			// When no repository is given, the first health reason repository returned is used; if
			// there is none, the parameters are left unchanged.
			if (GuidHelper.IsNullOrEmpty(repositoryHealthReasonParams.RepositoryId))
			{
				BusinessResult<List<Repository>> result = this.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.HealthReason);
				CheckBusinessResult(result);

				if (!result.IsSuccess || result.Value == null || result.Value.Count == 0)
					return;

				repositoryHealthReasonParams.RepositoryId = result.Value[0].Id;
			}
		}

		/// <summary>
		/// Droit d'utilisation des dépôts en fonction du nombre de dépôt de type motif sanitaire
		/// </summary>
		public RightType RepositoryUseRightType
		{
			get
			{
				BusinessResult<List<Repository>> result = this.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.HealthReason);
				CheckBusinessResult(result);

				// Catalogue choice is only shown when more than one health reason repository
				// exists; with one or none there is nothing to choose.
				return RightTypeHelper.VisibilityToRightType(result.IsSuccess && result.Value != null && result.Value.Count > 1);
			}
		}
	}
}

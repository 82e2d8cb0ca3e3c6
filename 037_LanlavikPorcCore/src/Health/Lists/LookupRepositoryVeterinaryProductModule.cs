using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Health.Lists
{
	/// <summary>
	/// Liste déroulante des médicaments
	/// </summary>
	public class LookupRepositoryVeterinaryProductModule : POCustomLookupModule<LookupRepositoryVeterinaryProductModule, RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, RepositoryConceptEntityKey, RepositoryVeterinaryProductParams, RepositoryVeterinaryProductParamsView>
	{
		/// <summary>
		/// retourne le droit de la colonne délai d'attente viande
		/// </summary>
		public RightType ChineWithdrawalPeriodColumnRightType
		{
			get
			{
				// The withdrawal period column is writable as soon as at least one production unit
				// preference allows its input; otherwise it is hidden.
				if (Windows.UIContextBase<PreferenceHealthContext>.DefaultContext.PreferenceProductionUnits.Any(pipu => pipu.IsInputChineWithdrawalPeriod))
					return RightType.Write;
				
				return RightType.None;
			}
		}

		/// <summary>
		/// Convertit un clef en une entité
		/// </summary>
		/// <param name="key">la clef de l"entité que l'on veut</param>
		/// <returns>l'entité à partir de sa clef</returns>
		protected override RepositoryVeterinaryProduct KeyToEntity(RepositoryConceptEntityKey key)
		{
			var result = this.InstanceFor<RepositoryVeterinaryProductDataProvider>(RepositoryVeterinaryProductDataProvider.Description).LoadEntity(key);
			CheckBusinessResult(result);
			return result.Value;
		}

		/// <summary>
		/// Charge toutes les entités de la liste déroulante
		/// </summary>
		/// <returns>toutes les entités de la liste déroulante</returns>
		protected override IEnumerable<RepositoryVeterinaryProduct> LoadEntities()
		{
			BusinessResult result = new BusinessResult();
			IEnumerable<RepositoryVeterinaryProduct> repositoryVetoProducts = this.InstanceFor<RepositoryVeterinaryProductDataProvider>(RepositoryVeterinaryProductDataProvider.Description).GetEntities(Params.UpdatingEntity, out result);
			if (CheckBusinessResult(result))
			{
				// Same filter as for health reasons. Free keeps nothing, ForHerdDossier drops
				// products whose name already exists in the herd file, and other utilizations keep
				// everything.
				repositoryVetoProducts = repositoryVetoProducts.Where(item => ((Params.UpdatingEntity.Utilization != Utilization.Free) && (Params.UpdatingEntity.Utilization != Utilization.ForHerdDossier || !IsUsed(item).Value)) ||
												((Params.UpdatingEntity.Utilization == Utilization.ForHerdDossier) && !IsUsed(item).Value)
												);
			}
			// When the result check fails, the sequence is returned unfiltered.
			return repositoryVetoProducts;
		}

		/// <summary>
		/// Exception PORC2014 : le produit vétérinaire ne doit pas être proposé car déjà utilisé dans le dossier troupeau 
		/// </summary>
		BusinessResult<bool> IsUsed(RepositoryVeterinaryProduct repositoryVeterinaryProduct)
		{
			BusinessResult<bool> result = new BusinessResult<bool>();
			BusinessResult<IEnumerable<VeterinaryProduct>> vpResult = this.InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProducts();
			result.Merge(vpResult);

			// A failed or empty load counts as "not used", so the product stays offered.
			if (!vpResult.IsSuccess || vpResult.Value == null)
				result.Value = false;
			else
				result.Value = vpResult.Value.Any(item => POStringHelper.AreEqual(item.Name, repositoryVeterinaryProduct.Name));

			return result;
		}

		/// <summary>
		/// converti une entité en une chaîne de caractères en fonction d'une vue de cette entité
		/// </summary>
		/// <param name="view">vue à partir de laquelle on veut la chaîne de caractères</param>
		/// <returns>la chaîne de caractères équivalente à l'entité en fonction de la vue</returns>
		protected override string ViewToText(RepositoryVeterinaryProductView view)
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
			RepositoryVeterinaryProductParams repositoryVeterinaryProductParams = param as RepositoryVeterinaryProductParams;
			if (repositoryVeterinaryProductParams == null)
				return;

			// When no repository is given, the first veterinary product repository is taken; if
			// none exists, the method returns before the name is reset.
			if (GuidHelper.IsNullOrEmpty(repositoryVeterinaryProductParams.RepositoryId))
			{
				BusinessResult<List<Repository>> result = this.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.VeterinaryProduct);
				CheckBusinessResult(result);

				if (!result.IsSuccess || result.Value == null || result.Value.Count == 0)
					return;

				repositoryVeterinaryProductParams.RepositoryId = result.Value[0].Id;
			}

			// The name criterion is cleared so that the list opens without a leftover text filter.
			repositoryVeterinaryProductParams.Name = string.Empty;
		}

		/// <summary>
		/// Droit d'utilisation des dépôts en fonction du nombre de dépôt de type produit vétérinaire
		/// </summary>
		public RightType RepositoryUseRightType
		{
			get
			{
				BusinessResult<List<Repository>> result = this.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.VeterinaryProduct);
				CheckBusinessResult(result);

				// Catalogue choice is only shown when more than one veterinary product repository
				// exists.
				return RightTypeHelper.VisibilityToRightType(result.IsSuccess && result.Value != null && result.Value.Count > 1);
			}
		}
	}
}

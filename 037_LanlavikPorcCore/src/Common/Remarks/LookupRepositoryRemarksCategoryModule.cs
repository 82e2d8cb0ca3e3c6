/*
 * Lookup of repository remark categories. LoadEntities loads categories through the data provider,
 * then keeps those of the parameters' concept. A NotApplicable sub-concept in the parameters
 * accepts every sub-concept. OnInitialize defaults the parameters to the first breeding
 * repository. RepositoryUseRightType reveals the repository choice only when several breeding
 * repositories exist.
 */
#region Imports directives

using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;

using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Remarks.InputRemarksCategoryEvent;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

#endregion Imports directives

namespace Lanlavik.Porc.Core.Common.Remarks
{
	public class LookupRepositoryRemarksCategoryModule : UICustomLookupModule<LookupRepositoryRemarksCategoryModule, RepositoryRemarksCategory,
		EntityViewBase<RepositoryRemarksCategory>, RepositoryConceptEntityKey, RepositoryRemarksCategoryParams, RepositoryRemarksCategoryParamsView>
	{
		#region Methods ///*************************************************************************

		protected override RepositoryRemarksCategory KeyToEntity(RepositoryConceptEntityKey key)
		{
			BusinessResult<RepositoryRemarksCategory> result = InstanceFor<RepositoryRemarksCategoryDataProvider>(RepositoryRemarksCategoryDataProvider.Description).LoadEntity(key);
			CheckBusinessResult(result);
			return result.Value;
		}

		protected override IEnumerable<RepositoryRemarksCategory> LoadEntities()
		{
			BusinessResult result = new BusinessResult();
			IEnumerable<RepositoryRemarksCategory> entities = InstanceFor<RepositoryRemarksCategoryDataProvider>(RepositoryRemarksCategoryDataProvider.Description).
				GetEntities(Params.UpdatingEntity, out result);
			// When the check fails, the entities are returned as loaded, without the concept
			// filter.
			if (CheckBusinessResult(result))
			{
				entities = entities.Where(item => item.ConceptKind == Params.UpdatingEntity.ConceptKind
					&& (Params.UpdatingEntity.SubConceptKind == RemarkSubConceptKind.NotApplicable || item.SubConceptKind == Params.UpdatingEntity.SubConceptKind));
			}
			return entities;
		}

		protected override string ViewToText(EntityViewBase<RepositoryRemarksCategory> view)
		{
			if (view != null && view.Entity != null)
			{
				return view.Entity.Code;
			}
			return string.Empty;
		}

		/// <summary>
		/// Parameters that are null or of another type are left alone. An empty or failed
		/// repository load leaves RepositoryId unchanged, and CheckBusinessResult still runs before
		/// that guard.
		/// </summary>
		protected override void OnInitialize(Lanlavik.Windows.Controls.InitializeTrigger trigger, ref object param)
		{
			RepositoryRemarksCategoryParams repositoryRemarkCategoryParams = param as RepositoryRemarksCategoryParams;
			if (repositoryRemarkCategoryParams == null)
			{
				return;
			}
			BusinessResult<List<Repository>> repositoriesResult = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Breeding);
			CheckBusinessResult(repositoriesResult);
			if (!repositoriesResult.IsSuccess || repositoriesResult.Value == null || repositoriesResult.Value.Count == 0)
			{
				return;
			}
			// Takes the first repository in the provider's order.
			repositoryRemarkCategoryParams.RepositoryId = repositoriesResult.Value[0].Id;
		}

		public RightType RepositoryUseRightType
		{
			get
			{
				BusinessResult<List<Repository>> businessResultRepositories = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Breeding);
				CheckBusinessResult(businessResultRepositories);
				// Requires a successful load with at least two breeding repositories; one or none
				// hides the choice.
				return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(businessResultRepositories.IsSuccess && businessResultRepositories.Value != null  && businessResultRepositories.Value.Count > 1);
			}
		}
		#endregion Methods ///**********************************************************************
	} // LookupRepositoryRemarksCategoryModule
}

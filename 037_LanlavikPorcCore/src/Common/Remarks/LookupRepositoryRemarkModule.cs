/*
 * Lookup of repository remarks. KeyToEntity resolves a single key through the data provider.
 * LoadEntities loads candidates using Params.UpdatingEntity and narrows them by concept, allowed
 * sub-concepts, kind compatibility and utilization; list remarks must also match value by value.
 * Computed properties feed labels and visibility, and RepositoryUseRightType counts the breeding
 * repositories that hold matching remarks. The constructor hooks the category lookup's
 * initialization so that lookup inherits this lookup's repository, concept and sub-concept.
 */
#region Imports directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Remarks.InputRemarkEvent;
using Lanlavik.Rights;
using Lanlavik.Porc.Core.Common.Remarks.InputRemarksCategoryEvent;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Data;

#endregion Imports directives

namespace Lanlavik.Porc.Core.Common.Remarks
{
	/// <summary>
	/// The module which allows to create the RepositoryRemark lookup.
	/// </summary>
	public class LookupRepositoryRemarkModule : UICustomLookupModule<LookupRepositoryRemarkModule, RepositoryRemark,
		RepositoryRemarkView, RepositoryConceptEntityKey, RepositoryRemarkParams, RepositoryRemarkParamsView>
	{

		#region Properties //********************************************************************

		/// <summary>
		/// True for the same two concept kinds that LoadEntities expands with SemenStorase
		/// sub-concepts.
		/// </summary>
		public bool BreederConcept
		{
			get
			{
				return Params.ConceptKind == RemarkConceptKind.ExploitationCentral
					|| Params.ConceptKind == RemarkConceptKind.Organization;
			}
		}

		/// <summary>
		/// ExploitationCentral gets the sow wording; every other concept kind, Organization
		/// included, gets the female wording.
		/// </summary>
		public string IsUsedForSowLabel
		{
			get
			{
				if (Params.ConceptKind == RemarkConceptKind.ExploitationCentral)
				{
					return ApplicationResources.Instance.GetString("Core.Common.Remarks.RepositoryRemarkLookup.IsUsedForSow");
				}
				else
				{
					return ApplicationResources.Instance.GetString("Core.Common.Remarks.RepositoryRemarkLookup.IsUsedForFemale");
				}
			}
		}

		public string IsUsedForBoarLabel
		{
			get
			{
				if (Params.ConceptKind == RemarkConceptKind.ExploitationCentral)
				{
					return ApplicationResources.Instance.GetString("Core.Common.Remarks.RepositoryRemarkLookup.IsUsedForBoar");
				}
				else
				{
					return ApplicationResources.Instance.GetString("Core.Common.Remarks.RepositoryRemarkLookup.IsUsedForMale");
				}
			}
		}

		/// <summary>
		/// Recomputed whenever the item count or any item's Kind changes; a null Items collection
		/// yields false.
		/// </summary>
		[DependOn("Items.Count")]
		[DependOn(nameof(Items) + "[AnyItems].Kind")]
		public bool ExistRemarkKindList
		{
			get
			{
				if (Items != null)
				{
					return Items.Any(repositoryRemarkView => repositoryRemarkView.Kind == RemarkKind.List);
				}
				return false;
			}
		}

		[DependOn("Items.Count")]
		[DependOn(nameof(Items) + "[AnyItems].Kind")]
		public bool ExistRemarkKindNumeric
		{
			get
			{
				if (Items != null)
				{
					return Items.Any(repositoryRemarkView => repositoryRemarkView.Kind == RemarkKind.Numeric);
				}
				return false;
			}
		}

		#endregion Properties //********************************************************************

		#region Methods //***********************************************************************

		/// <summary>
		/// CheckBusinessResult runs before the loaded value is handed back.
		/// </summary>
		protected override RepositoryRemark KeyToEntity(RepositoryConceptEntityKey key)
		{
			BusinessResult<RepositoryRemark> result = InstanceFor<RepositoryRemarkDataProvider>(RepositoryRemarkDataProvider.Description).LoadEntity(key);
			CheckBusinessResult(result);
			return result.Value;
		}

		protected override IEnumerable<RepositoryRemark> LoadEntities()
		{
			BusinessResult result = new BusinessResult();
			IEnumerable<RepositoryRemark> entities = InstanceFor<RepositoryRemarkDataProvider>(RepositoryRemarkDataProvider.Description).GetEntities(Params.UpdatingEntity, out result);
			if (CheckBusinessResult(result))
			{
				// Builds the allowed sub-concept list. Example: Organization with Allotment and
				// OnlySubConceptKind false gives [Allotment, SemenStorase]; with it true, only
				// [Allotment]. A non-breeder concept with NotApplicable leaves the list empty,
				// which disables the sub-concept test below.
				List<RemarkSubConceptKind> subConceptKinds = new List<RemarkSubConceptKind>();
				if (Params.UpdatingEntity.ConceptKind == RemarkConceptKind.ExploitationCentral || Params.UpdatingEntity.ConceptKind == RemarkConceptKind.Organization)
				{
					if (Params.UpdatingEntity.SubConceptKind == RemarkSubConceptKind.Allotment)
					{
						subConceptKinds.Add(RemarkSubConceptKind.Allotment);
						if (Params.UpdatingEntity.OnlySubConceptKind == false)
						{
							subConceptKinds.Add(RemarkSubConceptKind.SemenStorase);
						}
					}
					else if (Params.UpdatingEntity.SubConceptKind == RemarkSubConceptKind.BreedingCentral)
					{
						subConceptKinds.Add(RemarkSubConceptKind.BreedingCentral);
						if (Params.UpdatingEntity.OnlySubConceptKind == false)
						{
							subConceptKinds.Add(RemarkSubConceptKind.SemenStorase);
						}
					}
					else if (Params.UpdatingEntity.SubConceptKind == RemarkSubConceptKind.SemenStorase)
					{
						subConceptKinds.Add(RemarkSubConceptKind.SemenStorase);
					}
				}
				else if (Params.UpdatingEntity.SubConceptKind != RemarkSubConceptKind.NotApplicable)
				{
					subConceptKinds.Add(Params.UpdatingEntity.SubConceptKind);
				}

				// Concept must match exactly. When a Kind is set, the item's kind must equal it,
				// Numeric also needs the same FormatText, and List needs the same number of
				// values. Utilization All keeps everything, InUse keeps used items and NotInUse
				// keeps unused ones; each IsUsed call performs its own provider load.
				entities = entities.Where(item => item.ConceptKind == Params.UpdatingEntity.ConceptKind
					&& (subConceptKinds.IsNullOrEmpty() || subConceptKinds.Contains(item.SubConceptKind))
					&& (Params.UpdatingEntity.Kind == null
					|| (item.Kind == Params.UpdatingEntity.Kind
					&& (item.Kind != RemarkKind.Numeric || item.FormatText == Params.UpdatingEntity.FormatText)
					&& (item.Kind != RemarkKind.List || item.RemarkListValues.Count == Params.UpdatingEntity.RemarkListValues.Count)))
					&& (Params.UpdatingEntity.Utilization == Utilization.All
					|| (Params.UpdatingEntity.Utilization == Utilization.InUse && IsUsed(item))
					|| (Params.UpdatingEntity.Utilization == Utilization.NotInUse && IsUsed(item) == false)));
				// List remarks must also match entry by entry. Because the filter above already
				// required equal counts, indexing Params.UpdatingEntity.RemarkListValues by
				// position stays in range. Example: parameters [(A,1),(B,2)] reject a remark
				// holding [(A,1),(C,2)] at position 1.
				if (Params.UpdatingEntity.Kind == RemarkKind.List)
				{
					if (entities.IsNotNullOrEmpty())
					{
						// ToList materializes the lazy Where query, so the provider-backed filter
						// is evaluated once.
						List<RepositoryRemark> matchingRemarks = entities.ToList();
						// Looping over a second copy lets matchingRemarks lose items without
						// breaking the enumeration.
						foreach (RepositoryRemark repositoryRemark in matchingRemarks.ToList())
						{
							int repositoryRemarkPosition = 0;
							foreach (RepositoryRemarkListValue repositoryRemarkListValue in repositoryRemark.RemarkListValues)
							{
								if (repositoryRemarkListValue.Value != Params.UpdatingEntity.RemarkListValues[repositoryRemarkPosition].Value
									|| repositoryRemarkListValue.Sort != Params.UpdatingEntity.RemarkListValues[repositoryRemarkPosition].Sort)
								{
									matchingRemarks.Remove(repositoryRemark);
									break;
								}
								++repositoryRemarkPosition;
							}
						}
						entities = matchingRemarks;
					}
				}
			}
			return entities;
		}

		/// <summary>
		/// A repository remark counts as used when any remark of its concept and sub-concept shares
		/// its code or its name under POStringHelper.AreEqual. A failed load or a null value counts
		/// as unused.
		/// </summary>
		private bool IsUsed(RepositoryRemark repositoryRemark)
		{
			BusinessResult<IEnumerable<Remark>> result = InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).
				LoadRemarks(repositoryRemark.ConceptKind, repositoryRemark.SubConceptKind);
			if (result.IsSuccess == false || result.Value == null)
			{
				return false;
			}
			return result.Value.Any(remark => POStringHelper.AreEqual(remark.Code, repositoryRemark.Code) || POStringHelper.AreEqual(remark.Name, repositoryRemark.Name));
		}

		/// <summary>
		/// Shows the entity's code; a missing view or entity gives an empty string.
		/// </summary>
		protected override string ViewToText(RepositoryRemarkView view)
		{
			if (view != null && view.Entity != null)
			{
				return view.Entity.Code;
			}
			return string.Empty;
		}

		/// <summary>
		/// Counts breeding repositories holding at least one remark of the parameters' concept, and
		/// of their sub-concept unless it is NotApplicable. The repository choice is visible only
		/// when that count exceeds one. Example: remarks found in 2 of 3 repositories give 2, so it
		/// is visible; remarks in only one give 1, so it is hidden.
		/// </summary>
		public RightType RepositoryUseRightType
		{
			get
			{
				BusinessResult result = new BusinessResult();
				BusinessResult<List<Repository>> businessResultRepositories = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Breeding);
				// A deep copy is used so that setting RepositoryId for each repository in the loop
				// leaves Params.UpdatingEntity unchanged.
				RepositoryRemarkParams param = CloneableManager.DeepCopy(Params.UpdatingEntity);
				int nbValidRepositories = 0;
				if (businessResultRepositories.IsSuccess && businessResultRepositories.Value != null)
				{
					foreach (Repository repository in businessResultRepositories.Value)
					{
						param.RepositoryId = repository.Id;
						IEnumerable<RepositoryRemark> repositoryRemarks = InstanceFor<RepositoryRemarkDataProvider>(RepositoryRemarkDataProvider.Description).GetEntities(param, out result);
						// Each per-repository result is merged into the repository result, so the
						// single CheckBusinessResult below covers all loads.
						businessResultRepositories.Merge(result);
						nbValidRepositories += (result.IsSuccess && repositoryRemarks.Where(item => item.ConceptKind == param.ConceptKind
							&& (param.SubConceptKind == RemarkSubConceptKind.NotApplicable ||  item.SubConceptKind == param.SubConceptKind)).IsNotNullOrEmpty()) ? 1 : 0;
					}
				}
				CheckBusinessResult(businessResultRepositories);
				return RightTypeHelper.VisibilityToRightType(nbValidRepositories > 1);
			}
		}

		/// <summary>
		/// Gets the Remarks categories Use RightType.
		/// </summary>
		[DependOn("Params.RepositoryId")]
		public RightType RemarksCategoryUseRightType
		{
			// All only when a successful load returns a remark of the current concept that has a
			// category key; otherwise None. A failed load is not reported, it just yields None.
			get
			{
				RightType rightType = RightType.None;
				BusinessResult result;
				IEnumerable<RepositoryRemark> repositoryRemarks = InstanceFor<RepositoryRemarkDataProvider>(RepositoryRemarkDataProvider.Description).GetEntities(Params.UpdatingEntity, out result);
				if (result.IsSuccess && repositoryRemarks.Any(item => item.ConceptKind == Params.UpdatingEntity.ConceptKind && item.RemarksCategoryKey != null))
				{
					rightType = RightType.All;
				}
				return rightType;
			}
		}
		#endregion Methods //***********************************************************************

		/// <summary>
		/// LookupEvents is reached through the type name and keyed by property, so both
		/// category-key lookups (parameters view and remark view) receive this module's handler.
		/// </summary>
		public LookupRepositoryRemarkModule()
		{
			// Lookup of category
			LookupRepositoryRemarksCategoryModule.LookupEvents[RepositoryRemarkParamsView.RepositoryRemarksCategoryKeyProperty].Initialize += LookupRepositoryRemarkModule_Initialize;
			LookupRepositoryRemarksCategoryModule.LookupEvents[RepositoryRemarkView.RemarksCategoryKeyProperty].Initialize += LookupRepositoryRemarkModule_Initialize;
		}

		/// <summary>
		/// Copies repository, concept and sub-concept so the category lookup filters on the same
		/// context as this remark lookup.
		/// </summary>
		private void LookupRepositoryRemarkModule_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryRemarksCategoryParams> e)
		{
			e.Params.RepositoryId = Params.RepositoryId;
			e.Params.ConceptKind = Params.ConceptKind;
			e.Params.SubConceptKind = Params.SubConceptKind;
		}
	}
}

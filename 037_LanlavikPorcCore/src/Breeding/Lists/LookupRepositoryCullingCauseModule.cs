using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists.InputCullingCause;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
	/// <summary>
	/// Lookup d'une cause de réforme en repository.
	/// </summary>
	public class LookupRepositoryCullingCauseModule
		: POCustomLookupModule<LookupRepositoryCullingCauseModule,  RepositoryCullingCause, RepositoryCullingCauseView, RepositoryConceptEntityKey, RepositoryCullingCauseParams, RepositoryCullingCauseParamsView>
	{
		/// <summary>
		/// Constructeur.
		/// </summary>
		public LookupRepositoryCullingCauseModule()
		{
			// Registers a handler so that when the family lookup on the FamilyIds parameter is
			// initialised, it receives this lookup's repository; the subscription is made once per
			// instance and never removed here.
			LookupRepositoryCullingCauseFamilyModule.LookupEvents[RepositoryCullingCauseParamsView.FamilyIdsProperty].Initialize += this.LookupRepositoryCullingCauseFamilyModule_Initialize;
		}

		/// <summary>
		/// Transmet le repository au lookup des familles de causes de réforme.
		/// </summary>
		/// <param name="sender">Émetteur</param>
		/// <param name="e">Arguments</param>
		private void LookupRepositoryCullingCauseFamilyModule_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryCullingCauseFamilyParams> e)
		{
			// Without this, the family lookup would not be limited to the repository currently
			// selected for causes.
			e.Params.RepositoryId = this.Params.RepositoryId;
		}

		#region Implementation

		/// <summary>
		/// Renvoie l'entité correspondant à la clé.
		/// </summary>
		/// <param name="key">Clé d'entité</param>
		/// <returns>Entité</returns>
		protected override RepositoryCullingCause KeyToEntity(RepositoryConceptEntityKey key)
		{
			//Chargement de l'entité
			BusinessResult<RepositoryCullingCause> result = this.InstanceFor<RepositoryCullingCauseDataProvider>(RepositoryCullingCauseDataProvider.Description).LoadEntity(key);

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
		protected override IEnumerable<RepositoryCullingCause> LoadEntities()
		{
			// Chargement
			BusinessResult result;
			// The filter below is applied only when loading succeeded; on failure the collection
			// is returned as the provider gave it, unfiltered.
			IEnumerable<RepositoryCullingCause> collection = this.InstanceFor<RepositoryCullingCauseDataProvider>(RepositoryCullingCauseDataProvider.Description).GetEntities(this.Params.UpdatingEntity, out result);

			// IsUsed reloads every culling cause for each item, so with N repository causes this
			// makes N provider calls, re-run each time the lazy sequence is enumerated.
			if (CheckBusinessResult(result))
			{
				//Filtre sur utilisé/non utilisé
				collection = collection.Where(item => (this.Params.UpdatingEntity.Utilization == Utilization.Both || (this.Params.UpdatingEntity.Utilization == Utilization.Used && IsUsed(item)) || (this.Params.UpdatingEntity.Utilization == Utilization.Unused && !IsUsed(item))));
			}

			return collection;
		}

		/// <summary>
		/// Renvoie le texte associé à une vue.
		/// </summary>
		/// <param name="view">Vue à convertir</param>
		/// <returns>Le texte</returns>
		protected override string ViewToText(RepositoryCullingCauseView view)
		{
			if(view == null)
			{
				throw new ArgumentNullException("view");
			}

			return view.Entity.Code;
		}

		protected override void OnInitialize(InitializeTrigger trigger, ref object param)
		{
			// Any other parameter type leaves the repository unset.
			RepositoryCullingCauseParams args = param as RepositoryCullingCauseParams;
			if (args == null)
			{
				return;
			}

			// Presets the first culling repository returned; with none, or on failure,
			// RepositoryId keeps whatever value it already had.
			BusinessResult<List<Repository>> tempResult = this.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.ForCulling);

			CheckBusinessResult(tempResult);

			if (!tempResult.IsSuccess || tempResult.Value == null || tempResult.Value.Count == 0)
			{
				//Des soucis !
				return;
			}

			// Only the first repository is taken; the order depends on the provider.
			args.RepositoryId = tempResult.Value[0].Id;
		}

		/// <summary>
		/// Calcule le type de droit associé à la sélection de repository.
		/// </summary>
		public RightType RepositoryUseRightType
		{
			get
			{
				//Chargement des repositories
				BusinessResult<List<Repository>> tempResult = this.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.ForCulling);

				CheckBusinessResult(tempResult);

				// The selector is visible only when more than one culling repository exists; with
				// one, the preset from OnInitialize is the only choice, and a failed load also
				// hides it.
				return RightTypeHelper.VisibilityToRightType(tempResult.IsSuccess && tempResult.Value != null && tempResult.Value.Count > 1);
			}
		}
		/// <summary>
		/// Permet de savoir si le repository est utilisé ou non.
		/// </summary>
		/// <param name="repositoryCause">repository de cause de réforme</param>
		/// <returns>true si le repository est utilisé, false sinon</returns>
		private bool IsUsed(RepositoryCullingCause repositoryCause)
		{
			BusinessResult<IEnumerable<CullingCause>> result = this.InstanceFor<CullingCauseDataProvider>(CullingCauseDataProvider.Description).LoadCullingCauses();

			// A failed load makes every cause count as unused, so the Unused filter then keeps
			// everything and Used keeps nothing.
			if (!result.IsSuccess || result.Value == null)
			{
				return false;
			}

			// A match on either code or name is enough for a cause to count as used.
			return result.Value.Any(cause => POStringHelper.AreEqual(cause.Code, repositoryCause.Code) || POStringHelper.AreEqual(cause.Name, repositoryCause.Name));
		}

		#endregion
	}
}

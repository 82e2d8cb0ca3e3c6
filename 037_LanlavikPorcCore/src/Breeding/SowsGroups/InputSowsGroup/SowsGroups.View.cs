/*
 * Exposes a sow group entity to the editing layer through static property descriptors and typed
 * accessors that read and write the base view's value store. The static constructor wires the
 * handlers once per type: default values for a new group, validation through SowsGroupRule, a
 * duplicate check on each sow row's Id, and the setup of the sow lookup. The sow-row handlers
 * reach this view through the row's ParentView and return without acting when the row's parent is
 * not a SowsGroupView. The lookup setup and the duplicate check both read the current
 * SowsGroupSows list, so they see the rows as edited so far.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup
{
	public class SowsGroupView : EntityViewBase<SowsGroup>
	{
		/// <summary>
		/// Instance-level descriptor whose SetDefaultValues and Validating events are hooked in the
		/// static constructor.
		/// </summary>
		public static readonly EntityInstanceProperty<SowsGroup, SowsGroupView> SowsGroupViewInstance = new EntityInstanceProperty<SowsGroup, SowsGroupView>();

		public static readonly EntityValueProperty<SowsGroup, SowsGroupView, Guid> IdProperty = new EntityValueProperty<SowsGroup, SowsGroupView, Guid>("Id");

		public static readonly EntityValueProperty<SowsGroup, SowsGroupView, Guid> ProductionUnitIdProperty = new EntityValueProperty<SowsGroup, SowsGroupView, Guid>("ProductionUnitId");

		public static readonly EntityValueProperty<SowsGroup, SowsGroupView, string> CodeProperty = new EntityValueProperty<SowsGroup, SowsGroupView, string>("Code");

		public static readonly EntityValueProperty<SowsGroup, SowsGroupView, string> NameProperty = new EntityValueProperty<SowsGroup, SowsGroupView, string>("Name");

		public static readonly EntityValueProperty<SowsGroup, SowsGroupView, SowsGroupType> SowsGroupTypeProperty = new EntityValueProperty<SowsGroup, SowsGroupView, SowsGroupType>("SowsGroupType");

		public static readonly EntityValueProperty<SowsGroup, SowsGroupView, bool?> IsActiveProperty = new EntityValueProperty<SowsGroup, SowsGroupView, bool?>("IsActive");

		public static readonly EntityValueProperty<SowsGroup, SowsGroupView, string> CommentProperty = new EntityValueProperty<SowsGroup, SowsGroupView, string>("Comment");

		public static readonly EntityValueProperty<SowsGroup, SowsGroupView, string> CriteriaProperty = new EntityValueProperty<SowsGroup, SowsGroupView, string>("Criteria");

		/// <summary>
		/// Child list of sow rows, read here through the SowsGroupSows getter.
		/// </summary>
		public static readonly EntityListProperty<SowsGroup, SowsGroupView, SowsGroupSow, SowsGroupSowView> SowsGroupSowsProperty = new EntityListProperty<SowsGroup, SowsGroupView, SowsGroupSow, SowsGroupSowView>("SowsGroupSows");

		public bool IsLoadedSow
		{
			get;
			set;
		}

		[DependOn("Name")]
		public string SowsGroupListTitle
		{
			get
			{
				// A name A becomes 'A' in the resource format; a null or empty name passes an
				// empty string, so the title shows no stray quotes.
				string sowsGroupName = String.IsNullOrEmpty(this.Name) ? String.Empty : "'" + this.Name + "'";

				// Any type other than Static takes the dynamic title, which also carries today's
				// date in short form.
				if (SowsGroupType == SowsGroupType.Static)
				{
					return ApplicationResources.Instance.GetString("//Core.Breeding.SowsGroups.InputStaticSowsGroupForm.SowsGroupListTitle", sowsGroupName);
				}
				
				return ApplicationResources.Instance.GetString("//Core.Breeding.SowsGroups.InputDynamicSowsGroupForm.SowsGroupListTitle", sowsGroupName, DateTime.Today.ToShortDateString());
			}
		}

		[DependOn("Criteria")]
		public bool IsCriteriaEmpty 
		{
			get 
			{
				return string.IsNullOrEmpty(Criteria);
			}
		}

		public Guid Id
		{
			get { return base.GetValue<Guid>(IdProperty); }
			set { base.SetValue<Guid>(IdProperty, value); }
		}

		public Guid ProductionUnitId
		{
			get { return base.GetValue<Guid>(ProductionUnitIdProperty); }
			set { base.SetValue<Guid>(ProductionUnitIdProperty, value); }
		}

		public string Code
		{
			get { return base.GetValue<string>(CodeProperty); }
			set { base.SetValue<string>(CodeProperty, value); }
		}

		public string Name
		{
			get { return base.GetValue<string>(NameProperty); }
			set { base.SetValue<string>(NameProperty, value); }
		}

		public SowsGroupType SowsGroupType
		{
			get { return base.GetValue<SowsGroupType>(SowsGroupTypeProperty); }
			set { base.SetValue<SowsGroupType>(SowsGroupTypeProperty, value); }
		}

		public bool? IsActive
		{
			get { return base.GetValue<bool?>(IsActiveProperty); }
			set { base.SetValue<bool?>(IsActiveProperty, value); }
		}

		public string Comment
		{
			get { return base.GetValue<string>(CommentProperty); }
			set { base.SetValue<string>(CommentProperty, value); }
		}

		public string Criteria
		{
			get { return base.GetValue<string>(CriteriaProperty); }
			set { base.SetValue<string>(CriteriaProperty, value); }
		}

		/// <summary>
		/// Only a getter: callers change the rows through the returned list rather than replacing
		/// it.
		/// </summary>
		public ListView<SowsGroupSowView> SowsGroupSows
		{
			get { return base.GetValue<ListView<SowsGroupSowView>>(SowsGroupSowsProperty); }
		}
		
		/// <summary>
		/// Runs once per type, so each handler below is attached a single time for all
		/// SowsGroupView instances; the handlers are static and find their view through the sender
		/// or the event arguments.
		/// </summary>
		static SowsGroupView()
		{
			SowsGroupViewInstance.SetDefaultValues += SowsGroupViewInstance_SetDefaultValues;
			SowsGroupViewInstance.Validating += SowsGroupViewInstance_Validating;

			CodeProperty.SetInputProperty(POPropertyType.Code);
			NameProperty.SetInputProperty(POPropertyType.Name);
			CommentProperty.SetInputProperty(POPropertyType.Comment);

			// Properties: the sow rows are handled by the group view that holds them.
			SowsGroupSowView.IdProperty.Changing += IdProperty_Changing;
			
			// Lookups
			LookupSowsGroupSowModule.LookupEvents[SowsGroupSowView.IdProperty].Initialize += SowsGroupSowLookup_Initialize;
		}

		public SowsGroupView()
		{
		}

		private static void SowsGroupSowLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupBreederParams> e)
		{
			// The lookup is raised with the sow row it is bound to as sender.
			var row = sender as SowsGroupSowView;
			var view = row == null ? null : row.ParentView as SowsGroupView;
			if (view == null)
				return;
			// On a Static trigger the breeder ids are left untouched and only the group name is
			// refreshed.
			if (!e.CurrentTrigger.HasFlag(InitializeTrigger.Static))
			{
				// On vide la liste Reproductrices existantes
				e.Params.BreederIds.Clear();
				
				// Example: rows with Ids X and Y plus a new blank row, with Y as current row,
				// leave BreederIds as {X}, since the blank row is skipped and Y is removed after
				// the loop.
				foreach (SowsGroupSowView sow in view.SowsGroupSows)
				{
					// Si la sow est vide (nouvelle), on l'ajoute pas dans la liste :
					// sinon Code à barre part en erreur (Guid vide)...
					if (!GuidHelper.IsNullOrEmpty(sow.Id) )
					{
						e.Params.BreederIds.Add((Guid)sow.Id);
					}
				}
				
				// On retire la reproductrice de la grille de l'utilisateur, pour qu'il ne la raffecte pas...
				if( view.SowsGroupSows.CurrentItem != null
					&& !GuidHelper.IsNullOrEmpty(view.SowsGroupSows.CurrentItem.Id))
				{
					e.Params.BreederIds.Remove(view.SowsGroupSows.CurrentItem.Id.Value);
				}
			}
			
			// Set on every trigger, Static included, and passed through as is when the group has
			// no name yet.
			e.Params.SowsGroupName = view.Name;
		}

		private static void SowsGroupViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<SowsGroup, SowsGroupView> e)
		{
			// Each new group gets a freshly generated Id.
			e.NewEntity.Id = Guid.NewGuid();
			
			// The view's own production unit is used when set; otherwise the unit of the current
			// navigation context, and a context without one yields Guid.Empty.
			e.NewEntity.ProductionUnitId = GuidHelper.IsNullOrEmpty(e.EntityView.ProductionUnitId)
				? ((IObjectProvider)e.EntityView.Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.GetValueOrDefault()
				: e.EntityView.ProductionUnitId;
		}

		private static void SowsGroupViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SowsGroup, SowsGroupView> e)
		{
			BusinessResult businessResult = null;
			
			// Valider l'instance d'une reproductrice
			businessResult = SowsGroupRule.IsValidSowsGroup(e.EntityView.UpdatingEntity, new List<SowsGroup>());
			
			// The rule receives an empty list of other groups, so no comparison with other groups
			// is supplied from here; its result is handed to the view to report.
			e.EntityView.CheckBusinessResult(businessResult);
		}

		/// <summary>
		/// Raised when a sow row's Id is about to change; e.CurrentValue is the row's Id before the
		/// change and e.ProposedValue the incoming one.
		/// </summary>
		private static void IdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowsGroupSow, SowsGroupSowView, Guid?> e)
		{
			var view = e.EntityView.ParentView as SowsGroupView;
			if (view == null)
				return;
			// Si l'utilisateur saisit une nouvelle sow
			if (e.ProposedValue.HasValue && !GuidHelper.IsEqual(e.CurrentValue, e.ProposedValue))
			{
				// On parcourt toutes les sow du groupe de sows
				foreach (var sow in view.SowsGroupSows)
				{
					// Si l'id de la sow correspond à la valeur proposée
					if (sow.Id == e.ProposedValue.Value)
					{
						// On génère l'erreur métier
						e.EntityView.CheckBusinessError(BusinessErrorKindsCore.SowsGroupSowExist, "Core.Breeding.Errors.SowsGroupSowExist", sow.Breeder.RegisterNo, view.Name);
						// Stops at the first match, so one error is raised even when several rows
						// already hold that sow. The row being edited still has its current Id,
						// which differs from the proposed one, so it never matches itself.
						break;
					}
				}
			}
			else
			{
				// Clearing the row's sow, so that no Id is proposed, raises the mandatory-sow
				// error.
				e.EntityView.CheckBusinessError(BusinessErrorKindsCore.SowsGroupUnknown, "Core.Breeding.Errors.SowMandatory");
			}
		}
	}
}

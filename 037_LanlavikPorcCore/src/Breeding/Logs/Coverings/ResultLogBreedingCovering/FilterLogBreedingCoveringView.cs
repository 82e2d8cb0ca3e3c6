using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text;

using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.Lists;

namespace Lanlavik.Porc.Core.Breeding.Logs.Coverings.ResultLogBreedingCovering
{
	public class FilterLogBreedingCoveringView : EntityViewBase<FilterLogBreedingCovering>
	{
		#region Properties descriptions

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView> FilterLogBreedingCoveringViewInstance;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, Guid> ProductionUnitIdsProperty;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, DateTime?> DateFromProperty;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, DateTime?> DateToProperty;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, Guid> BatchIdsProperty;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, Guid> SowsGroupIdsProperty;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, Guid> LocalizationIdsProperty;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, Guid> CoveringTypeIdsProperty;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, Guid?> BoarIdProperty;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, Guid> OperatorThirdIdsProperty;

		#endregion

		static FilterLogBreedingCoveringView()
		{
			FilterLogBreedingCoveringViewInstance = new EntityInstanceProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView>();
			ProductionUnitIdsProperty = new EntityListPrimitiveProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, Guid>("ProductionUnitIds");
			DateFromProperty = new EntityValueProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, DateTime?>("DateFrom");
			DateToProperty = new EntityValueProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, DateTime?>("DateTo");
			BatchIdsProperty = new EntityListPrimitiveProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, Guid>("BatchIds");
			SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, Guid>("SowsGroupIds");
			LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, Guid>("LocalizationIds");
			CoveringTypeIdsProperty = new EntityListPrimitiveProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, Guid>("CoveringTypeIds");
			BoarIdProperty = new EntityValueProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, Guid?>("BoarId");
			OperatorThirdIdsProperty = new EntityListPrimitiveProperty<FilterLogBreedingCovering, FilterLogBreedingCoveringView, Guid>("OperatorThirdIds");

			LookupProductionUnitModule.LookupEvents[ProductionUnitIdsProperty].Initialize += ProductionUnitIdsLookup_Initialize;
			LookupCoveringTypeModule.LookupEvents[CoveringTypeIdsProperty].Initialize += CoveringTypeIdsLookup_Initialize;
		}

		public FilterLogBreedingCoveringView()
		{
			LookupBatchModule.LookupEvents[BatchIdsProperty].Initialize += BatchIdsLookup_Initialize;
			LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += SowsGroupIdsLookup_Initialize;
			LookupThirdModule.LookupEvents[OperatorThirdIdsProperty].Initialize += OperatorThirdIdsLookup_Initialize;
			LookupBoarResultModule.LookupEvents[BoarIdProperty].Initialize += BoarIdLookup_Initialize;
			LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdsProperty].Initialize += LocalizationLookup_Initialize;
			ProductionUnitIdsProperty.ItemsChanged += ProductionUnitIdsProperty_ItemsChanged;

			FilterLogBreedingCoveringViewInstance.Validating += FilterLogBreedingCoveringViewInstance_Validating;
		}

		#region Properties

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<Guid> ProductionUnitIds
		{
			get { return GetValue<IList<Guid>>(ProductionUnitIdsProperty); }
			set { SetValue<IList<Guid>>(ProductionUnitIdsProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? DateFrom
		{
			get { return GetValue<DateTime?>(DateFromProperty); }
			set { SetValue<DateTime?>(DateFromProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? DateTo
		{
			get { return GetValue<DateTime?>(DateToProperty); }
			set { SetValue<DateTime?>(DateToProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<Guid> BatchIds
		{
			get { return GetValue<IList<Guid>>(BatchIdsProperty); }
			set { SetValue<IList<Guid>>(BatchIdsProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<Guid> SowsGroupIds
		{
			get { return GetValue<IList<Guid>>(SowsGroupIdsProperty); }
			set { SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<Guid> LocalizationIds
		{
			get { return GetValue<IList<Guid>>(LocalizationIdsProperty); }
			set { SetValue<IList<Guid>>(LocalizationIdsProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<Guid> CoveringTypeIds
		{
			get { return GetValue<IList<Guid>>(CoveringTypeIdsProperty); }
			set { SetValue<IList<Guid>>(CoveringTypeIdsProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? BoarId
		{
			get { return GetValue<Guid?>(BoarIdProperty); }
			set { SetValue<Guid?>(BoarIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<Guid> OperatorThirdIds
		{
			get { return GetValue<IList<Guid>>(OperatorThirdIdsProperty); }
			set { SetValue<IList<Guid>>(OperatorThirdIdsProperty, value); }
		}

		#endregion
		
		/// <summary>
		/// Ajout de la navigation de site d'un élément sélectionné pour le tooltip.
		/// </summary>
		[DependOn("ProductionUnitIds.Count")]
		public string ProductionUnitIdsToolTip
		{
			get
			{
				string text = string.Empty;
				POContext context = ((IObjectProvider)Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

				foreach (Guid productionUnitId in ProductionUnitIds)
				{
					text += "\r\n";

					BusinessResult<ProductionUnit> result = ((IObjectProvider)Module).InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(context, productionUnitId);
					if (result.IsSuccess && result.Value != null)
					{
						text += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", result.Value.SiteNumber, result.Value.Name);
					}
					else
					{
						text += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", string.Empty, string.Empty);
					}
				}

				return text.IsEmpty() ? null : text.Substring(2);
			}
		}

		/// <summary>
		/// Initialisation de la recherche des localisations.
		/// </summary>
		private void LocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
		{
			e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.Sow };
			e.Params.SelectedIds = UpdatingEntity.LocalizationIds;

			if (ProductionUnitIds.Count == 1)
			{
				e.Params.ProductionUnitId = ProductionUnitIds[0];
			}
		}

		/// <summary>
		/// Initialise la recherche d'unités de production.
		/// </summary>
		private static void ProductionUnitIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
		{
			e.Params.Activity = ProductionUnitActivity.Breeding;
			e.Params.OnlyActive = true;
			e.Params.OnlyInPortFolio = true;
			e.Params.OnlySiteNumber = true;
		}

		/// <summary>
		/// Initialise la recherche des types de couverture.
		/// </summary>
		private static void CoveringTypeIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CoveringTypeParam> e)
		{
			e.Params.OnlyVisible = true;
		}

		/// <summary>
		/// Initialisation de la recherche du verrat.
		/// </summary>
		private void BoarIdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BoarResultParams> e)
		{
			e.Params.ProductionUnitIds = new List<Guid>(ProductionUnitIds);
		}

		/// <summary>
		/// Initialise la recherche du tiers opérateur
		/// </summary>
		private void OperatorThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
		{
			e.Params.FarmId = ((IObjectProvider)Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value;
			e.Params.ThirdTypes = new List<ThirdType>() { ThirdType.Saleswoman, ThirdType.SaleManagerAssistant };
			e.Params.OnlyVisible = true;
			e.Params.ShowSiteNumber = false;
			e.Params.ShowFirstName = true;
		}

		/// <summary>
		/// Initialise la recherche des groupes de truies.
		/// </summary>
		private void SowsGroupIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
		{
			e.Params.IsActive = true;

			if (ProductionUnitIds.Count == 1)
			{
				e.Params.ProductionUnitId = ProductionUnitIds[0];
			}
			else
			{
				e.Params.ProductionUnitId = null;
			}
		}

		/// <summary>
		/// Initialisation de la recherche des bandes.
		/// </summary>
		private void BatchIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchParams> e)
		{
			//Unité de production
			if (ProductionUnitIds.Count == 1)
			{
				e.Params.ProductionUnitId = ProductionUnitIds[0];

				if (e.CurrentTrigger == InitializeTrigger.ElementLoaded)
				{
					e.Params.Batches = new List<Batch>();

					BusinessResult<List<Batch>> result = ((IObjectProvider)Module).InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchLog(UserContext.Current.Specification.Id, e.Params.ProductionUnitId, DateFrom.GetValueOrDefault(), DateTo.GetValueOrDefault());
					if (CheckBusinessResult(result) && result.Value != null)
					{
						e.Params.Batches = result.Value;
					}
				}
			}
			else
			{
				e.Params.ProductionUnitId = Guid.Empty;
				e.Params.Batches = new List<Batch>();
			}
		}

		#region Events

		/// <summary>
		/// Validation de l'entité.
		/// </summary>
		void FilterLogBreedingCoveringViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterLogBreedingCovering, FilterLogBreedingCoveringView> e)
		{
			CheckBusinessResult(LogBreedingCoveringRule.CheckLogBreedingCoveringFilter(e.EntityView.UpdatingEntity));
		}

		/// <summary>
		/// Elements d'unités de production modifiés.
		/// </summary>
		void ProductionUnitIdsProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
		{
			BatchIds.Clear();
			SowsGroupIds.Clear();
			LocalizationIds.Clear();
			BoarId = null;
		}

		#endregion
	}
}

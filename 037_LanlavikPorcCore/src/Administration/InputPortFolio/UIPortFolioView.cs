using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Administration.InputPortFolio
{
    /// <summary>Provides access to <see cref="UIPortFolio"/> objects</summary>
    public class UIPortFolioView : EntityViewBase<UIPortFolio>
    {
		#region EntityProperties
		///<summary>Managed entity instance on view</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<UIPortFolio, UIPortFolioView> UIPortFolioViewInstance = new EntityInstanceProperty<UIPortFolio, UIPortFolioView>();
		#endregion
		#region EntityReferenceProperties
		///<summary>Reference to View of PortFolio</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<UIPortFolio, UIPortFolioView, PortFolio, PortFolioView> PortFolioProperty = new EntityReferenceProperty<UIPortFolio, UIPortFolioView, PortFolio, PortFolioView>(nameof(PortFolio));
		#endregion
		#region EntityListProperties
		///<summary>List of View of UIProductionUnit</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIPortFolio, UIPortFolioView, UIProductionUnit, UIProductionUnitView> ProductionUnitIdsProperty = new EntityListProperty<UIPortFolio, UIPortFolioView, UIProductionUnit, UIProductionUnitView>(nameof(ProductionUnitIds));
		#endregion
		static UIPortFolioView()
		{
			UIPortFolioViewInstance.Validating += UIPortFolioViewInstance_Validating;
			// The profile and production unit rows are reached from the portfolio view that holds them.
			((UpdatablePropertyDescriptor<POUserProfile, POUserProfileView, bool?>)POUserProfileView.AccessAllProductionUnitProperty).Changed += AccessAllProductionUnitProperty_Changed;
			((UpdatablePropertyDescriptor<UIProductionUnit, UIProductionUnitView, Guid>)UIProductionUnitView.ProductionUnitIdProperty).Changing += ProductionUnitIdProperty_Changing;
			UILookupModuleBase<LookupProductionUnitModule, ProductionUnit, EntityViewBase<ProductionUnit>, Guid, ProductionUnitParams, EntityViewBase<ProductionUnitParams>>.LookupEvents[UIProductionUnitView.ProductionUnitIdProperty].Initialize += UIPortFolioView_Initialize;
		}

        /// <summary>Initializes a new instance of <see cref="UIPortFolioView"/> class</summary>
        public UIPortFolioView() : base()
        {
        }
        
        private static void UIPortFolioView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Company.ProductionUnitParams> e)
        {
			e.Params.OnlySiteNumber = true;
			e.Params.OnlyActive = true;
			e.Params.OnlyDelegationAccess = true;
			
			// The lookup is raised with the production unit row it is bound to as sender.
			var row = sender as UIProductionUnitView;
			var view = row == null ? null : row.ParentView as UIPortFolioView;
			if (view == null)
				return;
			foreach (UIProductionUnitView productionUnitId in view.ProductionUnitIds)
			{
				if ((object)productionUnitId != (object)view.ProductionUnitIds.CurrentItem)
				{
					e.Params.OnlyNotInList.Add(productionUnitId.ProductionUnitId);
				}
			}
        }
		
		private static void ProductionUnitIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UIProductionUnit, UIProductionUnitView, Guid> e)
		{
			var view = e.EntityView.ParentView as UIPortFolioView;
			if (view == null)
				return;
			if (!GuidHelper.IsEqual(e.CurrentValue, e.ProposedValue))
			{
				foreach (UIProductionUnitView productionUnitId in view.ProductionUnitIds)
				{
					if (productionUnitId.ProductionUnitId == e.ProposedValue)
					{
						e.EntityView.CheckBusinessError(() => e.EntityView.UpdatingEntity.ProductionUnitId, Lanlavik.Porc.Core.BusinessErrorKindsCore.ProductionUnitIdExist,
							"Core.Administration.Errors.ProductionUnitIdExist");
					}
				}
			}
		}
		
		private static void AccessAllProductionUnitProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<POUserProfile, POUserProfileView, bool?> e)
		{
			// Only a profile held by a portfolio (itself held by a portfolio view) is handled here.
			var portFolio = e.EntityView.ParentView as PortFolioView;
			var view = portFolio == null ? null : portFolio.ParentView as UIPortFolioView;
			if (view == null)
				return;
			view.ProductionUnitIds.Clear();

			if (e.CurrentValue != true)
			{
				if (ClientContext.Current.InstalledLicence.ClientKind == Lanlavik.Progiciel.Data.Licence.ClientKind.Delegation ||
					ClientContext.Current.InstalledLicence.ClientKind == Lanlavik.Progiciel.Data.Licence.ClientKind.Company)
				{
					BusinessResult<List<ProductionUnit>> resultProductionUnit = view.Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadActiveProductionUnitsWithoutInputDelegation(view.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext);
	
					if (resultProductionUnit.IsSuccess)
					{
						foreach (ProductionUnit productionUnit in resultProductionUnit.Value)
						{
							view.ProductionUnitIds.AddEntity(new UIProductionUnit()
							{
								ProductionUnitId = productionUnit.Id
							});
						}
					}
					else
					{
						e.EntityView.CheckBusinessResult(resultProductionUnit);
					}
				}
			}
		}
		
		private static void UIPortFolioViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UIPortFolio, UIPortFolioView> e)
		{
			e.EntityView.Entity.PortFolio.ProductionUnitIds.Clear();
			
			if (e.EntityView.UpdatingEntity.PortFolio.UserProfile.AccessAllProductionUnit != true)
			{
				foreach (UIProductionUnit list in e.EntityView.UpdatingEntity.ProductionUnitIds)
				{
					e.EntityView.Entity.PortFolio.ProductionUnitIds.Add(list.ProductionUnitId);
				}
			}
		}

		/// <summary>Reference to View of PortFolio</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public PortFolioView PortFolio
		{
			get
			{
				return this.GetValue(PortFolioProperty);
			}
		}

		/// <summary>List of View of UIProductionUnit</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<UIProductionUnitView> ProductionUnitIds
		{
			get
			{
				return this.GetValue(ProductionUnitIdsProperty);
			}
		}
    }
}

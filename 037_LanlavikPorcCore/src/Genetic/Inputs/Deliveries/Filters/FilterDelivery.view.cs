using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Windows;
using IW = Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
#region Using directives

using System.CodeDom.Compiler;
using Rules = Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryRule;

#endregion

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters
{
	[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	public class FilterDeliveryView : EntityViewBase<FilterDelivery>
	{	
		/// <summary>
		/// Property description of the <see cref="DateFrom"/> property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterDelivery, FilterDeliveryView, DateTime?> DateFromProperty = new EntityValueProperty<FilterDelivery, FilterDeliveryView, DateTime?>("DateFrom");

		/// <summary>
		/// Accessor to the "DateFrom" property 
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? DateFrom
		{
			get { return GetValue(DateFromProperty); }
			set { SetValue(DateFromProperty, value); }
		}
		
		/// <summary>
		/// Property description of the <see cref="DateTo"/> property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterDelivery, FilterDeliveryView, DateTime?> DateToProperty = new EntityValueProperty<FilterDelivery, FilterDeliveryView, DateTime?>("DateTo");

		/// <summary>
		/// Accessor to the "DateTo" property 
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? DateTo
		{
			get { return GetValue(DateToProperty); }
			set { SetValue(DateToProperty, value); }
		}
		
		/// <summary>
		/// Property description of the <see cref="RecipientThirdIds"/> property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterDelivery, FilterDeliveryView, Guid> RecipientThirdIdsProperty = new EntityListPrimitiveProperty<FilterDelivery, FilterDeliveryView, Guid>("RecipientThirdIds");
	
		/// <summary>
		/// Accessor to the "RecipientThirdIds" property 
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<Guid> RecipientThirdIds
		{
			get { return GetValue(RecipientThirdIdsProperty); }
			set { SetValue(RecipientThirdIdsProperty, value); }
		}
		
		/// <summary>
		/// Property description of the <see cref="DeliveryNo"/> property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterDelivery, FilterDeliveryView, String> DeliveryNoProperty = new EntityValueProperty<FilterDelivery, FilterDeliveryView, String>("DeliveryNo");

		/// <summary>
		/// Accessor to the "DeliveryNo" property 
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String DeliveryNo
		{
			get { return GetValue(DeliveryNoProperty); }
			set { SetValue(DeliveryNoProperty, value); }
		}
		
		/// <summary>
		/// Property description of the <see cref="TattooingNo"/> property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterDelivery, FilterDeliveryView, String> TattooingNoProperty = new EntityValueProperty<FilterDelivery, FilterDeliveryView, String>("TattooingNo");

		/// <summary>
		/// Accessor to the "TattooingNo" property 
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String TattooingNo
		{
			get { return GetValue(TattooingNoProperty); }
			set { SetValue(TattooingNoProperty, value); }
		}
		
		/// <summary>
		/// Property description of the <see cref="FilteredDeliveries"/> property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<FilterDelivery, FilterDeliveryView, FilteredDelivery, FilteredDeliveryView> FilteredDeliveriesProperty = new EntityListProperty<FilterDelivery, FilterDeliveryView, FilteredDelivery, FilteredDeliveryView>("FilteredDeliveries");

		/// <summary>
		/// Accessor to the "FilteredDeliveries" property 
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Windows.Data.ListView<FilteredDeliveryView> FilteredDeliveries
		{
			get { return GetValue(FilteredDeliveriesProperty); }
		}
		
		/// <summary>
		/// Property description of the <see cref="FilterDeliveryViewInstance"/> property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<FilterDelivery, FilterDeliveryView> FilterDeliveryViewInstance = new EntityInstanceProperty<FilterDelivery, FilterDeliveryView>();

		private void TattooingNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterDelivery, FilterDeliveryView, String> e)
		{
			if (!String.IsNullOrEmpty(e.CurrentValue))
			{
				e.EntityView.DeliveryNo = null;
			}
		}
		
		private void DeliveryNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterDelivery, FilterDeliveryView, String> e)
		{
			if (!String.IsNullOrEmpty(e.CurrentValue))
			{
				e.EntityView.TattooingNo = null;
			}
		}
		
		private void FilterDeliveryViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterDelivery, FilterDeliveryView> e)
		{
			CheckBusinessResult(Rules.CheckFilterDelivery(e.EntityView.UpdatingEntity));
		}

		public FilterDeliveryView()
		{
			string tattooingIdentificationMode = BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.FullCode ? "FR" : string.Empty;
			TattooingNoProperty.SetInputProperty(POPropertyType.TattooingNo, tattooingIdentificationMode);
			DeliveryNoProperty.SetInputProperty(POPropertyType.DeliveryNo);
			LookupThirdModule.LookupEvents[RecipientThirdIdsProperty].Initialize += FilterDeliveryView_Initialize;
			DeliveryNoProperty.Changed += DeliveryNoProperty_Changed;
			TattooingNoProperty.Changed += TattooingNoProperty_Changed;
			FilterDeliveryViewInstance.Validating += FilterDeliveryViewInstance_Validating;
		}
		
		private void FilterDeliveryView_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
        	NavigationDataProvider navigationDataProvider = Module.InstanceFor(NavigationDataProvider.Description);
        	e.Params.FarmId = navigationDataProvider.CurrentNavigationContext.FarmId ?? Guid.Empty;
            e.Params.ThirdTypes = new List<ThirdType> 
            { 
                ThirdType.Person
            };
            e.Params.ThirdFunctions = new List<ThirdFunction> 
            {
                ThirdFunction.Supplier, ThirdFunction.Client 
            };
            e.Params.OnlyUsed = true;
            e.Params.DisplaySiteNumber = true;
        }
	}
}
    

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters
{
    public class FilterDeliveryModule : POFilterModule<FilterDelivery, FilterDeliveryView>
    {
        public new static readonly ObjectDescription<FilterDeliveryModule> Description = new ObjectDescription<FilterDeliveryModule>(ObjectScope.Local);

        [DependOn("CurrentItem.FilteredDeliveries.Count")]
        public string FilteredDeliveriesCount
        {
            get { return ApplicationResources.Instance.GetString("Core.Genetic.Inputs.Deliveries.InputDeliveryForm.FilteredDeliveriesCount", CurrentItem.FilteredDeliveries.Count.ToString("###0", CultureInfo.CurrentCulture)); }
        }	
        public static readonly ViewValueProperty<FilterDeliveryModule, bool> IsFilterExpandedProperty = new ViewValueProperty<FilterDeliveryModule, bool>("IsFilterExpanded", true);
        
        public bool IsFilterExpanded
        {
        	get { return GetValue(IsFilterExpandedProperty); }
        	set { SetValue(IsFilterExpandedProperty, value); }
        }
        
		public override void OnInitialized()
		{
			base.OnInitialized();
			FilterDeliveryView.FilteredDeliveriesProperty.CurrentItemChange += FilteredDeliveriesProperty_CurrentItemChange;
			FilterDeliveryView.FilteredDeliveriesProperty.Created += FilteredDeliveriesProperty_Created;
			Manager.FirstExecuted += Manager_FirstExecuted;
			// Positionner l'outil sur le premier item au premier chargement de la vue
            Manager.MoveCurrentToFirst();
		}
		
		private void FilteredDeliveriesProperty_Created(object sender, ListPropertyEventArgs<FilteredDeliveryView> e)
		{
			// Le change action ne sera pas (ou plutôt pas toujours) déclencher à la création d'une liste vide
			// => driguer l'evenement dans ce cas
			if (e.ListView.IsEmpty && SelectedDeliveryChanged != null)
			{
				SelectedDeliveryChanged(this, null);
			}
		}
		
		private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            Guid? productionUnitId = InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;
            if (productionUnitId.HasValue)
            {
                Wait.ShowWaitStatus();
                var result = ServiceProviderHelper<IDeliveryService>.Instance.LoadFilterDeliveries(productionUnitId.Value);
			    if (CheckBusinessResult(result))
                {
                    SetDefaultFilter(result.Value);
                }
            }
        }
        
        public event EventHandler<Guid?> SelectedDeliveryChanged;
        private void FilteredDeliveriesProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<FilteredDeliveryView> e)
		{
			if (SelectedDeliveryChanged != null)
		    {
		        SelectedDeliveryChanged(this, e.NewCurrentItem != null ? (Guid?)e.NewCurrentItem.Id : null);
		    }
		}
    }
}

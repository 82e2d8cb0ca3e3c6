using System;
using System.Text;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Breeding.Batches.ToolsReallocatedAllEvents
{
    public class UIToolsReallocatedAllEventsView : EntityViewBase<UIToolsReallocatedAllEvents>
	{
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> ProductionUnitId
		{
			get
			{
				return this.GetValue<System.Nullable<System.Guid>>(ProductionUnitIdProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Guid>>(ProductionUnitIdProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<UIToolsReallocatedAllEvents, UIToolsReallocatedAllEventsView>
			UIToolsReallocatedAllEventsViewInstance = new EntityInstanceProperty<UIToolsReallocatedAllEvents, UIToolsReallocatedAllEventsView>();

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIToolsReallocatedAllEvents, UIToolsReallocatedAllEventsView, System.Nullable<System.Guid>>
			ProductionUnitIdProperty = new EntityValueProperty<UIToolsReallocatedAllEvents, UIToolsReallocatedAllEventsView, System.Nullable<System.Guid>>("ProductionUnitId");

        static UIToolsReallocatedAllEventsView()
        {
            UILookupModuleBase<LookupProductionUnitModule, ProductionUnit, EntityViewBase<ProductionUnit>, Guid, ProductionUnitParams, EntityViewBase<ProductionUnitParams>>.LookupEvents[ProductionUnitIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ProductionUnitParams>>(UIToolsReallocatedAllEventsView_Initialize);
        }

        private static void UIToolsReallocatedAllEventsView_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            e.Params.OnlyBatchManagement = true;
            e.Params.OnlyInPortFolio = true;
            e.Params.OnlyActive = true;
        }

        [DependOn("ProductionUnitId")]
        public string ProductionUnitIdsToolTip
        {
            get
            {
                if (!this.ProductionUnitId.HasValue)
                {
                    return string.Empty;
                }

                POContext productionUnitContext = this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

                var result = this.Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(productionUnitContext, this.ProductionUnitId.Value);

                if (!result.IsSuccess || result.Value == null)
                {
                    return string.Empty;
                }

                return ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", result.Value.SiteNumber, result.Value.Name);
            }
        }
	}
}

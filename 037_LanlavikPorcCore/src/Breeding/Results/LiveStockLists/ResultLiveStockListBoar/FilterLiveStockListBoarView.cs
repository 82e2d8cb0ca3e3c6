using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.ResultLiveStockListBoar
{
	public class FilterLiveStockListBoarView : EntityViewBase<FilterLiveStockListBoar>
	{
		#region Properties
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<FilterLiveStockListBoar, FilterLiveStockListBoarView> FilterLiveStockListBoarViewInstance = new EntityInstanceProperty<FilterLiveStockListBoar, FilterLiveStockListBoarView>();
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterLiveStockListBoar, FilterLiveStockListBoarView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<FilterLiveStockListBoar, FilterLiveStockListBoarView, System.Guid>("ProductionUnitId");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterLiveStockListBoar, FilterLiveStockListBoarView, BoarKind> KindProperty = new EntityValueProperty<FilterLiveStockListBoar, FilterLiveStockListBoarView, BoarKind>("Kind");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterLiveStockListBoar, FilterLiveStockListBoarView, BoarPresence> PresenceProperty = new EntityValueProperty<FilterLiveStockListBoar, FilterLiveStockListBoarView, BoarPresence>("Presence");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLiveStockListBoar, FilterLiveStockListBoarView, System.Guid> BreedIdsProperty = new EntityListPrimitiveProperty<FilterLiveStockListBoar, FilterLiveStockListBoarView, System.Guid>("BreedIds");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLiveStockListBoar, FilterLiveStockListBoarView, System.Guid> BirthThirdIdsProperty = new EntityListPrimitiveProperty<FilterLiveStockListBoar, FilterLiveStockListBoarView, System.Guid>("BirthThirdIds");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLiveStockListBoar, FilterLiveStockListBoarView, System.Guid> OriginThirdIdsProperty = new EntityListPrimitiveProperty<FilterLiveStockListBoar, FilterLiveStockListBoarView, System.Guid>("OriginThirdIds");

		static FilterLiveStockListBoarView()
		{
			LookupProductionUnitModule.LookupEvents[(InputPropertyDescriptor)ProductionUnitIdProperty].Initialize += ProductionUnitIdLookup_Initialize;
		}

		public NavigationContext CurrentNavigationContext { get { return ((IObjectProvider)Module).InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext; } }

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid ProductionUnitId { get { return GetValue<System.Guid>(ProductionUnitIdProperty); } set { SetValue(ProductionUnitIdProperty, value); } }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BoarKind Kind { get { return GetValue<BoarKind>(KindProperty); } set { SetValue(KindProperty, value); } }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BoarPresence Presence { get { return GetValue<BoarPresence>(PresenceProperty); } set { SetValue(PresenceProperty, value); } }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<System.Guid> BreedIds { get { return GetValue<IList<System.Guid>>(BreedIdsProperty); } set { SetValue(BreedIdsProperty, value); } }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<System.Guid> BirthThirdIds { get { return GetValue<IList<System.Guid>>(BirthThirdIdsProperty); } set { SetValue(BirthThirdIdsProperty, value); } }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<System.Guid> OriginThirdIds { get { return GetValue<IList<System.Guid>>(OriginThirdIdsProperty); } set { SetValue(OriginThirdIdsProperty, value); } }
		#endregion

		#region Constructors
		public FilterLiveStockListBoarView()
		{
			LookupThirdModule.LookupEvents[(InputPropertyDescriptor)BirthThirdIdsProperty].Initialize += BirthThirdIdsLookup_Initialize;
			LookupThirdModule.LookupEvents[(InputPropertyDescriptor)OriginThirdIdsProperty].Initialize += OriginThirdIdsLookup_Initialize;
		}
		#endregion

		#region Methods
		private void BirthThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
		{
			e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
			e.Params.ThirdTypes.Add(ThirdType.Producer);
			e.Params.OnlyVisible = true;
			e.Params.ThirdFunctions = new List<ThirdFunction> { ThirdFunction.Breeding };
		}

		private void OriginThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
		{
			e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
			e.Params.ThirdTypes.Add(ThirdType.Producer);
			e.Params.OnlyVisible = true;
			e.Params.ThirdFunctions = new List<ThirdFunction> { ThirdFunction.Breeding };
		}

		private static void ProductionUnitIdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
		{
			e.Params.Activity = ProductionUnitActivity.Breeding;
			e.Params.OnlyActive = true;
			e.Params.OnlyInPortFolio = true;
			e.Params.OnlySiteNumber = true;
		}
		#endregion
	}
}

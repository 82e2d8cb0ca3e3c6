using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Common.Localizations.InputLocalization {
	public class UILocalizationFilterView : EntityViewBase<UILocalizationFilter> {

		public UILocalizationFilterView() {
			LookupSubStageTypeModule.LookupEvents[SubStageTypesProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<SubStageTypeParams>>(UILocalizationFilterView_Initialize);
		}
		
		void UILocalizationFilterView_Initialize(object sender, InitializeLookupModuleEventArgs<SubStageTypeParams> e) {
			e.Params.ProductionUnitId = Module.InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.GetValueOrDefault();
			e.Params.SubStageType = SubStageType.Piece;
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<UILocalizationFilter, UILocalizationFilterView> UILocalizationFilterViewInstance = new EntityInstanceProperty<UILocalizationFilter, UILocalizationFilterView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<UILocalizationFilter, UILocalizationFilterView, SubStageType> SubStageTypesProperty = new EntityListPrimitiveProperty<UILocalizationFilter, UILocalizationFilterView, SubStageType>("SubStageTypes");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<SubStageType> SubStageTypes
		{
			get
			{
				return GetValue(SubStageTypesProperty);
			}
			set
			{
				SetValue(SubStageTypesProperty, value);
			}
		}
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UILocalizationFilter, UILocalizationFilterView, bool?> VisibleProperty = new EntityValueProperty<UILocalizationFilter, UILocalizationFilterView, bool?>("Visible");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? Visible
		{
			get
			{
				return GetValue(VisibleProperty);
			}
			set
			{
				SetValue(VisibleProperty, value);
			}
		}
	}
}

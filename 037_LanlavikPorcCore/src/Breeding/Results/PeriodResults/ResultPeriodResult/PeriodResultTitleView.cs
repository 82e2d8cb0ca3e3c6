using System.CodeDom.Compiler;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Data.Query;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults.ResultPeriodResult
{
	public class PeriodResultTitleView : EntityViewBase<PeriodResultTitle>
	{
		public static readonly ViewValueProperty<PeriodResultTitleView, bool> IsExpandedProperty = new ViewValueProperty<PeriodResultTitleView, bool>("IsExpanded");
		public bool IsExpanded
		{
			get { return GetValue(IsExpandedProperty); }
			set { SetValue(IsExpandedProperty, value); }
		}
		//-- Start of Designer Zone 1 --

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PeriodResultTitle, PeriodResultTitleView> PeriodResultTitleViewInstance = new EntityInstanceProperty<PeriodResultTitle, PeriodResultTitleView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PeriodResultTitle, PeriodResultTitleView, string> NameProperty =
            new EntityValueProperty<PeriodResultTitle, PeriodResultTitleView, string>("Name");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<PeriodResultTitle, PeriodResultTitleView, PeriodResultItem, PeriodResultItemView> ItemsProperty =
            new EntityListProperty<PeriodResultTitle, PeriodResultTitleView, PeriodResultItem, PeriodResultItemView>("Items");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<PeriodResultItemView> Items
        {
            get { return GetValue(ItemsProperty); }
        }
        //-- End of Designer Zone 1 --

	}

}

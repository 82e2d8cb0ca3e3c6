using System;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults.ResultBatchResult
{
    public class SummaryBatchResultTitleView : EntityViewBase<SummaryBatchResultTitle>
    {
        public String NameDate
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.NameDate", Name, Date);
            }
        }

        public bool IsExpanded
        {
            get { return GetValue<bool>(IsExpandedProperty); }
            set { SetValue<bool>(IsExpandedProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name {
            get {
                return base.GetValue<string>(NameProperty);
            }
            set {
                base.SetValue<string>(NameProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> Date {
            get {
                return base.GetValue<System.Nullable<System.DateTime>>(DateProperty);
            }
            set {
                base.SetValue<System.Nullable<System.DateTime>>(DateProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<SummaryBatchResultItemView> Items {
            get {
                return base.GetValue<ListView<SummaryBatchResultItemView>>(ItemsProperty);
            }
        }

        public SummaryBatchResultTitleView(){}

        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<SummaryBatchResultTitle>.ViewValueProperty<SummaryBatchResultTitleView, bool> IsExpandedProperty = new Lanlavik.Windows.Data.Internal.ViewBase<SummaryBatchResultTitle>.ViewValueProperty<SummaryBatchResultTitleView, bool>("IsExpanded");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SummaryBatchResultTitle, SummaryBatchResultTitleView> SummaryBatchResultTitleViewInstance = new EntityInstanceProperty<SummaryBatchResultTitle, SummaryBatchResultTitleView>();
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SummaryBatchResultTitle, SummaryBatchResultTitleView, string> NameProperty = new EntityValueProperty<SummaryBatchResultTitle, SummaryBatchResultTitleView, string>("Name");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SummaryBatchResultTitle, SummaryBatchResultTitleView, System.Nullable<System.DateTime>> DateProperty = new EntityValueProperty<SummaryBatchResultTitle, SummaryBatchResultTitleView, System.Nullable<System.DateTime>>("Date");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<SummaryBatchResultTitle, SummaryBatchResultTitleView, SummaryBatchResultItem, SummaryBatchResultItemView> ItemsProperty = new EntityListProperty<SummaryBatchResultTitle, SummaryBatchResultTitleView, SummaryBatchResultItem, SummaryBatchResultItemView>("Items");

    }
}

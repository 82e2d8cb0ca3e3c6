namespace Lanlavik.Porc.Core.Common.Remarks.InputRemarkEvent
{
    public partial class RepositoryRemarkListValueView : Lanlavik.Windows.Data.EntityViewBase<RepositoryRemarkListValue>
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<RepositoryRemarkListValue, RepositoryRemarkListValueView> RepositoryRemarkListValueViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<RepositoryRemarkListValue, RepositoryRemarkListValueView>();
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemarkListValue, RepositoryRemarkListValueView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemarkListValue, RepositoryRemarkListValueView, System.Guid>("Id");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemarkListValue, RepositoryRemarkListValueView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> RemarkKeyProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemarkListValue, RepositoryRemarkListValueView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>("RemarkKey");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemarkListValue, RepositoryRemarkListValueView, string> ValueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemarkListValue, RepositoryRemarkListValueView, string>("Value");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemarkListValue, RepositoryRemarkListValueView, System.Nullable<int>> SortProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemarkListValue, RepositoryRemarkListValueView, System.Nullable<int>>("Sort");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey RemarkKey
        {
            get
            {
                return this.GetValue(RemarkKeyProperty);
            }
            set
            {
                this.SetValue(RemarkKeyProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Value
        {
            get
            {
                return this.GetValue(ValueProperty);
            }
            set
            {
                this.SetValue(ValueProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Sort
        {
            get
            {
                return this.GetValue(SortProperty);
            }
            set
            {
                this.SetValue(SortProperty, value);
            }
        }
    }
}

namespace Lanlavik.Porc.Core.Common.Remarks.InputRemarkEvent
{
    public partial class RepositoryRemarkView : Lanlavik.Windows.Data.EntityViewBase<RepositoryRemark>
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<RepositoryRemark, RepositoryRemarkView> RepositoryRemarkViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<RepositoryRemark, RepositoryRemarkView>();
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> KeyProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>("Key");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, string> CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, string>("Code");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, string> NameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, string>("Name");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, System.Nullable<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>> RemarksCategoryKeyProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, System.Nullable<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>("RemarksCategoryKey");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, RemarkKind> KindProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, RemarkKind>("Kind");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, RemarkConceptKind> ConceptKindProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, RemarkConceptKind>("ConceptKind");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, RemarkSubConceptKind> SubConceptKindProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, RemarkSubConceptKind>("SubConceptKind");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, string> FormatTextProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, string>("FormatText");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, System.Nullable<decimal>> MinValueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, System.Nullable<decimal>>("MinValue");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, System.Nullable<decimal>> MaxValueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, System.Nullable<decimal>>("MaxValue");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, System.Nullable<bool>> IsUsedForSowProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, System.Nullable<bool>>("IsUsedForSow");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, System.Nullable<bool>> IsUsedForBoarProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, System.Nullable<bool>>("IsUsedForBoar");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<RepositoryRemark, RepositoryRemarkView, RepositoryRemarkListValue, RepositoryRemarkListValueView> RemarkListValuesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<RepositoryRemark, RepositoryRemarkView, RepositoryRemarkListValue, RepositoryRemarkListValueView>("RemarkListValues");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>> InnerLinksProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryRemark, RepositoryRemarkView, System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>("InnerLinks");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey Key
        {
            get
            {
                return this.GetValue(KeyProperty);
            }
            set
            {
                this.SetValue(KeyProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Code
        {
            get
            {
                return this.GetValue(CodeProperty);
            }
            set
            {
                this.SetValue(CodeProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get
            {
                return this.GetValue(NameProperty);
            }
            set
            {
                this.SetValue(NameProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> RemarksCategoryKey
        {
            get
            {
                return this.GetValue(RemarksCategoryKeyProperty);
            }
            set
            {
                this.SetValue(RemarksCategoryKeyProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkKind Kind
        {
            get
            {
                return this.GetValue(KindProperty);
            }
            set
            {
                this.SetValue(KindProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkConceptKind ConceptKind
        {
            get
            {
                return this.GetValue(ConceptKindProperty);
            }
            set
            {
                this.SetValue(ConceptKindProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkSubConceptKind SubConceptKind
        {
            get
            {
                return this.GetValue(SubConceptKindProperty);
            }
            set
            {
                this.SetValue(SubConceptKindProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FormatText
        {
            get
            {
                return this.GetValue(FormatTextProperty);
            }
            set
            {
                this.SetValue(FormatTextProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> MinValue
        {
            get
            {
                return this.GetValue(MinValueProperty);
            }
            set
            {
                this.SetValue(MinValueProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> MaxValue
        {
            get
            {
                return this.GetValue(MaxValueProperty);
            }
            set
            {
                this.SetValue(MaxValueProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsUsedForSow
        {
            get
            {
                return this.GetValue(IsUsedForSowProperty);
            }
            set
            {
                this.SetValue(IsUsedForSowProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsUsedForBoar
        {
            get
            {
                return this.GetValue(IsUsedForBoarProperty);
            }
            set
            {
                this.SetValue(IsUsedForBoarProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<RepositoryRemarkListValueView> RemarkListValues
        {
            get
            {
                return this.GetValue(RemarkListValuesProperty);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> InnerLinks
        {
            get
            {
                return this.GetValue(InnerLinksProperty);
            }
            set
            {
                this.SetValue(InnerLinksProperty, value);
            }
        }
    }
}

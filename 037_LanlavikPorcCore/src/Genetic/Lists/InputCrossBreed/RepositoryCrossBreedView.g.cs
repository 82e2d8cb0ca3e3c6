namespace Lanlavik.Porc.Core.Genetic.Lists.InputCrossBreed
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Schema;
    using Lanlavik.ComponentModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Porc.Core.Common.Repositories;
    
    public partial class RepositoryCrossBreedView : Lanlavik.Windows.Data.EntityViewBase<RepositoryCrossBreed>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<RepositoryCrossBreed, RepositoryCrossBreedView> RepositoryCrossBreedViewInstance = new EntityInstanceProperty<RepositoryCrossBreed, RepositoryCrossBreedView>();
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> KeyProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>("Key");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> ChildRepositoryBreedIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>("ChildRepositoryBreedId");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string> ChildBreedCodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string>("ChildBreedCode");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<System.Guid>> ChildBreedIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<System.Guid>>("ChildBreedId");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> FatherRepositoryBreedIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>("FatherRepositoryBreedId");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string> FatherBreedCodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string>("FatherBreedCode");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<System.Guid>> FatherBreedIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<System.Guid>>("FatherBreedId");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> MotherRepositoryBreedIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>("MotherRepositoryBreedId");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string> MotherBreedCodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string>("MotherBreedCode");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<System.Guid>> MotherBreedIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<System.Guid>>("MotherBreedId");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<bool>> FemalesTattooingProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<bool>>("FemalesTattooing");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<bool>> MalesTattooingProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<bool>>("MalesTattooing");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<bool>> StillbornsTattooingProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<bool>>("StillbornsTattooing");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, CoveringCondition> CoveringConditionProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, CoveringCondition>("CoveringCondition");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string> FirstTattooingProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string>("FirstTattooing");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string> LastTattooingProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string>("LastTattooing");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string> TattooingMaskProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string>("TattooingMask");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<bool>> TattooingNewYearIncrementProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<bool>>("TattooingNewYearIncrement");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string> FirstSpecificNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string>("FirstSpecificNumber");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string> LastSpecificNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string>("LastSpecificNumber");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string> SpecificNumberMaskProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, string>("SpecificNumberMask");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<bool>> TeatsTestProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<bool>>("TeatsTest");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<bool>> LeftRightTeatsTestProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<bool>>("LeftRightTeatsTest");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<bool>> BadGoodTeatsTestProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Nullable<bool>>("BadGoodTeatsTest");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>> InnerLinksProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryCrossBreed, RepositoryCrossBreedView, System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>("InnerLinks");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey ChildRepositoryBreedId
        {
            get
            {
                return this.GetValue(ChildRepositoryBreedIdProperty);
            }
            set
            {
                this.SetValue(ChildRepositoryBreedIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ChildBreedCode
        {
            get
            {
                return this.GetValue(ChildBreedCodeProperty);
            }
            set
            {
                this.SetValue(ChildBreedCodeProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> ChildBreedId
        {
            get
            {
                return this.GetValue(ChildBreedIdProperty);
            }
            set
            {
                this.SetValue(ChildBreedIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey FatherRepositoryBreedId
        {
            get
            {
                return this.GetValue(FatherRepositoryBreedIdProperty);
            }
            set
            {
                this.SetValue(FatherRepositoryBreedIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FatherBreedCode
        {
            get
            {
                return this.GetValue(FatherBreedCodeProperty);
            }
            set
            {
                this.SetValue(FatherBreedCodeProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> FatherBreedId
        {
            get
            {
                return this.GetValue(FatherBreedIdProperty);
            }
            set
            {
                this.SetValue(FatherBreedIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey MotherRepositoryBreedId
        {
            get
            {
                return this.GetValue(MotherRepositoryBreedIdProperty);
            }
            set
            {
                this.SetValue(MotherRepositoryBreedIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string MotherBreedCode
        {
            get
            {
                return this.GetValue(MotherBreedCodeProperty);
            }
            set
            {
                this.SetValue(MotherBreedCodeProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> MotherBreedId
        {
            get
            {
                return this.GetValue(MotherBreedIdProperty);
            }
            set
            {
                this.SetValue(MotherBreedIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> FemalesTattooing
        {
            get
            {
                return this.GetValue(FemalesTattooingProperty);
            }
            set
            {
                this.SetValue(FemalesTattooingProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> MalesTattooing
        {
            get
            {
                return this.GetValue(MalesTattooingProperty);
            }
            set
            {
                this.SetValue(MalesTattooingProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> StillbornsTattooing
        {
            get
            {
                return this.GetValue(StillbornsTattooingProperty);
            }
            set
            {
                this.SetValue(StillbornsTattooingProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CoveringCondition CoveringCondition
        {
            get
            {
                return this.GetValue(CoveringConditionProperty);
            }
            set
            {
                this.SetValue(CoveringConditionProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FirstTattooing
        {
            get
            {
                return this.GetValue(FirstTattooingProperty);
            }
            set
            {
                this.SetValue(FirstTattooingProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string LastTattooing
        {
            get
            {
                return this.GetValue(LastTattooingProperty);
            }
            set
            {
                this.SetValue(LastTattooingProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string TattooingMask
        {
            get
            {
                return this.GetValue(TattooingMaskProperty);
            }
            set
            {
                this.SetValue(TattooingMaskProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> TattooingNewYearIncrement
        {
            get
            {
                return this.GetValue(TattooingNewYearIncrementProperty);
            }
            set
            {
                this.SetValue(TattooingNewYearIncrementProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FirstSpecificNumber
        {
            get
            {
                return this.GetValue(FirstSpecificNumberProperty);
            }
            set
            {
                this.SetValue(FirstSpecificNumberProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string LastSpecificNumber
        {
            get
            {
                return this.GetValue(LastSpecificNumberProperty);
            }
            set
            {
                this.SetValue(LastSpecificNumberProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SpecificNumberMask
        {
            get
            {
                return this.GetValue(SpecificNumberMaskProperty);
            }
            set
            {
                this.SetValue(SpecificNumberMaskProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> TeatsTest
        {
            get
            {
                return this.GetValue(TeatsTestProperty);
            }
            set
            {
                this.SetValue(TeatsTestProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> LeftRightTeatsTest
        {
            get
            {
                return this.GetValue(LeftRightTeatsTestProperty);
            }
            set
            {
                this.SetValue(LeftRightTeatsTestProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> BadGoodTeatsTest
        {
            get
            {
                return this.GetValue(BadGoodTeatsTestProperty);
            }
            set
            {
                this.SetValue(BadGoodTeatsTestProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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

using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows;
using Lanlavik;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.ImportBreeding
{
    public partial class ImportBreedingProgressView : EntityViewBase<ImportBreedingProgress>
    {
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public static readonly EntityInstanceProperty<ImportBreedingProgress, ImportBreedingProgressView> ImportBreedingProgressViewInstance = new EntityInstanceProperty<ImportBreedingProgress, ImportBreedingProgressView>();
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public static readonly EntityValueProperty<ImportBreedingProgress, ImportBreedingProgressView, Nullable<System.Int32>> PercentValueProperty = new EntityValueProperty<ImportBreedingProgress, ImportBreedingProgressView, Nullable<System.Int32>>(@"PercentValue");
        
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public System.Nullable<System.Int32> PercentValue
        {
            get
            {
                return GetValue<Nullable<System.Int32>>(PercentValueProperty);
            }
            set
            {
                SetValue<Nullable<System.Int32>>(PercentValueProperty, value);
            }
        }
        
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public static readonly EntityValueProperty<ImportBreedingProgress, ImportBreedingProgressView, System.String> LabelProperty = new EntityValueProperty<ImportBreedingProgress, ImportBreedingProgressView, System.String>(@"Label");
        
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
        public string Label
        {
            get
            {
                return GetValue<System.String>(LabelProperty);
            }
            set
            {
                SetValue<System.String>(LabelProperty, value);
            }
        }
    }
}

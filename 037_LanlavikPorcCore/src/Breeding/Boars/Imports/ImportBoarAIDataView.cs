using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Boars;
using System;

namespace Lanlavik.Porc.Core.Breeding.Boars.Imports {
    public class ImportBoarAIDataView : Lanlavik.Windows.Data.EntityViewBase<ImportBoarAIData> {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ImportBoarAIData, ImportBoarAIDataView> ImportBoarAIDataViewInstance = new EntityInstanceProperty<ImportBoarAIData, ImportBoarAIDataView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string> AdditionalNoProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string>(nameof(AdditionalNo));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo {
            get {
                    return GetValue<string>(AdditionalNoProperty);
            }
            set {
                    SetValue<string>(AdditionalNoProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, System.Nullable<System.DateTime>> BirthDateProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, System.Nullable<System.DateTime>>(nameof(BirthDate));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> BirthDate {
            get {
                    return GetValue<System.Nullable<System.DateTime>>(BirthDateProperty);
            }
            set {
                    SetValue<System.Nullable<System.DateTime>>(BirthDateProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string> OriginNoProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string>(nameof(OriginNo));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string OriginNo {
            get {
                    return GetValue<string>(OriginNoProperty);
            }
            set {
                    SetValue<string>(OriginNoProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string> SpecificNoProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string>(nameof(SpecificNo));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SpecificNo {
            get {
                    return GetValue<string>(SpecificNoProperty);
            }
            set {
                    SetValue<string>(SpecificNoProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string> BreedCodeProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string>(nameof(BreedCode));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string BreedCode {
            get {
                    return GetValue<string>(BreedCodeProperty);
            }
            set {
                    SetValue<string>(BreedCodeProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, System.Nullable<System.Guid>> BreedIdProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, System.Nullable<System.Guid>>(nameof(BreedId));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BreedId {
            get {
                    return GetValue<System.Nullable<System.Guid>>(BreedIdProperty);
            }
            set {
                    SetValue<System.Nullable<System.Guid>>(BreedIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string> NameProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string>(nameof(Name));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name {
            get {
                    return GetValue<string>(NameProperty);
            }
            set {
                    SetValue<string>(NameProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, System.Nullable<System.DateTime>> StartProductionDateProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, System.Nullable<System.DateTime>>(nameof(StartProductionDate));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> StartProductionDate {
            get {
                    return GetValue<System.Nullable<System.DateTime>>(StartProductionDateProperty);
            }
            set {
                    SetValue<System.Nullable<System.DateTime>>(StartProductionDateProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, System.Nullable<System.DateTime>> EndProductionDateProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, System.Nullable<System.DateTime>>(nameof(EndProductionDate));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> EndProductionDate {
            get {
                    return GetValue<System.Nullable<System.DateTime>>(EndProductionDateProperty);
            }
            set {
                    SetValue<System.Nullable<System.DateTime>>(EndProductionDateProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string> CenterAICodeProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string>(nameof(CenterAICode));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string CenterAICode {
            get {
                    return GetValue<string>(CenterAICodeProperty);
            }
            set {
                    SetValue<string>(CenterAICodeProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string> FarmAINumberProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string>(nameof(FarmAINumber));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FarmAINumber {
            get {
                    return GetValue<string>(FarmAINumberProperty);
            }
            set {
                    SetValue<string>(FarmAINumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string> FatherAdditionalNoProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string>(nameof(FatherAdditionalNo));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FatherAdditionalNo {
            get {
                    return GetValue<string>(FatherAdditionalNoProperty);
            }
            set {
                    SetValue<string>(FatherAdditionalNoProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string> MotherAdditionalNoProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string>(nameof(MotherAdditionalNo));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string MotherAdditionalNo {
            get {
                    return GetValue<string>(MotherAdditionalNoProperty);
            }
            set {
                    SetValue<string>(MotherAdditionalNoProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string> FatherBreedCodeProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string>(nameof(FatherBreedCode));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FatherBreedCode {
            get {
                    return GetValue<string>(FatherBreedCodeProperty);
            }
            set {
                    SetValue<string>(FatherBreedCodeProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string> MotherBreedCodeProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, string>(nameof(MotherBreedCode));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string MotherBreedCode {
            get {
                    return GetValue<string>(MotherBreedCodeProperty);
            }
            set {
                    SetValue<string>(MotherBreedCodeProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, System.Nullable<System.Guid>> FatherBreedIdProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, System.Nullable<System.Guid>>(nameof(FatherBreedId));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> FatherBreedId {
            get {
                    return GetValue<System.Nullable<System.Guid>>(FatherBreedIdProperty);
            }
            set {
                    SetValue<System.Nullable<System.Guid>>(FatherBreedIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, System.Nullable<System.Guid>> MotherBreedIdProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, System.Nullable<System.Guid>>(nameof(MotherBreedId));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> MotherBreedId {
            get {
                    return GetValue<System.Nullable<System.Guid>>(MotherBreedIdProperty);
            }
            set {
                    SetValue<System.Nullable<System.Guid>>(MotherBreedIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, BoarAIDataSource> DataSourceProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, BoarAIDataSource>(nameof(DataSource));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BoarAIDataSource DataSource {
            get {
                    return GetValue<BoarAIDataSource>(DataSourceProperty);
            }
            set {
                    SetValue<BoarAIDataSource>(DataSourceProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, System.Nullable<System.Guid>> TattooingIdProperty = new EntityValueProperty<ImportBoarAIData, ImportBoarAIDataView, System.Nullable<System.Guid>>(nameof(TattooingId));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> TattooingId {
            get {
                    return GetValue<System.Nullable<System.Guid>>(TattooingIdProperty);
            }
            set {
                    SetValue<System.Nullable<System.Guid>>(TattooingIdProperty, value);
            }
        }
        public ImportBoarAIDataView() : base() {
        }
    }
}

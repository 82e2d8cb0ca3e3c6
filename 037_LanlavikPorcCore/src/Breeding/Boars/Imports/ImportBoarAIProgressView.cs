using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.Porc.Core.Breeding.Boars.Imports {
    public class ImportBoarAIProgressView : Lanlavik.Windows.Data.EntityViewBase<ImportBoarAIProgress> {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ImportBoarAIProgress, ImportBoarAIProgressView> ImportBoarAIProgressViewInstance = new EntityInstanceProperty<ImportBoarAIProgress, ImportBoarAIProgressView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIProgress, ImportBoarAIProgressView, System.Nullable<int>> PercentValueProperty = new EntityValueProperty<ImportBoarAIProgress, ImportBoarAIProgressView, System.Nullable<int>>(nameof(PercentValue));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> PercentValue {
            get {
                    return GetValue<System.Nullable<int>>(PercentValueProperty);
            }
            set {
                    SetValue<System.Nullable<int>>(PercentValueProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIProgress, ImportBoarAIProgressView, string> LabelProperty = new EntityValueProperty<ImportBoarAIProgress, ImportBoarAIProgressView, string>(nameof(Label));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Label {
            get {
                    return GetValue<string>(LabelProperty);
            }
            set {
                    SetValue<string>(LabelProperty, value);
            }
        }
        public ImportBoarAIProgressView() : base() {
        }
    }
}

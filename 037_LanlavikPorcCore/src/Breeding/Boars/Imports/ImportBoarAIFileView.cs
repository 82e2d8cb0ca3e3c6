using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Porc.Core.Breeding.Boars.Imports.Readers;

namespace Lanlavik.Porc.Core.Breeding.Boars.Imports {
    public class ImportBoarAIFileView : EntityViewBase<ImportBoarAIFile> {



        /// <summary>
        /// Permet de lire un fichier de saillie et d'extraire les informations de celui ci.
        /// </summary>
        public IBoarAIReader Reader { get; set; }
        /// <summary>
        /// Si le fichier est valide ou pas.
        /// </summary>
        public bool IsFileValid { get; set; }



        public string FormatVersion { get { return GetValue(FormatVersionProperty); } set { SetValue(FormatVersionProperty, value); } }
        public static readonly ViewValueProperty<ImportBoarAIFileView, string> FormatVersionProperty = new ViewValueProperty<ImportBoarAIFileView, string>(nameof(FormatVersion));



        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ImportBoarAIFile, ImportBoarAIFileView> ImportBoarAIFileViewInstance = new EntityInstanceProperty<ImportBoarAIFile, ImportBoarAIFileView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportBoarAIFile, ImportBoarAIFileView, string> FileNameProperty = new EntityValueProperty<ImportBoarAIFile, ImportBoarAIFileView, string>(nameof(FileName));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FileName {
            get {
                    return GetValue<string>(FileNameProperty);
            }
            set {
                    SetValue<string>(FileNameProperty, value);
            }
        }
        public ImportBoarAIFileView() : base() {
        }
    }
}

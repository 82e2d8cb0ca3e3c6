namespace IM.Res.Localized.Application {
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using System.Reflection;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation de chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    internal class DataBaseBackUpForm {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DataBaseBackUpForm() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IM.Res.Localized.Application.DataBaseBackUpForm", typeof(DataBaseBackUpForm).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string BackUpDateHeader {
            get {
                return ResourceManager.GetString("BackUpDateHeader", resourceCulture);
            }
        }
        
        internal static string BackUpDateToolTip {
            get {
                return ResourceManager.GetString("BackUpDateToolTip", resourceCulture);
            }
        }
        
        internal static string BackUpFileHeader {
            get {
                return ResourceManager.GetString("BackUpFileHeader", resourceCulture);
            }
        }
        
        internal static string BackUpFileToolTip {
            get {
                return ResourceManager.GetString("BackUpFileToolTip", resourceCulture);
            }
        }
        
        internal static string BackUpFormTitle {
            get {
                return ResourceManager.GetString("BackUpFormTitle", resourceCulture);
            }
        }
        
        internal static string BackUpSizeMbHeader {
            get {
                return ResourceManager.GetString("BackUpSizeMbHeader", resourceCulture);
            }
        }
        
        internal static string BackUpSizeMbToolTip {
            get {
                return ResourceManager.GetString("BackUpSizeMbToolTip", resourceCulture);
            }
        }
        
        internal static string BddNameHeader {
            get {
                return ResourceManager.GetString("BddNameHeader", resourceCulture);
            }
        }
        
        internal static string BddNameToolTip {
            get {
                return ResourceManager.GetString("BddNameToolTip", resourceCulture);
            }
        }
        
        internal static string CheckDataBaseConsistency {
            get {
                return ResourceManager.GetString("CheckDataBaseConsistency", resourceCulture);
            }
        }
        
        internal static string CopyToClipboard {
            get {
                return ResourceManager.GetString("CopyToClipboard", resourceCulture);
            }
        }
        
        internal static string DataBaseInstanceName {
            get {
                return ResourceManager.GetString("DataBaseInstanceName", resourceCulture);
            }
        }
        
        internal static string DataBaseServer {
            get {
                return ResourceManager.GetString("DataBaseServer", resourceCulture);
            }
        }
        
        internal static string InstanceError {
            get {
                return ResourceManager.GetString("InstanceError", resourceCulture);
            }
        }
        
        internal static string NoteHeader {
            get {
                return ResourceManager.GetString("NoteHeader", resourceCulture);
            }
        }
        
        internal static string NoteToolTip {
            get {
                return ResourceManager.GetString("NoteToolTip", resourceCulture);
            }
        }
        
        internal static string SeverityHeader {
            get {
                return ResourceManager.GetString("SeverityHeader", resourceCulture);
            }
        }
        
        internal static string SeverityToolTip {
            get {
                return ResourceManager.GetString("SeverityToolTip", resourceCulture);
            }
        }
        
        internal static string StartDataBaseChecking {
            get {
                return ResourceManager.GetString("StartDataBaseChecking", resourceCulture);
            }
        }
        
        internal static string TechnicalNoteHeader {
            get {
                return ResourceManager.GetString("TechnicalNoteHeader", resourceCulture);
            }
        }
        
        internal static string TechnicalNoteToolTip {
            get {
                return ResourceManager.GetString("TechnicalNoteToolTip", resourceCulture);
            }
        }
    }
}

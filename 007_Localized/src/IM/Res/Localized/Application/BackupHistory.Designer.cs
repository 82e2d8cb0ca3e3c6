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
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    internal class BackupHistory {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BackupHistory() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IM.Res.Localized.Application.BackupHistory", typeof(BackupHistory).Assembly);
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
        
        internal static string BackupHistoryMainGroupBoxHeader {
            get {
                return ResourceManager.GetString("BackupHistoryMainGroupBoxHeader", resourceCulture);
            }
        }
        
        internal static string BackupHistoryViewerFormTitle {
            get {
                return ResourceManager.GetString("BackupHistoryViewerFormTitle", resourceCulture);
            }
        }
        
        internal static string BackupLocationHeader {
            get {
                return ResourceManager.GetString("BackupLocationHeader", resourceCulture);
            }
        }
        
        internal static string DeleteHistoryEntryButtonLabel {
            get {
                return ResourceManager.GetString("DeleteHistoryEntryButtonLabel", resourceCulture);
            }
        }
        
        internal static string DomainIdHeader {
            get {
                return ResourceManager.GetString("DomainIdHeader", resourceCulture);
            }
        }
        
        internal static string HistoryLoadErrorMessage0 {
            get {
                return ResourceManager.GetString("HistoryLoadErrorMessage0", resourceCulture);
            }
        }
        
        internal static string IsDeadColumnHeader {
            get {
                return ResourceManager.GetString("IsDeadColumnHeader", resourceCulture);
            }
        }
        
        internal static string LabelDataBaseHeader {
            get {
                return ResourceManager.GetString("LabelDataBaseHeader", resourceCulture);
            }
        }
        
        internal static string LoadBackupHistoryButtonLabel {
            get {
                return ResourceManager.GetString("LoadBackupHistoryButtonLabel", resourceCulture);
            }
        }
        
        internal static string LocationKindHeader {
            get {
                return ResourceManager.GetString("LocationKindHeader", resourceCulture);
            }
        }
        
        internal static string TimestampHeader {
            get {
                return ResourceManager.GetString("TimestampHeader", resourceCulture);
            }
        }
        
        internal static string TriggerTypeHeader {
            get {
                return ResourceManager.GetString("TriggerTypeHeader", resourceCulture);
            }
        }
        
        internal static string UserNameHeader {
            get {
                return ResourceManager.GetString("UserNameHeader", resourceCulture);
            }
        }
        
        internal static string VersionHeader {
            get {
                return ResourceManager.GetString("VersionHeader", resourceCulture);
            }
        }
    }
}

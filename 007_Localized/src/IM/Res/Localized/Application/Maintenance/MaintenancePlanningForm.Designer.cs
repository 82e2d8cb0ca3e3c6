namespace IM.Res.Localized.Application.Maintenance {
    using System;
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
    internal class MaintenancePlanningForm {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MaintenancePlanningForm() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IM.Res.Localized.Application.Maintenance.MaintenancePlanningForm", typeof(MaintenancePlanningForm).Assembly);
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
        
        internal static string AbortMaintenance {
            get {
                return ResourceManager.GetString("AbortMaintenance", resourceCulture);
            }
        }

        internal static string AppendTooltip {
            get {
                return ResourceManager.GetString("AppendTooltip", resourceCulture);
            }
        }

        internal static string DataBaseInformationGroupTitle {
            get {
                return ResourceManager.GetString("DataBaseInformationGroupTitle", resourceCulture);
            }
        }

        internal static string Doc {
            get {
                return ResourceManager.GetString("Doc", resourceCulture);
            }
        }

        internal static string DocGroupTitle {
            get {
                return ResourceManager.GetString("DocGroupTitle", resourceCulture);
            }
        }
        
        internal static string FormTitle {
            get {
                return ResourceManager.GetString("FormTitle", resourceCulture);
            }
        }
        
        internal static string IncoherentPlannedDates {
            get {
                return ResourceManager.GetString("IncoherentPlannedDates", resourceCulture);
            }
        }
        
        internal static string MaintenanceNotSupported {
            get {
                return ResourceManager.GetString("MaintenanceNotSupported", resourceCulture);
            }
        }
        
        internal static string MessageId {
            get {
                return ResourceManager.GetString("MessageId", resourceCulture);
            }
        }
        
        internal static string PlannedBeginDate {
            get {
                return ResourceManager.GetString("PlannedBeginDate", resourceCulture);
            }
        }
        
        internal static string PlannedBeginHour {
            get {
                return ResourceManager.GetString("PlannedBeginHour", resourceCulture);
            }
        }
        
        internal static string PlannedDuration {
            get {
                return ResourceManager.GetString("PlannedDuration", resourceCulture);
            }
        }
        
        internal static string PlannedDurationTooltip {
            get {
                return ResourceManager.GetString("PlannedDurationTooltip", resourceCulture);
            }
        }
        
        internal static string PlannedEndDate {
            get {
                return ResourceManager.GetString("PlannedEndDate", resourceCulture);
            }
        }
        
        internal static string PlannedEndHour {
            get {
                return ResourceManager.GetString("PlannedEndHour", resourceCulture);
            }
        }
        
        internal static string State {
            get {
                return ResourceManager.GetString("State", resourceCulture);
            }
        }
        
        internal static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
    }
}

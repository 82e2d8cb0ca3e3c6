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
    internal class UpdateDownloadForm {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UpdateDownloadForm() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IM.Res.Localized.Application.UpdateDownloadForm", typeof(UpdateDownloadForm).Assembly);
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
        
        internal static string BitsAdminNotFoundError {
            get {
                return ResourceManager.GetString("BitsAdminNotFoundError", resourceCulture);
            }
        }
        
        internal static string CancelAction {
            get {
                return ResourceManager.GetString("CancelAction", resourceCulture);
            }
        }
        
        internal static string CancelActionHelp {
            get {
                return ResourceManager.GetString("CancelActionHelp", resourceCulture);
            }
        }
        
        internal static string CancelJobs {
            get {
                return ResourceManager.GetString("CancelJobs", resourceCulture);
            }
        }
        
        internal static string DownloadTraceRequiresElevationError {
            get {
                return ResourceManager.GetString("DownloadTraceRequiresElevationError", resourceCulture);
            }
        }
        
        internal static string ErrorCancellingJob {
            get {
                return ResourceManager.GetString("ErrorCancellingJob", resourceCulture);
            }
        }
        
        internal static string ErrorSuspendingJobs {
            get {
                return ResourceManager.GetString("ErrorSuspendingJobs", resourceCulture);
            }
        }
        
        internal static string FormTitle {
            get {
                return ResourceManager.GetString("FormTitle", resourceCulture);
            }
        }
        
        internal static string JobCreationDate {
            get {
                return ResourceManager.GetString("JobCreationDate", resourceCulture);
            }
        }
        
        internal static string JobDescription {
            get {
                return ResourceManager.GetString("JobDescription", resourceCulture);
            }
        }
        
        internal static string JobDisplayName {
            get {
                return ResourceManager.GetString("JobDisplayName", resourceCulture);
            }
        }
        
        internal static string JobErrors {
            get {
                return ResourceManager.GetString("JobErrors", resourceCulture);
            }
        }
        
        internal static string JobFileCompleted {
            get {
                return ResourceManager.GetString("JobFileCompleted", resourceCulture);
            }
        }
        
        internal static string JobFileTotalLength {
            get {
                return ResourceManager.GetString("JobFileTotalLength", resourceCulture);
            }
        }
        
        internal static string JobFileTransferredLength {
            get {
                return ResourceManager.GetString("JobFileTransferredLength", resourceCulture);
            }
        }
        
        internal static string JobLocalFileName {
            get {
                return ResourceManager.GetString("JobLocalFileName", resourceCulture);
            }
        }
        
        internal static string JobRemoteFileName {
            get {
                return ResourceManager.GetString("JobRemoteFileName", resourceCulture);
            }
        }
        
        internal static string JobState {
            get {
                return ResourceManager.GetString("JobState", resourceCulture);
            }
        }
        
        internal static string JobStateAcknowledged {
            get {
                return ResourceManager.GetString("JobStateAcknowledged", resourceCulture);
            }
        }
        
        internal static string JobStateCanceled {
            get {
                return ResourceManager.GetString("JobStateCanceled", resourceCulture);
            }
        }
        
        internal static string JobStateConnecting {
            get {
                return ResourceManager.GetString("JobStateConnecting", resourceCulture);
            }
        }
        
        internal static string JobStateError {
            get {
                return ResourceManager.GetString("JobStateError", resourceCulture);
            }
        }
        
        internal static string JobStateQueued {
            get {
                return ResourceManager.GetString("JobStateQueued", resourceCulture);
            }
        }
        
        internal static string JobStateSuspended {
            get {
                return ResourceManager.GetString("JobStateSuspended", resourceCulture);
            }
        }
        
        internal static string JobStateTransferred {
            get {
                return ResourceManager.GetString("JobStateTransferred", resourceCulture);
            }
        }
        
        internal static string JobStateTransferring {
            get {
                return ResourceManager.GetString("JobStateTransferring", resourceCulture);
            }
        }
        
        internal static string JobStateTransientError {
            get {
                return ResourceManager.GetString("JobStateTransientError", resourceCulture);
            }
        }
        
        internal static string ModificationTaskCreated {
            get {
                return ResourceManager.GetString("ModificationTaskCreated", resourceCulture);
            }
        }
        
        internal static string RefreshAction {
            get {
                return ResourceManager.GetString("RefreshAction", resourceCulture);
            }
        }
        
        internal static string RefreshActionHelp {
            get {
                return ResourceManager.GetString("RefreshActionHelp", resourceCulture);
            }
        }
        
        internal static string RefreshJobsList {
            get {
                return ResourceManager.GetString("RefreshJobsList", resourceCulture);
            }
        }
        
        internal static string ResumeAction {
            get {
                return ResourceManager.GetString("ResumeAction", resourceCulture);
            }
        }
        
        internal static string ResumeActionHelp {
            get {
                return ResourceManager.GetString("ResumeActionHelp", resourceCulture);
            }
        }
        
        internal static string ResumeJobs {
            get {
                return ResourceManager.GetString("ResumeJobs", resourceCulture);
            }
        }
        
        internal static string SelectedJobFiles {
            get {
                return ResourceManager.GetString("SelectedJobFiles", resourceCulture);
            }
        }
        
        internal static string SuspendAction {
            get {
                return ResourceManager.GetString("SuspendAction", resourceCulture);
            }
        }
        
        internal static string SuspendActionHelp {
            get {
                return ResourceManager.GetString("SuspendActionHelp", resourceCulture);
            }
        }
        
        internal static string SuspendJobs {
            get {
                return ResourceManager.GetString("SuspendJobs", resourceCulture);
            }
        }
        
        internal static string UnableToCreateTask {
            get {
                return ResourceManager.GetString("UnableToCreateTask", resourceCulture);
            }
        }
        
        internal static string UpdateDownloadGroupHeader {
            get {
                return ResourceManager.GetString("UpdateDownloadGroupHeader", resourceCulture);
            }
        }
        
        internal static string UpdateDownloadTabHeader {
            get {
                return ResourceManager.GetString("UpdateDownloadTabHeader", resourceCulture);
            }
        }
    }
}

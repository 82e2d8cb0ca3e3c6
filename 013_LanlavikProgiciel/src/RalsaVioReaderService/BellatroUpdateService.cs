namespace Lanlavik.Progiciel.RalsaVioReaderService
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Etat de l'utilisateur
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserState", Namespace="http://tempuri.org/")]
    public enum UserState : int {
        
        /// <summary>
        /// Utilisateur reconnu , convention active
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActiveConvention = 0,

        /// <summary>
        /// Utilisateur reconnu , convention inactive
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InactiveConvention = 1,

        /// <summary>
        /// Convention non trouvée
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConventionNotFound = 2,

        /// <summary>
        /// Utilisateur non trouvé
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserNotFound = 3,
    }
    
    /// <summary>
    /// Système d'exploitation
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlatformSystem", Namespace="http://tempuri.org/")]
    public enum PlatformSystem : int {
        
        /// <summary>
        /// Système inconnu
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        /// <summary>
        /// Système Windows 95
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Win95 = 1,
        
        /// <summary>
        /// Système Windows 98
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Win98 = 2,
        
        /// <summary>
        /// Système Windows Millenium
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WinMe = 3,
        
        /// <summary>
        /// Système Windows NT
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WinNT = 4,
        
        /// <summary>
        /// Système 2000
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Win2000 = 5,
        
        /// <summary>
        /// Système XP
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WinXP = 6,
        
        /// <summary>
        /// Système 2003
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Win2003 = 7,
        
        /// <summary>
        /// Système Vista
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WinVista = 8,
        
        /// <summary>
        /// Système Windows Seven
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WinSeven = 9,

        /// <summary>
        /// Système Windows 8
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Win8 = 10,
    }
    
    /// <summary>
    /// Range d'exécution de l'action
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageActionExecuteRange", Namespace="http://tempuri.org/")]
    public enum MessageActionExecuteRange : int {
        /// <summary>
        /// Non Défini
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActionExecuteRange_Undefine = 0,

        /// <summary>
        /// Utilisateur
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActionExecuteRange_User = 1,

        /// <summary>
        /// Répertoire
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActionExecuteRange_Folder = 2,

        /// <summary>
        /// Dossier
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActionExecuteRange_Database = 3,
    }
    
    /// <summary>
    /// Type d'action
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageActionType", Namespace="http://tempuri.org/")]
    public enum MessageActionType : int {

        /// <summary>
        /// Exécution d'un programme
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActionType_Execute = 0,

        /// <summary>
        /// Ouverture d'un lien web
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActionType_OpenWebURL = 1,

        /// <summary>
        /// Téléchargement d'un fichier et ouverture
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActionType_DownloadFileAndOpenShell = 2,

        /// <summary>
        /// Téléchargement d'un fichier et exécution
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActionType_DownloadFileAndExecute = 3,
    }
}

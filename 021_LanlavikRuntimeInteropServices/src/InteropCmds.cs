using Lanlavik;

namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>
	///	Liste les commandes qui peuvent être passées du monde Win32 .NET vers les wrappers natifs.
	/// </summary>
    public static class InteropCmds
    {
        /// <summary>
        /// Séparateur des paramètres d'appel Interop
        /// </summary>
        public const string ParamSeparator = "|";

        #region commandes natives

        #region FormNative

        #region Controle et création de la fenetre

        #region Commandes natives - opérations sur 

        /// <summary>
        /// Collection des constantes de commandes pour les vues interops
        /// </summary>

        //cree la fenetre
        public const string CreateHost = "CreateHost";


        #endregion


        #endregion

        #region Contrôle des fenêtres

        ///<summary>
        /// Ouvre une nouvelle fenêtre fille.
        /// </summary>
		///<remarks>
		/// Param1 = Chaine numerique contenant le handle de la fenetre maitre code d'appel
		/// </remarks>
        public const string OpenChild = "OpenChild";
        ///<summary>
        /// Appel de la fonction CloseQuery de la form.
        /// </summary>
        public const string CloseQuery = "CloseQuery";

        /// <summary>
        /// Retourne True si la fenêtre est active, Faux sinon.
        /// </summary>
        public const string IsActiveForm = "IsActiveForm";

        /// <summary>
        /// Force le rendu actif de la fenêtre.
        /// </summary>
        public const string FocusActiveForm = "FocusActiveForm";

        /// <summary>
        /// ferme la fenetre.
        /// code d'appel : Close
        /// </summary>
        public const string Close = "Close";

        /// <summary>
        /// Notifie la fenêtre parente de la fermeture de la main window.
        /// </summary>
        public const string MainWindowClosing = "MainWindowClosing";

        /// <summary>
        /// Permet d'affecter le texte de la form
        /// </summary>
        public const string SetText = "SetText";

        #endregion

        #region Ouverture du menu contextuel

        /// <summary>
        /// Permet d'ouvrir le menu popup de la Form fille.
        /// </summary>
        public const string ShowMdiMenu = "ShowMdiMenu";

        #endregion
        #endregion
        #endregion

        #region Récupération des événements des menus


        ///<summary>
        /// Permet de récupérer le clic sur un item des menus (form, popup, ...)
        /// </summary>
        public const string ClickMenu = "ClickMenu";

        ///<summary>
        /// Permet de récupérer le clic sur un item des menus (check action, menu translté, ...)
        /// </summary>
        public const string ClickAction = "ClickAction";

        ///<summary>
        /// Permet de récupérer le clic sur un item des menus (toolbar,button, ...)
        /// </summary>
        public const string ClickToolButton = "ClickToolButton";

        #endregion

        #region Affichage de la fenêtre

        /// <summary>
        /// notifie le changement de modèle d'application
        /// </summary>
        public const string ApplicationModelChanged = "ApplicationModelChanged";

        /// <summary>
        /// Permet de passer le paramètre Visible (un entier 0 ou 1) de la MainWindow en Delphi
        /// </summary>
        public const string SetVisible = "SetVisible";

        /// <summary>
        /// Permet de passer le HWND de l'application wpF
        /// </summary>
        public const string SetApplicationHandle = "SetApplicationHandle";

        /// <summary>
        /// Initialisation des données de la webform
        /// </summary>
        public const string Initialize = "Initialize";

        /// <summary>
        /// Traite les actions à accomplir lors du changement de forme courante
        /// Permet de détecter toutes les actions faites par l'utilisateur et invalidant
        /// la saisie courante.
        /// </summary>
        public const string SetCurrentFormType = "SetCurrentFormType";

        #region Ferme la fenêtre
        
        /// <summary>
        /// Asks for every child window to close.
        /// </summary>
        public const string CloseAllChild = "CloseAllChild";

        /// <summary>
        /// The constant's value is "CloseAllButCurrent", not the member name; the receiving side
        /// matches on this string.
        /// </summary>
        public const string CloseAllChildButCurrent = "CloseAllButCurrent";

        #endregion

        #endregion


        /// <summary>
        /// Notifie le changement de domaine
        /// </summary>
        public const string IdDomainChanged = "IdDomainChanged";

        /// <summary>
        /// Notifie la fermeture de l'application complète
        /// </summary>
        public const string NativeTerminate = "NativeTerminate";
        /// <summary>
        /// Indique si l'environnement de niveau présentation est installé en remoting.
        /// </summary>
        public const string SetIsRemoting = "SetIsRemoting";

        /// <summary>
        /// Selon le mode d'identification choisi (LDAP ou SQL).
        /// </summary>
        public const string SetIdentificationKind = "SetIdentificationKind";

        /// <summary>
        /// Sets the name of the component that is used to access services.
        /// </summary>
        public const string SetApplicationName = "SetApplicationName";
        /// <summary>
        /// Indique si l'installation se fait sur la machine CIL.
        /// </summary>
        public const string SetIsEmployeeMachine = "SetIsEmployeeMachine";

        /// <summary>
        /// Identifiant du client (le champ peut être vide. A utiliser dans le cadre d'installations spécifiques)
        /// </summary>
        public const string SetClientId = "SetClientId";

        /// <summary>
        ///	State retention using SQL procedures SQL_GetState[...].
        /// </summary>
        public const string SetStatePeremption = "SetStatePeremption";

        /// <summary>
        /// Loads the menu of the main window.
        /// </summary>
        public const string SetMenu = "SetMenu";

        /// <summary>
        /// Load the popup menu of the main window.
        /// </summary>
        public const string SetPopupMenu = "SetPopupMenu";

        /// <summary>
        /// Loads the tool bar of the main window.
        /// </summary>
        public const string SetToolBar = "SetToolBar";

        /// <summary>
        /// Sets the help file of the application.
        /// </summary>
        public const string SetHelpFile = "SetHelpFile";

        /// <summary>
        /// Sets the default help page of the application.
        /// </summary>
        public const string SetDefaultHelpPage = "SetDefaultHelpPage";

        /// <summary>
        /// Ouvre le menu d'aide.
        /// </summary>
        public const string Help = "Help";
        
        /// <summary>
        /// Termine l'applicatiion complète
        /// </summary>
        public const string Terminate = "Terminate";

        /// <summary>
        /// Ferme (détruit) la fenêtre .
        /// </summary>
        public const string DestroyHost = "DestroyHost";

        /// <summary>
        /// Définit l'odre Z de la fenêtre par rapport aux autres fenêtres 
        /// </summary>
        public const string SetZOrder = "SetZOrder";

        /// <summary>
        /// Crée un objet managé dans un monde natif.
        /// </summary>
        public const string CreateManagedObject = "CreateManagedObject";

        /// <summary>
        /// Permet de changer la valeur Id_Domaine (sécurité).
        /// </summary>
        public const string SetIdDomain = "SetIdDomain";

        /// <summary>
        /// Get the services parameter
        /// </summary>
        public const string GetServicesParameter = "GetServicesParameter";

        /// <summary>
        /// Names of server hosting services
        /// </summary>
        public const string GetServicesConnectionString = "GetServicesConnectionString";

        /// <summary>
        /// Remoting server for a given remote database name
        /// </summary>
        public const string GetServicesConnectionStringForDbName = "GetServicesConnectionStringForDbName";

        /// <summary>
        /// Dernière exception
        /// </summary>
        public const string GetLastException = "GetLastException";

        /// <summary>
        /// Retourne le pays et la langue.
        /// </summary>
        public const string GetCountryAndLanguage = "GetCountryAndLanguage";

        /// <summary>
        /// Change le filtre des messages de mouse move transmis du monde managé au monde natif
        /// </summary>
        public const string ChangeMouseMoveFilter = "ChangeMouseMoveFilter";
        /// <summary>
        ///	Destroy an object.
        /// </summary>
        /// <remarks>
        ///	<para>
        ///	Provided for internal libraries purpose
        ///	non specialized code code = Destroy
        ///	</para>
        /// </remarks>
        /// <example>
        ///	<para>
        ///	Used in the context of a scalable application server
        ///	Purpose : to avoid .NET application resources to be unallocated when not in use.
        ///	</para>
        ///	<para>
        ///	The verb Destroy is called by the client to instruct the server
        /// that the wrapped .NET object is not going to be used anymore.
        /// The verb returns the accepted/refused acknowledgement message.
        ///	</para>
        ///	<para>
        ///	When it accept to destroy, in fact the object is not destroyed
        ///	but its scope of execution is set to the object pooling timeout setting
        ///	with the SetStatePeremption function, so that it can still be used for a while.
        ///	</para>
        /// </example>
        public const string Destroy = "Destroy";
    }
}

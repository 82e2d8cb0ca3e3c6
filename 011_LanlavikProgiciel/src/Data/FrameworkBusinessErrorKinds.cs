namespace Lanlavik.Progiciel.Data
{
	
	/// <summary>
	/// Classe d'erreurs fonctionnelles du framework
	/// </summary>
	public class FrameworkBusinessErrorKinds : Lanlavik.Data.BusinessErrorKinds
	{
		/// <summary>
		/// Constructeur. Ne doit pas pouvoir être instancié, mais doit être visible si elle n'implémente pas seulement des propriétés statiques
		/// </summary>
		public FrameworkBusinessErrorKinds()
		{
		}
	#region StartupRef
		/// <summary>
		/// Ensemble d'identifiants pour les erreurs lors du démarrage.
		/// </summary>
		public static class StartupRef
		{
			/// <summary>
			/// La base pour les erreurs lors du démarrage.
			/// </summary>
			public static readonly int StartupBase = GetNewBaseId(FrameworkBase, 100001, 1000);
			/// <summary>
			/// Les identifiants des erreurs lors du démarrage.
			/// <remarks>
			/// Ils permettent notamment d'associer des traductions dans les bases de données.
			/// </remarks>
			/// </summary>
			public static readonly int NoDomainFoundError = GetNewId(StartupBase, 1);
			/// <summary>
			/// Les comptes domain_admin n'existent plus, passage en mode restreint.
			/// </summary>
			public static readonly int NoDomainAdminFoundError = GetNewId(StartupBase, 2);
			/// <summary>
			/// La Section d'authentification dans Bellatro.ini est obligatoire.
			/// </summary>
			public static readonly int AuthenticationIniSectionNotFound = GetNewId(StartupBase, 3);
			/// <summary>
			/// Les bases sont identiques.
			/// </summary>
			public static readonly int IdenticalDataBaseError = GetNewId(StartupBase, 4);
			/// <summary>
			/// Echec d'obtention d'une base secondaire.
			/// </summary>
			public static readonly int SqlServerInstanceNotFound = GetNewId(StartupBase, 5);
            /// <summary>
            /// Domaine déjà installé.
            /// </summary>
            public static readonly int DomainAlreadyInstalled = GetNewId(StartupBase, 6);
            /// <summary>
            /// Maintenance active.
            /// </summary>
            public static readonly int ActiveMaintenanceAlert = GetNewId(StartupBase, 7);
			/// <summary>
			/// La base des informations utilisateurs.
			/// </summary>
			public static readonly int UserInfoBase = GetNewBaseId(FrameworkBase, 101002, 1000);
			/// <summary>
			/// L'administrateur du domaine n'a pas renseigné les informations nécessaires.
			/// </summary>
			public static readonly int DomainAdminEntryInformationError = GetNewId(UserInfoBase, 1);
		}
	#endregion
		
	#region ProtectionRef
		/// <summary>
		/// Ensemble d'identifiants pour les erreurs de la protection.
		/// </summary>
		public static class ProtectionRef
		{
			/// <summary>
			/// Nombre de Licences géneré lors du choix Génération de licence complète
			/// </summary>
			public const int IPLicenceGenLicQuantity = 100;
			/// <summary>
			/// Nombre de Licences internes
			/// </summary>
			public const int InternalLicenceQuantity = 20;

			/// <summary>
			/// Nombre de Licences
			/// </summary>
			public const int LicenceQuantity = 40;

			/// <summary>
			/// La base des erreurs de la protection.
			/// </summary>
			public static readonly int ProtectionBase = GetNewBaseId(FrameworkBase, 101001, 1000);



			/// <summary>
			/// Les erreurs de génération de fichiers de licence.
			/// </summary>
			public static readonly int IPLicenceGenLic = GetNewBaseId(ProtectionBase, 1, 100);
			/// <summary>
			/// L'id de Licence n'est pas valide
			/// </summary>
			public static readonly int InvalidLicenceIdError = GetNewId(IPLicenceGenLic, 1);
			/// <summary>
			/// Le radical de l'application n'est pas valide
			/// </summary>
			public static readonly int InvalidApplicationRadicalError = GetNewId(IPLicenceGenLic, 2);
			/// <summary>
			/// L'id du client n'est pas valide
			/// </summary>
			public static readonly int InvalidClientIdError = GetNewId(IPLicenceGenLic, 3);
			/// <summary>
			/// L'id du domaine n'est pas valide
			/// </summary>
			public static readonly int InvalidDomainIdError = GetNewId(IPLicenceGenLic, 4);
			/// <summary>
			/// Le nom du domaine n'est pas valide
			/// </summary>
			public static readonly int InvalidDomainNameError = GetNewId(IPLicenceGenLic, 5);
			/// <summary>
			/// Le pays associé au domaine n'est pas valide
			/// </summary>
			public static readonly int InvalidDomainCountryError = GetNewId(IPLicenceGenLic, 6);
			/// <summary>
			/// L'id du client fournisseur n'est pas valide
			/// </summary>
			public static readonly int InvalidProviderClientIdError = GetNewId(IPLicenceGenLic, 7);
			/// <summary>
			/// Le type de client n'est pas valide
			/// </summary>
			public static readonly int InvalidClientKindError = GetNewId(IPLicenceGenLic, 8);
			/// <summary>
			/// La date d'expiration n'est pas valide
			/// </summary>
			public static readonly int InvalidExpirationDateError = GetNewId(IPLicenceGenLic, 9);
			/// <summary>
			/// La sélection des modules n'est pas valide
			/// </summary>
			public static readonly int InvalidModulesSelectionError = GetNewId(IPLicenceGenLic, 10);
			/// <summary>
			/// La sélection des activités n'est pas valide
			/// </summary>
			public static readonly int InvalidActivitiesSelectionError = GetNewId(IPLicenceGenLic, 11);
			/// <summary>
			/// La chaine de connexion n'est pas valide
			/// </summary>
			public static readonly int InvalidHostError = GetNewId(IPLicenceGenLic, 12);
			/// <summary>
			/// L'instance du serveur sql n'est pas valide
			/// </summary>
			public static readonly int InvalidServerInstanceError = GetNewId(IPLicenceGenLic, 13);			
			/// <summary>
			/// Le nom de la base n'est pas valide
			/// </summary>
			public static readonly int InvalidBaseNameError = GetNewId(IPLicenceGenLic, 14);
			/// <summary>
			/// Erreur système
			/// </summary>
			public static readonly int LicenceReadError = GetNewId(IPLicenceGenLic, 15);
			/// <summary>
			/// Erreur système
			/// </summary>
			public static readonly int LicenceWriteError = GetNewId(IPLicenceGenLic, 16);
			/// <summary>
			/// Le domaine n'est pas valide
			/// </summary>
			public static readonly int BellatroDomaineError = GetNewId(IPLicenceGenLic, 17);
			/// <summary>
			/// La langue du domaine n'est pas valide
			/// </summary>
			public static readonly int InvalidLanguageError = GetNewId(IPLicenceGenLic, 18);


			/// <summary>
			/// Les erreurs des licences client.
			/// </summary>
            public static readonly int LicenceBase = GetNewBaseId(ProtectionBase, 121, 40);
			/// <summary>
			/// L'identifiant de licence n'a pas pu être obtenu.
			/// </summary>
			public static readonly int GetLicenceIdError = GetNewId(LicenceBase, 1);
			/// <summary>
			/// Le chemin du fichier de licence n'a pas pu être obtenu.
			/// </summary>
			public static readonly int GetLicenceFilePathError = GetNewId(LicenceBase, 2);
			/// <summary>
			/// Les informations de l'BELLATRO_ADMIN n'ont pas pu être obtenu.
			/// </summary>
			public static readonly int GetFirstUserInfoError = GetNewId(LicenceBase, 3);
			/// <summary>
			/// La licence n'a pas de droits.
			/// </summary>
			public static readonly int NoLicenceRightsError = GetNewId(LicenceBase, 4);
			/// <summary>
			/// L'identifiant de la machine physique n'a pas pu être obtenu.
			/// </summary>
			public static readonly int GetComputerIdError = GetNewId(LicenceBase, 5);
			/// <summary>
			/// La licence ne correspond pas au domaine.
			/// </summary>
			public static readonly int InstallLicenceBadDomain = GetNewId(LicenceBase, 6);
			/// <summary>
			/// Impossible d'installée la licence.
			/// </summary>
			public static readonly int InstallLicenceError = GetNewId(LicenceBase, 7);
			/// <summary>
			/// La licence est introuvable.
			/// </summary>
			public static readonly int LicenceNotFound = GetNewId(LicenceBase, 8);
			/// <summary>
			/// Impossible de mettre à jour la date de dernière utilisation.
			/// </summary>
			public static readonly int UpdateLastDateUseError = GetNewId(LicenceBase, 9);
			/// <summary>
			/// Les conditions d'utilisations ont été refusés.
			/// </summary>
			public static readonly int RefusedTermsOfUse = GetNewId(LicenceBase, 10);
            /// <summary>
            /// La date limite d'activation est dépassée.
            /// </summary>
            public static readonly int ActivationDeadlineExceeded = GetNewId(LicenceBase, 10);
			/// <summary>
			/// La date limite d'exploitation est dépassé et c'est bien la bonne machine.
			/// </summary>
			public static readonly int LockingDateExceededAndGoodMachine = GetNewId(LicenceBase, 11);
            /// <summary>
            /// La date limite d'exploitation est dépassé et c'est une autre machine.
            /// </summary>
            public static readonly int LockingDateExceededAndBadMachine = GetNewId(LicenceBase, 12);
			/// <summary>
			/// La date limite d'exploitation est dépassé.
			/// </summary>
			public static readonly int LockingDateExceeded = GetNewId(LicenceBase, 13);
            /// <summary>
            /// La date limite d'activation est dépassé et c'est une autre machine.
            /// </summary>
            public static readonly int ActivationDateExceededAndBadMachine = GetNewId(LicenceBase, 14);
            /// <summary>
            /// La date d'échéance est proche
            /// </summary>
            public static readonly int BlockingDateIsNear = GetNewId(LicenceBase, 15);
            /// <summary>
            /// La date limite d'exploitation est dépassé et l'accès est bloqué (pas de licence valide)
            /// </summary>
            public static readonly int UnpaidBlockedAccess = GetNewId(LicenceBase, 16);
            /// <summary>
            /// La licence est une licence interne , non autorisée pour ce domaine
            /// </summary>
            public static readonly int InternalUseLicence = GetNewId(LicenceBase, 17);
			/// <summary>
			/// La date système n'est pas valide
			/// </summary>
			public static readonly int InvalidSystemDate = GetNewId(LicenceBase, 18);
	
			/// <summary>
			/// Toutes les licences autorisées ont été utilisées
			/// </summary>
			public static readonly int ExhaustedVolumes = GetNewId(LicenceBase, 19);
			/// <summary>
			/// Le domaine n'accepte pas les licences administratives.
			/// </summary>
			public static readonly int AdministrativeBellatroLicenceError = GetNewId(LicenceBase, 19);
			/// <summary>
			/// Le domaine n'accepte pas les licences techniques.
			/// </summary>
			public static readonly int TechnicalBellatroLicenceError = GetNewId(LicenceBase, 20);

			/// <summary>
			/// Plus de licences disponibles
			/// </summary>
			public static readonly int NoMoreLicencesLeft = GetNewId(LicenceBase, 21);

			/// <summary>
			/// La Licence principale ne peut pas écraser la Licence secondaire
			/// </summary>
			public static readonly int MainLicenceCannotOverwriteSecondaryLicence = GetNewId(LicenceBase, 22);

			/// <summary>
			/// La Licence secondaire est obligatoire et doit correspondre à la Licence principale
			/// </summary>
			public static readonly int SecondaryLicenceCannotOverwriteMainLicence = GetNewId(LicenceBase, 23);

            /// <summary>
            /// Le nom de l'application ne correspond pas au produit protégé
            /// </summary>
            public static readonly int InvalidApplicationNameError = GetNewId(LicenceBase, 24); 

			/// <summary>
			/// Bad Secondary Licence Provided
			/// </summary>
			public static readonly int InvalidSecondaryLicenceProvided = GetNewId(LicenceBase, 25);

			/// <summary>
			/// Invalid License Stream Content
			/// </summary>
			public static readonly int EmptyLicenceStream = GetNewId(LicenceBase, 26);

			/// <summary>
			/// License is corrupted or not issued by the publisher
			/// </summary>
			public static readonly int InvalidLicenceStream = GetNewId(LicenceBase, 27);

			/// <summary>
			/// Ensemble d'identifiants pour les erreurs de la Licence interne.
			/// </summary>
			public static class InternalLicenceRef
			{
				/// <summary>
				/// Les erreurs des licences internes.
				/// </summary>
				public static readonly int InternalLicenceBase = GetNewBaseId(ProtectionRef.ProtectionBase, 101, 20);
				/// <summary>
				/// La licence n'est pas enregistrée dans la base pour l'ordinateur de l'employé.
				/// </summary>
				public static readonly int NotRegisteredEmployeeComputer = GetNewId(InternalLicenceBase, 1);
				/// <summary>
				/// La Clé publique pour la signature n'a pas pu être obtenu.
				/// </summary>
				public static readonly int GetSigningPublicKeyError = GetNewId(InternalLicenceBase, 2);
				/// <summary>
				/// La clé pour le décryptage des champs de type password n'a pas pu être obtenu.
				/// </summary>
				public static readonly int GetCryptingKeyError = GetNewId(InternalLicenceBase, 3);
				/// <summary>
				/// les identifiants de la machine physique ne concorde pas.
				/// </summary>
				public static readonly int MismatchComputerId = GetNewId(InternalLicenceBase, 4);
				/// <summary>
				/// Les droits de la licence interne n'ont pas pu être obtenu.
				/// </summary>
				public static readonly int GetInternalLicenceError = GetNewId(InternalLicenceBase, 5);
				/// <summary>
				/// La date limite d'exploitation est dépassée.
				/// </summary>
				public static readonly int BlockingDateExceeded = GetNewId(InternalLicenceBase, 6);
				/// <summary>
				/// La date limite d'exploitation est proche.
				/// </summary>
				public static readonly int BlockingDateIsNear = GetNewId(InternalLicenceBase, 7);
				/// <summary>
				/// Problème d'accès au fichier de licence interne.
				/// </summary>
				public static readonly int ReadInternalLicenceError = GetNewId(InternalLicenceBase, 8);
				/// <summary>
				/// Problème d'accès au fichier de licence interne.
				/// </summary>
				public static readonly int WriteInternalLicenceError = GetNewId(InternalLicenceBase, 9);
			}
		}
	#endregion

	#region DomainRef
		/// <summary>
		/// Ensemble d'identifiants pour les erreurs de domaine.
		/// </summary>
		public static class DomainRef
		{
			/// <summary>
			/// La base des erreurs du gestionnaire de domaines.
			/// </summary>
			public static readonly int DomainBase = GetNewBaseId(FrameworkBase, 102001, 1000);
			
			/// <summary>
			/// Le démarrage de l'application a été annulé
			/// </summary>
			public static readonly int StartupCanceled = GetNewId(DomainBase, 1);
			/// <summary>
			/// L'opération du domaine n'est pas supportée.
			/// </summary>
			public static readonly int UnsupportedOperation = GetNewId(DomainBase, 2);

			/// <summary>
			/// Le nom du domaine existe déjà.
			/// </summary>
			public static readonly int DomainNameAlreadyExists = GetNewId(DomainBase, 101);
			/// <summary>
			/// Le nom du domaine n'est pas conforme.
			/// </summary>
			public static readonly int InvalidDomainName = GetNewId(DomainBase, 102);
			/// <summary>
			/// L'identitifiant du domaine existe déjà.
			/// </summary>
			public static readonly int DomainIdAlreadyExists = GetNewId(DomainBase, 103);
			/// <summary>
			/// L'opération sur le domaine courant n'est pas autorisée.
			/// </summary>
			public static readonly int UnallowedOperation = GetNewId(DomainBase, 104);
			/// <summary>
			/// L'identifiant du domaine est introuvable.
			/// </summary>
			public static readonly int DomainIdNotFound = GetNewId(DomainBase, 105);
			/// <summary>
			/// Le nom du domaine est introuvable.
			/// </summary>
			public static readonly int DomainNameNotFound = GetNewId(DomainBase, 106);
			/// <summary>
			/// L'identifiant du client est introuvable.
			/// </summary>
			public static readonly int ClientIdNotFound = GetNewId(DomainBase, 107);
			/// <summary>
			/// Aucun domaine trouvé.
			/// </summary>
			public static readonly int DomainsNotFound = GetNewId(DomainBase, 108);
			/// <summary>
			/// L'utilisateur n'est pas Root.
			/// </summary>
			public static readonly int UserIsNotRoot = GetNewId(DomainBase, 109);
			/// <summary>
			/// L'informations du domaine de l'utilisateur n'a pas pu être obtenu.
			/// </summary>
			public static readonly int UserDomaineNotFound = GetNewId(DomainBase, 110);
			/// <summary>
			/// Modification de l'identifiant du domaine de l'utilisateur non autorisé
			/// </summary>
			public static readonly int UserDomainIdChangeNotAllowed = GetNewId(DomainBase, 111);

			/// <summary>
			/// L'authentification du domaine a échoué.
			/// </summary>
			public static readonly int InvalidLogOn= GetNewId(DomainBase, 201);
			/// <summary>
			/// L'identifiant de l'utilisateur (défini par l'administrateur de domaine). existe déjà.
			/// </summary>
			public static readonly int UserAlreadyExists = GetNewId(DomainBase, 202);
			/// <summary>
			/// L'identifiant de l'utilisateur n'a pas pu être obtenu dans la base.
			/// </summary>
			public static readonly int UserIdNotFound = GetNewId(DomainBase, 203);
			/// <summary>
			/// Le login de l'utilisateur n'a pas pu être obtenu dans la base.
			/// </summary>
			public static readonly int UserLogOnNotFound = GetNewId(DomainBase, 204);
			/// <summary>
			/// L'encienne valeur du mot de passe utilisateur ne correspond pas.
			/// </summary>
			public static readonly int WrongOldPassword = GetNewId(DomainBase, 205);
			/// <summary>
			/// La valeur du mot de passe utilisateur ne correspond pas à la confirmation.
			/// </summary>
			public static readonly int WrongPassword = GetNewId(DomainBase, 206);
			/// <summary>
			/// L'utilisateur est vérouillé par l'administrateur du domaine.
			/// </summary>
			public static readonly int LockedUser = GetNewId(DomainBase, 207);
			/// <summary>
			/// Le mot de passe ne respecte pas les règles de sécurité en vigueur.
			/// </summary>
			public static readonly int InvalidPassword = GetNewId(DomainBase, 208);
			/// <summary>
			/// L'adresse mail donnée n'est pas valide
			/// </summary>
			public static readonly int InvalidMail = GetNewId(DomainBase, 209);
			/// <summary>
			/// L'adresse mail donnée ne correspond pas avec celle de l'utilisateur
			/// </summary>
			public static readonly int WrongUserMail = GetNewId(DomainBase, 210);
			/// <summary>
			/// La confirmation du mot de passe ne correspond pas à la valeur du mot de passe
			/// </summary>
			public static readonly int WrongPasswordConfirmation = GetNewId(DomainBase, 211);
			/// <summary>
			/// The password confirmation does not match the password value.
			/// </summary>
			public static readonly int WrongConfirmationPassword = GetNewId(DomainBase, 218);
			/// <summary>
			/// The Sav code does not match and saving prevented.
			/// </summary>
			public static readonly int WrongSavCode = GetNewId(DomainBase, 219);
			/// <summary>
			/// Fields must be defined.
			/// </summary>
			public static readonly int FieldsUndefined = GetNewId(DomainBase, 220);
			/// <summary>
			/// ClientId length.
			/// </summary>
			public static readonly int ClientIdLengthError = GetNewId(DomainBase, 212);
			/// <summary>
			/// Mail sending failed
			/// </summary>
			public static readonly int MailSendingFailed = GetNewId(DomainBase, 213);
			/// <summary>
			/// Authentication failed when we register the domain
			/// </summary>
			public static readonly int AuthenticationFailed = GetNewId(DomainBase, 214);
			/// <summary>
			/// UnsupportedDomainDatabase
			/// </summary>
			public static readonly int UnsupportedDomainDatabase = GetNewId(DomainBase, 215);
			/// <summary>
			/// UnallowedUserEntry
			/// </summary>
			public static readonly int UnallowedUserEntry = GetNewId(DomainBase, 216);
            /// <summary>
            /// User full login is already used by another user
            /// </summary>
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
            public static readonly int DuplicateUserFullLogin = GetNewId(DomainBase, 217);
		

			/// <summary>
			/// Ensemble d'identifiants pour les erreurs pour Domain.Implementation.IsadminFAH.Data.
			/// </summary>
			public static class DataRef
			{
				/// <summary>
				/// La base des erreurs pour Domain.Implementation.IsadminFAH.Data.
				/// </summary>
				public static readonly int DataBase = GetNewBaseId(FrameworkBase, 103001, 1000);

				/// <summary>
				/// Erreur fichier non trouvé.
				/// </summary>
				public static readonly int FileNotFound = GetNewId(DataBase, 1);
			}
		}
	#endregion
		
	#region DeploiementRef
		/// <summary>
		/// Ensemble d'identifiants pour les erreurs de déploiement.
		/// </summary>
		public static class DeploiementRef
		{
			/// <summary>
			/// La base des erreurs de déploiement.
			/// </summary>
			public static readonly int DeploiementBase = GetNewBaseId(FrameworkBase, 104001, 1000);

			/// <summary>
			/// Une version plus récente de l'installation de votre produit existe
			/// </summary>
			public static readonly int NewClientSetupAvailable = GetNewId(DeploiementBase, 1);
		}
	#endregion

	#region IsadminFAHRef
		/// <summary>
		/// Ensemble d'identifiants pour les erreurs de IsadminFAH.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "FAH")]
		public static class IsadminFAHRef	
		{
			/// <summary>
			/// La base des erreurs de IsadminFAH.
			/// </summary>
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "FAH")]
			public static readonly int IsadminFAHRefBase = GetNewBaseId(FrameworkBase, 105001, 1000);

			/// <summary>
			/// Erreur d’identification du client auprès du serveur de management.
			/// </summary>
			public static readonly int ClientIdentificationError = GetNewId(IsadminFAHRefBase, 1);

			/// <summary>
			/// La notification d'actualisation du domaine a échoué, car le domaine n'a pas été trouvé.
			/// </summary>
			public static readonly int DuplicateDomainError = GetNewId(IsadminFAHRefBase, 2);
		}
		#endregion
		
		#region SSOExtranetRef
		/// <summary>
		/// Ensemble d'identifiants pour les erreurs de l'extranet.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SSO")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
		public static class SSOExtranetRef
		{
			/// <summary>
			/// La base des erreurs pour SSO.Extranet.
			/// </summary>
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SSO")]
			public static readonly int SSOExtranetRefBase = GetNewBaseId(FrameworkBase, 106001, 100);
			/// <summary>
			/// Le service d'authentification SSO n'a pas répondu.
			/// </summary>
			public static readonly int NoResponseError = GetNewId(SSOExtranetRefBase, 1);
			/// <summary>
			/// Le service d'authentification SSO a retourné une réponse nulle.
			/// </summary>
			public static readonly int NullResponseError = GetNewId(SSOExtranetRefBase, 2);
			/// <summary>
			/// Un problème est survenu dans l'utilisation du service web SSO.
			/// </summary>
			/// <remarks>
			/// Par exemple tentative d'obtention d'une url avec un jeton invalide.
			/// </remarks>
			public static readonly int BadArgumentError = GetNewId(SSOExtranetRefBase, 3);
			/// <summary>
			/// Erreur lors de la communication avec le service web SSO.
			/// </summary>
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SSO")]
			public static readonly int SSOServiceCommunicationError = GetNewId(SSOExtranetRefBase, 4);
			/// <summary>
			/// Le service d'authentification SSO ne répond pas.
			/// </summary>
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SSO")]
			public static readonly int SSOServiceNotRespondingError = GetNewId(SSOExtranetRefBase, 5);
			/// <summary>
			/// Erreur d'obtention de l'url vers l'extranet.
			/// </summary>
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "URL")]
			public static readonly int URLObtentionError = GetNewId(SSOExtranetRefBase, 6);
			/// <summary>
			/// Erreur interne du service d'authentification SSO.
			/// </summary>
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SSO")]
			public static readonly int SSOServiceInternalError = GetNewId(SSOExtranetRefBase, 7);
		}
		#endregion

		#region HelpVideosRef
		/// <summary>
		/// Ensemble d'identifiants pour les erreurs liées aux vidéos d'aide.
		/// </summary>
		public static class HelpVideosRef
		{
			/// <summary>
			/// La base des erreurs liées aux vidéos d'aide.
			/// </summary>
			public static readonly int HelpVideosBase = GetNewBaseId(FrameworkBase, 106101, 100);
			/// <summary>
			/// Erreur d'obtention des liens des vidéos.
			/// </summary>
			public static readonly int GetVideosLinksError = GetNewId(HelpVideosBase, 1);
			/// <summary>
			/// Erreur d'obtenion de tous les liens des vidéos.
			/// </summary>
			public static readonly int GetAllVideosLinksError = GetNewId(HelpVideosBase, 2);
			/// <summary>
			/// Erreur d'ajout des logs liés aux vidéos.
			/// </summary>
			public static readonly int AddVideoLogError = GetNewId(HelpVideosBase, 3);
		}
		#endregion

		#region WebApiRef
		/// <summary>
		/// Ensemble d'identifiants pour les erreurs liées à l'utilisation de l'Api Web.
		/// </summary>
		public static class WebApiRef
		{
			/// <summary>
			/// La base des erreurs liées à l'utilisation de l'Api Web.
			/// </summary>
			public static readonly int WebApiBase = GetNewBaseId(FrameworkBase, 106201, 100);
			/// <summary>
			/// Unauthorized Error
			/// </summary>
			public static readonly int UnauthorizedError = GetNewId(WebApiBase, 1);
			/// <summary>
			/// NotFoundError
			/// </summary>
			public static readonly int NotFoundError = GetNewId(WebApiBase, 2);
			/// <summary>
			/// InternalServerError
			/// </summary>
			public static readonly int InternalServerError = GetNewId(WebApiBase, 3);
			/// <summary>
			/// BadRequest
			/// </summary>
			public static readonly int BadRequest = GetNewId(WebApiBase, 4);
			/// <summary>
			/// OtherError
			/// </summary>
			public static readonly int OtherError = GetNewId(WebApiBase, 5);
        }
        #endregion

        #region TaskRef
        /// <summary>
        /// Ensemble d'identifiants pour les erreurs liées à la mise en place d'une tâche par l'administrateur.
        /// </summary>
        public static class TaskRef
        {
            /// <summary>
            /// La base des erreurs liées à la mise en place d'une tâche par l'administrateur.
            /// </summary>
            public static readonly int TaskBase = GetNewBaseId(FrameworkBase, 106301, 100);
            /// <summary>
            /// Task Already Running Error
            /// </summary>
            public static readonly int AlreadyRunningError = GetNewId(TaskBase, 1);
            /// <summary>
            /// Task Already In Queue Error
            /// </summary>
            public static readonly int AlreadyInQueueError = GetNewId(TaskBase, 2);

            /// <summary>
            /// Item Identifier Null Error
            /// </summary>
            public static readonly int NullTokenError = GetNewId(TaskBase, 3);
            /// <summary>
            /// Maintenance Planning Impossible Error
            /// </summary>
            public static readonly int MaintenancePlannigImpossibleError = GetNewId(TaskBase, 4);
            /// <summary>
            /// No Scheduled Task Error
            /// </summary>
            public static readonly int NoCorrespondingScheduledTaskSettingError = GetNewId(TaskBase, 5);
            /// <summary>
            /// No Associated Task Log in Queue Error
            /// </summary>
            public static readonly int NoAssociatedTaskInQueue = GetNewId(TaskBase, 6);
            /// <summary>
            /// Task Notification Mail Sending Failure
            /// </summary>
            public static readonly int MailSendingFailed = GetNewId(TaskBase, 7);
            /// <summary>
            /// Incompatible Base Error
            /// </summary>
            public static readonly int IncompatibleBaseError = GetNewId(TaskBase, 8);
        }
		#endregion
    }
}

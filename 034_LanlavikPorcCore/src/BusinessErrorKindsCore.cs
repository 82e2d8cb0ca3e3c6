using System.Diagnostics.CodeAnalysis;
namespace Lanlavik.Porc.Core
{
    /// <summary>
    /// Classe contenant tous les codes d'erreur Metiers ainsi que leur valeur enumerees.
    /// </summary>
    public sealed class BusinessErrorKindsCore : Lanlavik.Data.BusinessErrorKinds
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        private BusinessErrorKindsCore()
        {
        }

        #region Bases
        /// <summary>
        /// Base d'erreur Core
        /// </summary>
        static int _coreErrorBase = GetNewBaseId(Lanlavik.Progiciel.Data.ApplicationsBusinessErrorKinds.POBase, 2000, 5000);
        /// <summary>
        /// Base d'erreur Administration
        /// </summary>
        static int _administrationErrorBase = GetNewBaseId(_coreErrorBase, 0, 200);
        /// <summary>
        /// Base d'erreur Breeding
        /// </summary>
        static int _breedingErrorBase = GetNewBaseId(_coreErrorBase, 200, 400);
        /// <summary>
        /// Base d'erreur Company
        /// </summary>
        static int _companyErrorBase = GetNewBaseId(_coreErrorBase, 600, 200);
        /// <summary>
        /// Base d'erreur Third
        /// </summary>
        static int _thirdErrorBase = GetNewBaseId(_coreErrorBase, 800, 200);
        /// <summary>
        /// Base d'erreur Common
        /// </summary>
        static int _commonErrorBase = GetNewBaseId(_coreErrorBase, 1000, 200);
        #endregion

        #region Administration
        /// <summary>
        /// Aucun profil trouve.
        /// </summary>
        public static readonly int ProfileUnknown = GetNewId(_administrationErrorBase, 1);
        /// <summary>
        /// Aucun module trouve.
        /// </summary>
        public static readonly int ProfileItemUnknown = GetNewId(_administrationErrorBase, 2);
        /// <summary>
        /// Le profil est deja utilise.
        /// </summary>
        public static readonly int ProfileUniqueName = GetNewId(_administrationErrorBase, 3);
        /// <summary>
        /// Le nom du profil est vide.
        /// </summary>
        public static readonly int ProfileNameEmpty = GetNewId(_administrationErrorBase, 4);
        /// <summary>
        /// Aucun utilisateur trouve.
        /// </summary>
        public static readonly int UserUnknown = GetNewId(_administrationErrorBase, 10);
        /// <summary>
        /// Impossible d'affecter ou rajouter ce nom d'utilisateur, celui-ci est deja utilise par un autre utilisateur.
        /// </summary>
        public static readonly int UserUniqueLogOn = GetNewId(_administrationErrorBase, 11);
        /// <summary>
        /// Le prenom de l'utilisateur est vide.
        /// </summary>
        public static readonly int UserFirstNameEmpty = GetNewId(_administrationErrorBase, 12);
        /// <summary>
        /// Le nom de l'utilisateur est vide.
        /// </summary>
        public static readonly int UserLastNameEmpty = GetNewId(_administrationErrorBase, 13);
        /// <summary>
        /// Aucun profil affecte a l'utilisateur.
        /// </summary>
        public static readonly int UserProfilEmpty = GetNewId(_administrationErrorBase, 14);
        /// <summary>
        /// Impossible d'effacer le dernier administrateur.
        /// </summary>
        public static readonly int UserLastAdmin = GetNewId(_administrationErrorBase, 15);
        /// <summary>
        /// Aucun portefeuille trouve.
        /// </summary>
        public static readonly int PortFolioUnknown = GetNewId(_administrationErrorBase, 20);
        /// <summary>
        /// L'identifiant du bâtiment existe déjà pour ce site.
        /// </summary>
        public static readonly int ProductionUnitIdExist = GetNewId(_administrationErrorBase, 21);
        /// <summary>
        /// Type d'utilisateur hébergé obligatoire.
        /// </summary>
        public static readonly int HostedUserTypeEmpty = GetNewId(_administrationErrorBase, 22);
        /// <summary>
        /// Profil d'utilisateur hébergé obligatoire.
        /// </summary>
        public static readonly int HostedUserProfileEmpty = GetNewId(_administrationErrorBase, 23);
        #endregion Administration

        #region Tier

        /// <summary>
        /// Aucun pays trouve.
        /// </summary>
        public static readonly int CountryUnknown = GetNewId(_thirdErrorBase, 1);
        /// <summary>
        /// Aucune ville trouve.
        /// </summary>
        public static readonly int CityUnknown = GetNewId(_thirdErrorBase, 2);
        /// <summary>
        /// Aucun secteur trouve.
        /// </summary>
        public static readonly int RegionLevel2Unknown = GetNewId(_thirdErrorBase, 3);
        /// <summary>
        /// Aucune adresse postale trouve.
        /// </summary>
        public static readonly int PostalAddressUnknown = GetNewId(_thirdErrorBase, 4);
        /// <summary>
        /// Aucune bureau distributeur trouve.
        /// </summary>
        public static readonly int PostOfficeUnknown = GetNewId(_thirdErrorBase, 5);
        /// <summary>
        /// Le type du Tiers "Type" est invalide face à l'état de la liste.
        /// </summary>
        public static readonly int TypeUnknown = GetNewId(_thirdErrorBase, 6);
        /// <summary>
        /// Le nom du tiers est vide.
        /// </summary>
        public static readonly int NameEmpty = GetNewId(_thirdErrorBase, 7);
        /// <summary>
        /// La liste des fonctions du tiers est vide.
        /// </summary>
        public static readonly int ThirdFunctionsEmpty = GetNewId(_thirdErrorBase, 9);
        /// <summary>
        /// Impossible d'affecter ou rajouter ce nom + Prénom, celui-ci est déja utilisé par un autre tiers.
        /// </summary>
        public static readonly int NameFirstNameExist = GetNewId(_thirdErrorBase, 10);
        /// <summary>
        /// Fonction inconnu.
        /// </summary>
        public static readonly int FunctionDisabled = GetNewId(_thirdErrorBase, 13);
        /// <summary>
        /// Le pays de construction de l'adresse est vide.
        /// </summary>
        public static readonly int CountryEmpty = GetNewId(_thirdErrorBase, 14);
        /// <summary>
        /// Le tiers est deja utilise.
        /// </summary>
        public static readonly int ThirdUsed = GetNewId(_thirdErrorBase, 15);
        /// <summary>
        /// Le matriculeLegal est déjà utilisé dans la ferme acénologique.
        /// </summary>
        public static readonly int RegistrationUsed = GetNewId(_thirdErrorBase, 16);
        /// <summary>
        /// Le numero de permis de conduire est deja utilise.
        /// </summary>
        public static readonly int DriverUsed = GetNewId(_thirdErrorBase, 17);
        /// <summary>
        /// Aucun tiers ne possede ce numero d'identifiant.
        /// </summary>
        public static readonly int ThirdIdNotFound = GetNewId(_thirdErrorBase, 18);
        /// <summary>
        /// L'adresse postale passée en paramètre est nulle.
        /// </summary>
        public static readonly int PostalAddressNull = GetNewId(_thirdErrorBase, 19);
        /// <summary>
        /// L'attribut CountryCodeIso de l'adresse est vide.
        /// </summary>
        public static readonly int CountryCodeIsoNull = GetNewId(_thirdErrorBase, 20);
        /// <summary>
        /// L'attribut RegionLevel2Code de l'adresse est vide.
        /// </summary>
        public static readonly int RegionLevel2CodeNull = GetNewId(_thirdErrorBase, 21);
        /// <summary>
        /// L'attribut CityId de l'adresse est vide.
        /// </summary>
        public static readonly int CityIdNull = GetNewId(_thirdErrorBase, 22);
        /// <summary>
        /// L'adresse de messagerie est invalide.
        /// </summary>
        public static readonly int EMailInvalid = GetNewId(_thirdErrorBase, 23);
        /// <summary>
        /// Le numero de telephone ou celui de fax en paramètre est invalide.
        /// </summary>
        public static readonly int PhoneFaxInvalid = GetNewId(_thirdErrorBase, 24);
        /// <summary>
        /// Numero vétérinaire invalide.
        /// </summary>
        public static readonly int VeterinaryNumberInvalid = GetNewId(_thirdErrorBase, 25);
        /// <summary>
        /// Erreur de suppression d'un tiers.
        /// </summary>
        public static readonly int ThirdDelete = GetNewId(_thirdErrorBase, 26);
        /// <summary>
        /// Erreur d'enregistrement d'un tiers.
        /// </summary>
        public static readonly int ThirdSave = GetNewId(_thirdErrorBase, 27);
        /// <summary>
        /// La ferme Acénologique est déjà utilisé.	
        /// </summary>
        public static readonly int FarmAIUsed = GetNewId(_thirdErrorBase, 28);
        /// <summary>
        /// La ferme Acénologique est déjà utilisé dans la grille.	
        /// </summary>
        public static readonly int SiteNumberFarmAIExistGrid = GetNewId(_thirdErrorBase, 29);
        /// <summary>
        /// Le nom de cette ferme acénologique existe déjà dans la grille.	
        /// </summary>
        public static readonly int NameFarmAIExistGrid = GetNewId(_thirdErrorBase, 30);
        /// <summary>
        /// Le numéro du site de la ferme acénologique est vide.
        /// </summary>
        public static readonly int SiteNumberFarmAIEmpty = GetNewId(_thirdErrorBase, 31);
        /// <summary>
        /// Aucun conducteur n'est identifié avec cet identifiant.
        /// </summary>
        public static readonly int DriverInvalid = GetNewId(_thirdErrorBase, 32);
        /// <summary>
        /// Aucun transporteur n'est identifié avec cet identifiant.
        /// </summary>
        public static readonly int RegistrationInvalid = GetNewId(_thirdErrorBase, 33);
        /// <summary>
        /// Le numéro d'entreprise (SIRET en France) est invalide.
        /// </summary>
        public static readonly int CompanyNumberInvalid = GetNewId(_thirdErrorBase, 34);
        #endregion Tier

        #region Breeding
        /// <summary>
        /// Code du type de monte inconnu.
        /// </summary>
        public static readonly int CoveringTypeCodeUnknown = GetNewId(_breedingErrorBase, 0);
        /// <summary>
        /// Code du type de monte déjà utilisé.
        /// </summary>
        public static readonly int CoveringTypeCodeExists = GetNewId(_breedingErrorBase, 1);
        /// <summary>
        /// Nom du type de monte inconnu.
        /// </summary>
        public static readonly int CoveringTypeNameUnknown = GetNewId(_breedingErrorBase, 2);
        /// <summary>
        /// Nom du type de monte déjà utilisé.
        /// </summary>
        public static readonly int CoveringTypeNameExists = GetNewId(_breedingErrorBase, 3);
        /// <summary>
        /// Impossible de modifier le code du type de monte, celui-ci est deja utilisé par un autre type de monte.
        /// </summary>
        public static readonly int CoveringTypeCodeAllreadyUsed = GetNewId(_breedingErrorBase, 4);
        /// <summary>
        /// Impossible de modifier le nom du type de monte, celui-ci est deja utilisé par un autre type de monte.
        /// </summary>
        public static readonly int CoveringTypeNameAllreadyUsed = GetNewId(_breedingErrorBase, 5);
        /// <summary>
        /// Erreur de suppression d'un type de monte.
        /// </summary>
        public static readonly int CoveringTypeDelete = GetNewId(_breedingErrorBase, 6);
        /// <summary>
        /// Impossible de modifier un type de monte existant avec un type d'origine différent du type d'origine d'origine.
        /// </summary>
        public static readonly int CoveringTypeBoarOriginCannotBeChanged = GetNewId(_breedingErrorBase, 7);
        /// <summary>
        /// Repository de types de monte invalide.
        /// </summary>
        public static readonly int RepositoryCoveringTypeNull = GetNewId(_breedingErrorBase, 8);
        /// <summary>
        /// Type de monte utilisé dans un événement de monte validé.
        /// </summary>
        public static readonly int CoveringTypeUse = GetNewId(_breedingErrorBase, 9);
        /// <summary>
        /// Type d'origine obligatoire pour les boars sélectionnés.
        /// </summary>
        public static readonly int CoveringTypeBoarOriginMandatory = GetNewId(_breedingErrorBase, 100);
        /// <summary>
        /// Identifiant de la famille de causes de réforme non trouvée.
        /// </summary>
        public static readonly int CullingCauseFamilyIdNotFound = GetNewId(_breedingErrorBase, 10);
        /// <summary>
        /// Nom de la famille de causes de réforme inconnu.
        /// </summary>
        public static readonly int CullingCauseFamilyNameUnknown = GetNewId(_breedingErrorBase, 11);
        /// <summary>
        /// Famille de causes de réforme utilisée par une cause.
        /// </summary>
        public static readonly int CullingCauseFamilyIsUsed = GetNewId(_breedingErrorBase, 12);
        /// <summary>
        /// Erreur de suppression d'une famille de causes de réforme.
        /// </summary>
        public static readonly int CullingCauseFamilyDelete = GetNewId(_breedingErrorBase, 13);
        /// <summary>
        /// Impossible de modifier le nom, celui-ci est deja utilisé par une autre famille de causes de réforme.
        /// </summary>
        public static readonly int CullingCauseFamilyNameAllreadyUsed = GetNewId(_breedingErrorBase, 14);
        /// <summary>
        /// Cause utilisée dans un événement.
        /// </summary>
        public static readonly int CullingCauseUse = GetNewId(_breedingErrorBase, 19);
        /// <summary>
        /// Identifiant de la cause de réforme non trouvé.
        /// </summary>
        public static readonly int CullingCauseIdNotFound = GetNewId(_breedingErrorBase, 20);
        /// <summary>
        /// Code de la cause de réforme inconnu.
        /// </summary>
        public static readonly int CullingCauseCodeUnknown = GetNewId(_breedingErrorBase, 21);
        /// <summary>
        /// Impossible de modifier le code, celui-ci est deja utilisé par une autre cause de réforme.
        /// </summary>
        public static readonly int CullingCauseCodeAllreadyUsed = GetNewId(_breedingErrorBase, 22);
        /// <summary>
        /// Impossible de modifier le nom, celui-ci est deja utilisé par une autre cause de réforme.
        /// </summary>
        public static readonly int CullingCauseNameAllreadyUsed = GetNewId(_breedingErrorBase, 23);
        /// <summary>
        /// Nom de la cause de réforme inconnu.
        /// </summary>
        public static readonly int CullingCauseNameUnknown = GetNewId(_breedingErrorBase, 24);
        /// <summary>
        /// Sexe de la cause de réforme inconnu.
        /// </summary>
        public static readonly int CullingCauseSexUnknown = GetNewId(_breedingErrorBase, 25);
        /// <summary>
        /// Erreur de suppression d'une cause de réforme.
        /// </summary>
        public static readonly int CullingCauseDelete = GetNewId(_breedingErrorBase, 26);
        /// <summary>
        /// Repository de cause de réforme invalide.
        /// </summary>
        public static readonly int RepositoryCullingCauseNull = GetNewId(_breedingErrorBase, 27);
        /// <summary>
        /// Repository de famille de cause de réforme invalide.
        /// </summary>
        public static readonly int RepositoryCullingCauseFamilyNull = GetNewId(_breedingErrorBase, 28);
        /// <summary>
        /// Impossible de modifier un attribut non modifiable de la cause de réforme, different de l'original.
        /// </summary>
        public static readonly int CullingCauseLockedAttributeUpdated = GetNewId(_breedingErrorBase, 29);
        /// <summary>
        /// Mode de sortie de la cause de réforme inconnu.
        /// </summary>
        public static readonly int CullingCauseLeavingModeUnknown = GetNewId(_breedingErrorBase, 124);
        /// <summary>
        /// Identifiant de race inconnu.
        /// </summary>
        public static readonly int BreedIdNotFound = GetNewId(_breedingErrorBase, 30);
        /// <summary>
        /// Code de race inconnu.
        /// </summary>
        public static readonly int BreedCodeUnknown = GetNewId(_breedingErrorBase, 31);
        /// <summary>
        /// Impossible de modifier le code, celui-ci est deja utilisé par une autre race.
        /// </summary>
        public static readonly int BreedCodeAllreadyUsed = GetNewId(_breedingErrorBase, 32);
        /// <summary>
        /// Nom de la race inconnu.
        /// </summary>
        public static readonly int BreedNameUnknown = GetNewId(_breedingErrorBase, 33);
        /// <summary>
        /// Erreur de suppression d'une race.
        /// </summary>
        public static readonly int BreedDelete = GetNewId(_breedingErrorBase, 34);
        /// <summary>
        /// Repository de races invalide.
        /// </summary>
        public static readonly int RepositoryBreedNull = GetNewId(_breedingErrorBase, 35);
        /// <summary>
        /// Impossible de modifier le nom, celui-ci est deja utilisé par une autre race.
        /// </summary>
        public static readonly int BreedNameAllreadyUsed = GetNewId(_breedingErrorBase, 36);
        /// <summary>
        /// Impossible de modifier un attribut non modifiable de la race, different de l'original.
        /// </summary>
        public static readonly int BreedLockedAttributeUpdated = GetNewId(_breedingErrorBase, 37);
        /// <summary>
        /// La race est utilisé.
        /// </summary>
        public static readonly int BreedUse = GetNewId(_breedingErrorBase, 38);
        /// <summary>
        /// Erreur lors du chargement du groupe de truies.
        /// Aucun groupe de truies trouve.
        /// </summary>
        public static readonly int SowsGroupUnknown = GetNewId(_breedingErrorBase, 40);
        /// <summary>
        /// Aucune truie trouvée dans groupe de truies.
        /// </summary>
        public static readonly int SowsUnknown = GetNewId(_breedingErrorBase, 41);
        /// <summary>
        /// Le code et le nom existent en création d'un groupe de truies.
        /// </summary>
        public static readonly int SowsGroupUniqueCodeName = GetNewId(_breedingErrorBase, 42);
        /// <summary>
        /// Les critères de né sont incohérents.
        /// </summary>
        public static readonly int BornInvalid = GetNewId(_breedingErrorBase, 43);
        /// <summary>
        /// Les critères d'entrée sont incohérents.
        /// </summary>
        public static readonly int EntryInvalid = GetNewId(_breedingErrorBase, 44);
        /// <summary>
        /// Les critères de sortie sont incohérents.
        /// </summary>
        public static readonly int CulledInvalid = GetNewId(_breedingErrorBase, 45);
        /// <summary>
        /// Le groupe de truies existe déjà.
        /// </summary>
        public static readonly int SowsGroupExist = GetNewId(_breedingErrorBase, 46);
        /// <summary>
        /// Le code du groupe de truies est vide.
        /// </summary>
        public static readonly int SowsGroupCodeMandatory = GetNewId(_breedingErrorBase, 47);
        /// <summary>
        /// Le nom de groupe de truies est vide.
        /// </summary>
        public static readonly int SowsGroupNameMandatory = GetNewId(_breedingErrorBase, 48);
        /// <summary>
        /// Impossible de sauvegarder un groupe de truies ayant des truies déjà insérées.
        /// </summary>
        public static readonly int SowsGroupSowExist = GetNewId(_breedingErrorBase, 49);
        /// <summary>
        /// Impossible de sauvegarder un groupe de truies sans aucun critère.
        /// </summary>
        public static readonly int SowsGroupCriteriaNull = GetNewId(_breedingErrorBase, 50);
        /// <summary>
        /// Problème de sauvegarde lors de l'enregistrement d'un groupe de truies.
        /// </summary>
        public static readonly int SowsGroupSave = GetNewId(_breedingErrorBase, 51);
        /// <summary>
        /// Problème de suppression lors de la suppression d'un groupe de truies.
        /// </summary>
        public static readonly int SowsGroupDelete = GetNewId(_breedingErrorBase, 52);
        /// <summary>
        /// La date de début doit être antérieure ou identique à la date de fin.
        /// </summary>
        public static readonly int EndDateStartDateInvalid = GetNewId(_breedingErrorBase, 53);
        /// <summary>
        /// Le critère de parité initialisée est à NULL et au moins un autre critère est renseigné.
        /// </summary>
        public static readonly int ParityInvalid = GetNewId(_breedingErrorBase, 54);
        /// <summary>
        /// Le critère d'âge est invalide.
        /// </summary>
        public static readonly int AgeInvalid = GetNewId(_breedingErrorBase, 55);
        /// <summary>
        /// Le critère d'âge EST vide.
        /// </summary>
        public static readonly int AgeEmpty = GetNewId(_breedingErrorBase, 57);
        /// <summary>
        /// La liste des bâtiments du critère est vide.
        /// </summary>
        public static readonly int ProductionUnitEmpty = GetNewId(_breedingErrorBase, 58);
        /// <summary>
        /// Choix de l'opérateur obligatoire.
        /// </summary>
        public static readonly int OperatorMandatory = GetNewId(_breedingErrorBase, 59);
        /// <summary>
        /// Valeur minimale obligatoire.
        /// </summary>
        public static readonly int ValueMinMandatory = GetNewId(_breedingErrorBase, 60);
        /// <summary>
        /// Valeur maximale obligatoire.
        /// </summary>
        public static readonly int ValueMaxMandatory = GetNewId(_breedingErrorBase, 61);
        /// <summary>
        /// Valeur minimale sup à valeur maximale.
        /// </summary>
        public static readonly int ValueMinMaxInvalid = GetNewId(_breedingErrorBase, 62);
        /// <summary>
        /// La date de l'événement du critère est vide.
        /// </summary>
        public static readonly int EventDateEmpty = GetNewId(_breedingErrorBase, 67);
        /// <summary>
        /// Le sexe de l'animal n'est pas défini et le type n'est pas G/T.
        /// </summary>
        public static readonly int FemaleKindNotDefined = GetNewId(_breedingErrorBase, 69);
        /// <summary>
        /// La date de début doit être antérieure ou identique à la date de fin pour la période de filtre.
        /// </summary>
        public static readonly int FilterPeriodDateInvalid = GetNewId(_breedingErrorBase, 56);
        /// <summary>
        /// Le nombre de truies gestantes doit être inférieur au nombre de truies maximum en cheptel.
        /// </summary>
        public static readonly int PreferenceBreedingLimitError = GetNewId(_breedingErrorBase, 63);
        /// <summary>
        /// Les préférences de l'user parameter DAT_FIRST_COVERING_AGE_MIN ont des valeurs différentes.
        /// </summary>
        public static readonly int PreferenceError = GetNewId(_breedingErrorBase, 64);
        /// <summary>
        /// L'âge de l'animal ne semble pas cohérent avec le type et l'état d'insémination.
        /// </summary>
        public static readonly int PreferenceAverageValueError = GetNewId(_breedingErrorBase, 65);
        /// <summary>
        /// Les préférences de l'user parameter SAX_BATCHES_MANAG ont des valeurs différentes.
        /// </summary>
        public static readonly int PreferenceBatchesManagementError = GetNewId(_breedingErrorBase, 66);
        /// <summary>
        /// Les préférences de l'user parameter TARGET_ALERT ont des valeurs différentes.
        /// </summary>
        public static readonly int PreferenceTargetAlertError = GetNewId(_breedingErrorBase, 68);
        /// <summary>
        /// Impossible de supprimer les événements de carrière créés par initialisation.
        /// </summary>
        public static readonly int CareerInitDelete = GetNewId(_breedingErrorBase, 70);
        /// <summary>
        /// Matricule à vide.
        /// </summary>
        public static readonly int RegisterNoUnknown = GetNewId(_breedingErrorBase, 71);
        /// <summary>
        /// Le matricule entré existe déjà dans la grille.
        /// </summary>
        public static readonly int RegisterNoExists = GetNewId(_breedingErrorBase, 72);
        /// <summary>
        /// Le matricule entré comporte un caractère invalide.
        /// </summary>
        public static readonly int RegisterNoInvalid = GetNewId(_breedingErrorBase, 73);
        /// <summary>
        /// N° de boucle à vide.
        /// </summary>
        public static readonly int AdditionalNoUnknown = GetNewId(_breedingErrorBase, 74);
        /// <summary>
        /// N° de boucle incorrrect.
        /// </summary>
        public static readonly int AdditionalNoInvalid = GetNewId(_breedingErrorBase, 75);
        /// <summary>
        /// N° de boucle existe déjà dans la grille.
        /// </summary>
        public static readonly int AdditionalNoExists = GetNewId(_breedingErrorBase, 76);
        /// <summary>
        /// La date de naissance est obligatoire.
        /// </summary>
        public static readonly int BirthDateMandatory = GetNewId(_breedingErrorBase, 77);
        /// <summary>
        /// La date de naissance doit être avant aujourd'hui.	
        /// </summary>
        public static readonly int BirthDateBeforeToday = GetNewId(_breedingErrorBase, 78);
        /// <summary>
        /// La date de naissance doit être cohérente avec la date indiquée dans le N° de boucle.	
        /// </summary>
        public static readonly int BirthDateInvalid = GetNewId(_breedingErrorBase, 79);
        /// <summary>
        /// Le tiers propriétaire est obligatoire.	
        /// </summary>
        public static readonly int ThirdIdMandatory = GetNewId(_breedingErrorBase, 80);
        /// <summary>
        /// Le N° d'ordre dans N° de boucle est obligatoire.	
        /// </summary>
        public static readonly int OrderNoInAdditionalNoMandatory = GetNewId(_breedingErrorBase, 81);
        /// <summary>
        /// Le type sexe de l'animal doit correspondre au N° boucle.
        /// </summary>
        public static readonly int SexInvalid = GetNewId(_breedingErrorBase, 82);
        /// <summary>
        /// La date d'entrée doit être avant aujourd'hui.	
        /// </summary>
        public static readonly int EntryDateInvalid = GetNewId(_breedingErrorBase, 83);
        /// <summary>
        /// Code de race inconnu.
        /// </summary>
        public static readonly int BreedIdInvalid = GetNewId(_breedingErrorBase, 84);
        /// <summary>
        /// Date de la saillie invalide.
        /// </summary>
        public static readonly int CoveringDateInvalid = GetNewId(_breedingErrorBase, 85);
        /// <summary>
        /// Date de la mise bas invalide.
        /// </summary>
        public static readonly int FarrowingDateInvalid = GetNewId(_breedingErrorBase, 86);
        /// <summary>
        /// Nombre de porcelet invalide.
        /// </summary>
        public static readonly int PigletsNumberInvalid = GetNewId(_breedingErrorBase, 87);
        /// <summary>
        /// Date du sevrage invalide.
        /// </summary>
        public static readonly int WeaningDateInvalid = GetNewId(_breedingErrorBase, 88);
        /// <summary>
        /// La parité initialisée ne correspond pas au N° boucle.
        /// </summary>
        public static readonly int LastParityInvalid = GetNewId(_breedingErrorBase, 89);
        /// <summary>
        /// Evenement d'entrée manquant pour cet animal.
        /// </summary>
        public static readonly int MissingEntryEvent = GetNewId(_breedingErrorBase, 111);

        #region Breeding event
        /// <summary>
        /// Un événement de sortie existe déjà pour cet animal.
        /// </summary>
        public static readonly int OutputEventAllreadyExists = GetNewId(_breedingErrorBase, 101);
        /// <summary>
        /// Impossible de chercher la dernière fiche vie de l'animal.
        /// </summary>
        public static readonly int MissingLiveStockRecord = GetNewId(_breedingErrorBase, 102);
        /// <summary>
        /// Impossible de chercher le dernier événement de l'animal.
        /// </summary>
        public static readonly int MissingBreedingEvent = GetNewId(_breedingErrorBase, 103);
        /// <summary>
        /// Recherche de l'événement animal de sortie.
        /// </summary>
        public static readonly int MissingBreedingOutput = GetNewId(_breedingErrorBase, 104);
        /// <summary>
        /// Un événement suivant existe déjà pour cet animal.
        /// </summary>
        public static readonly int NextEventAllreadyExists = GetNewId(_breedingErrorBase, 105);
        /// <summary>
        /// La date de sortie est obligatoire.
        /// </summary>
        public static readonly int OutputDateMandatory = GetNewId(_breedingErrorBase, 106);
        /// <summary>
        /// La date de sortie doit être avant aujourd'hui.	
        /// </summary>
        public static readonly int OutputDateBeforeToday = GetNewId(_breedingErrorBase, 107);
        /// <summary>
        /// Le code de la cause de sortie est obligatoire.
        /// </summary>
        public static readonly int CullingCauseIdMandatory = GetNewId(_breedingErrorBase, 108);
        /// <summary>
        /// La date de sortie ne correspond pas à la previous date.
        /// </summary>
        public static readonly int OutputDateInvalid = GetNewId(_breedingErrorBase, 109);
        /// <summary>
        /// La cause de sortie est invalide face au sexe de l'animal.
        /// </summary>
        public static readonly int CullingCauseSexInvalid = GetNewId(_breedingErrorBase, 110);
        /// <summary>
        /// L'attribut SucklingDuration n'est pas mis à jour conformément au lien avec l'attribut LactationDuration.
        /// </summary>
        public static readonly int SucklingDurationInvalid = GetNewId(_breedingErrorBase, 113);
        /// <summary>
        /// L'attribut SaleOfSucklingSow n'est pas mis à jour conformément au lien avec l'attribut LactationDuration.
        /// </summary>
        public static readonly int SaleOfSucklingSowInvalid = GetNewId(_breedingErrorBase, 112);
        /// <summary>
        /// Le poids de sortie est invalide.
        /// </summary>
        public static readonly int OutputWeightInvalid = GetNewId(_breedingErrorBase, 115);
        /// <summary>
        /// Erreur du tiers propriétaire comporte un caractère invalide.	
        /// </summary>
        public static readonly int RecipientThirdInvalid = GetNewId(_breedingErrorBase, 114);
        /// <summary>
        /// Le nombre de mortalité renseignée est supérieur aux nombres qui peuvent être sevrés,déclaré partiellement mort à la mise bas
        /// ou encore sevrés partiellement par événement de sevrage.
        /// </summary>
        public static readonly int WeaningEventInvalidNumbers = GetNewId(_breedingErrorBase, 116);
        /// <summary>
        /// Le mode de sortie est obligatoire.
        /// </summary>
        public static readonly int LeavingModeMandatory = GetNewId(_breedingErrorBase, 117);
        /// <summary>
        /// Le motif de vente est obligatoire.
        /// </summary>
        public static readonly int SaleReasonMandatory = GetNewId(_breedingErrorBase, 118);
        /// <summary>
        /// La date de dernière insémination est incohérente par rapport à la date de saillie.
        /// </summary>
        public static readonly int LastInseminationDateWarning = GetNewId(_breedingErrorBase, 119);
        /// <summary>
        /// La date de dernière insémination doit être antérieure à la date de la carrière persistante.
        /// </summary>
        public static readonly int LastInseminationDateError = GetNewId(_breedingErrorBase, 120);
        /// <summary>
        /// Le dernier événement ne permet pas la création d'une cullage.
        /// </summary>
        public static readonly int LastEventKindOutputSow = GetNewId(_breedingErrorBase, 121);
        /// <summary>
        /// Truie déjà réformée.
        /// </summary>
        public static readonly int OutputSowAlreadyExists = GetNewId(_breedingErrorBase, 122);
        /// <summary>
        /// Le sevrage artificiel est incohérent avec l'allaitement.
        /// </summary>
        public static readonly int WeaningInformationMandatory = GetNewId(_breedingErrorBase, 123);
        /// <summary>
        /// Éleveur inconnu.
        /// </summary>
        public static readonly int BreederUnknown = GetNewId(_breedingErrorBase, 150);
        /// <summary>
        /// Le type d'événement est déjà utilisé.
        /// </summary>
        public static readonly int BreedingEventKindExist = GetNewId(_breedingErrorBase, 151);
        /// <summary>
        /// Matricule à vide.
        /// </summary>
        public static readonly int RegisterNoExistWithNo = GetNewId(_breedingErrorBase, 152);
        /// <summary>
        /// Le N° de boucle entré existe déjà dans la grille.
        /// </summary>
        public static readonly int AdditionalNoExistGrid = GetNewId(_breedingErrorBase, 153);
        /// <summary>
        /// Le matricule est vide.
        /// </summary>
        public static readonly int RegisterNoEmpty = GetNewId(_breedingErrorBase, 154);
        /// <summary>
        /// Le N° de boucle est vide.
        /// </summary>
        public static readonly int AdditionalNoEmpty = GetNewId(_breedingErrorBase, 155);
        /// <summary>
        /// Le sexe est vide.
        /// </summary>
        public static readonly int SexEmpty = GetNewId(_breedingErrorBase, 156);
        /// <summary>
        /// La date de naissance est vide.
        /// </summary>
        public static readonly int BirthDateEmpty = GetNewId(_breedingErrorBase, 157);
        /// <summary>
        /// La date d'entrée est vide.
        /// </summary>
        public static readonly int EntryDateEmpty = GetNewId(_breedingErrorBase, 158);
        /// <summary>
        /// La parité est vide.
        /// </summary>
        public static readonly int ParityEmpty = GetNewId(_breedingErrorBase, 159);
        /// <summary>
        /// Le numero d'oreille existe déjà.
        /// </summary>
        public static readonly int EarTagNoExistGrid = GetNewId(_breedingErrorBase, 160);
        /// <summary>
        /// Il manque les événements ou la fiche vie pour cet animal.
        /// </summary>
        public static readonly int LiveStockExist = GetNewId(_breedingErrorBase, 161);
        /// <summary>
        /// Il existe déjà un événement à cette date.	
        /// </summary>
        public static readonly int ExistEvent = GetNewId(_breedingErrorBase, 162);
        /// <summary>
        /// La date de l'événement d'entrée doit être antérieure ou identique à la date de mise bas prévue.	
        /// </summary>
        public static readonly int EntryDateExpectedFarrowingDateInvalid = GetNewId(_breedingErrorBase, 164);
        /// <summary>
        /// Une erreur est survenue lors de la sauvegarde de l'entrée de cheptel	
        /// </summary>
        public static readonly int BreedingEntrySave = GetNewId(_breedingErrorBase, 165);
        /// <summary>
        /// La date de l'événement d'entrée doit être inférieure à la date actuelle - 15 mois.
        /// </summary>
        public static readonly int OldEntryMinInvalid = GetNewId(_breedingErrorBase, 166);
        /// <summary>
        /// La date de l'événement d'entrée doit être couvrir la date de livraison à + ou - dix jours à vérifier	
        /// </summary>
        public static readonly int EntryDateDeliveryDateInvalid = GetNewId(_breedingErrorBase, 167);
        /// <summary>
        /// Matricule à vide.
        /// </summary>
        public static readonly int OriginNoExistWithNo = GetNewId(_breedingErrorBase, 168);
        /// <summary>
        /// Le Nom entré existe déjà dans la grille.
        /// </summary>
        public static readonly int NameExist = GetNewId(_breedingErrorBase, 169);
        /// <summary>
        /// Il manque les événements pour cet animal.
        /// </summary>
        public static readonly int BreedingEventUnknown = GetNewId(_breedingErrorBase, 170);
        /// <summary>
        /// Il existe un événement supérieur à cette date.
        /// </summary>
        public static readonly int BreedingEventAfterExist = GetNewId(_breedingErrorBase, 171);
        /// <summary>
        /// Erreur le tiers propriétaire comporte un caractère invalide.	
        /// </summary>
        public static readonly int FarmThirdInvalid = GetNewId(_breedingErrorBase, 172);
        /// <summary>
        /// Pour cet animal, l'éleveur est obligatoire.
        /// </summary>
        public static readonly int BreederMandatory = GetNewId(_breedingErrorBase, 173);
        /// <summary>
        /// Pour cet animal, l'éleveur est déjà utilisé.
        /// </summary>
        public static readonly int BreederAllreadyUsed = GetNewId(_breedingErrorBase, 174);
        /// <summary>
        /// Le critère de parité max ne peut pas être inférieur à la parité min.	
        /// </summary>
        public static readonly int ParityMaxInvalid = GetNewId(_breedingErrorBase, 177);
        /// <summary>
        /// Pour cet animal, l'animal existe déjà.
        /// </summary>
        public static readonly int BreederPresent = GetNewId(_breedingErrorBase, 178);
        /// <summary>
        /// Plusieurs tatouages pour cet animal.
        /// </summary>
        public static readonly int ManyTattoosFound = GetNewId(_breedingErrorBase, 179);
        /// <summary>
        /// L'animal est mort.
        /// </summary>
        public static readonly int TattooIsDead = GetNewId(_breedingErrorBase, 180);
        /// <summary>
        /// Impossible de rendre cette livraison.
        /// </summary>
        public static readonly int DeliveryUnknown = GetNewId(_breedingErrorBase, 181);
        /// <summary>
        /// L'animal est réformé.
        /// </summary>
        public static readonly int TattooIsCastrated = GetNewId(_breedingErrorBase, 182);
        /// <summary>
        /// La date de l'événement d'entrée doit être antérieure à la date de saillie prévue.	
        /// </summary>
        public static readonly int EntryDateCoveringDateInvalid = GetNewId(_breedingErrorBase, 185);
        /// <summary>
        /// Le poids minimum doit être inférieur au poids maximum.
        /// </summary>
        public static readonly int AnimalWeightMinInvalid = GetNewId(_breedingErrorBase, 186);
        /// <summary>
        /// Le poids maximum doit être supérieur au poids minimum.
        /// </summary>
        public static readonly int AnimalWeightMaxInvalid = GetNewId(_breedingErrorBase, 187);
        /// <summary>
        /// Date de livraison obligatoire.
        /// </summary>
        public static readonly int DeliveryDateEmpty = GetNewId(_breedingErrorBase, 188);
        /// <summary>
        /// La parité maximum doit être supérieure à la parité minimale, ou vide.
        /// </summary>
        public static readonly int ParityMinMaxInvalid = GetNewId(_breedingErrorBase, 189);
        /// <summary>
        /// La date de mise bas minimale doit être supérieure à la date de mise bas maximale, ou vide.
        /// </summary>
        public static readonly int MotherFarrowingDateMinInvalid = GetNewId(_breedingErrorBase, 190);
        /// <summary>
        /// La date de sortie minimale doit être supérieure à la date d'entrée minimale, ou vide.
        /// </summary>
        public static readonly int MotherOutputDateInvalid = GetNewId(_breedingErrorBase, 191);
        /// <summary>
        /// La date de fin de la période de bâtiment attributs mère doit être un lundi
        /// sinon le bâtiment sera ignoré, veuillez corriger la date de fin de période
        /// ou faire votre recherche sur une période se terminant un lundi.
        /// </summary>
        public static readonly int MotherProductionUnitInvalid = GetNewId(_breedingErrorBase, 192);
        /// <summary>
        /// La date de naissance minimale du père doit être inférieure ou vide.	
        /// </summary>
        public static readonly int FatherBirthDateInvalid = GetNewId(_breedingErrorBase, 193);
        /// <summary>
        /// Impossible de chercher les N° de boucle dans la grille d'animaux, matricule à vide.
        /// </summary>
        public static readonly int OriginNoExistGrid = GetNewId(_breedingErrorBase, 194);
        /// <summary>
        /// Impossible de chercher les N° de boucle dans la grille d'animaux, matricule déjà existant.
        /// </summary>
        public static readonly int RegisterNoExistGrid = GetNewId(_breedingErrorBase, 195);
        /// <summary>
        /// La date de naissance doit être cohérente avec l'année indiquée dans le N° de boucle.
        /// </summary>
        public static readonly int BirthDateAndYearInvalid = GetNewId(_breedingErrorBase, 196);
        /// <summary>
        /// La date de naissance doit être cohérente avec la date indiquée dans le N° de boucle.
        /// </summary>
        public static readonly int AdditionalNoBirthDateInvalid = GetNewId(_breedingErrorBase, 197);
        /// <summary>
        /// Le numéro du site doit être cohérent avec le site indiqué dans l'origine.
        /// </summary>
        public static readonly int AdditionalNoBirthSiteNumberInvalid = GetNewId(_breedingErrorBase, 198);
        /// <summary>
        /// RegisterNo n'existe pas.
        /// </summary>
        public static readonly int EarTagNoExistWithNo = GetNewId(_breedingErrorBase, 199);
        /// <summary>
        /// Le matricule  n'existe pas.
        /// </summary>
        public static readonly int RegisterNoExist = GetNewId(_breedingErrorBase, 200);
        /// <summary>
        /// Erreur du tiers propriétaire comporte un caractère invalide.
        /// </summary>
        public static readonly int BreederPresentWithNo = GetNewId(_breedingErrorBase, 201);
        /// <summary>
        /// N° de boucle doit comporter au maximum 14 chiffres.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long", Justification = "Il ne s'agit pas d'un type de données")]
        public static readonly int AdditionalNoTooLong = GetNewId(_breedingErrorBase, 202);
        /// <summary>
        /// Boar IA déjà reçu.
        /// </summary>
        public static readonly int BoarAIPresent = GetNewId(_breedingErrorBase, 203);
        /// <summary>
        /// BoarAI/La saillie a eu lieu avant la réception de la semence.
        /// </summary>
        public static readonly int CoveringBoar = GetNewId(_breedingErrorBase, 204);
        /// <summary>
        /// Les critères min et max de parité sont vides.
        /// </summary>
        public static readonly int ParityCoveringMin = GetNewId(_breedingErrorBase, 205);
        /// <summary>
        /// Données race invalides.
        /// </summary>
        public static readonly int BreedInvalid = GetNewId(_breedingErrorBase, 206);
        /// <summary>
        /// Méthode de saillie inconnue.
        /// </summary>
        public static readonly int CoveringTypeInvalid = GetNewId(_breedingErrorBase, 207);
        /// <summary>
        /// Inséminateur/Opérateur inconnu.
        /// </summary>
        public static readonly int OperatorLabourThirdInvalid = GetNewId(_breedingErrorBase, 208);
        /// <summary>
        /// Le groupe de truies sélectionné ne peut pas être utilisé.
        /// </summary>
        public static readonly int SowsGroupInvalid = GetNewId(_breedingErrorBase, 209);
        /// <summary>
        /// Parent invalide: mère et père identiques.	
        /// </summary>
        public static readonly int ParentAdditionalNoSame = GetNewId(_breedingErrorBase, 210);
        /// <summary>
        /// Incohérence avec les matricules des animaux parents.
        /// </summary>
        public static readonly int AdditionalNoMotherFatherInvalid = GetNewId(_breedingErrorBase, 211);
        /// <summary>
        /// L'animal doit naître après l'animal parent spécifié.
        /// </summary>
        public static readonly int AdditionalNoYearInvalid = GetNewId(_breedingErrorBase, 212);
        /// <summary>
        /// Défaut de date de mise bas.
        /// </summary>
        public static readonly int MotherFarrowingDateInvalid = GetNewId(_breedingErrorBase, 213);
        /// <summary>
        /// Incohérence avec les matricules des animaux parents.
        /// </summary>
        public static readonly int AdditionalNoMotherInvalid = GetNewId(_breedingErrorBase, 214);
        /// <summary>
        /// Incohérence avec les matricules des animaux parents.
        /// </summary>
        public static readonly int AdditionalNoFatherInvalid = GetNewId(_breedingErrorBase, 215);
        /// <summary>
        /// L'animal a déjà été vendu.
        /// </summary>
        public static readonly int TattooingSold = GetNewId(_breedingErrorBase, 216);
        #endregion
        #region Batch
        /// <summary>
        /// Numéro de bâtiment obligatoire.
        /// </summary>
        public static readonly int BatchFarrowingMandatory = GetNewId(_breedingErrorBase, 220);
        /// <summary>
        /// Numéro de groupe d'attente inférieur à 1.
        /// </summary>
        public static readonly int BatchScheduleGroupNumberMandatory = GetNewId(_breedingErrorBase, 221);
        /// <summary>
        /// Intervalle régulier de bandes inférieur à 1.
        /// </summary>
        public static readonly int BatchScheduleRegularIntervalMandatory = GetNewId(_breedingErrorBase, 222);
        /// <summary>
        /// Intervalle irrégulier de bandes inférieur à 1.
        /// </summary>
        public static readonly int BatchScheduleIrregularIntervalMandatory = GetNewId(_breedingErrorBase, 223);
        /// <summary>
        /// Groupe irrégulier de bandes inventaire inférieur à 1.
        /// </summary>
        public static readonly int BatchScheduleIrregularGroupMandatory = GetNewId(_breedingErrorBase, 224);
        /// <summary>
        /// Format de bande obligatoire.
        /// </summary>
        public static readonly int BatchFormatMandatory = GetNewId(_breedingErrorBase, 225);
        /// <summary>
        /// Format de bande invalide.
        /// </summary>
        public static readonly int BatchFormatInvalid = GetNewId(_breedingErrorBase, 226);
        /// <summary>
        /// Numéro de groupe irrégulier de bandes inventaire incorrect.
        /// </summary>
        public static readonly int BatchScheduleIrregularGroupNoInvalid = GetNewId(_breedingErrorBase, 227);
        /// <summary>
        /// NUmero de jour incorrect pour la bande.
        /// </summary>
        public static readonly int BatchScheduleDayNumberInvalid = GetNewId(_breedingErrorBase, 228);
        /// <summary>
        /// Date de saillie minimale obligatoire.
        /// </summary>
        public static readonly int BatchCoveringDateMin = GetNewId(_breedingErrorBase, 229);
        /// <summary>
        /// Date de saillie maximale obligatoire.
        /// </summary>
        public static readonly int BatchCoveringDateMax = GetNewId(_breedingErrorBase, 230);
        /// <summary>
        /// Date de mise bas minimale obligatoire.
        /// </summary>
        public static readonly int BatchFarrowingDateMin = GetNewId(_breedingErrorBase, 231);
        /// <summary>
        /// Date de mise bas maximale obligatoire.
        /// </summary>
        public static readonly int BatchFarrowingDateMax = GetNewId(_breedingErrorBase, 232);
        /// <summary>
        /// Date de sevrage minimale obligatoire.
        /// </summary>
        public static readonly int BatchWeaningDateMin = GetNewId(_breedingErrorBase, 233);
        /// <summary>
        /// Date de sevrage maximale obligatoire.
        /// </summary>
        public static readonly int BatchWeaningDateMax = GetNewId(_breedingErrorBase, 234);
        /// <summary>
        /// Date du sevrage calculé invalide.
        /// </summary>
        public static readonly int BatchWeaningDateForCompute = GetNewId(_breedingErrorBase, 235);
        /// <summary>
        /// Date de la dernière saillie calculé invalide.
        /// </summary>
        public static readonly int BatchLastCoveringDateForCompute = GetNewId(_breedingErrorBase, 236);
        /// <summary>
        /// Date calculée de la dernière saillie invalide.
        /// </summary>
        public static readonly int BatchScheduleLastCoveringDateInvalid = GetNewId(_breedingErrorBase, 237);
        /// <summary>
        /// Le numéro du groupe d'attente/Bâtiment est obligatoire.
        /// </summary>
        public static readonly int BatchGroupNoMandatory = GetNewId(_breedingErrorBase, 238);
        /// <summary>
        /// Le numéro du groupe d'attente/Bâtiment est incorrect.
        /// </summary>
        public static readonly int BatchGroupNoInvalid = GetNewId(_breedingErrorBase, 239);
        /// <summary>
        /// Le nombre de saillies prévu est obligatoire.
        /// </summary>
        public static readonly int BatchNumberOfCoveringMandatory = GetNewId(_breedingErrorBase, 240);
        /// <summary>
        /// Le nombre de mises bas prévu est obligatoire.
        /// </summary>
        public static readonly int BatchNumberOfFarrrowingMandatory = GetNewId(_breedingErrorBase, 241);
        /// <summary>
        /// Le nombre de sevrages prévu est obligatoire.	
        /// </summary>
        public static readonly int BatchNumberOfWeaningMandatory = GetNewId(_breedingErrorBase, 242);
        /// <summary>
        /// Le champ Chiffre 99 est obligatoire.
        /// </summary>
        public static readonly int BatchFigure99Mandatory = GetNewId(_breedingErrorBase, 243);
        /// <summary>
        /// Le champ Chiffre 999 est obligatoire.
        /// </summary>
        public static readonly int BatchFigure999Mandatory = GetNewId(_breedingErrorBase, 244);
        /// <summary>
        /// Le champ Lettre est obligatoire.
        /// </summary>
        public static readonly int BatchLetterMandatory = GetNewId(_breedingErrorBase, 245);
        /// <summary>
        /// Le champ Nom est obligatoire.
        /// </summary>
        public static readonly int BatchNameMandatory = GetNewId(_breedingErrorBase, 246);
        /// <summary>
        /// L'âge moyen dans le numéro du site est incohérente avec l'âge de la formule du sevrage.
        /// </summary>
        public static readonly int AverageAgeInTheWeaningChanged = GetNewId(_breedingErrorBase, 247);
        /// <summary>
        /// L'âge moyen dans numéro du site ne peut pas être modifiée, si les bandes de mises bas sont régulières.
        /// </summary>
        public static readonly int WeaningAgeRegularChanging = GetNewId(_breedingErrorBase, 248);
        /// <summary>
        /// Le champ âge moyen dans le numéro du site est obligatoire.
        /// </summary>
        public static readonly int WeaningAgeRegularMandatory = GetNewId(_breedingErrorBase, 249);
        /// <summary>
        /// Le champ numéro du jour est obligatoire dans Planning Mensuel.
        /// </summary>
        public static readonly int DayNumberMandatory = GetNewId(_breedingErrorBase, 250);
        /// <summary>
        /// Chaque type de planning mensuel doit être associé à un au moins numéro de jour de semaine.
        /// </summary>
        public static readonly int BatchScheduleDayOfWeekMandatory = GetNewId(_breedingErrorBase, 251);

        #region Attribution Batch
        /// <summary>
        /// Attribution impossible, la bande sélectionnée est invalide.
        /// </summary>
        public static readonly int BatchInvalid = GetNewId(_breedingErrorBase, 252);
        /// <summary>
        /// Le numéro du groupe de bande est obligatoire.
        /// </summary>
        public static readonly int BatchMandatory = GetNewId(_breedingErrorBase, 253);
        /// <summary>
        /// La bande indiquée par la formule ne correspond pas à la bande sélectionnée.
        /// </summary>
        public static readonly int OptionalBatch = GetNewId(_breedingErrorBase, 254);
        /// <summary>
        /// Vous ne pouvez pas utiliser cette bande, celle-ci est déjà utilisée.
        /// </summary>
        public static readonly int NotAccessibleBatch = GetNewId(_breedingErrorBase, 255);
        /// <summary>
        /// Cette modification engendre la modification du planning mensuel "{0}".
        /// </summary>
        public static readonly int UpdatedBatchSchedule = GetNewId(_breedingErrorBase, 256);
        /// <summary>
        /// La bande est déjà ve appelée.
        /// </summary>
        public static readonly int CalledBatchSchedule = GetNewId(_breedingErrorBase, 257);
        /// <summary>
        /// La date de l'événement est obligatoire.
        /// </summary>
        public static readonly int BatchEventDateMandatory = GetNewId(_breedingErrorBase, 258);
        /// <summary>
        /// Cette entrée ne fait pas partie d'un groupe de bande.
        /// </summary>
        public static readonly int NoBatch = GetNewId(_breedingErrorBase, 259);
        /// <summary>
        /// La bande est hors période.
        /// </summary>
        public static readonly int BatchSchedulePeriodInvalid = GetNewId(_breedingErrorBase, 260);
        #endregion

        #region Batches followup
        /// <summary>
        /// Entrée(s).
        /// </summary>
        public static readonly int ExistsEntryEvent = GetNewId(_breedingErrorBase, 270);
        /// <summary>
        /// Truies chaleurs.
        /// </summary>
        public static readonly int ExistsBeforeEvent = GetNewId(_breedingErrorBase, 271);
        /// <summary>
        /// Echos.
        /// </summary>
        public static readonly int ExistsUltrasonographyEvent = GetNewId(_breedingErrorBase, 272);
        /// <summary>
        /// Saillie.
        /// </summary>
        public static readonly int ExistsAfterEvent = GetNewId(_breedingErrorBase, 273);
        /// <summary>
        /// Mise bas.
        /// </summary>
        public static readonly int ExistsOutputEvent = GetNewId(_breedingErrorBase, 274);
        /// <summary>
        /// Le type du Tiers n'est pas valide.
        /// </summary>
        public static readonly int ThirdTypeInvalid = GetNewId(_breedingErrorBase, 275);
        /// <summary>
        /// Le groupe de truie n'est pas utilisable.
        /// </summary>
        public static readonly int SowGroupUnknown = GetNewId(_breedingErrorBase, 276);
        #endregion batches followup

        #region Ultrasonography
        /// <summary>
        /// La date d'échographie est obligatoire.
        /// </summary>
        public static readonly int UltrasonographyDateMandatory = GetNewId(_breedingErrorBase, 277);
        /// <summary>
        /// La date de l'évènement d'échographie doit être antérieure ou égale à la date du jour.	
        /// </summary>
        public static readonly int UltrasonographyDateBeforeToday = GetNewId(_breedingErrorBase, 278);
        /// <summary>
        /// Le résultat de l'échographie est obligatoire.
        /// </summary>
        public static readonly int UltrasonographyResultMandatory = GetNewId(_breedingErrorBase, 279);
        /// <summary>
        /// La saisie de l'échographie est invalide.
        /// </summary>
        public static readonly int InvalidUltrasonographyInput = GetNewId(_breedingErrorBase, 280);
        /// <summary>
        /// Plus de 5 jours se sont écoulés depuis le dernier événement donc plus d'échographie possible, voulez vous créer un événement de saillie?	
        /// </summary>
        public static readonly int UltrasonographyInputWarning = GetNewId(_breedingErrorBase, 281);
        /// <summary>
        /// Les valeurs d'échographie numérotées 9 ou 10 ne sont plus autorisées.	
        /// </summary>
        public static readonly int InvalidUltrasonographyNumber = GetNewId(_breedingErrorBase, 282);
        /// <summary>
        /// L'intervalle entre événement de saillie et événement d'échographie devra correspondre à l'intervalle entre couverture et mise bas.	
        /// </summary>
        public static readonly int CoveringUltrasonographyInterval = GetNewId(_breedingErrorBase, 283);
        /// <summary>
        /// Il existe déjà un événement d'échographie.
        /// </summary>
        public static readonly int UltrasonographyAllreadyExists = GetNewId(_breedingErrorBase, 284);
        /// <summary>
        /// Aucun événement permettant la création d'un événement d'échographie	
        /// </summary>
        public static readonly int UltrasonographyAfterCovering = GetNewId(_breedingErrorBase, 285);
        /// <summary>
        /// La création d'un événement d'échographie est impossible avec le dernier événement.	
        /// </summary>
        public static readonly int LastEventKindUltrasonographySow = GetNewId(_breedingErrorBase, 286);
        /// <summary>
        /// La mise à jour du résultat de l'échographie est impossible avec le dernier événement.	
        /// </summary>
        public static readonly int UltrasonographyUnknown = GetNewId(_breedingErrorBase, 287);
        /// <summary>
        /// Vous devez obligatoirement faire une échographie plus de 15 jours après une saillie.
        /// </summary>
        public static readonly int UltrasonographyWithoutCovering = GetNewId(_breedingErrorBase, 288);
        #endregion

        #region Covering
        /// <summary>
        /// Aucune truie trouvée pour le matricule renseigné.	
        /// </summary>
        public static readonly int SowEmpty = GetNewId(_breedingErrorBase, 300);
        /// <summary>
        /// Date de la saillie invalide.
        /// </summary>
        public static readonly int CoveringDateEmpty = GetNewId(_breedingErrorBase, 301);
        /// <summary>
        /// Bande non trouvée.	
        /// </summary>
        public static readonly int BatchEmpty = GetNewId(_breedingErrorBase, 302);
        /// <summary>
        /// La méthode de saillie choisi est incorrecte vis à vis de la date de saillie
        /// </summary>
        public static readonly int CoveringTypeBoarKindFarm = GetNewId(_breedingErrorBase, 303);
        /// <summary>
        /// La méthode de saillie choisi est incorrecte vis à vis de la date de saillie
        /// </summary>
        public static readonly int CoveringTypeBoarKindAI = GetNewId(_breedingErrorBase, 304);
        /// <summary>
        /// La date de saillie doit être inférieure ou égale à la date de congélation+5 jours.	
        /// </summary>
        public static readonly int CoveringBoarAIDateMax = GetNewId(_breedingErrorBase, 305);
        /// <summary>
        /// La date de saillie doit être différente de la date de congélation.	
        /// </summary>
        public static readonly int CoveringBoarAIFrozenDate = GetNewId(_breedingErrorBase, 306);
        /// <summary>
        /// L'event précédent n'est pas un event permettant de faire une saillie.	
        /// </summary>
        public static readonly int CoveringSowNotPresent = GetNewId(_breedingErrorBase, 307);
        /// <summary>
        /// La date de saillie doit être supérieure ou égale à la date de réception de la semence.
        /// </summary>
        public static readonly int CoveringBoarAIDateMin = GetNewId(_breedingErrorBase, 308);
        /// <summary>
        /// Cette ferme n'a pas reçu de verrat de ce site de FAIA.	
        /// </summary>
        public static readonly int CoveringBoarFarmNotPresent = GetNewId(_breedingErrorBase, 309);
        /// <summary>
        /// Verrat inconnu dans le cheptel.
        /// </summary>
        public static readonly int CoveringBoarNotPresent = GetNewId(_breedingErrorBase, 310);
        /// <summary>
        /// Le dernier évènement n'est pas une mise bas.	
        /// </summary>
        public static readonly int CoveringLastEvent = GetNewId(_breedingErrorBase, 311);
        /// <summary>
        /// Double saillie.
        /// </summary>
        public static readonly int DoubleCovering = GetNewId(_breedingErrorBase, 312);
        /// <summary>
        /// Les saillies doivent être à maximum 15 jours de la dernière mise bas.	
        /// </summary>
        public static readonly int IntervalMaxEvtCovering = GetNewId(_breedingErrorBase, 313);
        /// <summary>
        /// Les saillies doivent être à minimum 25 jours de la dernière mise bas.	
        /// </summary>
        public static readonly int IntervalMinCovering = GetNewId(_breedingErrorBase, 314);
        /// <summary>
        /// Les saillies doivent être à maximum 8 jours de la dernière mise bas.	
        /// </summary>
        public static readonly int IntervalMaxCovering = GetNewId(_breedingErrorBase, 315);
        /// <summary>
        /// La parité max (défini dans les préférences) a été atteinte.	
        /// </summary>
        public static readonly int CoveringParityMax = GetNewId(_breedingErrorBase, 316);
        /// <summary>
        /// Le dernier évènement ne peut pas être avant la date de naissance (pour les truies)	
        /// </summary>
        public static readonly int CoveringLastEventDate = GetNewId(_breedingErrorBase, 317);
        /// <summary>
        /// La truie est déjà pleine
        /// </summary>
        public static readonly int InPigSow = GetNewId(_breedingErrorBase, 318);
        /// <summary>
        /// L'event précedent ne permet pas de faire une saillie.
        /// </summary>
        public static readonly int LastEventKindCoveringSow = GetNewId(_breedingErrorBase, 319);
        /// <summary>
        /// Pour cet animal, l'éleveur est absent.
        /// </summary>
        public static readonly int BreederNotPresent = GetNewId(_breedingErrorBase, 320);
        /// <summary>
        /// Le code de la méthode de saillie est doit être PWS pour la saillie des facteurs calcium/phosphore.
        /// </summary>
        public static readonly int CoveringBoarInvalid = GetNewId(_breedingErrorBase, 321);
        #endregion

        #region PigletMortality
        /// <summary>
        /// Le code de la mortalite des porcelets est obligatoire.	
        /// </summary>
        public static readonly int PigletMortalityCodeMandatory = GetNewId(_breedingErrorBase, 330);
        /// <summary>
        /// Erreur de sauvegarde, le code de la mortalite des porcelets déjà utilisé.
        /// </summary>
        public static readonly int PigletMortalityCodeAllreadyExists = GetNewId(_breedingErrorBase, 331);
        /// <summary>
        /// Erreur de sauvegarde, le nom de la mortalite des porcelets déjà utilisé.
        /// </summary>
        public static readonly int PigletMortalityNameAllreadyExists = GetNewId(_breedingErrorBase, 332);
        /// <summary>
        /// Le code de la mortalite des porcelets est inconnu.
        /// </summary>
        public static readonly int PigletMortalityCodeUnknown = GetNewId(_breedingErrorBase, 333);
        /// <summary>
        /// RepositoryPigletMortality est nul.
        /// </summary>
        public static readonly int RepositoryPigletMortalityNull = GetNewId(_breedingErrorBase, 334);
        #endregion
        #endregion
        #endregion
        #region Common
        /// <summary>
        /// Erreur inattendue.
        /// </summary>
        public static readonly int UnexpectedError = GetNewId(_commonErrorBase, 1);
        /// <summary>
        /// Aucun contexte Porc chargé.
        /// </summary>
        public static readonly int POContextNeeded = GetNewId(_commonErrorBase, 2);
        /// <summary>
        /// Le groupe de fermes n'est pas défini.
        /// </summary>
        public static readonly int FarmGroupIdIsNull = GetNewId(_commonErrorBase, 3);
        /// <summary>
        /// La ferme n'est pas définie.
        /// </summary>
        public static readonly int FarmIdIsNull = GetNewId(_commonErrorBase, 4);
        /// <summary>
        /// Le bâtiment doit être défini.
        /// </summary>
        public static readonly int ProductionUnitIdNeeded = GetNewId(_commonErrorBase, 5);
        /// <summary>
        /// Envoi de concept vers le repository KO.
        /// </summary>
        public static readonly int RepositoryConceptRejected = GetNewId(_commonErrorBase, 6);
        /// <summary>
        /// Une erreur c'est produite lors du chargement de l'image.
        /// </summary>
        public static readonly int LoadImageError = GetNewId(_commonErrorBase, 7);
        /// <summary>
        /// Vous arrivez au progiciel sans portefeuille selectionné.
        /// Veuillez renseigner un portefeuille svp!?
        /// </summary>
        public static readonly int InitializationContextEmptyPortFolio = GetNewId(_commonErrorBase, 8);
        /// <summary>
        /// Le champ {0} est obligatoire.
        /// </summary>
        public static readonly int MandatoryValue = GetNewId(_commonErrorBase, 9);
        /// <summary>
        /// La valeur {0} existe déjà.
        /// </summary>
        public static readonly int ExistValue = GetNewId(_commonErrorBase, 10);
        /// <summary>
        /// La date {0} doit être antérieure à la date courante.
        /// </summary>
        public static readonly int DateLowerThanToday = GetNewId(_commonErrorBase, 11);
        /// <summary>
        /// La date {0} doit être postérieure à la date courante.
        /// </summary>
        public static readonly int DateGreaterThanToday = GetNewId(_commonErrorBase, 12);
        /// <summary>
        /// Le champ {0} doit être inférieur ou égale à {1}.
        /// </summary>
        public static readonly int ValueIsOverLimit = GetNewId(_commonErrorBase, 13);
        /// <summary>
        /// Le champ {0} doit être supérieur ou égale à {1}.
        /// </summary>
        public static readonly int ValueIsUnderLimit = GetNewId(_commonErrorBase, 14);

        /// <summary>
        /// Le contenu du rapport est introuvable.
        /// </summary>
        public static readonly int ReportContentNotFound = GetNewId(_commonErrorBase, 15);
        /// <summary>
        /// Le numero de version est invalide.
        /// </summary>
        public static readonly int ReportVersionInvalid = GetNewId(_commonErrorBase, 16);
        /// <summary>
        /// Une erreur est survenue lors de la génération du rapport.
        /// </summary>
        public static readonly int ReportGenerationError = GetNewId(_commonErrorBase, 17);
        /// <summary>
        /// Aucune fonctionnalité de type rapport n'est référencée pour cet identifiant.
        /// </summary>
        public static readonly int ReportFunctionalityNotFound = GetNewId(_commonErrorBase, 18);

        /// <summary>
        /// Le champ {0} ne respecte pas le format défini dans mes préférences.
        /// </summary>
        public static readonly int InvalidFormat = GetNewId(_commonErrorBase, 19);

        /// <summary>
        /// Le champ {0} ne respecte pas la longueur défini dans mes préférences.
        /// </summary>
        public static readonly int WrongLength = GetNewId(_commonErrorBase, 20);

        /// <summary>
        /// Le champ {0} contient un caractère incorrect.
        /// </summary>
        public static readonly int IllegalCharacter = GetNewId(_commonErrorBase, 21);

        /// <summary>
        /// Une erreur c'est produite lors du chargement des préférences.
        /// </summary>
        public static readonly int PreferenceDefinitionsLoadingError = GetNewId(_commonErrorBase, 22);
        /// <summary>
        /// La valeur minimum ne peut pas etre superieur a la valeur maximum.
        /// </summary>
        public static readonly int PreferenceDefinitionsMinMaxError = GetNewId(_commonErrorBase, 23);
        /// <summary>
        /// La valeur du parametre doit etre definie.
        /// </summary>
        public static readonly int PreferenceDefinitionsMandatoryError = GetNewId(_commonErrorBase, 24);

        /// <summary>
        /// Les criteres de recherche ne sont pas renseignes.
        /// </summary>
        public static readonly int SpecificationNull = GetNewId(_commonErrorBase, 25);
        /// <summary>
        /// La date serveur est invalide.
        /// </summary>
        public static readonly int CurrentDateInvalid = GetNewId(_commonErrorBase, 26);

        #region Remarks
        /// <summary>
        /// La Remarque n'est pas valide.
        /// </summary>
        public static readonly int RemarkUnknown = GetNewId(_commonErrorBase, 30);
        /// <summary>
        /// Le code de la remarque est vide.
        /// </summary>
        public static readonly int RemarkCodeMandatory = GetNewId(_commonErrorBase, 31);
        /// <summary>
        /// Le code de la remarque est déjà utilisé.
        /// </summary>
        public static readonly int RemarkCodeAlreadyUsed = GetNewId(_commonErrorBase, 32);
        /// <summary>
        /// Le nom est vide.
        /// </summary>
        public static readonly int RemarkNameMandatory = GetNewId(_commonErrorBase, 33);
        /// <summary>
        /// Le nom est déjà utilisé.
        /// </summary>
        public static readonly int RemarkNameAlreadyUsed = GetNewId(_commonErrorBase, 34);
        /// <summary>
        /// Le format du texte est vide.
        /// </summary>
        public static readonly int RemarkFormatTextMandatory = GetNewId(_commonErrorBase, 35);
        /// <summary>
        /// La valeur du Format du texte doit être un nombre compris entre 1 et 120.
        /// </summary>
        public static readonly int RemarkFormatTextIncorrect = GetNewId(_commonErrorBase, 36);
        /// <summary>
        /// Le type de REMARKS ne peut être modifié.
        /// </summary>
        public static readonly int RemarkKindChanged = GetNewId(_commonErrorBase, 37);
        /// <summary>
        /// Le type de donnée est incorrect
        /// </summary>
        public static readonly int RemarkKindIncorrect = GetNewId(_commonErrorBase, 38);
        /// <summary>
        /// Cette remarque est utilisée car rattachée à une catégorie de remarque.
        /// </summary>
        public static readonly int RemarkIsUsedFor = GetNewId(_commonErrorBase, 39);
        /// <summary>
        /// La valeur de validation est vide.
        /// </summary>
        public static readonly int RemarkListValueMandatory = GetNewId(_commonErrorBase, 40);
        /// <summary>
        /// La valeur Min doit être inférieure ou égale à la valeur Max.
        /// </summary>
        public static readonly int RemarkMinSupMax = GetNewId(_commonErrorBase, 41);
        /// <summary>
        /// La valeur Min doit être supérieure ou égale à 0 .
        /// </summary>
        public static readonly int RemarkMinIncorrect = GetNewId(_commonErrorBase, 42);
        /// <summary>
        /// La valeur Max doit être inférieure ou égale à 999999,99.
        /// </summary>
        public static readonly int RemarkMaxIncorrect = GetNewId(_commonErrorBase, 43);
        /// <summary>
        /// Repository de remarque invalide.
        /// </summary>
        public static readonly int RepositoryRemarkNull = GetNewId(_commonErrorBase, 44);
        /// <summary>
        /// Le nom est déjà utilisé.
        /// </summary>
        public static readonly int RemarkListValueNameAlreadyUsed = GetNewId(_commonErrorBase, 45);
        /// <summary>
        /// La valeur est vide.
        /// </summary>
        public static readonly int RemarkListValueNameMandatory = GetNewId(_commonErrorBase, 46);
        /// <summary>
        /// Le type de remarkes ne peut etre changé.
        /// </summary>
        public static readonly int RemarkKindChangeImpossible = GetNewId(_commonErrorBase, 47);
        #endregion

        #region Remarks category
        /// <summary>
        /// L'identifiant de la catégorie de remarques est inconnu.
        /// </summary>
        public static readonly int RemarksCategoryUnknown = GetNewId(_commonErrorBase, 50);
        /// <summary>
        /// Le code de la catégorie de remarques est vide.
        /// </summary>
        public static readonly int RemarksCategoryCodeMandatory = GetNewId(_commonErrorBase, 51);
        /// <summary>
        /// Le code de la catégorie de remarque est déjà utilisé
        /// </summary>
        public static readonly int RemarksCategoryCodeAlreadyUsed = GetNewId(_commonErrorBase, 52);
        /// <summary>
        /// Le nom est vide.
        /// </summary>
        public static readonly int RemarksCategoryNameMandatory = GetNewId(_commonErrorBase, 53);
        /// <summary>
        /// Le nom est déjà utilisé.
        /// </summary>
        public static readonly int RemarksCategoryNameAlreadyUsed = GetNewId(_commonErrorBase, 54);
        /// <summary>
        /// Le format du texte est vide.
        /// </summary>
        public static readonly int RemarksCategoryFormatTextMandatory = GetNewId(_commonErrorBase, 55);
        /// <summary>
        /// Donnée de format incorrect.
        /// </summary>
        public static readonly int RemarksCategoryFormatTextIncorrect = GetNewId(_commonErrorBase, 56);
        /// <summary>
        /// Impossible de mettre à jour ce type (Sum) car le même existe déjà sur les valeurs nominatives !
        /// </summary>
        public static readonly int RemarksCategoryWithSum = GetNewId(_commonErrorBase, 57);
        /// <summary>
        /// Le choix de l'opérateur est obligatoire.
        /// </summary>
        public static readonly int RemarksCategoryOperatorMandatory = GetNewId(_commonErrorBase, 58);
        /// <summary>
        /// Le choix de la valeur de contrôle est obligatoire.
        /// </summary>
        public static readonly int RemarksCategoryControlFieldMandatory = GetNewId(_commonErrorBase, 59);
        /// <summary>
        /// Cette catégorie de remarque est utilisée car rattachée à une valeur de remarque.
        /// </summary>
        public static readonly int RemarksCategoryIsUsedFor = GetNewId(_commonErrorBase, 60);
        /// <summary>
        /// L'attribut {0} n'est pas modifiable  par rapport à l'original return.
        /// </summary>
        public static readonly int RemarksCategoryUnmodifiedData = GetNewId(_commonErrorBase, 61);
        /// <summary>
        /// L'attribut {0} n'est pas modifiable.
        /// </summary>
        public static readonly int RemarksCategoryControlUnmodifiedData = GetNewId(_commonErrorBase, 79);

        /// <summary>
        /// La valeur du champs de contrôle est obligatoire.
        /// </summary>
        public static readonly int RemarksCategoryControlFieldValueMandatory = GetNewId(_commonErrorBase, 62);
        /// <summary>
        /// La valeur {0} saisi est inférieur au minimum demandé..
        /// </summary>
        public static readonly int RemarkValueUnderMinValue = GetNewId(_commonErrorBase, 70);
        /// <summary>
        /// La valeur {0} saisi est supérieur au maximum demandé.
        /// </summary>
        public static readonly int RemarkValueOverMaxValue = GetNewId(_commonErrorBase, 71);
        /// <summary>
        /// Le total {0} saisi n'est pas equivalent au total attendu.
        /// </summary>
        public static readonly int RemarkValueWrongTotal = GetNewId(_commonErrorBase, 72);
        /// <summary>
        /// L'opérateur saisi ({0}) est inconnu.
        /// </summary>
        public static readonly int RemarkValueUnknownOperator = GetNewId(_commonErrorBase, 73);
        /// <summary>
        /// L'identifiant de la valeur de la remarque est inconnu.
        /// </summary>
        public static readonly int RemarkValueIdNotFound = GetNewId(_commonErrorBase, 75);
        /// <summary>
        /// Identifiant Configuration animaux dans la ligne et dans le parent incohérents.
        /// </summary>
        public static readonly int RemarkValueIdNotEqual = GetNewId(_commonErrorBase, 76);
        /// <summary>
        /// Type Valeurs des remarques dans la ligne et dans le parent incohérents.
        /// </summary>
        public static readonly int RemarkValueKindNotEqual = GetNewId(_commonErrorBase, 77);
        /// <summary>
        /// Le champ {0} contient un caractère incorrect.
        /// </summary>
        public static readonly int RemarkValueFormatTextIncorrect = GetNewId(_commonErrorBase, 78);

        /// <summary>
        /// Ce type de remarque n'existe plus.
        /// </summary>
        public static readonly int RemarkRepositoryError1 = GetNewId(_commonErrorBase, 80);
        /// <summary>
        /// Ce numéro est inexistant.
        /// </summary>
        public static readonly int RemarkRepositoryError2 = GetNewId(_commonErrorBase, 81);
        /// <summary>
        /// Le type de leur numéro à venir est incorrect.
        /// </summary>
        public static readonly int RemarkRepositoryError3 = GetNewId(_commonErrorBase, 82);
        /// <summary>
        /// Le type de leur numéro à venir est incorrect.
        /// </summary>
        public static readonly int RemarkRepositoryError4 = GetNewId(_commonErrorBase, 83);
        /// <summary>
        /// conn._dbManager is not OK !!!!.
        /// </summary>
        public static readonly int RemarkRepositoryError5 = GetNewId(_commonErrorBase, 84);
        /// <summary>
        /// rt.InsertRemarkValues(conn._dbManager, remarkValue) nbChanged = 0.
        /// </summary>
        public static readonly int RemarkRepositoryError6 = GetNewId(_commonErrorBase, 85);
        #endregion

        #region Data Exchange
        /// <summary>
        /// Les éditeurs des fichiers FichierMaitre et FichierContenu sont différents.
        /// </summary>
        public static readonly int DataExchangeDifferentEditorName = GetNewId(_commonErrorBase, 90);
        /// <summary>
        /// Aucun format de données reconnu pour les fichiers {0} et {1}.
        /// FichiermaitreNom = {0}, FichierContenuNom = {1}.
        /// </summary>
        public static readonly int DataExchangeNoFormatFound = GetNewId(_commonErrorBase, 91);
        #endregion

        #endregion
        #region Company

        #region Groupe de ferme
        /// <summary>
        /// Le groupe de ferme est vide.
        /// </summary>
        public static readonly int FarmGroupMandatoryValue = GetNewId(_companyErrorBase, 0);
        /// <summary>
        /// Le groupe de ferme existe deja.
        /// </summary>
        public static readonly int FarmGroupExist = GetNewId(_companyErrorBase, 1);
        /// <summary>
        /// Le groupe de ferme est deja utilise.
        /// </summary>
        public static readonly int FarmGroupUse = GetNewId(_companyErrorBase, 2);
        /// <summary>
        /// Le groupe de ferme recherche n'est pas utilise.
        /// </summary>
        public static readonly int FarmGroupUnknown = GetNewId(_companyErrorBase, 3);
        /// <summary>
        /// Erreur de suppression d'un groupe de ferme.
        /// </summary>
        public static readonly int FarmGroupDelete = GetNewId(_companyErrorBase, 4);
        #endregion

        #region Ferme
        /// <summary>
        /// La ferme est vide.
        /// </summary>
        public static readonly int FarmMandatoryValue = GetNewId(_companyErrorBase, 10);
        /// <summary>
        /// La ferme est deja utilisee et inutilisable.
        /// </summary>
        public static readonly int FarmExist = GetNewId(_companyErrorBase, 11);
        /// <summary>
        /// La ferme est deja utilisee.
        /// </summary>
        public static readonly int FarmUse = GetNewId(_companyErrorBase, 12);
        /// <summary>
        /// Erreur de suppression d'une ferme.
        /// </summary>
        public static readonly int FarmDelete = GetNewId(_companyErrorBase, 13);
        #endregion

        #region Site
        /// <summary>
        /// Le site recherche n'est pas utilise.
        /// </summary>
        public static readonly int SiteUnknown = GetNewId(_companyErrorBase, 14);
        /// <summary>
        /// Le site est deja utilise ou inutilisable.
        /// </summary>
        public static readonly int SiteExist = GetNewId(_companyErrorBase, 15);
        /// <summary>
        /// Le site est vide.
        /// </summary>
        public static readonly int SiteMandatoryValue = GetNewId(_companyErrorBase, 16);
        #endregion Site

        #region Batiment
        /// <summary>
        /// Le batiment est null.
        /// </summary>
        public static readonly int ProductionUnitNull = GetNewId(_companyErrorBase, 17);
        /// <summary>
        /// Le batiment existe déjà.
        /// </summary>
        public static readonly int ProductionUnitExist = GetNewId(_companyErrorBase, 18);
        /// <summary>
        /// Le batiment est vide.
        /// </summary>
        public static readonly int ProductionUnitMandatoryValue = GetNewId(_companyErrorBase, 19);
        /// <summary>
        /// Le batiment n'est pas connu.
        /// </summary>
        public static readonly int ProductionUnitUnknown = GetNewId(_companyErrorBase, 20);
        /// <summary>
        /// Mauvais id de ferme associé au batiment.
        /// </summary>
        public static readonly int FarmUnknown = GetNewId(_companyErrorBase, 21);
        /// <summary>
        /// Veuillez sélectionner un bâtiment principal.
        /// </summary>
        public static readonly int ProductionUnitOnlyOneMain = GetNewId(_companyErrorBase, 22);
        /// <summary>
        /// Le batiment est deja utilisé.
        /// </summary>
        public static readonly int ProductionUnitUse = GetNewId(_companyErrorBase, 23);
        #endregion
        /// <summary>
        /// Numéro du site inchangeable.
        /// </summary>
        public static readonly int SiteNumberUnmodifiable = GetNewId(_companyErrorBase, 24);
        #endregion Company
        #region Others

        /// <summary>
        /// Importation de la base de données
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class ImportDatabase
        {
            /// <summary>
            /// Base d'erreur ImportDatabase
            /// </summary>
            static readonly int _importDatabaseErrorBase = GetNewBaseId(_commonErrorBase, 100, 50);

            /// <summary>
            /// Le code serveur Ediporc pour la base de données sélectionnée
            /// </summary>
            public static readonly int EdiporcServer = GetNewId(_importDatabaseErrorBase, 0);

            /// <summary>
            /// Le chemin d'accés à la base de données est invalide
            /// </summary>
            public static readonly int DatabasePathNotExist = GetNewId(_importDatabaseErrorBase, 1);

            /// <summary>
            /// Le chemin d'accés à l'exécutable SQLCMD est invalide
            /// </summary>
            public static readonly int ExePathNotExist = GetNewId(_importDatabaseErrorBase, 2);

            /// <summary>
            /// Le numéro du site est déjà utilisé
            /// </summary>
            public static readonly int SiteNumberExist = GetNewId(_importDatabaseErrorBase, 3);

            /// <summary>
            /// Le processus d'importation a été annulé
            /// </summary>
            public static readonly int ImportDatabaseCancel = GetNewId(_importDatabaseErrorBase, 4);

            /// <summary>
            /// Le code serveur Isaporc pour la base de données sélectionnée
            /// </summary>
            public static readonly int IsaporcServer = GetNewId(_importDatabaseErrorBase, 5);
        }

        /// <summary>
        /// Module Boar IA
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class BoarAI
        {
            /// <summary>
            /// Base d'erreur Boar IA
            /// </summary>
            static readonly int _boarAIErrorBase = GetNewBaseId(_coreErrorBase, 1200, 50);

            /// <summary>
            /// N° de boucle est vide.
            /// </summary>
            public static readonly int AdditionalNoMandatory = GetNewId(_boarAIErrorBase, 0);
            /// <summary>
            /// La date de naissance est obligatoire.	
            /// </summary>
            public static readonly int BirthDateMandatory = GetNewId(_boarAIErrorBase, 1);
            /// <summary>
            /// Animal déjà sauvegardé dans la grille.	
            /// </summary>
            public static readonly int BoarAIExist = GetNewId(_boarAIErrorBase, 2);
            /// <summary>
            /// BoarAI/Verrat non vendu mais boucle femelle.
            /// </summary>
            public static readonly int PresentAndFemale = GetNewId(_boarAIErrorBase, 3);
            /// <summary>
            /// BoarAI/Verrat non vendu mais sert (boucle mâle).	
            /// </summary>
            public static readonly int PresentAndMale = GetNewId(_boarAIErrorBase, 4);
            /// <summary>
            ///  BoarAI/Vendu mais boucle d'un sexe différent que femelle.
            /// </summary>
            public static readonly int NotPresentAndFemale = GetNewId(_boarAIErrorBase, 5);
            /// <summary>
            /// BoarAI/La date de début production doit être inférieure à la date de fin de production.	
            /// </summary>
            public static readonly int StartProductionDateInvalid = GetNewId(_boarAIErrorBase, 6);
            /// <summary>
            /// BoarAI/La date ne correspond pas à la date indiquée dans N° de boucle.	
            /// </summary>
            public static readonly int BirthDateInvalid = GetNewId(_boarAIErrorBase, 7);
            /// <summary>
            /// BoarAI/Une erreur est survenue lors du chargement	
            /// </summary>
            public static readonly int BoarAIUnknown = GetNewId(_boarAIErrorBase, 8);
            /// <summary>
            /// L'état de l'animal est obligatoire.	
            /// </summary>
            public static readonly int LookupInProductionAtMandatory = GetNewId(_boarAIErrorBase, 9);
            /// <summary>
            /// L'état de l'animal est obligatoire	
            /// </summary>
            public static readonly int LookupAvailableAtMandatory = GetNewId(_boarAIErrorBase, 10);
            /// <summary>
            /// BoarAI/La race est inconnue.
            /// </summary>
            public static readonly int BreedUnknown = GetNewId(_boarAIErrorBase, 11);
            /// <summary>
            /// BoarAI/Le tiers est inconnu.	
            /// </summary>
            public static readonly int ThirdUnknown = GetNewId(_boarAIErrorBase, 12);
            /// <summary>
            /// BoarAI/Date de réception non correspondante avec  N° de boucle.
            /// </summary>
            public static readonly int ThirdInvalid = GetNewId(_boarAIErrorBase, 13);
            /// <summary>
            /// BoarAI/Unité/site invalide	
            /// </summary>
            public static readonly int FarmAIUnknown = GetNewId(_boarAIErrorBase, 14);
            /// <summary>
            /// BoarAI/Femelle non vendue mais tatouée.	
            /// </summary>
            public static readonly int TattooAndFemale = GetNewId(_boarAIErrorBase, 15);
            /// <summary>
            /// BoarAI/Père invalide.	
            /// </summary>
            public static readonly int FatherInvalid = GetNewId(_boarAIErrorBase, 16);
            /// <summary>
            /// BoarAI/Mère invalide.
            /// </summary>
            public static readonly int MotherInvalid = GetNewId(_boarAIErrorBase, 17);
            /// <summary>
            /// BoarAI/NT boucle ne correspond pas à l'unité/site.	
            /// </summary>
            public static readonly int OriginNoInvalid = GetNewId(_boarAIErrorBase, 18);
            /// <summary>
            /// BoarAI/Animal mort avec boucle non vide.
            /// </summary>
            public static readonly int TattooAndDead = GetNewId(_boarAIErrorBase, 19);
            /// <summary>
            /// BoarAI/Animal réformé avec boucle non vide.
            /// </summary>
            public static readonly int TattooAndCastrated = GetNewId(_boarAIErrorBase, 20);
            /// <summary>
            /// BoarAI/Import verrats/ Contenu archive ZIP invalide.	
            /// </summary>
            public static readonly int ImportZipContentInvalid = GetNewId(_boarAIErrorBase, 30);
            /// <summary>
            /// BoarAI/Import verrats/ Le fichier sélectionné n'est pas un dump de base de données valide.	
            /// </summary>
            public static readonly int ImportFileExtensionInvalid = GetNewId(_boarAIErrorBase, 31);
            /// <summary>
            /// BoarAI/Import verrats/ Données du dump de base de données invalides.	
            /// </summary>
            public static readonly int ImportDataInvalid = GetNewId(_boarAIErrorBase, 32);
            /// <summary>
            /// BoarAI/Impossible d'importer un animal Femelle..	
            /// </summary>
            public static readonly int ImportFemale = GetNewId(_boarAIErrorBase, 33);
            /// <summary>
            /// BoarAI/Import verrats/ Vous n'avez pas sélectionné de fichier dump base de données.	
            /// </summary>
            public static readonly int ImportFileMandatory = GetNewId(_boarAIErrorBase, 34);
            /// <summary>
            /// L'attribut EndProductionDate n'est pas mis à jour en fonction de l'attribut RecoveryDate.
            /// </summary>
            public static readonly int EndProductionDateInvalid = GetNewId(_boarAIErrorBase, 35);
            /// <summary>
            /// BoarAI/Import verrats/ Fichier sélectionné n'existe pas.
            /// </summary>
            public static readonly int ImportFileNotExist = GetNewId(_boarAIErrorBase, 36);
            /// <summary>
            /// Aucun verrat n'a été choisi.
            /// </summary>
            public static readonly int ImportNoBoars = GetNewId(_boarAIErrorBase, 37);
        }

        /// <summary>
        /// Module Import Delivery
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class ImportDelivery
        {
            /// <summary>
            /// Base d'erreur Import Delivery
            /// </summary>
            static readonly int _importDeliveryErrorBase = GetNewBaseId(_coreErrorBase, 1250, 50);

            /// <summary>
            /// N° de boucle est vide.
            /// </summary>
            public static readonly int AdditionalNoMandatory = GetNewId(_importDeliveryErrorBase, 0);
            /// <summary>
            /// N° Site/Ferme Origine est obligatoire.	
            /// </summary>
            public static readonly int OriginSiteNumberMandatory = GetNewId(_importDeliveryErrorBase, 1);
            /// <summary>
            /// Importer des animaux/ Contenu d'une archive ZIP invalide.	
            /// </summary>
            public static readonly int ImportDeliveryInvalidFormat = GetNewId(_importDeliveryErrorBase, 2);
            /// <summary>
            /// Importer des animaux/ Veuillez sélectionner un fichier.	
            /// </summary>
            public static readonly int ImportDeliveryFileMandatory = GetNewId(_importDeliveryErrorBase, 3);
            /// <summary>
            /// Importer des animaux/ Le fichier sélectionné n'est pas un fichier de données valide.	
            /// </summary>
            public static readonly int ImportZipContentInvalid = GetNewId(_importDeliveryErrorBase, 4);
            /// <summary>
            /// Importer des animaux/ Le contenu du fichier de données est invalide.	
            /// </summary>
            public static readonly int ImportDataInvalid = GetNewId(_importDeliveryErrorBase, 5);
            /// <summary>
            /// Importer des animaux/ Site Invalide, Veuillez indiquer celui choisi.	
            /// </summary>
            public static readonly int ImportDeliveryInvalidSiteNumber = GetNewId(_importDeliveryErrorBase, 6);
            /// <summary>
            /// Importer un fichier de livraison/ Veuillez choisir une ferme valable dans la liste.	
            /// </summary>
            public static readonly int ImportDeliveryInvalidTarget = GetNewId(_importDeliveryErrorBase, 7);
            /// <summary>
            /// Destination,l'identifiant du batiment est obligatoire.	
            /// </summary>
            public static readonly int ImportDeliveryProductionUnitMandatory = GetNewId(_importDeliveryErrorBase, 8);
            /// <summary>
            /// Aucune généalogie à importer.	
            /// </summary>
            public static readonly int ImportNoDeliveryBreeders = GetNewId(_importDeliveryErrorBase, 9);
            /// <summary>
            /// Sexe de l'animal incohèrent dans les fichiers Excel.	
            /// </summary>
            public static readonly int ImportDeliverySexUnknow = GetNewId(_importDeliveryErrorBase, 10);
        }

        /// <summary>
        /// Animals
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class Animal
        {
            /// <summary>
            /// Base d'erreur Animal
            /// </summary>
            static readonly int _animalErrorBase = GetNewBaseId(_coreErrorBase, 1300, 100);

            /// <summary>
            /// Age Js 1 mise bas inférieur à 10 mois.	
            /// </summary>
            public static readonly int FemaleFirstCoveringAgeMin = GetNewId(_animalErrorBase, 0);
            /// <summary>
            /// Age Js 1 saillie inférieur à 5 mois.	
            /// </summary>
            public static readonly int MaleFirstCoveringAgeMin = GetNewId(_animalErrorBase, 1);
            /// <summary>
            /// Age Js mis en service inférieur à 8 mois.	
            /// </summary>
            public static readonly int BreederEntryAgeMin = GetNewId(_animalErrorBase, 2);
            /// <summary>
            /// Age Js mis en service supérieur à 8 mois.	
            /// </summary>
            public static readonly int MaleEntryAgeMax = GetNewId(_animalErrorBase, 3);
            /// <summary>
            /// Age Js 1 mise bas inférieur à 10 mois.	
            /// </summary>
            public static readonly int FarrowingAgeMin = GetNewId(_animalErrorBase, 4);
            /// <summary>
            /// Age Js 1 saillie supérieur à 8 mois.	
            /// </summary>
            public static readonly int FirstFarrowingAgeMax = GetNewId(_animalErrorBase, 5);
            /// <summary>
            /// Parité supérieur à 8.	
            /// </summary>
            public static readonly int ParityMax = GetNewId(_animalErrorBase, 6);
            /// <summary>
            /// Age Js mis en service supérieur à 8 mois.	
            /// </summary>
            public static readonly int FemaleEntryAgeMax = GetNewId(_animalErrorBase, 7);
        }

        /// <summary>
        /// Farrowing
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class Farrowing
        {
            /// <summary>
            /// Base d'erreur Farrowing
            /// </summary>
            static readonly int _farrowingErrorBase = GetNewBaseId(_coreErrorBase, 1400, 100);

            /// <summary>
            /// Intervalle de jours entre la date de saillie et la date de mise bas inférieur à 100 jours	
            /// </summary>
            public static readonly int IntervalCoveringFarrowingMin = GetNewId(_farrowingErrorBase, 0);
            /// <summary>
            /// Intervalle de jours entre la date de saillie et la date de mise bas supérieur à 200 jours	
            /// </summary>
            public static readonly int IntervalCoveringFarrowingMax = GetNewId(_farrowingErrorBase, 1);
            /// <summary>
            /// Intervalle de jours entre la date de saillie et la date de mise bas inférieur à 105 jours	
            /// </summary>
            public static readonly int IntervalCoveringFarrowingMinWarning = GetNewId(_farrowingErrorBase, 2);
            /// <summary>
            /// Intervalle de jours entre la date de saillie et la date de mise bas supérieur à 195 jours	
            /// </summary>
            public static readonly int IntervalCoveringFarrowingMaxWarning = GetNewId(_farrowingErrorBase, 3);
            /// <summary>
            /// Intervalle de jours entre la date de saillie et la date de mise bas inférieur à 109 jours	
            /// </summary>
            public static readonly int IntervalFarrowingFarrowingMin = GetNewId(_farrowingErrorBase, 4);
            /// <summary>
            /// Un cycle de 106 jours doit s'écouler entre deux dates de mise bas.	
            /// </summary>
            public static readonly int IntervalFarrowingFarrowingMaxWarning = GetNewId(_farrowingErrorBase, 5);
            /// <summary>
            /// Le nombre de porcelets gardés ne peut être supérieur à la somme des nombres de porcelets nés vif et morts momifiés.	
            /// </summary>
            public static readonly int KeptNumberTotalBornAndMummifiedMax = GetNewId(_farrowingErrorBase, 6);
            /// <summary>
            /// Le nombre de porcelets nés adoptés ne peut être supérieur au nombre de porcelets nés vif	
            /// </summary>
            public static readonly int KeptNumberIsUpperThanLivebornAndAdopted = GetNewId(_farrowingErrorBase, 7);
            /// <summary>
            /// Le nombre de porcelets morts ne peut être supérieur à la somme des nombres de porcelets nés vif et morts momifiés.	
            /// </summary>
            public static readonly int DeadNumberTotalBornAndMummifiedMax = GetNewId(_farrowingErrorBase, 8);
            /// <summary>
            /// Le nombre de porcelets nés vif doit être inférieur au nombre de porcelets nés	
            /// </summary>
            public static readonly int LivebornNumberMax = GetNewId(_farrowingErrorBase, 9);
            /// <summary>
            /// Le nombre de porcelets morts-nés doit être inférieur au nombre de porcelets nés	
            /// </summary>
            public static readonly int StillbornNumberMax = GetNewId(_farrowingErrorBase, 10);
            /// <summary>
            /// Le nombre de porcelets nés adoptés doit être inférieur au nombre de porcelets nés	
            /// </summary>
            public static readonly int AdoptedNumberMax = GetNewId(_farrowingErrorBase, 11);
            /// <summary>
            /// Le nombre de porcelets nés retirés doit être inférieur au nombre de porcelets nés	
            /// </summary>
            public static readonly int RemovedNumberMax = GetNewId(_farrowingErrorBase, 12);
            /// <summary>
            /// Vous ne pouvez pas faire une mise bas pour la truie sans faire d'échographie.	
            /// </summary>
            public static readonly int NegativeUltrasonography = GetNewId(_farrowingErrorBase, 13);
            /// <summary>
            /// La date de mise bas doit être renseignée.	
            /// </summary>
            public static readonly int FarrowingDateMandatory = GetNewId(_farrowingErrorBase, 14);
            /// <summary>
            /// La truie doit être renseignée	
            /// </summary>
            public static readonly int RegisterNoMandatory = GetNewId(_farrowingErrorBase, 15);
            /// <summary>
            /// Le nombre de porcelets gardés doit être renseigné	
            /// </summary>
            public static readonly int LivebornNumberMandatory = GetNewId(_farrowingErrorBase, 16);
            /// <summary>
            /// Le nombre de porcelets morts-nés doit être renseigné	
            /// </summary>
            public static readonly int StillbornNumberMandatory = GetNewId(_farrowingErrorBase, 17);
            /// <summary>
            /// Le nombre de porcelets nés doit être renseigné	
            /// </summary>
            public static readonly int TotalBornNumberMandatory = GetNewId(_farrowingErrorBase, 18);
            /// <summary>
            /// Le nombre de porcelets nés adoptés doit être renseigné.	
            /// </summary>
            public static readonly int AdoptedNumberMandatory = GetNewId(_farrowingErrorBase, 22);
            /// <summary>
            /// Le nombre de porcelets sevrés doit être renseigné.	
            /// </summary>
            public static readonly int RemovedNumberMandatory = GetNewId(_farrowingErrorBase, 23);
            /// <summary>
            /// Le nombre de porcelets mort doit être renseigné	
            /// </summary>
            public static readonly int DeadNumberMandatory = GetNewId(_farrowingErrorBase, 24);
            /// <summary>
            /// Le numéro de bâtiment du groupe d'attente doit être renseigné.	
            /// </summary>
            public static readonly int BatchMandatory = GetNewId(_farrowingErrorBase, 25);
            /// <summary>
            /// La date de mise bas ne peut être postérieure à la date du jour.	
            /// </summary>
            public static readonly int FarrowingDateInvalid = GetNewId(_farrowingErrorBase, 26);
            /// <summary>
            /// Le nombre de porcelets ne peut pas être 0 ou nul	
            /// </summary>
            public static readonly int TotalBornNumberInvalid = GetNewId(_farrowingErrorBase, 27);
            /// <summary>
            /// Le poids des mâles doit être renseigné	
            /// </summary>
            public static readonly int MaleLivebornNumberInvalid = GetNewId(_farrowingErrorBase, 28);
            /// <summary>
            /// Le poids des femelles doit être renseigné	
            /// </summary>
            public static readonly int FemaleLivebornNumberInvalid = GetNewId(_farrowingErrorBase, 29);
            /// <summary>
            /// Le poids passé en paramètre est superieur au maximum autorisé.raise .raise .
            /// </summary>
            public static readonly int LivebornAverageWeightMax = GetNewId(_farrowingErrorBase, 30);
            /// <summary>
            /// Le poids moyen est supérieur à 1,8 kilos	
            /// </summary>
            public static readonly int LivebornAverageWeightMaxWarning = GetNewId(_farrowingErrorBase, 31);
            /// <summary>
            /// Le poids moyen est inférieur à 1,0 kilo	
            /// </summary>
            public static readonly int LivebornAverageWeightMinWarning = GetNewId(_farrowingErrorBase, 32);
            /// <summary>
            /// Le poids total doit être renseigné	
            /// </summary>
            public static readonly int LivebornTotalWeightInvalid = GetNewId(_farrowingErrorBase, 33);
            /// <summary>
            /// Le nombre de porcelets nés vif doit être inférieur au nombre de porcelets nés	
            /// </summary>
            public static readonly int LivebornNumberInvalid = GetNewId(_farrowingErrorBase, 34);
            /// <summary>
            /// Le nombre de porcelets sevrés + morts-nés + morts + nés adoptés + nés retirés doit être égal au nombre de porcelets nés (sans sevrage partiel)	
            /// </summary>
            public static readonly int IncorrectBalanceWithoutPartialWeaning = GetNewId(_farrowingErrorBase, 35);
            /// <summary>
            /// Le nombre de porcelets sevrés + morts-nés + morts + nés adoptés + nés retirés doit être inférieur ou égal au nombre de porcelets nés (avec sevrage partiel)	
            /// </summary>
            public static readonly int IncorrectBalanceWithPartialWeaning = GetNewId(_farrowingErrorBase, 36);
            /// <summary>
            /// Le propriétaire technique est incorrect (plus de un).	
            /// </summary>
            public static readonly int ThirdUnknown = GetNewId(_farrowingErrorBase, 37);
            /// <summary>
            /// La truie n'est pas pleine	
            /// </summary>
            public static readonly int ThirdInvalid = GetNewId(_farrowingErrorBase, 38);
            /// <summary>
            /// Il y a déjà une truie d'adoption	
            /// </summary>
            public static readonly int CannotAddFarrowingSow = GetNewId(_farrowingErrorBase, 39);
            /// <summary>
            /// Vous ne pouvez pas faire une mise bas pour la truie parce qu'il	
            /// </summary>
            public static readonly int CannotCreateCovering = GetNewId(_farrowingErrorBase, 40);
            /// <summary>
            /// Le groupe de la truie doit être défini manuellement	
            /// </summary>
            public static readonly int SowsGroupUnknown = GetNewId(_farrowingErrorBase, 41);
            /// <summary>
            /// La bande n'existe pas ou elle a déjà été vendue	
            /// </summary>
            public static readonly int BatchUnknown = GetNewId(_farrowingErrorBase, 42);
            /// <summary>
            /// Le numéro de bâtiment du groupe d'attente est incorrect	
            /// </summary>
            public static readonly int BatchInvalid = GetNewId(_farrowingErrorBase, 43);
            /// <summary>
            /// La truie n'existe pas ou elle a déjà été vendue	
            /// </summary>
            public static readonly int SowUnknown = GetNewId(_farrowingErrorBase, 44);
            /// <summary>
            /// La mise bas n'a pas été faite	
            /// </summary>
            public static readonly int FarrowingUnknown = GetNewId(_farrowingErrorBase, 45);
            /// <summary>
            /// Vous ne pouvez pas faire une mise bas pour la truie parce que le poids moyen est supérieur au maximum	
            /// </summary>
            public static readonly int CannotCreateCoveringWithoutForced = GetNewId(_farrowingErrorBase, 46);
            /// <summary>
            /// Le type de mortalité des porcelets n'est pas valide.	
            /// </summary>
            public static readonly int PigletMortalityUnknown = GetNewId(_farrowingErrorBase, 47);
            /// <summary>
            /// Impossible de sauvegarder.	
            /// </summary>
            public static readonly int FarrowingAtSameDate = GetNewId(_farrowingErrorBase, 48);
            /// <summary>
            /// Des événements existent après cet événement	
            /// </summary>
            public static readonly int EventExistAfterFarrowing = GetNewId(_farrowingErrorBase, 49);
            /// <summary>
            /// Saisie invalide du nombre de porcelets nés mort	
            /// </summary>
            public static readonly int StillbornNumberInvalid = GetNewId(_farrowingErrorBase, 50);
        }

        /// <summary>
        /// Weaning
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class Weaning
        {
            /// <summary>
            /// Base d'erreur Weaning
            /// </summary>
            static readonly int _weaningErrorBase = GetNewBaseId(_coreErrorBase, 1500, 100);

            /// <summary>
            /// Le nombre de porcelets Sevré doit être inférieur au nombre de porcelets âgés	
            /// </summary>
            public static readonly int WeanedByNumberMax = GetNewId(_weaningErrorBase, 0);
            /// <summary>
            /// Le nombre de porcelets Sevré a la vente doit être inférieur à 50	
            /// </summary>
            public static readonly int WeanedByNumberMaxWarning = GetNewId(_weaningErrorBase, 1);
            /// <summary>
            /// La date de sevrage doit être renseignée.	
            /// </summary>
            public static readonly int WeaningDateMandatory = GetNewId(_weaningErrorBase, 2);
            /// <summary>
            /// La truie doit être renseignée	
            /// </summary>
            public static readonly int RegisterNoMandatory = GetNewId(_weaningErrorBase, 3);
            /// <summary>
            /// Le numéro de bâtiment du groupe d'attente doit être renseigné.	
            /// </summary>
            public static readonly int BatchMandatory = GetNewId(_weaningErrorBase, 4);
            /// <summary>
            /// La date de sevrage doit être postérieure ou égale à la date de mise bas	
            /// </summary>
            public static readonly int WeaningDateInvalid = GetNewId(_weaningErrorBase, 5);
            /// <summary>
            /// Le poids passé en paramètre ne correspond pas aux limitations.	
            /// </summary>
            public static readonly int WeanedAverageWeightMax = GetNewId(_weaningErrorBase, 6);
            /// <summary>
            /// Le poids des Porcelets Sevrés doit être inférieur au maximum défini dans les fichiers de calculs (par ex 21 kilos pour un âge moyen de 28 jours	
            /// </summary>
            public static readonly int WeanedAverageWeightMaxWarning = GetNewId(_weaningErrorBase, 7);
            /// <summary>
            /// Le poids des Porcelets Sevrés doit être supérieur à 4 kilos	
            /// </summary>
            public static readonly int WeanedAverageWeightMinWarning = GetNewId(_weaningErrorBase, 8);
            /// <summary>
            /// Le poids total doit être renseigné	
            /// </summary>
            public static readonly int WeanedTotalWeightInvalid = GetNewId(_weaningErrorBase, 9);
            /// <summary>
            /// Le poids des Porcelets Sevrés doit être inférieur au maximum défini dans les fichiers de calculs (par ex 21 kilos pour un âge situé entre 27 et 36 jours	
            /// </summary>
            public static readonly int WeaningPigletsAgeMax = GetNewId(_weaningErrorBase, 10);
            /// <summary>
            /// Le nombre de porcelets sevrés + morts-nés + morts + nés adoptés + nés retirés doit être égal au nombre de porcelets nés (sans sevrage partiel)	
            /// </summary>
            public static readonly int IncorrectBalanceWithoutPartialWeaning = GetNewId(_weaningErrorBase, 11);
            /// <summary>
            /// Le nombre de porcelets sevrés + morts-nés + morts + nés adoptés + nés retirés doit être inférieur ou égal au nombre de porcelets nés (avec sevrage partiel)	
            /// </summary>
            public static readonly int IncorrectBalanceWithPartialWeaning = GetNewId(_weaningErrorBase, 12);
            /// <summary>
            /// Le propriétaire technique est incorrect (plus de un).	
            /// </summary>
            public static readonly int ThirdUnknown = GetNewId(_weaningErrorBase, 13);
            /// <summary>
            /// La truie n'est pas pleine	
            /// </summary>
            public static readonly int ThirdInvalid = GetNewId(_weaningErrorBase, 14);
            /// <summary>
            /// Il y a déjà une truie d'adoption	
            /// </summary>
            public static readonly int CannotAddWeaningSow = GetNewId(_weaningErrorBase, 15);
            /// <summary>
            /// La date de sevrage doit être postérieure ou égale à la date de mise bas	
            /// </summary>
            public static readonly int WeaningDateFarrowingInvalide = GetNewId(_weaningErrorBase, 16);
            /// <summary>
            /// La date de sevrage doit être postérieure ou égale à la date de l'événement précédent	
            /// </summary>
            public static readonly int WeaningDatePreviousEventInvalide = GetNewId(_weaningErrorBase, 17);
            /// <summary>
            /// L'âge des porcelets est inférieure aux limites, même si des porcelets sont encore présents	
            /// </summary>
            public static readonly int WeaningDateRGREPSV010 = GetNewId(_weaningErrorBase, 18);
            /// <summary>
            /// Le groupe de la truie doit être défini	
            /// </summary>
            public static readonly int SowsGroupUnknown = GetNewId(_weaningErrorBase, 19);
            /// <summary>
            /// La bande n'existe pas ou elle a déjà été vendue	
            /// </summary>
            public static readonly int BatchUnknown = GetNewId(_weaningErrorBase, 20);
            /// <summary>
            /// Le numéro de bâtiment du groupe d'attente est incorrect	
            /// </summary>
            public static readonly int BatchInvalid = GetNewId(_weaningErrorBase, 21);
            /// <summary>
            /// La truie n'existe pas ou elle a déjà été vendue	
            /// </summary>
            public static readonly int SowUnknown = GetNewId(_weaningErrorBase, 22);
            /// <summary>
            /// Le sevrage n'a pas été fait	
            /// </summary>
            public static readonly int WeaningUnknown = GetNewId(_weaningErrorBase, 23);
            /// <summary>
            /// Le nombre de porcelets adoptés doit être inférieur au nombre de porcelets présent en truie d'adoption	
            /// </summary>
            public static readonly int AdoptiveWeanedNumberMax = GetNewId(_weaningErrorBase, 24);
            /// <summary>
            /// L'allaitement doit être nul à cause d'évènements postérieurs	
            /// </summary>
            public static readonly int WeaningSowInvalid = GetNewId(_weaningErrorBase, 25);
            /// <summary>
            /// Le nombre de jours de lactation dépasse la limite.	
            /// </summary>
            public static readonly int LactationDurationMax = GetNewId(_weaningErrorBase, 26);
            /// <summary>
            /// Le sevrage existe déjà	
            /// </summary>
            public static readonly int WeaningAllreadyExists = GetNewId(_weaningErrorBase, 27);
            /// <summary>
            /// Pas d'abort assure sans passer par l'adoption	
            /// </summary>
            public static readonly int AbortionWithoutAdoption = GetNewId(_weaningErrorBase, 28);
            /// <summary>
            /// Impossible de mettre à jour l'événement de sevrage.
            /// </summary>
            public static readonly int WeaningUpdateImpossible = GetNewId(_weaningErrorBase, 29);
            /// <summary>
            /// L'âge des porcelets est obligatoire parce que le nombre des porcelets sevrés est non nul	
            /// </summary>
            public static readonly int PigletsAgeMandatory = GetNewId(_weaningErrorBase, 30);
            /// <summary>
            /// Le nombre de porcelets sevrés doit être supérieur au nombre de porcelets âgés	
            /// </summary>
            public static readonly int WeaningPigletsAgeMin = GetNewId(_weaningErrorBase, 31);
            /// <summary>
            /// Saisie invalide du nombre de porcelets nés adoptés	
            /// </summary>
            public static readonly int AdoptedNumberInvalid = GetNewId(_weaningErrorBase, 32);
            /// <summary>
            /// Le nombre de porcelets adoptés doit être égal au nombre de porcelets présent en truie d'adoption	
            /// </summary>
            public static readonly int IncorrectBalanceAdoptiveWeaning = GetNewId(_weaningErrorBase, 33);
            /// <summary>
            /// Le sevrage échoue car une mise bas est postérieure à cette date	
            /// </summary>
            public static readonly int WeaningFarrowingInvalid = GetNewId(_weaningErrorBase, 34);
            /// <summary>
            /// Le type de mortalité des porcelets n'est pas valide.	
            /// </summary>
            public static readonly int PigletMortalityUnknown = GetNewId(_weaningErrorBase, 35);
        }

        /// <summary>
        /// Éditer une valeur de mortalité des porcelets
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class PigletMortalityValue
        {
            /// <summary>
            /// Base d'erreur Éditer une valeur de mortalité des porcelets
            /// </summary>
            static readonly int _PigletMortalityValueErrorBase = GetNewBaseId(_coreErrorBase, 1600, 10);

            /// <summary>
            /// La date est invalide.	
            /// </summary>
            public static readonly int DateInvalid = GetNewId(_PigletMortalityValueErrorBase, 0);
            /// <summary>
            /// Le nombre de porcelets est obligatoire     
            /// </summary>
            public static readonly int DeadNumberMandatory = GetNewId(_PigletMortalityValueErrorBase, 1);
            /// <summary>
            /// La date et la mortalité doivent être renseignées.	
            /// </summary>
            public static readonly int DateOrPigletMortalityIdMandatory = GetNewId(_PigletMortalityValueErrorBase, 2);
            /// <summary>
            /// Le poids passé en paramètre ne correspond pas aux limitations.	
            /// </summary>
            public static readonly int WeanedWeightMaxError = GetNewId(_PigletMortalityValueErrorBase, 3);
            /// <summary>
            /// Le poids des Porcelets Sevrés doit être inférieur au maximum défini dans les fichiers de calculs    
            /// </summary>
            public static readonly int WeanedWeightMaxWarning = GetNewId(_PigletMortalityValueErrorBase, 4);
            /// <summary>
            /// Le nombre de porcelets sevrés + morts-nés + morts + nés adoptés + nés retirés doit être inférieur ou égal au nombre de porcelets nés     
            /// </summary>
            public static readonly int RemainingPigletsInvalid = GetNewId(_PigletMortalityValueErrorBase, 5);
            /// <summary>
            /// Le nombre de mortalité renseignée est supérieur aux nombres qui peuvent être sevrés,déclaré partiellement mort à la mise bas ou encore sevrés partiellement par événement de sevrage.
            /// </summary>
            public static readonly int TotalDeadNumberInvalid = GetNewId(_PigletMortalityValueErrorBase, 6);
            /// <summary>
            /// Le type de mortalité est incorrect.	
            /// </summary>
            public static readonly int PigletMortalityInvalid = GetNewId(_PigletMortalityValueErrorBase, 7);
        }

        /// <summary>
        /// Préférences objectifs et alertes, gestion des bandes
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class PreferenceBreedingTargetAlert
        {
            /// <summary>
            /// Base d'erreur PreferenceBreedingTargetAlert
            /// </summary>
            static readonly int _PreferenceBreedingTargetAlertErrorBase = GetNewBaseId(_coreErrorBase, 1650, 50);

            /// <summary>
            /// Le nombre de truies saillies doit être inférieur au nombre de truies réellement utilisées.	BatchCoveredGiltsNumberTargetError
            /// </summary>
            public static readonly int BatchCoveredGiltsNumberTargetError = GetNewId(_PreferenceBreedingTargetAlertErrorBase, 0);
            /// <summary>
            /// Le nombre de truies gestantes doit être inférieur au nombre de truies réellement utilisées.	
            /// </summary>	
            public static readonly int BatchInPigSowsNumberTargetError = GetNewId(_PreferenceBreedingTargetAlertErrorBase, 1);
            /// <summary>
            /// Le nombre de truies retours chaleurs doit être inférieur au nombre de truies réellement utilisées.	
            /// </summary>
            public static readonly int BatchReturnsToHeatNumberTargetError = GetNewId(_PreferenceBreedingTargetAlertErrorBase, 2);
            /// <summary>
            /// Le nombre de truies en mise bas doit être inférieur au nombre de truies réellement utilisées.	
            /// </summary>
            public static readonly int BatchFarrowingNumberTargetError = GetNewId(_PreferenceBreedingTargetAlertErrorBase, 3);
            /// <summary>
            /// Le pourcentage de porcelets mort-nés en carrière doit être inférieur au nombre de porcelets nés-vifs et morts-nés.	
            /// </summary>
            public static readonly int CareerStillbornRateOnTotalBornTargetError = GetNewId(_PreferenceBreedingTargetAlertErrorBase, 20);
            /// <summary>
            /// Le pourcentage de porcelets mort-nés en carrière doit être supérieur au nombre de porcelets nés-vifs et morts-nés.	
            /// </summary>
            public static readonly int CareerStillbornRateOnTotalBornAlertError = GetNewId(_PreferenceBreedingTargetAlertErrorBase, 21);
            /// <summary>
            /// Le pourcentage de porcelets mort-nés en carrière doit être inférieur au nombre de porcelets nés-vifs.
            /// </summary>
            public static readonly int CareerMortalityRateOnLivebornTargetError = GetNewId(_PreferenceBreedingTargetAlertErrorBase, 22);
            /// <summary>
            /// Le pourcentage de porcelets mort-nés en carrière doit être supérieur au nombre de porcelets nés-vifs.	
            /// </summary>
            public static readonly int CareerMortalityRateOnLivebornAlertError = GetNewId(_PreferenceBreedingTargetAlertErrorBase, 23);
            /// <summary>
            /// Le nombre de porcelets sevrés en carrière doit être inférieur aux nombres de porcelets nés-vifs et morts-nés.	
            /// </summary>
            public static readonly int CareerMortalityRateOnTotalBornTargetError = GetNewId(_PreferenceBreedingTargetAlertErrorBase, 24);
            /// <summary>
            /// Le nombre de porcelets sevrés en carrière doit être supérieur aux nombres de porcelets nés-vifs et morts-nés.	
            /// </summary>
            public static readonly int CareerMortalityRateOnTotalBornAlertError = GetNewId(_PreferenceBreedingTargetAlertErrorBase, 25);
            /// <summary>
            /// Le nombre de porcelets nés totaux en carrière doit être inférieur aux nombres de porcelets nés-vifs et morts-nés.	
            /// </summary>
            public static readonly int CareerTotalBornNumberByLitterTargetError = GetNewId(_PreferenceBreedingTargetAlertErrorBase, 26);
            /// <summary>
            /// Le nombre de porcelets nés-vifs en carrière doit être inférieur aux nombres de porcelets nés-vifs.	
            /// </summary>
            public static readonly int CareerLivebornNumberByLitterTargetError = GetNewId(_PreferenceBreedingTargetAlertErrorBase, 27);
            /// <summary>
            /// Le nombre de porcelets nés totaux en carrière doit être supérieur aux nombres de porcelets nés-vifs et morts-nés.
            /// </summary>
            public static readonly int CareerTotalBornNumberByLitterAlertError = GetNewId(_PreferenceBreedingTargetAlertErrorBase, 28);
            /// <summary>
            /// Le nombre de porcelets nés-vifs en carrière doit être supérieur aux nombres de porcelets nés-vifs et morts-nés.	
            /// </summary>
            public static readonly int CareerLivebornNumberByLitterAlertError = GetNewId(_PreferenceBreedingTargetAlertErrorBase, 29);
        }

        /// <summary>
        /// Retardées
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class SowInputDelay
        {
            /// <summary>
            /// Base d'erreur SowsInputDelay
            /// </summary>
            static readonly int _SowsInputDelayErrorBase = GetNewBaseId(_coreErrorBase, 1750, 50);

            /// <summary>
            /// Le taux de saillies sans mises bas doit être inférieur au nombre de truies retardés	
            /// </summary>
            public static readonly int CoveringWithoutFarrowingMinError = GetNewId(_SowsInputDelayErrorBase, 0);
        }

        /// <summary>
        /// Planning des salles
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class BreedingWorkSheet
        {
            /// <summary>
            /// Base d'erreur BreedingWorkSheet
            /// </summary>
            static readonly int _BreedingWorkSheetErrorBase = GetNewBaseId(_coreErrorBase, 1800, 50);

            /// <summary>
            /// Le choix de la période est obligatoire	
            /// </summary>
            public static readonly int ModeMandatory = GetNewId(_BreedingWorkSheetErrorBase, 0);
            /// <summary>
            /// La date de fin doit être supérieure ou égale à la date de début	
            /// </summary>
            public static readonly int DateMandatory = GetNewId(_BreedingWorkSheetErrorBase, 1);
            /// <summary>
            /// La date de début doit être postérieure ou égale à la date du jour	
            /// </summary>
            public static readonly int DateError = GetNewId(_BreedingWorkSheetErrorBase, 2);
            /// <summary>
            /// Le nombre de truies à sevrer doit être renseigné	
            /// </summary>
            public static readonly int WeanedSowsFromMandatory = GetNewId(_BreedingWorkSheetErrorBase, 3);
            /// <summary>
            /// Le bâtiment doit être renseigné assure sans passer par l'adoption	
            /// </summary>
            public static readonly int BatchIdsMandatory = GetNewId(_BreedingWorkSheetErrorBase, 4);
            /// <summary>
            /// Le groupe de bâtiments doit être renseigné	
            /// </summary>
            public static readonly int WeekIdsMandatory = GetNewId(_BreedingWorkSheetErrorBase, 5);
            /// <summary>
            /// La limite du nombre de jours de retard doit être renseignée	
            /// </summary>
            public static readonly int DelayExceedingToMandatory = GetNewId(_BreedingWorkSheetErrorBase, 6);
            /// <summary>
            /// Le réglage minimum du critère d'intervale entre événement de saillie et événement de mise bas doit être renseigné	
            /// </summary>
            public static readonly int CoveringFarrowingValueMinMandatory = GetNewId(_BreedingWorkSheetErrorBase, 7);
            /// <summary>
            /// Le réglage maximum du critère d'intervale entre événement de saillie et événement de mise bas doit être renseigné	
            /// </summary>
            public static readonly int CoveringFarrowingValueMaxMandatory = GetNewId(_BreedingWorkSheetErrorBase, 8);
            /// <summary>
            /// Le réglage minimum du critère d'intervale entre événement de saillie et événement de mise bas doit être inférieur ou égal
            /// au réglage maximum.	
            /// </summary>
            public static readonly int CoveringFarrowingValueMaxInvalid = GetNewId(_BreedingWorkSheetErrorBase, 9);
            /// <summary>
            /// Le nombre de jours de lactation à partir de doit être inférieur ou égal au nombre de jour de lactation à	
            /// </summary>
            public static readonly int CoveringFarrowingValueFromMandatory = GetNewId(_BreedingWorkSheetErrorBase, 10);
            /// <summary>
            /// Le nombre de jours de lactation à partir de doit être inférieur ou égal au nombre de jour de lactation à	
            /// </summary>
            public static readonly int LactationDurationFromMandatory = GetNewId(_BreedingWorkSheetErrorBase, 11);
            /// <summary>
            /// Le bâtiment doit être renseigné.	
            /// </summary>
            public static readonly int BatchIdMandatory = GetNewId(_BreedingWorkSheetErrorBase, 12);
        }

        /// <summary>
        /// DataEditorBase
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class View
        {
            /// <summary>
            /// Base d'erreur DataEditorBase
            /// </summary>
            static readonly int _viewErrorBase = GetNewBaseId(_coreErrorBase, 1850, 20);

            /// <summary>
            /// Le nom est vide	
            /// </summary>
            public static readonly int NameMandatory = GetNewId(_viewErrorBase, 0);
            /// <summary>
            /// Le nom existe déjà	
            /// </summary>
            public static readonly int NameExist = GetNewId(_viewErrorBase, 1);
        }

        /// <summary>
        /// ErrorMobility
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class ErrorMobility
        {
            /// <summary>
            /// Base d'erreur ErrorMobility
            /// </summary>
            static readonly int _viewErrorBase = GetNewBaseId(_coreErrorBase, 1900, 150);

            /// <summary>
            /// Le fichier de combinatoire n'a pas été trouvé.	
            /// </summary>
            public static readonly int CombinatorialNotFound = GetNewId(_viewErrorBase, 0);
            /// <summary>
			/// La parité est supérieure au maximum autorisé à cet animal, l'animal a été retiré.
            /// </summary>
            public static readonly int ParityMax = GetNewId(_viewErrorBase, 1);
            /// <summary>
			/// Le nombre d'événements est supérieur au maximum autorisé à cet animal, l'animal a été retiré.
            /// </summary>
            public static readonly int EventNumberMax = GetNewId(_viewErrorBase, 2);
            /// <summary>
            /// La date de l'événement est incorrecte, l'animal a été retiré.
            /// </summary>
            public static readonly int DateInvalid = GetNewId(_viewErrorBase, 3);
            /// <summary>
            /// Format Json invalide  
            /// </summary>
            public static readonly int JSONInvalid = GetNewId(_viewErrorBase, 4);
            /// <summary>
            /// Aucune bande n’a été saisi.
            /// </summary>
            public static readonly int BatchInvalid = GetNewId(_viewErrorBase, 5);
            /// <summary>
            /// Le type d'événement n’est pas valide  
            /// </summary>
            public static readonly int EventKindInvalid = GetNewId(_viewErrorBase, 6);
            /// <summary>
            /// Le domaine chargé n'est pas dans la liste des domaines initialisés du device .
            /// </summary>
            public static readonly int DomainNotInitialized = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 7);
            /// <summary>
            /// L’authentification a échoué .
            /// </summary>
            public static readonly int AuthenticationFailed = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 8);
            /// <summary>
            /// La licence est invalide.
            /// </summary>
            public static readonly int LicenceInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 9);
            /// <summary>
            /// Verrat inconnu.
            /// </summary>
            public static readonly int BoarUnknown = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 10);
            /// <summary>
            /// Date de la saillie invalide doit être postérieure ou égale a la date de réception de la semence.
            /// </summary>
            public static readonly int CoveringDateBoarError = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 11);
            ///<summary>
            /// Méthode de saillie inconnue.
            ///</summary>
            public static readonly int CoveringTypeInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 12);
            ///<summary>
            /// Cause de réforme inconnue.
            ///</summary>
            public static readonly int CullingCauseInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 13);
            ///<summary>
            /// La clé du paramètre local n'est pas trouvée.
            ///</summary>
            public static readonly int KeyNotFound = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 14);
            ///<summary>
            /// Le type d’événement suivant n’est pas valide  
            ///</summary>
            public static readonly int NextEventKindInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 15);
            ///<summary>
            /// Identifiant du bâtiment inconnu.
            ///</summary>
            public static readonly int ProductionUnitIdInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 16);
            ///<summary>
            /// La création de l’image du code à barre a échoué.
            ///</summary>
            public static readonly int QrCodePictureCreationFailed = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 17);
            ///<summary>
            /// La suppression de l’image du code à barre a échoué.
            ///</summary>
            public static readonly int QrCodePictureDeletionFailed = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 18);
            ///<summary>
            /// Le chargement des paramètres de synchronisation a échoué.
            ///</summary>
            public static readonly int LoadingSynchroParametersFailed = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 19);
            ///<summary>
            /// Le nombre de porcelets mort pendant l'avortement est supèrieur au nombre de porcelets nés morts .
            ///</summary>
            public static readonly int AbortionRuntInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 20);
            ///<summary>
            /// Le nombre de porcelets conservé est supèrieur au nombre de porcelets nés vifs .
            ///</summary>
            public static readonly int FarrowingKeptNumberInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 21);
            ///<summary>
            /// Identifiant du domaine inconnu.
            ///</summary>
            public static readonly int DomainIdInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 22);
            ///<summary>
            /// La date de l'événement est incorrecte, l’opération de synchronisation à échoué.
            ///</summary>
            public static readonly int EventDateInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 23);
            ///<summary>
            /// Identifiant de la mortalité inconnue.
            ///</summary>
            public static readonly int PigletMortalityIdInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 24);
            ///<summary>
            /// La date de l'événement mortalité est incorrecte.
            ///</summary>
            public static readonly int PigletMortalityDateInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 25);
            ///<summary>
            /// Le nombre de porcelets morts est supérieur au nombre de porcelets disponibles.
            ///</summary>
            public static readonly int PigletMortalityTotalNumberInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 26);
            ///<summary>
            /// Le nombre de porcelets actuel de la truie ne correspond pas au nombre de porcelets dans son cheptel.
            ///</summary>
            public static readonly int PigletsBalanceInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 27);
            ///<summary>
            /// Le nombre de porcelets sevrés est supérieur au nombre de porcelets âgés.
            ///</summary>
            public static readonly int WeanedByAgeInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 28);
            ///<summary>
            /// L'événement n'a pas été trouvé.
            ///</summary>
            public static readonly int EventNotFound = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 29);
            ///<summary>
            /// Le domaine n'a pas été trouvé.
            ///</summary>
            public static readonly int DomainNotFound = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 30);
            ///<summary>
            /// La version de la base de données n'est pas compatible.
            /// </summary>
            public static readonly int DatabaseVersionInvalid = GetNewId(_viewErrorBase, 31);

            ///<summary>
			/// Le code de la race est incorrecte
			/// </summary>
			public static readonly int BreedInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 32);
		}

		/// <summary>
		/// Échanges avec les fichiers EmptyShell/PREFILVIDE *.txt
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class SowSheet
        {
            /// <summary>
            /// Base d'erreur de fiche truie
            /// </summary>
            static readonly int _viewErrorBase = GetNewBaseId(_coreErrorBase, 2050, 100);

            /// <summary>
            /// La truie a un matiricule invalide
            /// <para>Récupérer la première truie sinon la seconde sinon la troisième.</para>
            /// </summary>
            public static readonly int RegisterNoInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 1);
            /// <summary>
            /// La date de livraison n'est pas valide.
            /// <para>Récupérer la date de livraison sinon la date du premier événement.</para>
            /// </summary>
            public static readonly int DeliveryDateInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 2);
            /// <summary>
            /// Le poids n'est pas valide.
            /// <para>Pas de poids ou poids nul</para>
            /// </summary>
            public static readonly int WeightInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 3);
            /// <summary>
            /// La truie a un éartag numéro invalide
            /// <para>Récupérer la première truie sinon la seconde sinon la troisième.</para>
            /// </summary>
            public static readonly int EarTagNoInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 4);
            /// <summary>
            /// Truie inconnue dans le cheptel
            /// </summary>
            public static readonly int SowUnknown = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 5);
            /// <summary>
            /// Race inconnue dans le cheptel
            /// </summary>
            public static readonly int BreedUnknown = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 6);
            /// <summary>
            /// Groupe de truies inconnu dans le cheptel
            /// </summary>
            public static readonly int SowsGroupUnknown = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 7);
            /// <summary>
            /// Cause de réforme inconnue dans le cheptel
            /// </summary>
            public static readonly int CullingCauseUnknown = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 8);
            /// <summary>
            /// Tiers inconnu dans le cheptel
            /// </summary>
            public static readonly int ThirdUnknown = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 9);
            /// <summary>
            /// La cause de réforme est invalide. La truie appartient à un autre tiers.
            /// </summary>
            public static readonly int CullingCauseInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 10);
            /// <summary>
            /// La date de la réforme n'est pas valide.
            /// </summary>
            public static readonly int EventDateInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 11);
            /// <summary>
            /// Le motif de la vente est obligatoire.
            /// </summary>
            public static readonly int SaleReasonInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 12);
            /// <summary>
            /// Réforme pendant l'allaitement.
            /// </summary>
            public static readonly int OutputDuringNursing = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 13);
            /// <summary>
            /// La truie n'existe pas ou elle a déjà été vendue.
            /// </summary>
            public static readonly int SowInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 14);
            /// <summary>
            /// L'animal de sortie ne peut être supprimé car il fait l'objet d'un suivi sanitaire
            /// </summary>
            public static readonly int CannotDeleteTransferOutput = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 15);
            /// <summary>
            /// Bâtiment inconnu dans le cheptel.
            /// </summary>
            public static readonly int ProductionUnitUnknown = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 16);
            /// <summary>
            /// Bâtiment d'origine non compatible avec les données entrées
            /// </summary>
            public static readonly int ProductionUnitInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 17);
            /// <summary>
            /// Numéro de rang de portée invalide.
            /// </summary>
            public static readonly int RuntInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 18);
            /// <summary>
            /// Nombre de porcelets allaités invalide.
            /// </summary>
            public static readonly int AdoptedNumberInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 19);
            /// <summary>
            /// Age moyen au sevrage invalide.
            /// </summary>
            public static readonly int WeanedAverageAgeInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 20);
            /// <summary>
            /// Gestation aléatoire invalide.
            /// </summary>
            public static readonly int WeanedByNumberInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 21);
            /// <summary>
            /// Poids total des porcelets sevrés invalide (total>3000 kg)
            /// </summary>
            public static readonly int WeanedTotalWeightInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 22);
            /// <summary>
            /// Nombre de porcelets mort-nés+mâles+femelles vivants invalide.
            /// </summary>
            public static readonly int TotalBornNumberInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 23);
            /// <summary>
            /// Nombre de porcelets mâles vivants invalide.
            /// <para>Nombre manquant</para>
            /// </summary>
            public static readonly int MaleLivebornNumberInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 24);
            /// <summary>
            /// Nombre de porcelets femelles vivantes invalide.
            /// <para>Nombre manquant</para>
            /// </summary>
            public static readonly int FemaleLivebornNumberInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 25);
            /// <summary>
            /// Nombre de porcelets mâles et femelles vivants invalide.
            /// </summary>
            public static readonly int LivebornNumberInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 26);
            /// <summary>
            /// Nombre de porcelets arrêter de téter (sevrés+mort-nés+décès+réformés) invalide.
            /// </summary>
            public static readonly int KeptNumberInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 27);
            /// <summary>
            /// Nombre de porcelets après allaitement croisé (mâles en trop+femelles en trop) invalide.
            /// </summary>
            public static readonly int DeadNumberInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 28);
            /// <summary>
            /// Nombre de porcelets mort-nés invalide.
            /// </summary>
            public static readonly int StillbornNumberInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 29);
            /// <summary>
            /// Nombre de truies retirées
            /// </summary>
            public static readonly int RemovedNumberInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 30);
            /// <summary>
            /// Poids total des porcelets mâles et femelles vivants invalide.
            /// </summary>
            public static readonly int LivebornTotalWeightInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 31);
            /// <summary>
            /// Nombre de fœtus momifiés invalide.
            /// <para>Fœtus mort au cours des 3 premières semaines de gestation</para>
            /// </summary>
            public static readonly int MummifiedNumberInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 32);
            /// <summary>
            /// Événements non compatibles.
            /// <para>Appel au tiers précédent</para>
            /// </summary>
            public static readonly int EventNotCompatible = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 33);
            /// <summary>
            /// Nombre de porcelets significatif des données invalide.
            /// </summary>
            public static readonly int EventNumberMax = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 34);
            /// <summary>
            /// Nombre de porcelets adoptés non égal au nombre de porcelets par tiers.
            /// </summary>
            public static readonly int IncorrectBalanceAdoptiveWeaning = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 35);
            /// <summary>
            /// Nombre de porcelets après le sevrage sup à celui du nombre de porcelets par tiers.
            /// </summary>
            public static readonly int IncorrectBalanceWeaning = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 36);
            /// <summary>
            /// Référence à la truie elle-même dans la balance de chaque ligne
            /// </summary>
            public static readonly int CannotDeleteParity = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 37);
            /// <summary>
            /// Résultat de l'échographie invalide.
            /// </summary>
            public static readonly int UltrasonographyResultInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 38);
            /// <summary>
            /// Parité invalide.
            /// </summary>
            public static readonly int ParityInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 39);
            /// <summary>
            /// Destination invalide.
            /// </summary>
            public static readonly int DestinationProductionUnitIdInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 40);
            /// <summary>
            /// Nombre de tétines invalide.
            /// <para>Pas de nombre de tétines ou nombre nul</para>
            /// </summary>
            public static readonly int TeatsNumberInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 41);
            /// <summary>
            /// Le verrat est inconnu.
            /// </summary>
            public static readonly int BoarInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 42);
            /// <summary>
            /// L'animal de mise bas ne peut être supprimé car il fait l'objet d'un suivi sanitaire
            /// </summary>
            public static readonly int CannotDeleteFarrowing = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 43);
            /// <summary>
            /// La date est invalide.
            /// </summary>
            public static readonly int BirthDateInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 44);
        }

        /// <summary>
        /// Exports 
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class PeriodResult
        {
            /// <summary>
            /// Base d'erreur de BasePeriodResult
            /// </summary>
            static readonly int _periodFilterErrorBase = GetNewBaseId(_coreErrorBase, 2150, 100);

            /// <summary>
            /// La date de début doit être antérieure ou identique à la date de fin.
            /// </summary>
            public static readonly int DateError = GetNewId(_periodFilterErrorBase, 0);

            /// <summary>
            /// Date début ou date fin invalide
            /// </summary>
            public static readonly int DateMandatory = GetNewId(_periodFilterErrorBase, 1);

            /// <summary>
            /// Nature invalide
            /// </summary>
            public static readonly int KindError = GetNewId(_periodFilterErrorBase, 2);

            /// <summary>
            /// La liste des bâtiments est invalide.
            /// </summary>
            public static readonly int ProductionUnitIdsError = GetNewId(_periodFilterErrorBase, 3);

            /// <summary>
            /// Type de période invalide.
            /// </summary>
            public static readonly int KindPeriodInvalid = GetNewId(_periodFilterErrorBase, 4);
            /// <summary>
            /// Objectif invalide.
            /// </summary>
            public static readonly int KindTargetInvalid = GetNewId(_periodFilterErrorBase, 5);
            /// <summary>
            /// Valeur de calcul statistique invalide.
            /// </summary>
            public static readonly int KindDifferenceValueInvalid = GetNewId(_periodFilterErrorBase, 6);
            /// <summary>
            /// Calcul de la jauge invalide.
            /// </summary>
            public static readonly int KindDifferenceGaugeInvalid = GetNewId(_periodFilterErrorBase, 7);

            /// <summary>
            /// Problème (résultat invalide) lors du calcul du quintile.
            /// </summary>
            public static readonly int ResultError = GetNewId(_periodFilterErrorBase, 8);
        }

        /// <summary>
        /// Rapports
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class ErrorReports
        {
            /// <summary>
            /// Base d'erreur de Reports
            /// </summary>
            static readonly int _reportsErrorBase = GetNewBaseId(_coreErrorBase, 2250, 20);

            /// <summary>
            /// L'historique doit être renseigné.
            /// </summary>
            public static readonly int HistoryMandatory = GetNewId(_reportsErrorBase, 0);

            /// <summary>
            /// L'ordre doit être renseigné.
            /// </summary>
            public static readonly int OrderMandatory = GetNewId(_reportsErrorBase, 1);

            /// <summary>
            /// La liste des bâtiments doit être renseignée.
            /// </summary>
            public static readonly int ProductionUnitMandatory = GetNewId(_reportsErrorBase, 2);

            /// <summary>
            /// Le rapport est manquant.
            /// </summary>
            public static readonly int ReportMandatory = GetNewId(_reportsErrorBase, 3);

            /// <summary>
            /// Le nombre d'animaux est manquant.
            /// </summary>
            public static readonly int BreedersMandatory = GetNewId(_reportsErrorBase, 4);

            /// <summary>
            /// La nature est manquant.
            /// </summary>
            public static readonly int HealthTreatmentNatureMandatory = GetNewId(_reportsErrorBase, 5);

            /// <summary>
            /// Le nombre de carnets V.D. est invalide.
            /// </summary>
            public static readonly int HealthTreatmentInputSheetLineNumberMandatory = GetNewId(_reportsErrorBase, 6);

            /// <summary>
            /// Le nombre de tatoués est invalide.
            /// </summary>
            public static readonly int TattooedInputSheetLineNumberMandatory = GetNewId(_reportsErrorBase, 7);
        }

        /// <summary>
        /// Exports 
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class Export
        {
            /// <summary>
            /// Base d'erreur de Exports
            /// </summary>
            static readonly int _exportsErrorBase = GetNewBaseId(_coreErrorBase, 2300, 50);

            /// <summary>
            /// Ouverture du fichier d'export truie impossible.
            /// </summary>
            public static readonly int FileExportError = GetNewId(_exportsErrorBase, 0);

            /// <summary>
            /// Repository inconnu.
            /// </summary>
            public static readonly int RepositoryUnknownError = GetNewId(_exportsErrorBase, 1);

            /// <summary>
            /// Problème de service.
            /// </summary>
            public static readonly int ExceptionError = GetNewId(_exportsErrorBase, 2);

            /// <summary>
            /// Problème lors de la sauvegarde.
            /// </summary>
            public static readonly int ExportTaskFailedError = GetNewId(_exportsErrorBase, 3);

            /// <summary>
            /// Le code à barre du bâtiments choisi d'origine est incomplet (besoin pour l'export).
            /// </summary>
            public static readonly int ProductionUnitAddressError = GetNewId(_exportsErrorBase, 4);

            /// <summary>
            /// Une erreur est survenue à l'envoi de toutes les données depuis le début.
            /// </summary>
            public static readonly int SendAllDataSinceError = GetNewId(_exportsErrorBase, 5);

            /// <summary>
            /// Un tiers provisoire est utilisé dans PV produced but not finished.
            /// </summary>
            public static readonly int PartnershipUserParameterError = GetNewId(_exportsErrorBase, 6);
        }

        /// <summary>
        /// PigletMortalityAnalysis
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class PigletMortalityAnalysis
        {
            /// <summary>
            /// Base d'erreur de PigletMortalityAnalysisError
            /// </summary>
            static readonly int _PigletMortalityAnalysisErrorBase = GetNewBaseId(_coreErrorBase, 2350, 10);

            /// <summary>
            /// La bande doit être renseignée.	
            /// </summary>
            public static readonly int BatchIdsMandatory = GetNewId(_PigletMortalityAnalysisErrorBase, 0);

            /// <summary>
            /// Vous devez choisir au moins un type d'événement.	
            /// </summary>
            public static readonly int PeriodEventMandatory = GetNewId(_PigletMortalityAnalysisErrorBase, 1);

            /// <summary>
            /// Premiere Date obligatoire.	
            /// </summary>
            public static readonly int FirstDateMandatory = GetNewId(_PigletMortalityAnalysisErrorBase, 2);

            /// <summary>
            /// Date de debut doit être inférieure ou égale a date de fin.	
            /// </summary>
            public static readonly int FirstLastDateError = GetNewId(_PigletMortalityAnalysisErrorBase, 3);

            /// <summary>
            /// Intervalle obligatoire.
            /// </summary>
            public static readonly int IncrementMandatory = GetNewId(_PigletMortalityAnalysisErrorBase, 4);

            /// <summary>
            /// L'ordre doit être compris entre 1 et 6.
            /// </summary>
            public static readonly int PreferenceOrderError = GetNewId(_PigletMortalityAnalysisErrorBase, 5);

            /// <summary>
            /// L'ordre est vide.
            /// </summary>
            public static readonly int PreferenceOrderMandatory = GetNewId(_PigletMortalityAnalysisErrorBase, 6);

            /// <summary>
            /// Le nombre de groupes de courbe est invalide.
            /// </summary>
            public static readonly int PigletMortalityAgeGroupNumberError = GetNewId(_PigletMortalityAnalysisErrorBase, 7);
        }

        /// <summary>
        /// BreedingBatchesFollowUp
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class BatchesFollowUp
        {
            /// <summary>
            /// Base d'erreur de BreedingBatchesFollowUpError
            /// </summary>
            static readonly int _BatchesFollowUpErrorBase = GetNewBaseId(_coreErrorBase, 2400, 50);

            /// <summary>
            /// Nombre de bandes doit être renseigné.	
            /// </summary>
            public static readonly int BatchesNumberMandatory = GetNewId(_BatchesFollowUpErrorBase, 0);

            /// <summary>
            /// Vous devez choisir au moins un type d'événement.	
            /// </summary>
            public static readonly int BatchesEventMandatory = GetNewId(_BatchesFollowUpErrorBase, 1);

            /// <summary>
            /// La bande doit être renseignée.	
            /// </summary>
            public static readonly int BatchIdsMandatory = GetNewId(_BatchesFollowUpErrorBase, 2);

            /// <summary>
            /// Premiere Date obligatoire.	
            /// </summary>
            public static readonly int FirstDateMandatory = GetNewId(_BatchesFollowUpErrorBase, 3);

            /// <summary>
            /// Date de debut doit être inférieure ou égale a date de fin.	
            /// </summary>
            public static readonly int FirstLastDateError = GetNewId(_BatchesFollowUpErrorBase, 4);

            /// <summary>
            /// Dernière Date de saillie obligatoire.
            /// </summary>
            public static readonly int LastCoveringDateMandatory = GetNewId(_BatchesFollowUpErrorBase, 5);

            /// <summary>
            /// Le numéro de groupe doit être renseigné.	
            /// </summary>
            public static readonly int CoveringGroupNumberMandatory = GetNewId(_BatchesFollowUpErrorBase, 6);
        }

        /// <summary>
        /// ActivityFollowUp
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class ActivityFollowUp
        {
            /// <summary>
            /// Base d'erreur de ActivityFollowUpError
            /// </summary>
            static readonly int _ActivityFollowUpErrorBase = GetNewBaseId(_coreErrorBase, 2450, 50);

            /// <summary>
            /// Derniere Date activité obligatoire.	
            /// </summary>
            public static readonly int LastActivityDateMandatory = GetNewId(_ActivityFollowUpErrorBase, 0);

            /// <summary>
            /// Le nombre de périodes doit être entre 1 et 18.	
            /// </summary>
            public static readonly int PeriodNumberError = GetNewId(_ActivityFollowUpErrorBase, 1);

            /// <summary>
            /// Le nombre de jours doit être renseigné.	
            /// </summary>
            public static readonly int DaysNumberMandatory = GetNewId(_ActivityFollowUpErrorBase, 2);
        }

        /// <summary>
        /// BatchResult
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class BatchResult
        {
            /// <summary>
            /// Base d'erreur de BatchResultError
            /// </summary>
            static readonly int _BatchResultErrorBase = GetNewBaseId(_coreErrorBase, 2500, 50);

            /// <summary>
            /// Type de calcul de la différence invalide.
            /// </summary>
            public static readonly int DifferenceKindInvalid = GetNewId(_BatchResultErrorBase, 0);
        }

        /// <summary>
        /// Utilitaires
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class ErrorUtils
        {
            /// <summary>
            /// Base d'erreur UtilAdditionalNoChange
            /// </summary>
            static readonly int _UtilAdditionalNoChangeErrorBase = GetNewBaseId(_coreErrorBase, 2550, 25);

            /// <summary>
            /// Ancien N° de boucle invalide, ou vide.	
            /// </summary>
            public static readonly int SourceInvalid = GetNewId(_UtilAdditionalNoChangeErrorBase,0);
            /// <summary>
            /// Eleveur inconnu ou vide.	
            /// </summary>
            public static readonly int BreederNotExist = GetNewId(_UtilAdditionalNoChangeErrorBase, 1);	
            /// <summary>
            /// Ancien N° de boucle invalide, ou vide.
            /// </summary>
            public static readonly int AdditionalNoExist = GetNewId(_UtilAdditionalNoChangeErrorBase, 2);
            /// <summary>
            /// Le matricule est inconnu	
            /// </summary>
            public static readonly int RegisterNoNotExist = GetNewId(_UtilAdditionalNoChangeErrorBase, 3);
            /// <summary>
            /// Le N°de boucle d n'est pas valide
            /// </summary>
            public static readonly int AdditionalNoNotExist = GetNewId(_UtilAdditionalNoChangeErrorBase, 4);
            /// <summary>
            /// Nouveau bâtiment inconnu ou vide.	
            /// </summary>
            public static readonly int ProductionUnitEmpty = GetNewId(_UtilAdditionalNoChangeErrorBase, 5);
            /// <summary>
            /// Le matricule ou N°de boucle source doivent être saisi
            /// </summary>
            public static readonly int RegisterNoOrAdditionalNoSourceEmpty = GetNewId(_UtilAdditionalNoChangeErrorBase, 6);
            /// <summary>
            /// Nouveau N° de boucle invalide, ou vide.	
            /// </summary>
            public static readonly int AdditionalNoTargetEmpty = GetNewId(_UtilAdditionalNoChangeErrorBase, 7);

            /// <summary>
            /// Base d'erreur UtilWeanedWeightChange
            /// </summary>
            static readonly int _UtilWeaningWeightChangeErrorBase = GetNewBaseId(_coreErrorBase, 2576, 25);

            /// <summary>
            /// La bande et période doivent être renseignées.	
            /// </summary>
            public static readonly int BatchesOrPeriodMandatory = GetNewId(_UtilWeaningWeightChangeErrorBase, 0);
            /// <summary>
            /// La période doit être renseignée.	
            /// </summary>
            public static readonly int PeriodMandatory = GetNewId(_UtilWeaningWeightChangeErrorBase, 1);
            /// <summary>
            /// Le poids du sevrage doit être supérieur à 3 kilos.	
            /// </summary>
            public static readonly int WeanedWeightMandatory = GetNewId(_UtilWeaningWeightChangeErrorBase, 2);
            /// <summary>
            /// La date de début doit être antérieure ou identique à la date de fin.
            /// </summary>
            public static readonly int EndDateStartDateInvalid = GetNewId(_UtilWeaningWeightChangeErrorBase, 3);

            /// <summary>
            /// Base d'erreur UtilBreederDeletion
            /// </summary>
            static readonly int _UtilBreederDeletionErrorBase = GetNewBaseId(_coreErrorBase, 2600, 10);

            /// <summary>
            /// Suppression de cheptel annulée.	
            /// </summary>
            public static readonly int BreederDeletionCancel = GetNewId(_UtilBreederDeletionErrorBase, 0);
            /// <summary>
            /// Suppression de cheptel impossible, le sexe ne correspond pas au type d'événement.	
            /// </summary>
            public static readonly int BreederDeletionSex = GetNewId(_UtilBreederDeletionErrorBase, 1);
            /// <summary>
            /// Suppression de cheptel impossible, un événement de sortie est présent après celui en cours.	
            /// </summary>
            public static readonly int BreederDeletionOutputSince = GetNewId(_UtilBreederDeletionErrorBase, 2);

            /// <summary>
            /// Base d'erreur UtilDateCalculator
            /// </summary>
            static readonly int _UtilDateCalculator = GetNewBaseId(_coreErrorBase, 2610, 15);

            /// <summary>
            /// Intervalle entre couverture et mise bas invalide.
            /// </summary>
            public static readonly int CoveringFarrowingValueInvalid = GetNewId(_UtilDateCalculator, 0);
            /// <summary>
            /// Age au sevrage invalide.
            /// </summary>
            public static readonly int AgeInTheWeaningInvalid = GetNewId(_UtilDateCalculator, 1);
        }

        /// <summary>
        /// Sevrage artificiel
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class ArtificialWeaning
        {
            /// <summary>
            /// Base d'erreur ArtificialWeaning
            /// </summary>
            static readonly int _artificialWeaningErrorBase = GetNewBaseId(_coreErrorBase, 2625, 25);

            /// <summary>
            /// Le nom du robot d'alimentation est obligatoire.	
            /// </summary>
            public static readonly int NursingRobotMandatory = GetNewId(_artificialWeaningErrorBase, 0);	
            /// <summary>
            /// La date de sevrage artificiel doit être renseignée.	
            /// </summary>
            public static readonly int WeaningDateMandatory = GetNewId(_artificialWeaningErrorBase, 1);	
            /// <summary>
            /// Le numéro de bande doit être renseigné.	
            /// </summary>
            public static readonly int BatchMandatory = GetNewId(_artificialWeaningErrorBase, 2);
            /// <summary>
            /// La date de sevrage artificiel doit être postérieure ou égale à la date de mise bas et antérieure à la date du jour.	
            /// </summary>
            public static readonly int WeaningDateInvalid = GetNewId(_artificialWeaningErrorBase, 3);	
            /// <summary>
            /// L'âge moyen au sevrage doit être renseigné.	
            /// </summary>
            public static readonly int WeanedAverageAgeInvalid = GetNewId(_artificialWeaningErrorBase, 4);	
            /// <summary>
            /// Le nombre de porcelets sevrés doit être renseigné.	
            /// </summary>
            public static readonly int WeanedAverageAgeMandatory = GetNewId(_artificialWeaningErrorBase, 5);
            /// <summary>
            /// Le nombre de porcelets allaités doit être renseigné.	
            /// </summary>
            public static readonly int AdoptedNumberInvalid = GetNewId(_artificialWeaningErrorBase, 6);	
            /// <summary>
            /// Le poids des porcelets sevrés doit être supérieur à 0.	
            /// </summary>
            public static readonly int WeanedTotalWeightInvalid = GetNewId(_artificialWeaningErrorBase, 7);	
            /// <summary>
            /// La truie a déjà un événement de sevrage pour la date.	
            /// </summary>
            public static readonly int WeaningDateOverlap = GetNewId(_artificialWeaningErrorBase, 8);	
            /// <summary>
            /// La date de l’événement doit être postérieure ou égale à la date de mise bas.	
            /// </summary>
            public static readonly int AdoptionDateInvalid = GetNewId(_artificialWeaningErrorBase, 9);	
            /// <summary>
            /// Le robot d’alimentation sélectionné est inconnu.	
            /// </summary>
            public static readonly int NursingRobotInvalid = GetNewId(_artificialWeaningErrorBase, 10);
        }

        /// <summary>
        /// Codes robot d'alimentation
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class NursingRobot
        {
            /// <summary>
            /// Base d'erreur NursingRobot
            /// </summary>
            static readonly int _nursingRobotErrorBase = GetNewBaseId(_coreErrorBase, 2650, 10);

            /// <summary>
            /// Le code du robot d’alimentation doit être renseigné.	
            /// </summary>
            public static readonly int NursingRobotCodeMandatory = GetNewId(_nursingRobotErrorBase, 0);	
            /// <summary>
            /// Le nom du robot d’alimentation doit être renseigné.	
            /// </summary>
            public static readonly int NursingRobotNameMandatory = GetNewId(_nursingRobotErrorBase, 1);
            /// <summary>
            /// Le code du robot d’alimentation est déjà utilisé.	
            /// </summary>
            public static readonly int NursingRobotCodeAllreadyUsed = GetNewId(_nursingRobotErrorBase, 2);	
            /// <summary>
            /// Le nom du robot d’alimentation est déjà utilisé.	
            /// </summary>
            public static readonly int NursingRobotNameAllreadyUsed = GetNewId(_nursingRobotErrorBase, 3);
        }

        /// <summary>
        /// GestationFlow
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class GestationFlow
        {
            /// <summary>
            /// Base d'erreur GestationFlow
            /// </summary>
            static readonly int _GestationFlowErrorBase = GetNewBaseId(_coreErrorBase, 2660, 10);

            /// <summary>
            /// Le nombre de bandes doit être renseigné.	
            /// </summary>
            public static readonly int BatchesNumberMandatory = GetNewId(_GestationFlowErrorBase, 0);	
            /// <summary>
            /// Le numéro de la bande doit être renseigné.	
            /// </summary>
            public static readonly int BatchIdMandatory = GetNewId(_GestationFlowErrorBase, 1);	
            /// <summary>
            /// La date de la dernière saillie doit être renseignée.	
            /// </summary>
            public static readonly int LastCoveringDateMandatory = GetNewId(_GestationFlowErrorBase, 2);
            /// <summary>
            /// Le numéro du groupe de bande est obligatoire.
            /// </summary>
            public static readonly int CoveringGroupNumberMandatory = GetNewId(_GestationFlowErrorBase, 3);
        }

        /// <summary>
        /// Localisation
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class Localization
        {
            /// <summary>
            /// Base d'erreur Localization
            /// </summary>
            static readonly int _LocalizationErrorBase = GetNewBaseId(_coreErrorBase, 2670, 20);

            /// <summary>
            /// Le code doit être renseigné.	
            /// </summary>
            public static readonly int CodeUnknown = GetNewId(_LocalizationErrorBase, 0);
            /// <summary>
            /// Le code est déjà utilisé.	
            /// </summary>
            public static readonly int CodeAlreadyUsed = GetNewId(_LocalizationErrorBase, 1);
            /// <summary>
            /// Le nom est déjà utilisé.	
            /// </summary>
            public static readonly int NameAlreadyUsed = GetNewId(_LocalizationErrorBase, 2);
            /// <summary>
            /// Le type de salle doit être renseigné.	
            /// </summary>
            public static readonly int SubStageTypeUnknown = GetNewId(_LocalizationErrorBase, 3);
            /// <summary>
            /// Le type de salle ne correspond aux critères.
            /// </summary>
            public static readonly int SubStageTypeDifferentThanChilds = GetNewId(_LocalizationErrorBase, 4);	
            /// <summary>
            /// Le nombre d'animaux maximum ne correspond aux critères.	
            /// </summary>
            public static readonly int PlaceNumberLowerThanChilds = GetNewId(_LocalizationErrorBase, 5);	
            /// <summary>
            /// La surface ne correspond aux critères.	
            /// </summary>
            public static readonly int SurfaceLowerThanChilds = GetNewId(_LocalizationErrorBase, 6);	
            /// <summary>
            /// Le nombre d'animaux doit être inférieur ou égal au nombre de places saisi.	
            /// </summary>
            public static readonly int PlaceNumberHigherThanParent = GetNewId(_LocalizationErrorBase, 7);	
            /// <summary>
            /// La surface doit être supérieure à 0.	
            /// </summary>
            public static readonly int SurfaceHigherThanParent = GetNewId(_LocalizationErrorBase, 8);	
            /// <summary>
            /// L'identifiant parent est incorrect.	
            /// </summary>
            public static readonly int ParentIdUnknown = GetNewId(_LocalizationErrorBase, 9);	
            /// <summary>
            /// Le numéro de case doit être entre 1 et 999.	
            /// </summary>
            public static readonly int PenCodeSuffixNumberToSmall = GetNewId(_LocalizationErrorBase, 10);
            /// <summary>
            /// Le nombre de Case Multiple doit être supérieur 1 si le nombre de place n’est pas nulle.
            /// </summary>
            public static readonly int PenNumberMandatory = GetNewId(_LocalizationErrorBase, 11);
            /// <summary>
            /// La localisation demandée est occupée.	
            /// </summary>
            public static readonly int LocalizationOccupied = GetNewId(_LocalizationErrorBase, 12);
            /// <summary>
            /// La localisation réclamée est une salle à occupation unique.
            /// </summary>
            public static readonly int LocalizationUniquePlace = GetNewId(_LocalizationErrorBase, 13);
            /// <summary>
            /// Impossible de mettre à jour la localisation. La truie associée est vide
            /// </summary>
            public static readonly int SowEmpty = GetNewId(_LocalizationErrorBase, 14);
        }

        /// <summary>
        /// Suivi localisation
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class LocalizationFollowUp
        {
            /// <summary>
            /// Base d'erreur LocalizationFollowUp
            /// </summary>
            static readonly int _LocalizationFollowUpErrorBase = GetNewBaseId(_coreErrorBase, 2690, 10);

            /// <summary>
            /// La date de début doit être antérieure ou identique à la date de fin.
            /// </summary>
            public static readonly int FilterPeriodDateInvalid = GetNewId(_LocalizationFollowUpErrorBase, 0);
            /// <summary>
            /// La localisation doit être renseignée.
            /// </summary>
            public static readonly int FilterLocalizationMandatory = GetNewId(_LocalizationFollowUpErrorBase, 1);
        }

        /// <summary>
        /// Transferts
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class Transfer
        {
            /// <summary>
            /// Base d'erreur Transfer
            /// </summary>
            static readonly int _BreedingTransferErrorBase = GetNewBaseId(_coreErrorBase, 2700, 20);

            /// <summary>
            /// Date de transfert obligatoire.	
            /// </summary>
            public static readonly int TransferDateMandatory = GetNewId(_BreedingTransferErrorBase, 0);	
            /// <summary>
            /// L’iIdentifiant bâtiment destination est obligatoire.	
            /// </summary>
            public static readonly int ProductionUnitEntryIdMandatory = GetNewId(_BreedingTransferErrorBase, 1);	
            /// <summary>
            /// Le matricule destination est obligatoire.	
            /// </summary>
            public static readonly int RegisterNoEntryMandatory = GetNewId(_BreedingTransferErrorBase, 2);	
            /// <summary>
            /// Le poids doit être supérieur ou égal à zéro.	
            /// </summary>
            public static readonly int WeightInvalid = GetNewId(_BreedingTransferErrorBase, 3);	
            /// <summary>
            /// La date de d’événement ne correspond pas à la previous date.	
            /// </summary>
            public static readonly int TransferDateInvalid = GetNewId(_BreedingTransferErrorBase, 4);	
            /// <summary>
            /// Information de transfert inconnue.	
            /// </summary>
            public static readonly int TransferUnknown = GetNewId(_BreedingTransferErrorBase, 5);	
            /// <summary>
            /// Animal déjà présent dans un bâtiment.	
            /// </summary>
            public static readonly int TransferKnown = GetNewId(_BreedingTransferErrorBase, 6);	
            /// <summary>
            /// La date de l'événement précédent doit être inférieure ou égal à la date de transfert.	
            /// </summary>
            public static readonly int TransferNotLastEvent = GetNewId(_BreedingTransferErrorBase, 7);
            /// <summary>
            /// Un traitement concernant l’animal existe sur la date de transfert
            /// </summary>
            public static readonly int HealthTreatmentExist = GetNewId(_BreedingTransferErrorBase, 8);	
            /// <summary>
            /// L’identifiant bâtiment source est obligatoire.
            /// </summary>
            public static readonly int ProductionUnitOutputIdMandatory = GetNewId(_BreedingTransferErrorBase, 9);
        }

        /// <summary>
        /// Etapes Sanitaires
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class Health
        {
            /// <summary>
            /// Base d'erreur Health
            /// </summary>
            static readonly int _HealthErrorBase = GetNewBaseId(_coreErrorBase, 2720, 120);

            /// <summary>
            /// La date de début doit être antérieure ou identique à la date de fin.
            /// </summary>
            public static readonly int FilterPeriodDateInvalid = GetNewId(_HealthErrorBase, 0);

            #region HealthReason

            /// <summary>
            /// Le nom est déjà utilisé.
            /// </summary>
            public static readonly int HealthReasonNameAllreadyUsed = GetNewId(_HealthErrorBase, 1);
            /// <summary>
            /// L'identifiant est incorrect.
            /// </summary>
            public static readonly int HealthReasonIdNotFound = GetNewId(_HealthErrorBase, 2);
            /// <summary>
            /// Le nom doit être renseigné.
            /// </summary>
            public static readonly int HealthReasonNameUnknown = GetNewId(_HealthErrorBase, 3);
            #endregion

            #region HealthTreatment

            /// <summary>
            /// La date de l'événement doit être postérieure ou égale à la date d'arrivée.
            /// </summary>
            public static readonly int TreatmentDateEntryDateInvalid = GetNewId(_HealthErrorBase, 4);
            /// <summary>
            /// La date de l'événement doit être antérieure ou égale à la date de départ.
            /// </summary>
            public static readonly int TreatmentDateOutputDateInvalid = GetNewId(_HealthErrorBase, 5);
            /// <summary>
            /// La date de l'événement doit être antérieure à la date de mise bas prévue ou postérieure à la date de mise bas prévue + 22 jours.
            /// </summary>
            public static readonly int TreatmentDateOutputDateWarning = GetNewId(_HealthErrorBase, 6);
            /// <summary>
            /// La date de l'événement est vide.
            /// </summary>
            public static readonly int HealthTreatmentDateEmpty = GetNewId(_HealthErrorBase, 11);
            /// <summary>
            /// Le produit vétérinaire est vide.
            /// </summary>
            public static readonly int HealthTreatmentVeterinaryProductEmpty = GetNewId(_HealthErrorBase, 12);
            /// <summary>
            /// Le produit vétérinaire est inconnu.
            /// </summary>
            public static readonly int HealthTreatmentVeterinaryProductUnknown = GetNewId(_HealthErrorBase, 13);
            /// <summary>
            /// Le type est vide.
            /// </summary>
            public static readonly int HealthTreatmentKindEmpty = GetNewId(_HealthErrorBase, 14);
            /// <summary>
            /// Le type doit correspondre à la classe thérapeutique du produit vétérinaire.
            /// </summary>
            public static readonly int HealthTreatmentKindMustMatchProductTherapeuticClass = GetNewId(_HealthErrorBase, 15);
            /// <summary>
            /// Le dose level est vide.
            /// </summary>
            public static readonly int HealthTreatmentDoseLevelEmpty = GetNewId(_HealthErrorBase, 16);
            /// <summary>
            /// Le dose level doit être supérieur à zéro.
            /// </summary>
            public static readonly int HealthTreatmentDoseLevelGreaterThanZero = GetNewId(_HealthErrorBase, 17);
            /// <summary>
            /// L'unité est vide.
            /// </summary>
            public static readonly int HealthTreatmentUnitEmpty = GetNewId(_HealthErrorBase, 18);
            /// <summary>
            /// L'unité est inconnue.
            /// </summary>
            public static readonly int HealthTreatmentUnitUnknown = GetNewId(_HealthErrorBase, 19);
            /// <summary>
            /// La voie d'administration est vide.
            /// </summary>
            public static readonly int HealthTreatmentAdministrationRouteEmpty = GetNewId(_HealthErrorBase, 20);
            /// <summary>
            /// Le motif est invalide.
            /// </summary>
            public static readonly int HealthTreatmentReasonUnknown = GetNewId(_HealthErrorBase, 21);
            /// <summary>
            /// Le tiers réalisateur est inconnu.
            /// </summary>
            public static readonly int HealthTreatmentOperatorUnknown = GetNewId(_HealthErrorBase, 22);
            /// <summary>
            /// Le tiers réalisateur n'est pas autorisé pour cet événement.
            /// </summary>
            public static readonly int HealthTreatmentOperatorNotAllowed = GetNewId(_HealthErrorBase, 23);
            /// <summary>
            /// Le tiers prescripteur est inconnu.
            /// </summary>
            public static readonly int HealthTreatmentPrescriberUnknown = GetNewId(_HealthErrorBase, 24);
            /// <summary>
            /// Le tiers prescripteur n'est pas valide pour cet événement.
            /// </summary>
            public static readonly int HealthTreatmentPrescriberNotAllowed = GetNewId(_HealthErrorBase, 25);
            /// <summary>
            /// Le nombre de jours est vide.
            /// </summary>
            public static readonly int HealthTreatmentDurationEmpty = GetNewId(_HealthErrorBase, 26);
            /// <summary>
            /// Le nombre de jours doit être un chiffre positif
            /// </summary>
            public static readonly int HealthTreatmentDurationWrong = GetNewId(_HealthErrorBase, 27);
            /// <summary>
            /// L'intervalle entre chaque prise est vide.
            /// </summary>
            public static readonly int HealthTreatmentMedicationIntervalEmpty = GetNewId(_HealthErrorBase, 28);
            /// <summary>
            /// L'intervalle entre chaque prise n'est pas vide.
            /// </summary>
            public static readonly int HealthTreatmentMedicationIntervalNotEmpty = GetNewId(_HealthErrorBase, 29);
            /// <summary>
            /// L'intervalle ne correspond pas au type de prise.
            /// </summary>
            public static readonly int HealthTreatmentMedicationIntervalWrong = GetNewId(_HealthErrorBase, 30);
            /// <summary>
            /// Le délai vétérinaire est vide.
            /// </summary>
            public static readonly int HealthTreatmentWithdrawalPeriodEmpty = GetNewId(_HealthErrorBase, 31);
            /// <summary>
            /// Le facteur d'unité est vide.
            /// </summary>
            public static readonly int HealthTreatmentUnitFactorMandatory = GetNewId(_HealthErrorBase, 39);
            /// <summary>
            /// Le facteur d'unité n'est pas vide.
            /// </summary>
            public static readonly int HealthTreatmentUnitFactorNotEmpty = GetNewId(_HealthErrorBase, 41);
            #endregion

            #region BreederHealthTreatment

            /// <summary>
            /// Le matricule est vide.
            /// </summary>
            public static readonly int BreederHealthTreatmentBreederEmpty = GetNewId(_HealthErrorBase, 32);
            /// <summary>
            /// L'animal est inconnu.
            /// </summary>
            public static readonly int BreederHealthTreatmentBreederNotFound = GetNewId(_HealthErrorBase, 33);
            /// <summary>
            /// La date d'événement est antérieure à la date d'entrée de l'animal.
            /// </summary>
            public static readonly int BreederHealthTreatmentDateSmallerThanEntryDate = GetNewId(_HealthErrorBase, 34);
            /// <summary>
            ///  La date d'événement est postérieure à la date de mis en vente de l'animal.
            /// </summary>
            public static readonly int BreederHealthTreatmentDateHigherThanTransfertDate = GetNewId(_HealthErrorBase, 35);
            /// <summary>
            /// La date d'événement est postérieure à la date de réforme de l'animal.
            /// </summary>
            public static readonly int BreederHealthTreatmentDateHigherThanCullingDate = GetNewId(_HealthErrorBase, 36);
            /// <summary>
            /// La nature est vide.
            /// </summary>
            public static readonly int BreederHealthTreatmentNatureEmpty = GetNewId(_HealthErrorBase, 37);
            /// <summary>
            /// Une erreur est survenue lors de l'enregistrement de l'entité.
            /// </summary>
            public static readonly int BreederHealthTreatmentExceptionError = GetNewId(_HealthErrorBase, 38);
            #endregion

            #region PreloadedBreederHealthTreatment

            /// <summary>
            /// La liste des matricules est vide.
            /// </summary>
            public static readonly int PreloadedBreederHealthTreatmentsEmpty = GetNewId(_HealthErrorBase, 40);
            #endregion

            #region PigletHealthTreatment

            /// <summary>
            /// Le numéro de la truie est vide.
            /// </summary>
            public static readonly int PigletHealthTreatmentBreederEmpty = GetNewId(_HealthErrorBase, 50);
            /// <summary>
            /// L'animal est inconnu.
            /// </summary>
            public static readonly int PigletHealthTreatmentBreederNotFound = GetNewId(_HealthErrorBase, 51);
            /// <summary>
            /// Nombre de porcelets obligatoire.
            /// </summary>
            public static readonly int PigletHealthTreatmentPigletNumberMandatory = GetNewId(_HealthErrorBase, 52);
            /// <summary>
            /// Erreur de lecture du nombre de porcelets.
            /// </summary>
            public static readonly int PigletHealthTreatmentPigletNumberError = GetNewId(_HealthErrorBase, 53);
            /// <summary>
            /// Aucune informations de mise bas pour cette truie, traitement des porcelets impossible.
            /// </summary>
            public static readonly int PigletHealthTreatmentNotNursingSow = GetNewId(_HealthErrorBase, 54);
            /// <summary>
            /// Erreur lors de l'insertion du traitement
            /// </summary>
            public static readonly int PigletHealthTreatmentPreloadError = GetNewId(_HealthErrorBase, 55);
            #endregion

            #region BreederHealthTreatmentData
            /// <summary>
            /// Période obligatoire.
            /// </summary>
            public static readonly int PeriodMandatory = GetNewId(_HealthErrorBase, 60);
            /// <summary>
            /// Au moins un type de traitement doit être sélectionné.
            /// </summary>
            public static readonly int OneTreatmentKindMandatory = GetNewId(_HealthErrorBase, 61);
            /// <summary>
            /// La durée de la période ne peut pas excéder 12 mois.
            /// </summary>
            public static readonly int TwelveMonthMaxPeriod = GetNewId(_HealthErrorBase, 62);
            #endregion

            #region Produit vétérinaire
            /// <summary>
            /// Le nom du produit vétérinaire est déjà utilisé.
            /// </summary>
            public static readonly int VeterinaryProductNameAllreadyUsed = GetNewId(_HealthErrorBase, 70);
            /// <summary>
            /// Le nom du produit vétérinaire est inconnu.
            /// </summary>
            public static readonly int VeterinaryProductNameUnknown = GetNewId(_HealthErrorBase, 71);
            /// <summary>
            /// L'identifiant du produit vétérinaire est inconnu.
            /// </summary>
            public static readonly int VeterinaryProductIdNotFound = GetNewId(_HealthErrorBase, 72);
            /// <summary>
            /// Le nom du produit vétérinaire est obligatoire.
            /// </summary>
            public static readonly int VeterinaryProductNameMandatory = GetNewId(_HealthErrorBase, 73);
            /// <summary>
            /// La classe thérapeutique est obligatoire.
            /// </summary>
            public static readonly int VeterinaryProductTherapeuticClassMandatory = GetNewId(_HealthErrorBase, 74);
            /// <summary>
            /// L'unité du produit vétérinaire est obligatoire.
            /// </summary>
            public static readonly int VeterinaryProductHealthUnitMandatory = GetNewId(_HealthErrorBase, 75);
            /// <summary>
            /// Le délai vétérinaire du produit vétérinaire est obligatoire.
            /// </summary>
            public static readonly int VeterinaryProductWithDrawalPeriodMandatory = GetNewId(_HealthErrorBase, 76);
            /// <summary>
            /// L'intervalle entre chaque prise n'est pas vide.
            /// </summary>
            public static readonly int VeterinaryProductMedicationIntervalNotEmpty = GetNewId(_HealthErrorBase, 77);
            /// <summary>
            /// L'intervalle ne correspond pas au type de prise.
            /// </summary>
            public static readonly int VeterinaryProductMedicationIntervalWrong = GetNewId(_HealthErrorBase, 78);
            /// <summary>
            /// Le nombre de jours doit être un chiffre positif
            /// </summary>
            public static readonly int VeterinaryProductDurationWrong = GetNewId(_HealthErrorBase, 79);
            /// <summary>
            /// Le facteur d'unité est vide.
            /// </summary>
            public static readonly int VeterinaryProductUnitFactorIdMandatory = GetNewId(_HealthErrorBase, 80);
            /// <summary>
            /// Erreur sur dates d'utilisation.
            /// </summary>
            public static readonly int VeterinaryProductUseDateError = GetNewId(_HealthErrorBase, 81);
            /// <summary>
            /// Erreur sur la classe thérapeutique.
            /// </summary>
            public static readonly int VeterinaryProductTherapeuticClassError = GetNewId(_HealthErrorBase, 82);
            /// <summary>
            /// Erreur sur motif.
            /// </summary>
            public static readonly int VeterinaryProductHealthUnitReasonError = GetNewId(_HealthErrorBase, 84);
            #endregion

            #region Suivi sanitaire
            #region Generation résultat
            /// <summary>
            /// La date doit être renseignée.
            /// </summary>
            public static readonly int ResultDateEmpty = GetNewId(_HealthErrorBase, 90);
            #endregion
            #region Export résultat
            /// <summary>
            /// La date de début de période doit être renseignée.
            /// </summary>
            public static readonly int ExportStartTreatmentDateMandatory = GetNewId(_HealthErrorBase, 91);
            /// <summary>
            /// La date de fin de période doit être renseignée.
            /// </summary>
            public static readonly int ExportEndTreatmentDateMandatory = GetNewId(_HealthErrorBase, 92);
            /// <summary>
            /// La période doit être comprise entre 1 et 12 mois.
            /// </summary>
            public static readonly int ExportPeriodError = GetNewId(_HealthErrorBase, 93);
            /// <summary>
            /// Aucune donnée disponible dans la période et pour le cheptel sélectionnés.
            /// </summary>
            public static readonly int ExportPeriodNoDataError = GetNewId(_HealthErrorBase, 94);

            /// <summary>
            /// Export error raised when a veterinary product has no repository link. Offset 95 in
            /// the Health block sits between ExportPeriodNoDataError (94) and the protocol codes
            /// starting at 97, so it must stay unique within this block.
            /// </summary>
            public static readonly int ExportNoVeterinaryProductRepositoryLinkError = GetNewId(_HealthErrorBase, 95);

            /// <summary>
            /// Export error raised when a health reason has no repository link. Offset 96 is the
            /// last free slot before ProtocolNameUnicity (97); any new export code must take an
            /// unused offset below the Health block width of 120.
            /// </summary>
            public static readonly int ExportNoHealthReasonRepositoryLinkError = GetNewId(_HealthErrorBase, 96);
            #endregion
            #endregion

            #region Protocol sanitaire
            /// <summary>
            /// Le nom du protocole d'étapes sanitaires est déjà utilisé.
            /// </summary>
            public static readonly int ProtocolNameUnicity = GetNewId(_HealthErrorBase, 97);
            /// <summary>
            /// Le nom du protocole d'étapes sanitaires est vide.
            /// </summary>
            public static readonly int ProtocolNameMandatory = GetNewId(_HealthErrorBase, 98);
            /// <summary>
            /// Au moins un produit vétérinaire doit être défini pour le protocole.
            /// </summary>
            public static readonly int ProtocolLineProductsMandatory = GetNewId(_HealthErrorBase, 99);
            /// <summary>
            /// Le niveau de dose doit être défini.
            /// </summary>
            public static readonly int ProtocolDoseLevelMandatory = GetNewId(_HealthErrorBase, 100);
            /// <summary>
            /// La durée doit être définie.
            /// </summary>
            public static readonly int ProtocolDurationMandatory = GetNewId(_HealthErrorBase, 101);
            /// <summary>
            /// La voie d'administration doit être définie.
            /// </summary>
            public static readonly int ProtocolAdministrationRouteMandatory = GetNewId(_HealthErrorBase, 102);
            /// <summary>
            /// Le jour de traitement d'une étape doit être défini.
            /// </summary>
            public static readonly int ProtocolTreatmentDayMandatory = GetNewId(_HealthErrorBase, 103);
            /// <summary>
            /// La sélection de truies en groupe est impossible avec les types d'événements "Sevrage" ou "Échographie positive".
            /// </summary>
            public static readonly int ProtocolPopulationEventsIncompatibility = GetNewId(_HealthErrorBase, 104);
            /// <summary>
            /// La sélection de porcelets allaités avec un jour de traitement sélectionné par groupe est impossible.
            /// </summary>
            public static readonly int ProtocolSucklingPigletsEventsDayIncompatibility = GetNewId(_HealthErrorBase, 105);
            /// <summary>
            /// La sélection de porcelets sevrés avec un jour de traitement sélectionné par groupe est impossible.
            /// </summary>
            public static readonly int ProtocolPopulationEventsDayIncompatibility = GetNewId(_HealthErrorBase, 106);
            /// <summary>
            /// La sélection de porcelets sevrés ou porcelets sevrés dans le bâtiment avec un jour au sevrage sélectionné pour la population est impossible.
            /// </summary>
            public static readonly int  ProtocolSucklingPigletsEventsDayWeaningPigletsAgeMaxIncompatibility = GetNewId(_HealthErrorBase, 107);
            /// <summary>
            /// Au moins un produit vétérinaire doit être défini pour le protocole.
            /// </summary>
            public static readonly int ProtocolVeterinaryProductMandatory = GetNewId(_HealthErrorBase, 108);
            /// <summary>
            /// Le choix d'une parité incompatible avec la population.
            /// </summary>
            public static readonly int ProtocolParityEventsIncompatibility = GetNewId(_HealthErrorBase, 109);
            /// <summary>
            /// Vous ne pouvez appliquer un vaccin que sur des entités suivies pour la vaccination .
            /// </summary>
            public static readonly int IsVaccineNoVaccineMandatory = GetNewId(_HealthErrorBase, 110);
            /// <summary>
            /// Le délai vétérinaire doit être défini.
            /// </summary>
            public static readonly int ProtocolWithDrawalPeriodMandatory = GetNewId(_HealthErrorBase, 111);
            #endregion
            #region ImportTreatment
            /// <summary>
            /// La date de traitement doit être antérieure ou égale à la date de transfert ou de sortie de l'animal.
            /// </summary>
            public static readonly int TreatmentDateError = GetNewId(_HealthErrorBase, 112);
            /// <summary>
            /// Vaccination impossible les animaux ne sont pas compatibles pour la vaccination
            /// </summary>
            public static readonly int IsVaccineTreatmentError = GetNewId(_HealthErrorBase, 113);
            /// <summary>
            /// La date d'entrée de l'animal doit être antérieure à la date de traitement de l'animal.
            /// </summary>
            public static readonly int EntryDateError = GetNewId(_HealthErrorBase, 114);
            /// <summary>
            /// Le code du guide d'élevage est invalide.	
            /// </summary>
            public static readonly int FilterBatchInvalid = GetNewId(_HealthErrorBase, 115);
            #endregion
        }

        /// <summary>
        /// Analyse des retours
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class ReturnAnalysis
        {
            /// <summary>
            /// Base d'erreur de ReturnAnalysis
            /// </summary>
            static readonly int _returnResultErrorBase = GetNewBaseId(_coreErrorBase, 2840, 10);

            /// <summary>
            /// Période invalide.
            /// </summary>
            public static readonly int PeriodMandatory = GetNewId(_returnResultErrorBase, 0);

            /// <summary>
            /// Date début ou date fin invalide
            /// </summary>
            public static readonly int FilterPeriodDateInvalid = GetNewId(_returnResultErrorBase, 1);

            /// <summary>
            /// Le nombre de bâtiments doit être entre 1 et 6.	
            /// </summary>
            public static readonly int PreferenceGroupNumberError = GetNewId(_returnResultErrorBase, 2);

            /// <summary>
            /// L'ordre est vide.
            /// </summary>
            public static readonly int PreferenceOrderMandatory = GetNewId(_returnResultErrorBase, 3);

            /// <summary>
            /// L'ordre doit être compris entre 1 et 6.
            /// </summary>
            public static readonly int PreferenceOrderError = GetNewId(_returnResultErrorBase, 4);

            /// <summary>
            /// La valeur doit être compris 40 et 70.	
            /// </summary>
            public static readonly int IntervalCoveringOnCoveringError = GetNewId(_returnResultErrorBase, 5);

            /// <summary>
            /// La sélection d'un bouton radio est obligatoire.	
            /// </summary>
            public static readonly int RadioButtonMandatory = GetNewId(_returnResultErrorBase, 6);
        }

        /// <summary>
        /// Exports 
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class ErrorExportToGrowFinish
        {
            /// <summary>
            /// Base d'erreur de ErrorExportToGrowFinish
            /// </summary>
            static readonly int _viewErrorBase = GetNewBaseId(_coreErrorBase, 2850, 20);

            /// <summary>
            /// Format Json invalide
            /// </summary>
            public static readonly int JSONInvalid = GetNewId(_viewErrorBase, 0);
            /// <summary>
            /// Le domaine chargé n'est pas dans la liste des domaines initialisés du device .
            /// </summary>
            public static readonly int DomainNotInitialized = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 1);
            /// <summary>
            /// L’authentification a échoué .
            /// </summary>
            public static readonly int AuthenticationFailed = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 2);
            /// <summary>
            /// La licence est invalide.
            /// </summary>
            public static readonly int LicenceInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 3);
            /// <summary>
            /// Identifiant du bâtiment inconnu.
            /// </summary>
            public static readonly int ProductionUnitIdInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 4);
            ///<summary>
            /// Le chargement des paramètres de synchronisation a échoué.
            ///</summary>
            public static readonly int LoadingSynchroParametersFailed = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 5);
            /// <summary>
            /// Identifiant du domaine inconnu.
            /// </summary>
            public static readonly int DomainIdInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 6);
            /// <summary>
            /// Le domaine n'a pas été trouvé.
            /// </summary>
            public static readonly int DomainNotFound = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 7);
            /// <summary>
            /// La date de début d'export est invalide.
            /// </summary>
            public static readonly int StartDateInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 8);
            /// <summary>
            /// La date de fin d'export est invalide.
            /// </summary>
            public static readonly int EndDateInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 9);

            ///<summary>
            /// Le numéro de site est invalide.
            /// </summary>
            public static readonly int SiteNumberMandatory = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 10);
            /// <summary>
            /// Le site n'a pas été trouvé.
            /// </summary>
            public static readonly int SiteNumberNotFound = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 11);

            /// <summary>
            /// Erreur interne.
            /// </summary>
            public static readonly int InternalError = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 12);

            /// <summary>
            /// La version n'est pas cohérente.
            /// </summary>
            public static readonly int VersionInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 13);

            ///<summary>
			/// La version de la base de données n'est pas compatible.
            /// </summary>
            public static readonly int DatabaseVersionInvalid = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 14);

            ///<summary>
			/// Erreur lors du traitement.
            /// </summary>
            public static readonly int ProcessError = Lanlavik.Data.BusinessErrorKinds.GetNewId(_viewErrorBase, 15);
        }

        /// <summary>
        /// Exports 
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class CollectivePeriodResult
        {
            /// <summary>
            /// Base d'erreur de CollectivePeriodResult
            /// </summary>
            static readonly int _collectivePeriodFilterErrorBase = GetNewBaseId(_coreErrorBase, 2870, 10);

            /// <summary>
            /// La date de début doit être antérieure ou identique à la date de fin.
            /// </summary>
            public static readonly int DateError = GetNewId(_collectivePeriodFilterErrorBase, 0);

            /// <summary>
            /// Date début ou date fin invalide
            /// </summary>
            public static readonly int DateMandatory = GetNewId(_collectivePeriodFilterErrorBase, 1);

            /// <summary>
            /// Nature invalide
            /// </summary>
            public static readonly int KindError = GetNewId(_collectivePeriodFilterErrorBase, 2);

            /// <summary>
            /// La liste des bâtiments est invalide.
            /// </summary>
            public static readonly int ProductionUnitIdsError = GetNewId(_collectivePeriodFilterErrorBase, 3);

            /// <summary>
            /// Type de période invalide.
            /// </summary>
            public static readonly int KindPeriodInvalid = GetNewId(_collectivePeriodFilterErrorBase, 4);
        }
        /// <summary>
        /// FarrowingWeaning
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class FarrowingWeaning
        {
            /// <summary>
            /// Base d'erreur de FarrowingWeaningError
            /// </summary>
            static readonly int _farrowingWeaningErrorBase = GetNewBaseId(_coreErrorBase, 2880, 50);

            /// <summary>
            /// Le matricule entré comporte un caractère invalide.	
            /// </summary>
            public static readonly int SowUnknown = GetNewId(_farrowingWeaningErrorBase, 0);

            /// <summary>
            /// La mise bas n'a pas été faite	
            /// </summary>
            public static readonly int FarrowingUnknown = GetNewId(_farrowingWeaningErrorBase, 1);

            /// <summary>
            /// La date de mise bas doit être renseignée.	
            /// </summary>
            public static readonly int FarrowingDateMandatory = GetNewId(_farrowingWeaningErrorBase, 2);

            /// <summary>
            /// La truie doit être renseignée	
            /// </summary>
            public static readonly int RegisterNoMandatory = GetNewId(_farrowingWeaningErrorBase, 3);

            /// <summary>
            /// Impossible de sauvegarder.	
            /// </summary>
            public static readonly int FarrowingAtSameDate = GetNewId(_farrowingWeaningErrorBase, 4);
            /// <summary>
            /// Impossible de sauvegarder.	
            /// </summary>
            public static readonly int WeaningAtSameDate = GetNewId(_farrowingWeaningErrorBase, 5);

            /// <summary>
            /// Date de mise bas invalide.	
            /// </summary>
            public static readonly int FarrowingDateInvalid = GetNewId(_farrowingWeaningErrorBase, 6);
            /// <summary>
            /// Date du sevrage invalide.	
            /// </summary>
            public static readonly int WeaningDateInvalid = GetNewId(_farrowingWeaningErrorBase, 7);

            /// <summary>
            /// Vous ne pouvez pas faire un sevrage pour la truie parce qu'il	
            /// </summary>
            public static readonly int CannotCreateCoveringWithoutForced = GetNewId(_farrowingWeaningErrorBase, 8);
            /// <summary>
            /// Vous ne pouvez pas faire une mise bas pour la truie parce qu'il	
            /// </summary>
            public static readonly int CannotCreateCovering = GetNewId(_farrowingWeaningErrorBase, 9);

            /// <summary>
            /// Le poids passé en paramètre ne correspond pas aux limitations.	
            /// </summary>
            public static readonly int WeaningPigletsAgeMin = GetNewId(_farrowingWeaningErrorBase, 10);

            /// <summary>
            /// La date de sevrage doit être renseignée.
            /// </summary>
            public static readonly int WeaningDateMandatory = GetNewId(_farrowingWeaningErrorBase, 11);

            /// <summary>
            /// Le nombre de porcelets ne peut pas être 0 ou nul
            /// </summary>
            public static readonly int TotalBornNumberInvalid = GetNewId(_farrowingWeaningErrorBase, 12);

            /// <summary>
            /// Le nombre de porcelets mâles + femelles vivants doit être inférieur ou égal au nombre de porcelets nés (avec sevrage partiel)	
            /// </summary>
            public static readonly int LivebornNumberInvalid = GetNewId(_farrowingWeaningErrorBase, 13);

            /// <summary>
            /// Le nombre de porcelets sevrés + morts-nés + morts + nés adoptés + nés retirés doit être égal au nombre de porcelets nés (sans sevrage partiel)	
            /// </summary>
            public static readonly int IncorrectBalanceWithoutPartialWeaning = GetNewId(_farrowingWeaningErrorBase, 14);

            /// <summary>
            /// Le nombre de porcelets sevrés + morts-nés + morts + nés adoptés + nés retirés doit être inférieur ou égal au nombre de porcelets nés (avec sevrage partiel)	
            /// </summary>
            public static readonly int IncorrectBalanceWithPartialWeaning = GetNewId(_farrowingWeaningErrorBase, 15);

            /// <summary>
            /// Le poids total doit être renseigné	
            /// </summary>
            public static readonly int WeanedTotalWeightInvalid = GetNewId(_farrowingWeaningErrorBase, 16);

            /// <summary>
            /// Le nombre de porcelets mâles vivants doit être renseigné	
            /// </summary>
            public static readonly int MaleLivebornNumberInvalid = GetNewId(_farrowingWeaningErrorBase, 17);
            /// <summary>
            /// Le nombre de porcelets femelles vivantes doit être renseigné	
            /// </summary>
            public static readonly int FemaleLivebornNumberInvalid = GetNewId(_farrowingWeaningErrorBase, 18);
            /// <summary>
            /// Le poids passé en paramètre est superieur au maximum autorisé.raise .raise .
            /// </summary>
            public static readonly int LivebornAverageWeightMax = GetNewId(_farrowingWeaningErrorBase, 19);
            /// <summary>
            /// Le poids moyen est supérieur à 1,8 kilos	
            /// </summary>
            public static readonly int LivebornAverageWeightMaxWarning = GetNewId(_farrowingWeaningErrorBase, 20);
            /// <summary>
            /// Le poids moyen est inférieur à 1,0 kilo	
            /// </summary>
            public static readonly int LivebornAverageWeightMinWarning = GetNewId(_farrowingWeaningErrorBase, 21);
            /// <summary>
            /// Le poids total doit être renseigné	
            /// </summary>
            public static readonly int LivebornTotalWeightInvalid = GetNewId(_farrowingWeaningErrorBase, 22);
            /// <summary>
            /// Le propriétaire technique est incorrect (plus de un).	
            /// </summary>
            public static readonly int ThirdUnknown = GetNewId(_farrowingWeaningErrorBase, 23);
            /// <summary>
            /// La truie n'est pas pleine	
            /// </summary>
            public static readonly int ThirdInvalid = GetNewId(_farrowingWeaningErrorBase, 24);
            /// <summary>
            /// Le groupe de la truie doit être défini manuellement	
            /// </summary>
            public static readonly int SowsGroupUnknown = GetNewId(_farrowingWeaningErrorBase, 25);
            /// <summary>
            /// La bande n'existe pas ou elle a déjà été vendue	
            /// </summary>
            public static readonly int BatchUnknown = GetNewId(_farrowingWeaningErrorBase, 26);
            /// <summary>
            /// Le numéro de bâtiment du groupe d'attente est incorrect                 
            /// </summary>
            public static readonly int BatchInvalid = GetNewId(_farrowingWeaningErrorBase, 27);
            /// <summary>
            /// La type de mortalité des porcelets n'est pas valide.	
            /// </summary>
            public static readonly int PigletMortalityUnknown = GetNewId(_farrowingWeaningErrorBase, 28);
        }

        /// <summary>
        /// PigGenotype
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class CrossBreed
        {
            /// <summary>
            /// Base d'erreur de PigGenotypeError
            /// </summary>
            static readonly int _crossBreedErrorBase = GetNewBaseId(_coreErrorBase, 2930, 30);

            /// <summary>
            /// La race femelle est déjà utilisée.	
            /// </summary>
            public static readonly int CrossBreedFemaleAllreadyUsed = GetNewId(_crossBreedErrorBase, 0);
            /// <summary>
            /// La race mâle est déjà utilisée.	
            /// </summary>
            public static readonly int CrossBreedMaleAllreadyUsed = GetNewId(_crossBreedErrorBase, 1);
            /// <summary>
            /// La race des descendant doit être renseignée.	
            /// </summary>
            public static readonly int ChildBreedIdMandatory = GetNewId(_crossBreedErrorBase, 2);

            /// <summary>
            /// La race du père doit être renseignée	
            /// </summary>
            public static readonly int FatherBreedIdMandatory = GetNewId(_crossBreedErrorBase, 3);

            /// <summary>
            /// La race de la mère doit être renseignée	
            /// </summary>
            public static readonly int MotherBreedIdMandatory = GetNewId(_crossBreedErrorBase, 4);

            /// <summary>
            /// La tâche du tatouage des mâles et des femelles doit être renseignée	
            /// </summary>
            public static readonly int MalesFemalesTattooingMandatory = GetNewId(_crossBreedErrorBase, 5);
            /// <summary>
            ///  La condition de la saillie doit être renseignée	
            /// </summary>
            public static readonly int CoveringConditionMandatory = GetNewId(_crossBreedErrorBase, 6);

            /// <summary>
            /// L'ordre du tatouage doit être renseigné	
            /// </summary>
            public static readonly int TattooingOrderMandatory = GetNewId(_crossBreedErrorBase, 7);

            /// <summary>
            /// Le premier tatouage doit être renseigné	
            /// </summary>
            public static readonly int FirstTattooingMandatory = GetNewId(_crossBreedErrorBase, 8);

            /// <summary>
            /// Le dernier tatouage est obligatoire.
            /// </summary>
            public static readonly int LastTattooingMandatory = GetNewId(_crossBreedErrorBase, 9);

            /// <summary>
            /// Le masque oreille doit être renseigné	
            /// </summary>
            public static readonly int TattooingMaskMandatory = GetNewId(_crossBreedErrorBase, 10);

            /// <summary>
            /// Les tests de la tétine doivent être renseignés.
            /// </summary>
            public static readonly int TeatsTestsMandatory = GetNewId(_crossBreedErrorBase, 11);

            /// <summary>
            /// Aucun N° de boucle à tatouer.	
            /// </summary>
            public static readonly int TattooingNumberLeftBlank = GetNewId(_crossBreedErrorBase, 12);

            /// <summary>
            /// N° de boucle sans aucun code d'erreur.	
            /// </summary>
            public static readonly int TattooingNumberBlank = GetNewId(_crossBreedErrorBase, 13);

            /// <summary>
            /// N° de boucle non valide.	
            /// </summary>
            public static readonly int TattooingNumberNotValid = GetNewId(_crossBreedErrorBase, 14);

            /// <summary>
            /// Le Format du N° de boucle n'est pas correct, le nombre saisie est différent au nombre demandé.	
            /// </summary>
            public static readonly int TattooingLength = GetNewId(_crossBreedErrorBase, 15);

            /// <summary>
            /// Le Format du N° de boucle n'est pas correct, le nombre saisie est différent au nombre demandé.	
            /// </summary>
            public static readonly int TattooingFormat = GetNewId(_crossBreedErrorBase, 16);

            /// <summary>
            /// La position de la balise doit être différente.	
            /// </summary>
            public static readonly int SamePosition = GetNewId(_crossBreedErrorBase, 17);
            /// <summary>
            /// La priorité d'incrément doit être differente de la première.	
            /// </summary>
            public static readonly int PriorityIncrement = GetNewId(_crossBreedErrorBase, 18);
            /// <summary>
            /// Le masque doit être rempli pour permettre l'incrément de l'identifiant de tatouage.	
            /// </summary>
            public static readonly int FixeMask = GetNewId(_crossBreedErrorBase, 19);
            /// <summary>
            /// La priorité d'incrément d'un 2ème tatouage doit être different de la dernière.
            /// </summary>
            public static readonly int PriorityJump = GetNewId(_crossBreedErrorBase, 20);
            /// <summary>
            /// Le 1er tatouage doit être supérieur ou égal au 2ème tatouage.	
            /// </summary>
            public static readonly int FirstTattooingSup = GetNewId(_crossBreedErrorBase, 21);
            /// <summary>
            /// Les positions saisies doivent être differentes.
            /// </summary>
            public static readonly int KeyUnicity = GetNewId(_crossBreedErrorBase, 22);
            /// <summary>
            /// Match PiGenotype Element was not found in the database.
            /// </summary>
            public static readonly int CrossBreedUnknown = GetNewId(_crossBreedErrorBase, 23);
        }


        /// <summary>
        /// Saisie Origine/TattooingFarrowing
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class InputTattooingFarrowing
        {
            /// <summary>
            /// Base d'erreur de InputTattooingFarrowingError
            /// </summary>
            static readonly int _inputTattooingFarrowingErrorBase = GetNewBaseId(_coreErrorBase, 2960, 30);
            /// <summary>
            /// La race femelle est déjà utilisée.	
            /// </summary>
            public static readonly int TattooingFarrowingAllreadyUsed = GetNewId(_inputTattooingFarrowingErrorBase, 0);
            /// <summary>
            /// La race de la mère doit être renseignée.		
            /// </summary>
            public static readonly int TattooingFarrowingMotherBreedIdMandatory = GetNewId(_inputTattooingFarrowingErrorBase, 1);
            /// <summary>
            /// La race du père doit être renseignée.		
            /// </summary>
            public static readonly int TattooingFarrowingFatherBreedIdMandatory = GetNewId(_inputTattooingFarrowingErrorBase, 2);
            /// <summary>
            /// La race des descendants doit être renseignée.		
            /// </summary>
            public static readonly int TattooingFarrowingChildBreedIdMandatory = GetNewId(_inputTattooingFarrowingErrorBase, 3);
            /// <summary>
            /// La condition de saille doit être renseignée.			
            /// </summary>
            public static readonly int CoveringConditionOneBoar = GetNewId(_inputTattooingFarrowingErrorBase, 4);
            /// <summary>
            /// Deux pères sont nécessaires. Condition de saillie obligatoire.
            /// </summary>
            public static readonly int CoveringConditionBoars = GetNewId(_inputTattooingFarrowingErrorBase, 5);
            /// <summary>
            /// Le type d'événement vétérinaire doit être renseigné.		
            /// </summary>
            public static readonly int BreedingEventIdMandatory = GetNewId(_inputTattooingFarrowingErrorBase, 6);
            /// <summary>
            /// La race des descendants doit être renseignée.			
            /// </summary>
            public static readonly int ChildBreedIdMandatory = GetNewId(_inputTattooingFarrowingErrorBase, 7);
            /// <summary>
            /// Aucun N° de boucle mâle à tatouer.		
            /// </summary>
            public static readonly int MalesTattooingNumberInvalid = GetNewId(_inputTattooingFarrowingErrorBase, 8);
            /// <summary>
            /// Aucun N° de boucle femelle à tatouer.			
            /// </summary>
            public static readonly int FemalesTattooingNumberInvalid = GetNewId(_inputTattooingFarrowingErrorBase, 9);
            /// <summary>
            /// Aucun N° de boucle à tatouer.				
            /// </summary>
            public static readonly int TattooingNumberInvalid = GetNewId(_inputTattooingFarrowingErrorBase, 10);
            /// <summary>
            /// Saisie invalide, veuillez corriger la date.		
            /// </summary>
            public static readonly int PigletMortalityDateInvalid = GetNewId(_inputTattooingFarrowingErrorBase, 11);
            /// <summary>
            /// Il doit y avoir autant de femelles que de mâles. Il doit également y avoir autant de tétines.			
            /// </summary>
            public static readonly int TeatsErrors = GetNewId(_inputTattooingFarrowingErrorBase, 12);
            /// <summary>
            /// Saisie invalide, un code de mortalité est manquant.		
            /// </summary>
            public static readonly int ChildBreedIdInvalid = GetNewId(_inputTattooingFarrowingErrorBase, 13);
            /// <summary>
            /// Aucun N° ne doit rester vide.				
            /// </summary>
            public static readonly int NumeroErrors = GetNewId(_inputTattooingFarrowingErrorBase, 14);
            /// <summary>
            /// Il est impossible de supprimer la mise bas ou les tatouages car ils sont déjà signalés. Utilisez la fonctionnalité d'annulation de tatouage ou de mise bas.				
            /// </summary>
            public static readonly int NoDelete = GetNewId(_inputTattooingFarrowingErrorBase, 15);
            /// <summary>
            /// Saisie invalide, veuillez corriger la date.					
            /// </summary>
            public static readonly int EndIncrementation = GetNewId(_inputTattooingFarrowingErrorBase, 16);
        }

        /// <summary>
        /// InputDelivery
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class InputDelivery
        {
            /// <summary>
            /// Base d'erreur de InputDeliveryError
            /// </summary>
            static readonly int _inputDeliveryErrorBase = GetNewBaseId(_coreErrorBase, 3000, 50);

            /// <summary>
            /// Le numéro de bon de livraison est obligatoire.
            /// </summary>
            public static readonly int DeliveryNoMandatory = GetNewId(_inputDeliveryErrorBase, 0);

            /// <summary>
            /// La date de livraison est obligatoire.
            /// </summary>
            public static readonly int DeliveryDateMandatory = GetNewId(_inputDeliveryErrorBase, 1);
            /// <summary>
            /// Le destinataire est obligatoire
            /// </summary>
            public static readonly int RecipientThirdMandatory = GetNewId(_inputDeliveryErrorBase, 2);
            /// <summary>
            /// Numero de destinataire inconnu.
            /// </summary>
            public static readonly int RecipientThirdUnknown = GetNewId(_inputDeliveryErrorBase, 3);
            /// <summary>
            /// Destinataire invalide.
            /// </summary>
            public static readonly int RecipientThirdNotAllowed = GetNewId(_inputDeliveryErrorBase, 4);
            /// <summary>
            /// Transporteur inconnu.
            /// </summary>
            public static readonly int CarrierThirdUnknown = GetNewId(_inputDeliveryErrorBase, 5);
            /// <summary>
            /// Transporteur invalide.
            /// </summary>
            public static readonly int CarrierThirdNotAllowed = GetNewId(_inputDeliveryErrorBase, 6);

            /// <summary>
            /// Chauffeur invalide.
            /// </summary>
            public static readonly int ThirdDriverUnknown = GetNewId(_inputDeliveryErrorBase, 7);
            /// <summary>
            /// N° d'immatriculation invalide.
            /// </summary>
            public static readonly int ThirdRegistrationUnknown = GetNewId(_inputDeliveryErrorBase, 8);
            /// <summary>
            /// N° de boucle je saisis un tatouage qui ne peut pas être tatoué.
            /// </summary>
            public static readonly int TattooingNumberInvalid = GetNewId(_inputDeliveryErrorBase, 9);
            /// <summary>
            /// N° de boucle : je saisis un tatouage qui a le même N° de tatouage (plus de 2 fois).
            /// </summary>
            public static readonly int NumberNotUnique = GetNewId(_inputDeliveryErrorBase, 10);

            /// <summary>
            /// La livraison n'a pas le même nombre de mâles que de femelles.
            /// </summary>
            public static readonly int TeatsError = GetNewId(_inputDeliveryErrorBase, 11);

            /// <summary>
            /// Tatouage PROVIDED AND DEAD.
            /// </summary>
            public static readonly int TattooingStatusError = GetNewId(_inputDeliveryErrorBase, 12);
            /// <summary>
            /// Mise bas non trouvée.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long", Justification = "Il ne s'agit pas d'un type de données")]
            public static readonly int FarrowingNotFound = GetNewId(_inputDeliveryErrorBase, 13);

            /// <summary>
            /// Impossible d'entrer une femelle pour cet âge :
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long", Justification = "Il ne s'agit pas d'un type de données")]
            public static readonly int AgeError = GetNewId(_inputDeliveryErrorBase, 14);

            /// <summary>
            /// Impossible de supprimer la livraison des tatouages car ils sont déjà signalés. Utilisez la fonctionnalité d'annulation de tatouage
            /// </summary>
            public static readonly int NoDelete = GetNewId(_inputDeliveryErrorBase, 15);

            /// <summary>
            /// Il existe déjà un bon de livraison avec le même numéro. Veuillez choisir un numéro de bon de livraison différent: 
            /// </summary>
            public static readonly int DeliveryNoNotUnique = GetNewId(_inputDeliveryErrorBase, 16);
            /// <summary>
            /// N° de boucle non trouvé : Je saisis un tatouage qui n'existe pas.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long", Justification = "Il ne s'agit pas d'un type de données")]
            public static readonly int TattooingUnknown = GetNewId(_inputDeliveryErrorBase, 17);
            /// <summary>
            /// Le N° de boucle est obligatoire.
            /// </summary>
            public static readonly int TattooingNoMandatory = GetNewId(_inputDeliveryErrorBase, 18);

            /// <summary>
            /// La date doit être antérieure à aujourd'hui.
            /// </summary>
            public static readonly int DeliveryDateInvalid = GetNewId(_inputDeliveryErrorBase, 19);

            /// <summary>
            /// La livraison en cours de saisie est null
            /// </summary>
            public static readonly int DeliveryNull = GetNewId(_inputDeliveryErrorBase, 20);

            /// <summary>
            /// Le préférence copier livraison ne correspond pas a une valeur de l'énumerer PreferenceDeliverCopy
            /// </summary>
            public static readonly int PreferenceDeliveryNoCopy = GetNewId(_inputDeliveryErrorBase, 21);

            /// <summary>
			/// Le temps de chargement n'est pas valide
            /// </summary>
            public static readonly int LoadingTimeInvalid = GetNewId(_inputDeliveryErrorBase, 22);
        }

        /// <summary>
        /// Import des femelles
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class ImportGenealogy
        {
            /// <summary>
            /// Base d'erreur de ImportGenealogyError
            /// </summary>
            static readonly int _importGenealogyErrorBase = GetNewBaseId(_coreErrorBase, 3050, 20);

            /// <summary>
            /// Aucun fichier n'a été sélectionné.	
            /// </summary>
            public static readonly int FileMandatory = GetNewId(_importGenealogyErrorBase, 0);

            /// <summary>
            /// Aucune généalogie à importer.	
            /// </summary>
            public static readonly int NoGenealogies = GetNewId(_importGenealogyErrorBase, 1);

            /// <summary>
            /// Le contenu de l'archive ZIP est invalide.	
            /// </summary>
            public static readonly int ImportZipContentInvalid = GetNewId(_importGenealogyErrorBase, 2);

            /// <summary>
            /// Les données reçues sont invalides.	
            /// </summary>
            public static readonly int ImportDataInvalid = GetNewId(_importGenealogyErrorBase, 3);

            /// <summary>
            /// Le fichier sélectionné est déjà en cours d'utilisation par une autre personne.
            /// </summary>
            public static readonly int FileInUsed = GetNewId(_importGenealogyErrorBase, 4);
        }

        /// <summary>
        /// Import des données
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class ImportRepository
        {
            /// <summary>
            /// Base d'erreur de ImportRepositoryError
            /// </summary>
            static readonly int _importRepositoryErrorBase = GetNewBaseId(_coreErrorBase, 3070, 30);

            /// <summary>
            /// Erreur sérialisation des données.	
            /// </summary>
            public static readonly int DeserializationError = GetNewId(_importRepositoryErrorBase, 0);

            /// <summary>
            /// Le lot de données ne contient pas la version minimum exigée par le device	
            /// </summary>
            public static readonly int VersionError = GetNewId(_importRepositoryErrorBase, 1);

            /// <summary>
            /// Le lot de données retourné du service a une version structurelle invalide.	
            /// </summary>
            public static readonly int StructuralVersionError = GetNewId(_importRepositoryErrorBase, 2);
        }

        /// <summary>
        /// Import des données
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class ImportBreeding
        {
            /// <summary>
            /// Base d'erreur de ImportBreedingError
            /// </summary>
            static readonly int _importBreedingErrorBase = GetNewBaseId(_coreErrorBase, 3100, 50);

            /// <summary>
            /// Aucun bâtiment à importer.	
            /// </summary>
            public static readonly int ImportNoProductionUnits = GetNewId(_importBreedingErrorBase, 0);

            /// <summary>
            /// Le contenu de l'archive ZIP est invalide.	
            /// </summary>
            public static readonly int ImportZipContentInvalid = GetNewId(_importBreedingErrorBase, 1);

            /// <summary>
            /// Le champ Date (Tatouées, mise bas, groupe) est obligatoire.	
            /// </summary>
            public static readonly int OutputSinceMandatory = GetNewId(_importBreedingErrorBase, 2);

            /// <summary>
            /// Les données reçues sont invalides.	
            /// </summary>
            public static readonly int ImportDataInvalid = GetNewId(_importBreedingErrorBase, 3);

            /// <summary>
            /// L'identifiant du référentiel du cheptel est obligatoire.	
            /// </summary>
            public static readonly int RepositoryIdMandatory = GetNewId(_importBreedingErrorBase, 4);

            /// <summary>
            /// L'identifiant du bâtiment source est obligatoire.	
            /// </summary>
            public static readonly int ProductionUnitIdMandatory = GetNewId(_importBreedingErrorBase, 5);

            /// <summary>
            /// Identifiant du bâtiment inconnu.	
            /// </summary>
            public static readonly int ProductionUnitIdInvalid = GetNewId(_importBreedingErrorBase, 6);

            /// <summary>
            /// Le fichier de livraison est obligatoire.	
            /// </summary>
            public static readonly int ImportDeliveryFileMandatory = GetNewId(_importBreedingErrorBase, 7);
        }

        /// <summary>
        /// Export Topigs
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class ExportTopigs
        {
            /// <summary>
            /// Base d'erreur de ExportTopigsError
            /// </summary>
            static readonly int _exportTopigsErrorBase = GetNewBaseId(_coreErrorBase, 3150, 20);

            /// <summary>
            /// Identifiant du bâtiment d'export des mouvements inconnu	
            /// </summary>
            public static readonly int UnknownId = GetNewId(_exportTopigsErrorBase, 0);

            /// <summary>
            /// Code du bâtiment d'export des mouvements inconnu	
            /// </summary>
            public static readonly int UnknownCode = GetNewId(_exportTopigsErrorBase, 1);

            /// <summary>
            /// Code postal du bâtiment d'export des mouvements inconnu	
            /// </summary>
            public static readonly int UnknownPostalCode = GetNewId(_exportTopigsErrorBase, 2);

            /// <summary>
            /// Identifiant du destinataire du lot inconnu	
            /// </summary>
            public static readonly int UnknownRecipientThirdId = GetNewId(_exportTopigsErrorBase, 3);
        }

        /// <summary>
        /// Partenariat
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class Partnership
        {
            /// <summary>
            /// Base d'erreur de Partnership
            /// </summary>
            static readonly int _partnershipErrorBase = GetNewBaseId(_coreErrorBase, 3170, 10);

            /// <summary>
            /// Le niveau de column PartnershipUserColumn est invalide.	
            /// </summary>
            public static readonly int IncorrectUserParameterLevel = GetNewId(_partnershipErrorBase, 0);

            /// <summary>
            /// La valeur de la column PartnershipUserColumn est obligatoire.	
            /// </summary>
            public static readonly int UserParameterValueMandatory = GetNewId(_partnershipErrorBase, 1);
        }

        /// <summary>
        /// BodyCondition
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class BodyCondition
        {
            /// <summary>
            /// Base d'erreur de BodyCondition
            /// </summary>
            static readonly int _bodyConditionErrorBase = GetNewBaseId(_coreErrorBase, 3180, 20);

            /// <summary>
            /// Erreur lors du processing de la structure de filtre.	
            /// </summary>
            public static readonly int SerializationError = GetNewId(_bodyConditionErrorBase, 0);
            /// <summary>
            /// Erreur : une truie ne peut avoir plusieurs remarques.	
            /// </summary>
            public static readonly int SeveralsRemarks = GetNewId(_bodyConditionErrorBase, 1);
            /// <summary>
            /// Vous devez sélectionner au moins une bande.	
            /// </summary>
            public static readonly int FilterBatchIdsMandatory = GetNewId(_bodyConditionErrorBase, 2);
            /// <summary>
            /// Vous devez saisir un numéro de groupe-mortalité de 1 à 99.	
            /// </summary>
            public static readonly int GroupNumberMandatory = GetNewId(_bodyConditionErrorBase, 3);
            /// <summary>
            /// Vous devez saisir au moins un type d'groupe-mortalité.	
            /// </summary>
            public static readonly int GroupKindMandatory = GetNewId(_bodyConditionErrorBase, 4);
            /// <summary>
            /// Vous devez saisir un numéro de parité dans les jugements.	
            /// </summary>
            public static readonly int ParityMandatory = GetNewId(_bodyConditionErrorBase, 5);
            /// <summary>
            /// Le numéro maximum de parité est incohérent.	
            /// </summary>
            public static readonly int ParityMaxInvalid = GetNewId(_bodyConditionErrorBase, 6);
        }

        /// <summary>
        /// FertilityAnalysis
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Design outils")]
        public static class FertilityAnalysis
        {
            /// <summary>
            /// Base d'erreur de FertilityAnalysis
            /// </summary>
            static readonly int _fertilityAnalysisErrorBase = GetNewBaseId(_coreErrorBase, 3200, 20);

            /// <summary>
            /// Vous devez sélectionner au moins un bâtiment.	
            /// </summary>
            public static readonly int ProductionUnitMandatory = GetNewId(_fertilityAnalysisErrorBase, 0);
            /// <summary>
            /// Là selection d'un bouton radio est obligatoire.	
            /// </summary>
            public static readonly int RadioButtonMandatory = GetNewId(_fertilityAnalysisErrorBase, 1);
            /// <summary>
            /// la date de fin de la periode est vide.	
            /// </summary>
            public static readonly int PeriodEndDateMandatory = GetNewId(_fertilityAnalysisErrorBase, 2);
            /// <summary>
            /// Le numéro de la periode en semaine doit être entre 1 et 99.	
            /// </summary>
            public static readonly int PeriodNumberMandatory = GetNewId(_fertilityAnalysisErrorBase, 3);
            /// <summary>
            /// Le numéro de la periode en semaine doit être entre 1 et 26.	
            /// </summary>
            public static readonly int PeriodNumberInvalid = GetNewId(_fertilityAnalysisErrorBase, 4);
            /// <summary>
            /// vous devez saisir la durée de la periode en semaine et en mois.	
            /// </summary>
            public static readonly int PeriodDurationMandatory = GetNewId(_fertilityAnalysisErrorBase, 5);
            /// <summary>
            /// Vous devez saisir la durée de la periode.	
            /// </summary>
            public static readonly int CustomizedPeriodDurationMandatory = GetNewId(_fertilityAnalysisErrorBase, 6);
            /// <summary>
            /// La durée de la periode doit être comprise entre 1 et 12 mois.
            /// </summary>
            public static readonly int CustomizedPeriodDurationInvalid = GetNewId(_fertilityAnalysisErrorBase, 7);
            /// <summary>
            /// la valeur de la derniere bande selectionnée est invalide.	
            /// </summary>
            public static readonly int IsLastBatchSelectedInvalid = GetNewId(_fertilityAnalysisErrorBase, 8);
            /// <summary>
            /// vous devez saisir au moins un nombre de bandes.	
            /// </summary>
            public static readonly int BatchesNumberMandatory = GetNewId(_fertilityAnalysisErrorBase, 9);
            /// <summary>
            /// le nombre de bandes est invalide.	
            /// </summary>
            public static readonly int BatchesNumberInvalid = GetNewId(_fertilityAnalysisErrorBase, 10);
            /// <summary>
            /// vous devez saisir au moins un type d'événement.	
            /// </summary>
            public static readonly int BatchesEventMandatory = GetNewId(_fertilityAnalysisErrorBase, 11);
            /// <summary>
            /// la selection d'une bande est invalide.	
            /// </summary>
            public static readonly int IsBatchSelectedInvalid = GetNewId(_fertilityAnalysisErrorBase, 18);
            /// <summary>
            /// vous devez sélectionner au moins une bande.	
            /// </summary>
            public static readonly int BatchIdsMandatory = GetNewId(_fertilityAnalysisErrorBase, 12);
            /// <summary>
            /// le numero de parité en fin de saisie n'est pas valide.	
            /// </summary>
            public static readonly int ParityInvalid = GetNewId(_fertilityAnalysisErrorBase, 13);
            /// <summary>
            /// Vous devez saisir un numero de parité.	
            /// </summary>
            public static readonly int ParityMandatory = GetNewId(_fertilityAnalysisErrorBase, 14);
            /// <summary>
            /// Vous devez sélectionner une parité maximale.	
            /// </summary>
            public static readonly int ParityMaxMandatory = GetNewId(_fertilityAnalysisErrorBase, 15);
            /// <summary>
            /// la parité sélectionnée est invalide.	
            /// </summary>
            public static readonly int ParityMaxInvalid = GetNewId(_fertilityAnalysisErrorBase, 16);
            /// <summary>
            /// Vous devez sélectionner au moins une bande.	
            /// </summary>
            public static readonly int BatchIdsInvalid = GetNewId(_fertilityAnalysisErrorBase, 17);
        }

        #endregion Others
    }
}

namespace Lanlavik.Porc.Core.Mobility
{
  /// <summary>
  /// Identifiant des messages à envoyer au mobile
  /// </summary>
  [Lanlavik.Data.EnumDescriptionAttribute("Core.Mobility.MobileMessage")]
  public enum MobileMessage
  {
    /// <summary>
    /// Pas de message
    /// </summary>
    None = 0,

    #region Mises bas

    /// <summary>
    /// Erreur: La mise bas doit être effectué le jour même.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("LastEventDateErrorId")]
    LastEventDateErrorId = 1,
    /// <summary>
    /// Erreur: La liste des loges autorisées ne peut pas être vide.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("BatchListEmptyErrorId")]
    BatchListEmptyErrorId = 2,
    /// <summary>
    /// Erreur: La loge saisie n'est pas autorisée.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("AllowedBatchErrorId")]
    AllowedBatchErrorId = 3,
    /// <summary>
    /// Erreur: L'épaisseur moyenne du lard saisie est trop faible.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("BackfatThicknessErrorId1")]
    BackfatThicknessErrorId1 = 4,
    /// <summary>
    /// Erreur: L'épaisseur moyenne du lard saisie est trop forte.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("BackfatThicknessErrorId2")]
    BackfatThicknessErrorId2 = 5,
    /// <summary>
    /// Erreur: L'épaisseur moyenne du lard saisie est vide.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("BackfatThicknessErrorId3")]
    BackfatThicknessErrorId3 = 6,
    /// <summary>
    /// Erreur: Le numéro de portée est invalide.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("EventParityErrorId")]
    EventParityErrorId = 7,
    /// <summary>
    /// Erreur: Le numéro de portée doit être vide.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("EventNumberErrorId1")]
    EventNumberErrorId1 = 8,
    /// <summary>
    /// Erreur: Le numéro de portée est invalide.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("EventNumberErrorId2")]
    EventNumberErrorId2 = 9,
    /// <summary>
    /// Erreur: Le numéro de portée doit être vide.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("EventNumberErrorId3")]
    EventNumberErrorId3 = 10,
    /// <summary>
    /// Erreur: Le numéro de portée est invalide.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("EventNumberErrorId4")]
    EventNumberErrorId4 = 11,
    /// <summary>
    /// Confirmation: Le contrôle du dernier réformé n'a pu se faire car aucun animal ne correspond à l'identifiant renseigné.<br/>Souhaitez-vous continuer quand-même ?
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("PromptedConfirmId1")]
    PromptedConfirmId1 = 12,
    /// <summary>
    /// Confirmation: Le contrôle du dernier réformé n'a pu se faire car aucun dernier réformé n'a été trouvé pour ce site.<br/>Souhaitez-vous continuer quand-même ?
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("PromptedConfirmId2")]
    PromptedConfirmId2 = 13,
    /// <summary>
    /// Confirmation: Le contrôle du dernier réformé n'a pu se faire car le dernier réformé n'a pas de mise à la reproduction.<br/>Souhaitez-vous continuer quand-même ?
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("PromptedConfirmId3")]
    PromptedConfirmId3 = 14,
    /// <summary>
    /// Erreur: La date de mise bas n'est pas en accord avec la date théorique de mise bas.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("DDayControlErrorId1")]
    DDayControlErrorId1 = 15,
    /// <summary>
    /// Erreur: La date de mise bas n'est pas en accord avec la date de mise à la reproduction.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("DDayControlErrorId2")]
    DDayControlErrorId2 = 16,
    /// <summary>
    /// Erreur: Le dernier événement doit être une mise bas ou un sevrage.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalLastEventMinErrorId1")]
    IntervalLastEventMinErrorId1 = 17,
    /// <summary>
    /// Erreur: Le dernier événement d'un premier part doit être une mise à la reproduction, un avortement ou une réforme pour échec de mise à la reproduction (101).
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalLastEventMinErrorId2")]
    IntervalLastEventMinErrorId2 = 18,
    /// <summary>
    /// Erreur: Le dernier événement d'un second part doit être une lactation de plus de 5 jours.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalLastEventMinErrorId3")]
    IntervalLastEventMinErrorId3 = 19,
    /// <summary>
    /// Erreur: La truie ne dispose pas d'un nombre de jours de lactation pour saisir ce part.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalLastEventMinErrorId4")]
    IntervalLastEventMinErrorId4 = 20,
    /// <summary>
    /// Erreur: Le délais depuis la dernière mise bas ou le sevrage ne permet pas d'ajouter de part supplémentaire (interm et otc).
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalLastEventMinErrorId5")]
    IntervalLastEventMinErrorId5 = 21,
    /// <summary>
    /// Erreur: Le dernier événement doit être une mise bas.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalLastEventMinErrorId6")]
    IntervalLastEventMinErrorId6 = 22,
    /// <summary>
    /// Confirmation: Le dernier événement doit être une mise bas et la date de mise bas antérieure au sevrage.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalLastEventMinErrorId7")]
    IntervalLastEventMinErrorId7 = 84,
    /// <summary>
    /// Erreur: L'âge de la truie est plus jeune que l'âge définit pour le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("AgeControlErrorId1")]
    AgeControlErrorId1 = 23,
    /// <summary>
    /// Erreur: L'âge de la truie est plus jeune que l'âge définit pour le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("AgeControlErrorId2")]
    AgeControlErrorId2 = 24,
    /// <summary>
    /// Erreur: L'âge de la truie est plus jeune que l'âge définit pour le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("AgeControlErrorId3")]
    AgeControlErrorId3 = 25,
    /// <summary>
    /// Erreur: L'âge de la truie est plus vieux que l'âge définit pour le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("AgeControlErrorId4")]
    AgeControlErrorId4 = 26,
    /// <summary>
    /// Erreur: L'âge de la truie est plus vieux que l'âge définit pour le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("AgeControlErrorId5")]
    AgeControlErrorId5 = 27,
    /// <summary>
    /// Erreur: L'âge de la truie est plus vieux que l'âge définit pour le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("AgeControlErrorId6")]
    AgeControlErrorId6 = 28,
    /// <summary>
    /// Erreur: L'âge de la truie ne peut pas être calculé car sa date de naissance n'est pas renseignée.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("AgeControlErrorId7")]
    AgeControlErrorId7 = 29,
    /// <summary>
    /// Erreur: L'âge de la truie ne peut pas être calculé car sa date de saillie n'est pas renseignée.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("AgeControlErrorId8")]
    AgeControlErrorId8 = 30,
    /// <summary>
    /// Erreur: L'âge de la truie ne peut pas être calculé car sa date de mise-bas n'est pas renseignée.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("AgeControlErrorId9")]
    AgeControlErrorId9 = 31,
    /// <summary>
    /// Erreur: Le jour de la mise bas ne peut être saisie car le sevrage du cycle précédent n'a pas été réalisé, veuillez ajouter un sevrage avant.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalLastEventMaxErrorId1")]
    IntervalLastEventMaxErrorId1 = 32,
    /// <summary>
    /// Erreur: Le jour du sevrage du cycle précédent est postérieur à la date du par actuel.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalLastEventMaxErrorId2")]
    IntervalLastEventMaxErrorId2 = 33,
    /// <summary>
    /// Erreur: L'intervalle IEVS tot est plus court que celui définit pour le type de part choisi.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalReferenceErrorId1")]
    IntervalReferenceErrorId1 = 34,
    /// <summary>
    /// Erreur: L'intervalle IEVS tot est plus long que celui définit pour le type de part choisi.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalReferenceErrorId2")]
    IntervalReferenceErrorId2 = 35,
    /// <summary>
    /// Erreur: L'intervalle IEVS public est plus court que celui définit pour le type de part choisi.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalReferenceErrorId3")]
    IntervalReferenceErrorId3 = 36,
    /// <summary>
    /// Erreur: L'intervalle IEVS public est plus long que celui définit pour le type de part choisi.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalReferenceErrorId4")]
    IntervalReferenceErrorId4 = 37,
    /// <summary>
    /// Erreur: L'intervalle IEVS moyen est plus court que celui définit pour le type de part choisi.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalReferenceErrorId5")]
    IntervalReferenceErrorId5 = 38,
    /// <summary>
    /// Erreur: L'intervalle IEVS moyen est plus long que celui définit pour le type de part choisi.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalReferenceErrorId6")]
    IntervalReferenceErrorId6 = 39,
    /// <summary>
    /// Erreur: L'intervalle IEVS total 2 moyen est plus court que celui définit pour le type de part choisi.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalReferenceErrorId7")]
    IntervalReferenceErrorId7 = 40,
    /// <summary>
    /// Erreur: L'intervalle IEVS total 2 moyen est plus long que celui définit pour le type de part choisi.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalReferenceErrorId8")]
    IntervalReferenceErrorId8 = 41,
    /// <summary>
    /// Erreur: L'intervalle IEVS moyen total est plus court que celui définit pour le type de part choisi.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalReferenceErrorId9")]
    IntervalReferenceErrorId9 = 42,
    /// <summary>
    /// Erreur: L'intervalle IEVS moyen total est plus court que celui définit pour le type de part choisi.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalReferenceErrorId10")]
    IntervalReferenceErrorId10 = 43,
    /// <summary>
    /// Erreur: L'intervalle IEVS moyen total est plus court que celui définit pour le type de part choisi.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalReferenceErrorId11")]
    IntervalReferenceErrorId11 = 44,
    /// <summary>
    /// Erreur: L'intervalle IEVS moyen total est plus court que celui définit pour le type de part choisi.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalReferenceErrorId12")]
    IntervalReferenceErrorId12 = 45,
    /// <summary>
    /// Erreur: L'intervalle IEVS moyen 1er part est plus court que celui définit pour le type de part choisi.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalReferenceErrorId13")]
    IntervalReferenceErrorId13 = 46,
    /// <summary>
    /// Erreur: L'intervalle IEVS moyen 1er part est plus long que celui définit pour le type de part choisi.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalReferenceErrorId14")]
    IntervalReferenceErrorId14 = 47,
    /// <summary>
    /// Erreur: L'intervalle IEVS moyen total est plus court que celui définit pour le type de part choisi.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("IntervalReferenceErrorId15")]
    IntervalReferenceErrorId15 = 48,
    /// <summary>
    /// Erreur: Le jour de la mise bas ne peut être saisie car le sevrage du cycle précédent n'a pas été réalisé.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("PreviousFarrowingErrorId")]
    PreviousFarrowingErrorId = 49,
    /// <summary>
    /// Confirmation: Le jour de la mise bas ne peut être saisie car le sevrage du cycle précédent n'a pas été réalisé.<br/>Souhaitez-vous enregistrer directement le sevrage du cycle précédent pour pouvoir poursuivre la mise bas ?
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("PreviousFarrowingConfirmId")]
    PreviousFarrowingConfirmId = 50,
    /// <summary>
    /// Erreur: La somme des porcelets nés vifs, mort-nés et momifiés doit être supérieure à 0.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("TotalBornNumberToLivebornErrorId")]
    TotalBornNumberToLivebornErrorId = 51,
    /// <summary>
    /// Erreur: Le nombre de porcelets mort-nés est inférieur au minimum de mort-nés constatés définit pour le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("TotalBornNumberMinErrorId1")]
    TotalBornNumberMinErrorId1 = 52,
    /// <summary>
    /// Erreur: Le nombre de porcelets mort-nés est inférieur au minimum lié au nombre de porcelets nés vifs définit pour le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("TotalBornNumberMinErrorId2")]
    TotalBornNumberMinErrorId2 = 53,
    /// <summary>
    /// Erreur: Le nombre de porcelets momifiés est inférieur au minimum de momifiés constatés définit pour le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("TotalBornNumberMinErrorId3")]
    TotalBornNumberMinErrorId3 = 54,
    /// <summary>
    /// Erreur: Le nombre de porcelets momifiés est inférieur au minimum lié au nombre de porcelets nés vifs définit pour le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("TotalBornNumberMinErrorId4")]
    TotalBornNumberMinErrorId4 = 55,
    /// <summary>
    /// Erreur: Le nombre de porcelets mort-nés est supérieur au maximum de mort-nés constatés définit pour le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("TotalBornNumberMaxErrorId1")]
    TotalBornNumberMaxErrorId1 = 56,
    /// <summary>
    /// Erreur: Le nombre de porcelets mort-nés est supérieur au maximum lié au nombre de porcelets nés vifs définit pour le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("TotalBornNumberMaxErrorId2")]
    TotalBornNumberMaxErrorId2 = 57,
    /// <summary>
    /// Erreur: Le nombre de porcelets momifiés est supérieur au maximum de momifiés constatés définit pour le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("TotalBornNumberMaxErrorId3")]
    TotalBornNumberMaxErrorId3 = 58,
    /// <summary>
    /// Erreur: Le nombre de porcelets sevrés est supérieur ou égal aux nombre de porcelets nés totaux.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("KeptNumberErrorId")]
    KeptNumberErrorId = 59,
    /// <summary>
    /// Erreur: Les trois champs portée doivent être égaux.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("PigletsBalanceErrorId1")]
    PigletsBalanceErrorId1 = 60,
    /// <summary>
    /// Erreur: PV-MF
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("PigletsBalanceErrorId2")]
    PigletsBalanceErrorId2 = 61,
    /// <summary>
    /// Erreur: PV-Adop+Retirés
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("PigletsBalanceErrorId3")]
    PigletsBalanceErrorId3 = 62,
    /// <summary>
    /// Erreur: PV-DétailMortalité
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("PigletsBalanceErrorId4")]
    PigletsBalanceErrorId4 = 63,
    /// <summary>
    /// Erreur: La date de mortalité doit être cohérente avec la date de sevrage.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("DetailMortalityDateErrorId")]
    DetailMortalityDateErrorId = 64,
    /// <summary>
    /// Erreur: Le nombre de porcelets morts par cause doit être inférieur au nombre de porcelets morts à la mise bas.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("DetailMortalityNumberErrorId")]
    DetailMortalityNumberErrorId = 65,
    /// <summary>
    /// Erreur: Le poids de la portée morte par cause doit être inférieur au poids de la portée à la mise bas.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("DetailMortalityWeightErrorId")]
    DetailMortalityWeightErrorId = 66,
    /// <summary>
    /// Erreur: Le poids moyen des porcelets sevrés saisi est plus lourd que celui définit pour le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("AverageWeanedByWeightErrorId1")]
    AverageWeanedByWeightErrorId1 = 67,
    /// <summary>
    /// Erreur: Le poids moyen des porcelets sevrés saisi est plus lourd que celui définit pour le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("AverageWeanedByWeightErrorId2")]
    AverageWeanedByWeightErrorId2 = 68,
    /// <summary>
    /// Erreur: Le poids moyen des porcelets sevrés saisi est plus lié que celui définit pour le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("AverageWeanedByWeightErrorId3")]
    AverageWeanedByWeightErrorId3 = 69,
    /// <summary>
    /// Erreur: Le nombre de porcelets adoptés doit être inférieur ou égal au nombre de porcelets nés vifs présents dans la portée après le sevrage des porcelets.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("AdoptedNumberErrorId")]
    AdoptedNumberErrorId = 70,
    /// <summary>
    /// Erreur: La truie doit avoir un événement sevrage ou avortement ou terminer son cycle de lactation par un sevrage différé de plus de 5 jours si les porcelets ne sont pas sevrés pour enregistrer un événement mise bas ou avortement.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("NoWeanedByErrorId")]
    NoWeanedByErrorId = 71,
    /// <summary>
    /// Erreur: L'âge des porcelets ne peut être calculé car la date de mise bas n'est pas saisie.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("WeanedByAgeErrorId")]
    WeanedByAgeErrorId = 72,
    /// <summary>
    /// Erreur: Le traitement sanitaire doit avoir une date inférieure ou égale à la date du jour actuel.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("SanitoryTreatmentErrorId")]
    SanitoryTreatmentErrorId = 73,
    /// <summary>
    /// Confirmation: Le traitement sanitaire a été saisi car la date précédemment saisie se situe après la date du Jour Actuel(sevrage, mise bas, traitements sanitaires, échographie).<br/>Le nombre de porcelets sevrés a été automatiquement calculé. Cependant, le nombre de porcelets nés vifs calculé peut être erroné si la date saisie n'est pas la mise bas.<br/>Soumettez nous cette erreur afin que nous puissions l'améliorer.<br/>Souhaitez-vous continuer la saisie d'un traitement sanitaire avec cette date ou souhaitez-vous diminuer la date ?
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("SanitoryTreatmentConfirmId")]
    SanitoryTreatmentConfirmId = 74,
    /// <summary>
    /// Erreur: La date de la saillie doit être supérieure au dernier traitement sanitaire noté sur la truie.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("CoveringDateBoarErrorId")]
    CoveringDateBoarErrorId = 75,
    /// <summary>
    /// Erreur: Le code mortalité doit être unique.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("DetailMortalityDistinctCodeNumberErrorId")]
    DetailMortalityDistinctCodeNumberErrorId = 76,
    /// <summary>
    /// Erreur: Le nombre de porcelets nés vifs doit être supérieur ou égale à 1 si le nombre de mort nés et de momifiés est supérieur à 0.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("LiveBornControlFieldErrorId")]
    LiveBornControlFieldErrorId = 77,
    /// <summary>
    /// Erreur: Le nombre de mort nés doit être supérieur ou égale à 1 si le nombre de porcelets nés vifs est égal à 0.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("StillBornControlFieldErrorId")]
    StillBornControlFieldErrorId = 78,
    /// <summary>
    /// Erreur: Le nombre de momifiés doit être supérieur ou égale à 1 si le nombre de porcelets nés vifs est égal à 0.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("MummifiedControlFieldErrorId")]
    MummifiedControlFieldErrorId = 79,
    /// <summary>
    /// Erreur: Le nombre de porcelets adoptés doit être supérieur ou égale à 1 si le nombre de porcelets nés vifs est différent de 0.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("AdoptedControlFieldErrorId")]
    AdoptedControlFieldErrorId = 80,
    /// <summary>
    /// Erreur: Le nombre de porcelets retirés doit être supérieur ou égale à 1 si le nombre de porcelets nés vifs est différent de 0.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("RemovedControlFieldErrorId")]
    RemovedControlFieldErrorId = 81,
    /// <summary>
    /// Erreur: Le nombre de porcelets morts doit être supérieur ou égale à 1 si le nombre de porcelets nés vifs est égal à 0.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("DeadControlFieldErrorId")]
    DeadControlFieldErrorId = 82,
    /// <summary>
    /// Erreur: Le nombre de porcelets sevrés doit être supérieur ou égale à 1 si le nombre de porcelets nés vifs est supérieur à 1 ou si la saisie des traitements dans le bloc sevrage est activée.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("WeanedByControlFieldErrorId")]
    WeanedByControlFieldErrorId = 83,

    #endregion Mises bas

    #region Traitements sanitaires

    /// <summary>
    /// Erreur: La date du traitement doit être supérieure à la date minimal définit.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("TreatmentDateMinErrorId")]
    TreatmentDateMinErrorId = 85,
    /// <summary>
    /// Erreur: La date du traitement doit être comprise entre la date minimale et la date de sevrage si le traitement s'effectue au sevrage.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("TreatmentDateBreederIntervalErrorId")]
    TreatmentDateBreederIntervalErrorId = 86,
    /// <summary>
    /// Erreur: La date du traitement doit être comprise entre la date de la mise bas ou du sevrage.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("TreatmentDatePigletIntervalErrorId")]
    TreatmentDatePigletIntervalErrorId = 87,
    /// <summary>
    /// Erreur: Le nombre de places de porcelets saisi ne doit pas excéder le nombre de porcelet sur le site.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("TreatmentPigletNumberErrorId")]
    TreatmentPigletNumberErrorId = 88,
    /// <summary>
    /// Erreur: La durée du traitement doit être un multiple de la fréquence du traitement.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("TreatmentDurationErrorId")]
    TreatmentDurationErrorId = 89,
    /// <summary>
    /// Erreur: Il ne peut y avoir qu'une seule journée si la durée du traitement est de 1 jour.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("TreatmentMedicationIntervalOneDayErrorId")]
    TreatmentMedicationIntervalOneDayErrorId = 90,
    /// <summary>
    /// Erreur: La date de prise du traitement doit être comprise dans la période d'administration des soins.
    /// </summary>
    [Lanlavik.Data.EnumValueDescriptionAttribute("TreatmentMedicationIntervalErrorId")]
    TreatmentMedicationIntervalErrorId = 91,
    NoError = None,

    #endregion Traitements sanitaires
    /// <summary>Contrôle de remarque : date d'entrée.</summary>
    RemarksCategoryControlFieldErrorMessageEntryDate = 92,
    /// <summary>Contrôle de remarque : mortalité.</summary>
    RemarksCategoryControlFieldErrorMessageBadImageEatMortaltity = 93,
    /// <summary>Contrôle de remarque : aliment des porcelets.</summary>
    RemarksCategoryControlFieldErrorMessageFeedForPiglets = 94,
    /// <summary>Contrôle de remarque : tué avant 48 heures.</summary>
    RemarksCategoryControlFieldErrorMessageKillBefore48Hours = 95,
    /// <summary>Contrôle de remarque : suivi du poids.</summary>
    RemarksCategoryControlFieldErrorMessageMonitoringWeightOfPig = 96,
    /// <summary>Contrôle de remarque : castration.</summary>
    RemarksCategoryControlFieldErrorMessageSowCastration = 97,
    /// <summary>Contrôle de remarque : commentaire de réforme.</summary>
    RemarksCategoryControlFieldErrorMessageSowReformComment = 98,
    // The mobile sync service (036) names these messages: the same message under the service's name, or its own.
    NONE = None,
    Unknown = None,
    ErrTreatmentDateMin = TreatmentDateMinErrorId,
    ErrboTreatmentDateInterval = TreatmentDateBreederIntervalErrorId,
    ErroPigletTreatmentDateInterval = TreatmentDatePigletIntervalErrorId,
    ErrTreatmentPigletNumber = TreatmentPigletNumberErrorId,
    ErrTreatmentDuration = TreatmentDurationErrorId,
    ErrTreatmentMedicationInterval = TreatmentMedicationIntervalErrorId,
    ErrTreatmentMedicationIntervalOneDay = TreatmentMedicationIntervalOneDayErrorId,
    NoBatchAvailable = BatchListEmptyErrorId,
    BatchNotAuthorized = AllowedBatchErrorId,
    ParityAboveMaxAllowedForCurrentGroup = EventParityErrorId,
    FarrowingTenor = PreviousFarrowingErrorId,
    FarrowingTenorReconfirm = PreviousFarrowingConfirmId,
    FarrowingLiveBornNumber = TotalBornNumberToLivebornErrorId,
    FarrowingPigletsKept = KeptNumberErrorId,
    FarrowingStillbornDetailDate = DetailMortalityDateErrorId,
    FarrowingStillbornDetailNumber = DetailMortalityNumberErrorId,
    FarrowingStillbornDetailWeight = DetailMortalityWeightErrorId,
    RuleDetailMortalityDistinctCodeNumber = DetailMortalityDistinctCodeNumberErrorId,
    WeaningAdoptedNumber = AdoptedNumberErrorId,
    WeaningPigletsNumberSevrepor = NoWeanedByErrorId,
    WeaningAge = WeanedByAgeErrorId,
    SanitoTreatmentinGoing = SanitoryTreatmentErrorId,
    SanitoTreatmentConfirm = SanitoryTreatmentConfirmId,
    CoveringDateBoarAndPigExists = CoveringDateBoarErrorId,
    StartDateBeforeLastEventDate = 99,
    MaximumNumberOfUltrasonographiesForCurrentProductionUnitIsUsed = 100,
    MaximumNumberOfHeatsForCurrentProductionUnitIsUsed = 101,
    MaximumNumberOfAbortionsForCurrentProductionUnitIsUsed = 102,
    MaximumNumberOfOutputsForCurrentProductionUnitIsUsed = 103,
    SowCouldPresentNoHeat = 104,
    FarmNoTattooNoCaptureSow = 105,
    LastWeaningSowOutput = 106,
    ControlOfDayToCloseToLastEventNotApplicable = 107,
    DayErrorBetweenLastEventDateAndCurrentReportDateGreaterThanTolerance = 108,
    ERROR_ECHOGRAPHIE_MIN_PAR_RAPPORT_A_LA_DERNIERE_ECHO = 109,
    ERROR_COUVERTURE_MIN_PAR_RAPPORT_A_LA_DERNIERE_MISE_BAS = 110,
    ERROR_AVARTEMENT_MIN_PAR_RAPPORT_A_LA_DERNIERE_MISE_BAS = 111,
    ERROR_MB_MIN_PAR_RAPPORT_A_LA_DERNIERE_COUVERTURE = 112,
    ERROR_SI_MIN_PAR_RAPPORT_AU_DERNIER_SI = 113,
    ERROR_SI_MIN_PAR_RAPPORT_A_LA_DERNIERE_COUVERTURE = 114,
    ERROR_SEVRAGE_MIN_PAR_RAPPORT_A_LA_DERNIERE_ADOPTION = 115,
    ERROR_INTERVALLE_REFERENCE_MIN_MAX = 116,
    ERROR_INTERVALLE_REFERENCE_MIN = 117,
    ERROR_INTERVALLE_REFERENCE_MAX = 118,
    AbortionIntervalBetween = 119,
    AbortionIntervalMin = 120,
    AbortionIntervalMax = 121,
    FarrowingAgeBetween = 122,
    FarrowingAgeMin = 123,
    FarrowingAgeMax = 124,
    FarrowingIntervalBetween = 125,
    FarrowingIntervalMin = 126,
    FarrowingIntervalMax = 127,
    FarrowingAllWithMummified = 128,
    FarrowingTotalBornNumberNumberMaxMessageMummified = 129,
    FarrowingAllWithoutMummified = 130,
    FarrowingTotalBornNumberNumberMaxMessage = 131,
    FarrowingLiveBornNumberAndMummified = 132,
    FarrowingTotalBornNumberNumberMax = 133,
    FarrowingLiveBornNumberWithoutMummified = 134,
    FarrowingPigletsBalanceStillbornByDay = 135,
    FarrowingPigletsBalanceStillborn = 136,
    WeaningIntervalBetween = 137,
    WeaningIntervalMin = 138,
    WeaningIntervalMax = 139,
    WeaningAveragedWeight = 140,
    WeaningAveragedWeightMin = 141,
    WeaningAveragedWeightMax = 142,
    WeaningPigletsBalanceSevrepor = 143,
    WeaningPigletsBalanceSeptran = 144,
    HeatIntervalLastEventMaxreached = 145,
    CoveringAgeInteval = 146,
    CoveringAgeMinReached = 147,
    CoveringAgeMaxReached = 148,
    CoveringIntervalLastEventMaxreached = 149,
    CoveringIntervalBetween2Treatment = 150,
    CoveringIntervalMinNotReached = 151,
    CoveringIntervalMaxReached = 152,
    MsgTreatmentDateCloseNow = 153,
    MsgTreatmentDateTooEarly = 154,
  }
}

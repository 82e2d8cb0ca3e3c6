using System;
namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    /// <summary>
    /// Règles de saisie de mise bas des truies en production
    /// </summary>
    public class MobileFarrowingRule : IMobileBreedingRule
    {
        /// <summary>
        /// Identifiant de l'élevage
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Champ batch
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputBatch { get; set; }
        /// <summary>
        /// Type de batch de référence<remarks> non nullable en table</remarks>
        /// </summary>
        public String ReferenceBatchKind { get; set; }
        /// <summary>
        /// Age de la truie en jours minimum<remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 AgeControlMin { get; set; }
        /// <summary>
        /// Age de la truie en jours maximum<remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 AgeControlMax { get; set; }
        /// <summary>
        /// Message d'erreur pour le contrôle de l'age de la truie<remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage AgeControlErrorId { get; set; }
        /// <summary>
        /// Délai maximum entre un cycle de mise bas et le cycle lié (exemple : sevrage)
        /// <remarks> nullable en table
        /// </remarks>
        /// </summary>
        public Int32 IntervalLastEventMax { get; set; }
        /// <summary>
        /// Message d'erreur pour le contrôle Délai maximum entre un cycle de mise bas et le cycle lié 
        /// <remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage IntervalLastEventMaxErrorId { get; set; }
        /// <summary>
        /// Délai minimum entre un cycle de mise bas et la référence<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 IntervalReferenceMin { get; set; }
        /// <summary>
        /// Délai maximum entre un cycle de mise bas et la référence<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 IntervalReferenceMax { get; set; }
        /// <summary>
        /// Message d'erreur pour le contrôle Délai entre datededébut de mise bas et le cycle de référence <remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage IntervalReferenceErrorId { get; set; }
        /// <summary>
        /// Délai minimum entre deux mises bas
        /// </summary>
        public Int32 IntervalPreviousFarrowingMin { get; set; }
        /// <summary>
        /// Message d'erreur pour le contrôle du délai minimum entre deux mises bas<remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage PreviousFarrowingErrorId { get; set; }
        /// <summary>
        /// Délai maximum entre deux mises bas pour affichage de message d'avertissement<remarks> nullable en table
        /// </remarks>
        /// </summary>
        public Int32 IntervalPreviousFarrowingConfirmMax { get; set; }
        /// <summary>
        /// Message d'avertissement si délai maximum entre deux mises bas<remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage PreviousFarrowingConfirmId { get; set; }
        /// <summary>
        /// Valeur par défaut du champ nés vifs<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 LivebornDefaultValue { get; set; }
        /// <summary>
        /// Valeur par défaut du champ total nés<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 TotalBornDefaultValue { get; set; }
        /// <summary>
        /// Champ saisi Mort-nés
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputStillBorn { get; set; }
        /// <summary>
        /// Champ saisi Momifiés
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputMummified { get; set; }
        /// <summary>
        /// Message d'erreur pour le contrôle Nb total nés < nés vifs<remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage TotalBornNumberToLivebornErrorId { get; set; }
        /// <summary>
        /// Message d'erreur du contrôle de la borne inférieure du nb total nés<remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage TotalBornNumberMinErrorId { get; set; }
        /// <summary>
        /// Message d'erreur du contrôle de la borne supérieure du nb total nés<remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage TotalBornNumberMaxErrorId { get; set; }
        /// <summary>
        /// Champ saisi Conservés
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputKept { get; set; }
        /// <summary>
        /// Message d'erreur pour le contrôle Nb total nés <> nés vifs + morts-nés + momifiés + retirés<remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage KeptNumberErrorId { get; set; }
        /// <summary>
        /// Champ saisi Retirés
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputMortality { get; set; }
        /// <summary>
        /// Message d'erreur du contrôle Bilan porcelets <> né vifs + adoptés - ajustés - retirés.<remarks> nullable en table</remarks>
        /// </summary>
        public MobileMessage PigletsBalanceErrorId { get; set; }
        /// <summary>
        /// Champ saisi Morts détail
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputDetailMortality { get; set; }
        /// <summary>
        /// Champ saisi Morts détail date
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputDetailMortalityDate { get; set; }
        /// <summary>
        /// Champ saisi Morts détail code
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputDetailMortalityCode { get; set; }
        /// <summary>
        /// Champ saisi Morts détail poids
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputDetailMortalityWeight { get; set; }
        /// <summary>
        /// Nb de code mortalité distinct autorisé<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 InputDetailMortalityDistinctCodeNumber { get; set; }
        /// <summary>
        /// Message d'erreur du contrôle du nb de code mortalité distinct autorisé<remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage DetailMortalityDistinctCodeNumberErrorId { get; set; }
        /// <summary>
        /// Message d'erreur du contrôle d'authorisation de la date d'un détail mortalité P1<remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage DetailMortalityDateErrorId { get; set; }
        /// <summary>
        /// Message d'erreur du contrôle de la borne inférieure du nb de porcelets par code mortalité.<remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage DetailMortalityNumberErrorId { get; set; }
        /// <summary>
        /// Message d'erreur du contrôle de la borne inférieure du poids de porcelets par code mortalité.<remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage DetailMortalityWeightErrorId { get; set; }
        /// <summary>
        /// Lignes de remarque en saisie de la truie<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 InputRemarksNumber { get; set; }
        /// <summary>
        /// Lignes de remarque en saisie bilan porcelets<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 InputPigletsRemarksNumber { get; set; }
        /// <summary>
        /// Champ saisie épaisseur de lard
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputBackfatThickness { get; set; }
        /// <summary>
        /// Valeur du filtre truie gestante pour accès à la création de mise-bas d'après saillie<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 PregnantFilterValue { get; set; }
        /// <summary>
        /// Champ saisi Batch libre
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputFreeBatch { get; set; }
        /// <summary>
        /// Recopie du libellé du lot libre dans la fiche de la truie?<remarks> non nullable en table</remarks>
        /// </summary>
        public Boolean RecopyFreeBatch { get; set; }
        /// <summary>
        /// Champ saisi Localisation truie
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputBreederLocalization { get; set; }
        /// <summary>
        /// Champ recopie Localisation : soit mère soit porcelets ou aucune<remarks> nullable en table</remarks>
        /// </summary>
        public String RecopyBreederLocalization { get; set; }
        /// <summary>
        /// Champ saisi Truie de reforme
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputSowToReform { get; set; }
    }
}

using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    /// <summary>
    /// Règles de saisie de sevrage des truies en production
    /// </summary>
    public class MobileWeaningRule : IMobileBreedingRule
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
        /// Age de la truie en jours minimum<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 AgeControlMin { get; set; }
        /// <summary>
        /// Age de la truie en jours maximum<remarks> nullable en table</remarks>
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
        /// Délai maximum entre un cycle de sevrage et le cycle lié (exemple : sevrage)
        /// <remarks> nullable en table
        /// </remarks>
        /// </summary>
        public Int32 IntervalLastEventMax { get; set; }
        /// <summary>
        /// Message d'erreur du contrôle Délai maximum entre un cycle de sevrage et le cycle lié <remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage IntervalLastEventMaxErrorId { get; set; }
        /// <summary>
        /// Délai minimum entre un cycle de sevrage et la référence<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 IntervalReferenceMin { get; set; }
        /// <summary>
        /// Délai maximum entre un cycle de sevrage et la référence<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 IntervalReferenceMax { get; set; }
        /// <summary>
        /// Message d'erreur pour le contrôle Délai entre date de début de sevrage et le cycle de référence <remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage IntervalReferenceErrorId { get; set; }
        /// <summary>
        /// Champ saisi Morts détail
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputDetailMortality { get; set; }
        /// <summary>
        /// Champ saisi Morts détail Date
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputDetailMortalityDate { get; set; }
        /// <summary>
        /// Champ saisi Morts détail Code
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputDetailMortalityCode { get; set; }
        /// <summary>
        /// Champ saisi Morts détail Poids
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
        /// Message d'erreur du contrôle d'authorisation de la date d'un détail mortalité de sevrage.<remarks> nullable en table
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
        /// Champ saisi Sevré moyen
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputWeanedByTotalWeight { get; set; }
        /// <summary>
        /// Message d'erreur du contrôle de la borne de poids de sevrage autorisé<remarks> nullable en table</remarks>
        /// </summary>
        public MobileMessage AverageWeanedByWeightErrorId { get; set; }
        /// <summary>
        /// Message d'erreur du contrôle Bilan porcelets <> né vifs + adoptés - ajustés - retirés.<remarks> nullable en table</remarks>
        /// </summary>
        public MobileMessage PigletsBalanceErrorId { get; set; }
        /// <summary>
        /// Champ saisi Truie de reforme
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputSowToReform { get; set; }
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
        /// Valeur du filtre truie allaitante pour accès à la création d'adoptions d'après sevrages<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 SucklerFilterValue { get; set; }
        /// <summary>
        /// Message d'erreur du contrôle Adoptions : Nb Porcelets adoptés != Nb restants Truie.<remarks> nullable en table</remarks>
        /// </summary>
        public MobileMessage AdoptedNumberErrorId { get; set; }
        /// <summary>
        /// Message d'erreur pour le contrôle Nb porcelets sevrés avec valeur 0 interdite.<remarks> nullable en table</remarks>
        /// </summary>
        public MobileMessage NoWeanedByErrorId { get; set; }
        /// <summary>
        /// Champ saisi Localisation porcelets
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputPigletsLocalization { get; set; }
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
        /// Message d'erreur du contrôle Age minimum de sevrage autorisé<remarks> nullable en table</remarks>
        /// </summary>
        public MobileMessage WeanedByAgeErrorId { get; set; }
        /// <summary>
        /// Champ saisi Localisation truie
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputBreederLocalization { get; set; }
        /// <summary>
        /// Champ recopie Localisation : soit mère soit porcelets ou aucune<remarks> nullable en table</remarks>
        /// </summary>
        public String RecopyBreederLocalization { get; set; }
    }
}

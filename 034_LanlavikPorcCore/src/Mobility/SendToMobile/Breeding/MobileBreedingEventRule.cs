using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    /// <summary>
    /// Règles de saisie des cycles de production sur le terminal mobile
    /// </summary>
    public class MobileBreedingEventRule
    {
        /// <summary>
        /// Identifiant de l'élevage
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Stade physiologique de la truie 
        /// <remarks> non nullable en table </remarks>
        /// </summary>
        public String PhysiologicalStage { get; set; }
        /// <summary>
        /// Identifiant de cycle de production<remarks> non nullable en table</remarks>
        /// </summary>
        public String EventKind { get; set; }
        /// <summary>
        /// Nature du cycle de production log
        /// </summary>
        public String EventNature { get; set; }
        /// <summary>
        /// Identifiant du cycle de production associé<remarks> nullable en table</remarks>
        /// </summary>
        public String NextEventKind { get; set; }
        /// <summary>
        /// Nature du cycle de production associé
        /// </summary>
        public String NextEventNature { get; set; }
        /// <summary>
        /// Cycle logique (pour les avortements)
        /// </summary>
        public bool Logical { get; set; }
        /// <summary>
        /// Calcul de la nature pour le cycle de production
        /// <remarks> nullable en table</remarks>
        /// </summary>
        public String NextEventNatureExpression { get; set; }
        /// <summary>
        /// Identifiant du champ cycle utilisé pour le contrôle de parité
        /// <remarks> nullable en table</remarks>
        /// </summary>
        public String EventKindParity { get; set; }
        /// <summary>
        /// Formule de calcul de la parité du cycle associé à partir de la parité du cycle de production
        /// <remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 NextEventParity { get; set; }
        /// <summary>
        /// Borne supérieure pour le contrôle de parité du cycle de production
        /// <remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 EventParityMax { get; set; }
        /// <summary>
        /// Message d'erreur pour le contrôle de parité du cycle de production
        /// 
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// <remarks> nullable en table
        /// 
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode</remarks>
        /// </summary>
        public MobileMessage EventParityErrorId { get; set; }
        /// <summary>
        /// Identifiant du champ cycle utilisé pour le contrôle de nombre du cycle de production
        /// <remarks> nullable en table</remarks>
        /// </summary>
        public String EventKindNumber { get; set; }
        /// <summary>
        /// Borne supérieure pour le contrôle de nombre du cycle de production
        /// <remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 EventNumberMax { get; set; }
        /// <summary>
        /// Message d'erreur pour le contrôle de numéro du cycle de production
        /// <remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage EventNumberErrorId { get; set; }
        /// <summary>
        /// Message de confirmation pour la saisie délibérée de l'enregistrement (exemple : avortements déjà saisis)
        /// <remarks> nullable en table </remarks>
        /// </summary>
        public MobileMessage PromptedConfirmId { get; set; }
        /// <summary>
        /// Jours en retard tolérés pour chaque événement
        /// </summary>
        public Int32 DDayControl { get; set; }
        /// <summary>
        /// Message d'erreur pour le contrôle jours en retard tolérés pour chaque événement
        /// <remarks> nullable en table </remarks>
        /// </summary>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        public MobileMessage DDayControlErrorId { get; set; }
        /// <summary>
        /// Délai minimum entre un cycle de production et le cycle lié<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 IntervalLastEventMin { get; set; }
        /// <summary>
        /// Message d'erreur pour le contrôle du délai minimum entre un cycle de production et le cycle lié
        /// <remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage IntervalLastEventMinErrorId { get; set; }
        /// <summary>
        /// Détail du contrôle de référence saisie batch libre<remarks> nullable en table
        /// </remarks>
        /// </summary>
        public String ReferenceKindControl { get; set; }
        /// <summary>
        /// Nouveau stade physiologique associé<remarks> nullable en table</remarks>
        /// </summary>
        public String NextPhysiologicalStage { get; set; }
        /// <summary>
        /// Condition d'application de mise a jour du stade physiologique<remarks> nullable en table
        /// </remarks>
        /// </summary>
        public String PhysiologicalStageExpression { get; set; }
        /// <summary>
        /// Colonnes à mettre à jour dans les fiches de suivi des saillies<remarks> nullable en table
        /// </remarks>
        /// </summary>
        public String CoveringUpdate { get; set; }
        /// <summary>
        /// Colonnes à mettre à jour dans les fiches de suivi des mises bas<remarks> nullable en table
        /// </remarks>
        /// </summary>
        public String FarrowingUpdate { get; set; }
        /// <summary>
        /// Colonnes à mettre à jour dans les fiches de suivi des sevrages<remarks> nullable en table
        /// </remarks>
        /// </summary>
        public String WeaningUpdate { get; set; }
        /// <summary>
        /// Colonnes à mettre à jour dans les fiches de suivi des fins de gestation<remarks> nullable en table
        /// </remarks>
        /// </summary>
        public String PregnancyEndUpdate { get; set; }
        
        /// <summary>
        /// Champ batch
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputBatch { get; set; }
        /// <summary>
        /// Type de batch de référence
        /// <remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Breeding.BreedingEventKind"/>
        /// </summary>
        public Lanlavik.Porc.Core.Breeding.BreedingEventKind ReferenceBatchKind { get; set; }
    }
}

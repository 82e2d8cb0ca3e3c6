using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    /// <summary>
    /// Règles de saisie des diagnostics de gestation
    /// </summary>
    public class MobileUltrasonographyRule : IMobileBreedingRule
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
        /// Délai maximum entre un diagnostic de gestation et le cycle lié (exemple : saillie, mise bas)
        /// <remarks> nullable en table
        /// </remarks>
        /// </summary>
        public Int32 IntervalLastEventMax { get; set; }
        /// <summary>
        /// Message d'erreur du contrôle Délai maximum entre un diagnostic de gestation et le cycle lié <remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage IntervalLastEventMaxErrorId { get; set; }
        /// <summary>
        /// Délai minimum entre un diagnostic de gestation et la référence<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 IntervalReferenceMin { get; set; }
        /// <summary>
        /// Délai maximum entre un diagnostic de gestation et la référence<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 IntervalReferenceMax { get; set; }
        /// <summary>
        /// Message d'erreur pour le contrôle Délai entre datededébut du diagnostic de gestation et le cycle de référence <remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage IntervalReferenceErrorId { get; set; }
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
        /// Champ saisie épaisseur de lard
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputBackfatThickness { get; set; }
        /// <summary>
        /// Filtre truie gestante : borne inférieure<remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 PregnantFilterValueMin { get; set; }
        /// <summary>
        /// Filtre truie gestante : borne supérieure<remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 PregnantFilterValueMax { get; set; }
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
    }
}

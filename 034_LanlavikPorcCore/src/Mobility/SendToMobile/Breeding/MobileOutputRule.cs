using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    /// <summary>
    /// Règles de saisie des départs en production
    /// </summary>
    public class MobileOutputRule : IMobileBreedingRule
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
        /// Délai maximum entre un cycle de départ en production et le cycle lié (exemple : sevrage)
        /// <remarks> nullable en table
        /// </remarks>
        /// </summary>
        public Int32 IntervalLastEventMax { get; set; }
        /// <summary>
        /// Message d'erreur du contrôle Délai maximum entre un cycle de départ en production et le cycle lié <remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage IntervalLastEventMaxErrorId { get; set; }
        /// <summary>
        /// Délai minimum entre un cycle de départ en production et la référence<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 IntervalReferenceMin { get; set; }
        /// <summary>
        /// Délai maximum entre un cycle de départ en production et la référence<remarks> nullable en table</remarks>
        /// </summary>
        public Int32 IntervalReferenceMax { get; set; }
        /// <summary>
        /// Message d'erreur pour le contrôle Délai entre datededébut de départ en production et le cycle de référence <remarks> nullable en table
        /// </remarks>
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileMessage"/>
        /// correspondance avec la classe Lanlavik.Porc.Core.Messaging.MessageCode
        /// </summary>
        public MobileMessage IntervalReferenceErrorId { get; set; }
        /// <summary>
        /// Message d'erreur sur le contrôle soins en cours sur la truie<remarks> nullable en table</remarks>
        /// </summary>
        public MobileMessage SanitoryTreatmentErrorId { get; set; }
        /// <summary>
        /// Message de confirmation pour saisie d'une déclaration départ en production malgré soins en cours<remarks> nullable en table</remarks>
        /// </summary>
        public MobileMessage SanitoryTreatmentConfirmId { get; set; }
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
        /// Champ saisi Batch libre
        /// <seealso cref="Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileInputKind"/>
        /// </summary>
        public MobileInputKind InputFreeBatch { get; set; }
        /// <summary>
        /// Recopie du libellé du lot libre dans la fiche de la truie?<remarks> non nullable en table</remarks>
        /// </summary>
        public Boolean RecopyFreeBatch { get; set; }
    }
}

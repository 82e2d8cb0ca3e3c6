using System;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    /// Objet permettant d'afficher les informations d'une ligne du log des boucles
    /// </summary>
    public class UILogTattooing
    {
        /// <summary>
        /// Identifiant de l'animal associée à la boucle
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant de l'unité de production (animal)
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Numéro de boucle
        /// </summary>
        public string TattooingNo { get; set; }

        /// <summary>
        /// Numéro complémentaire de la boucle
        /// </summary>
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Numéro spécifique de la boucle
        /// </summary>
        public string SpecificNo { get; set; }

        /// <summary>
        /// Numéro au cheptel de la boucle
        /// </summary>
        public string RegisterNo { get; set; }

        /// <summary>
        /// Numéro de boucle de la boucle
        /// </summary>
        public string EarTagNo { get; set; }

        /// <summary>
        /// Numéro de commande de la boucle s'il s'agit d'une boucle douteuse
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// Chaîne de tri de l'unité de production
        /// </summary>
        public string RegisterNoForSort { get; set; }

        /// <summary>
        /// Sexe de l'unité de production
        /// </summary>
        public Sex Sex { get; set; }

        /// <summary>
        /// Unité de production mort-née
        /// </summary>
        public bool IsStillborn { get; set; }

        /// <summary>
        /// Ajout log version 9.3 - Unité de production castrée
        /// </summary>
        public bool IsCastrated { get; set; }

        /// <summary>
        /// Statut de la boucle
        /// </summary>
        public TattooingStatus TattooingStatus { get; set; }

        /// <summary>
        /// Nom du statut de la boucle à afficher
        /// </summary>
        public string StatusName { get; set; }

        /// <summary>
        /// Date de mortalité du porcelet associé à la boucle
        /// </summary>
        public DateTime? PigletMortalityDate { get; set; }

        /// <summary>
        /// Cause de mortalité du porcelet associé à la boucle
        /// </summary>
        public string PigletMortalityCause { get; set; }

        /// <summary>
        /// Nombre de bonnes tétines	
        /// </summary>
        public Int16? GoodTeatsNumber { get; set; }

        /// <summary>
        /// Nombre de bonnes tétines coté droit
        /// </summary>
        public Int16? GoodRightTeatsNumber { get; set; }

        /// <summary>
        /// Nombre de bonnes tétines coté gauche
        /// </summary>
        public Int16? GoodLeftTeatsNumber { get; set; }

        /// <summary>
        /// Nombre de mauvaises tétines
        /// </summary>
        public Int16? BadTeatsNumber { get; set; }

        /// <summary>
        /// Nombre de mauvaises tétines coté droit
        /// </summary>
        public Int16? BadRightTeatsNumber { get; set; }

        /// <summary>
        /// Nombre de mauvaises tétines coté gauche
        /// </summary>
        public Int16? BadLeftTeatsNumber { get; set; }

        /// <summary>
        /// Evènement de sortie du porcelet dont l'animal est lié à la boucle
        /// </summary>
        public LogTattooingDelivery Delivery { get; set; }

        /// <summary>
        /// Age de l'animal lors de l'évènement de sortie de l'animal porcelet lié à la boucle
        /// </summary>
        public int? DeliveryAge { get; set; }

        /// <summary>
        /// Dans le cadre d'un client naisseur engraisseur, le nom du tiers destinataire d'un porcelet
        /// </summary>
        public string RecipientThirdName { get; set; }

        /// <summary>
        /// Dans le cadre d'un client naisseur engraisseur, le n° site du  tiers destinataire d'un porcelet
        /// </summary>
        public string RecipientThirdSiteNumber { get; set; }

        /// <summary>
        /// Valeurs du remark de l'animal associé à la boucle
        /// </summary>
        public RemarkValues RemarkValues { get; set; }

        /// <summary>
        /// Evènement de mise-bas de l'animal associée à la boucle
        /// </summary>
        public UILogTattooingBirthEvent BirthEvent { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UILogTattooing" /> class.
        /// </summary>
        public UILogTattooing()
        {
            // BirthEvent and Delivery are created up front, so bindings such as
            // BirthEvent.BatchName read default values instead of throwing when a row has no birth
            // or delivery data. RemarkValues is not created here and stays null until assigned.
            // The birth event's BirthDate defaults to DateTime.MinValue and its SowId to
            // Guid.Empty.
            BirthEvent = new UILogTattooingBirthEvent();
            // Delivery is never null after construction unless a caller sets it to null.
            Delivery = new LogTattooingDelivery();
        }
    }
}

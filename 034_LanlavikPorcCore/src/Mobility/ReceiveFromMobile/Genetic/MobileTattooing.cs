using System;
namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Genetic
{
    /// <summary>
    /// Mobile TattooingBreedings compound per person
    /// </summary>
    public class MobileTattooing
    {
        #region Declarations

        /// <summary>
        /// Identifiant de l'élevage
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Identifiant du cycle de production de la portée
        /// </summary>
        public Guid BreedingEventId { get; set; }

        /// <summary>
        /// Identifiant du lot du porcelet
        /// </summary>
        public Guid? ChildBreedId { get; set; }

        /// <summary>
        /// Identifiant du marquage
        /// </summary>
        public Guid? Id { get; set; }

        /// <summary>
        /// Numéro de marquage local
        /// </summary>
        public string TattooingNo { get; set; }

        /// <summary>
        /// Numéro d’identification en boucle oreille
        /// </summary>
        public string EarTagNo { get; set; }

        /// <summary>
        /// Numéro spécifique
        /// </summary>
        public string SpecificNo { get; set; }

        /// <summary>
        /// Indicateur de catégorie de sexe (M) Mâle (F) Femelle
        /// </summary>
        public string Sex { get; set; }
        
        /// <summary>
        /// Indicateur de porcelet mort-né
        /// </summary>
        public bool? IsStillborn { get; set; }

        /// <summary>
        /// Indicateur de porcelet castré
        /// </summary>
        public bool? IsCastrated { get; set; }

        /// <summary>
        /// Indicateur de porcelet mort
        /// </summary>
        public bool? IsDead { get; set; }

        /// <summary>
        /// Indicateur de porcelet à renouveler
        /// </summary>
        public bool? IsRenewal { get; set; }

        /// <summary>
        /// Indicateur de porcelet vendu
        /// </summary>
        public bool? IsSold { get; set; }

        /// <summary>
        /// Identifiant de la cause de mortalité
        /// </summary>
        public Guid? PigletMortalityId { get; set; }

        /// <summary>
        /// Date de la mortalité l’animal a mourru
        /// </summary>
        public DateTime? PigletMortalityDate { get; set; }

        /// <summary>
        /// Nombre de trayons sains
        /// </summary>
        public Int32? GoodTeatsNumber { get; set; }

        /// <summary>
        /// Nombre de trayons sans fonctions
        /// </summary>
        public Int32? BadTeatsNumber { get; set; }
        
        /// <summary>
        /// Nombre de trayons sains droite
        /// </summary>
        public Int32? GoodRightTeatsNumber { get; set; }

        /// <summary>
        /// Nombre de trayons sains gauche
        /// </summary>
        public Int32? GoodLeftTeatsNumber { get; set; }

        /// <summary>
        /// Nombre de trayons sans fonctions droite
        /// </summary>
        public Int32? BadRightTeatsNumber { get; set; }

        /// <summary>
        /// Nombre de trayons sans fonctions gauche
        /// </summary>
        public Int32? BadLeftTeatsNumber { get; set; }

        /// <summary>
        /// Identifiant de la livraison
        /// </summary>
        public Guid? DeliveryId { get; set; }

        #endregion

    }
}

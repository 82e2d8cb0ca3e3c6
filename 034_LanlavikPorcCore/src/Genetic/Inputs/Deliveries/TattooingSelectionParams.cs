using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Paramètres du tatouage saisir expés génealogique
    /// </summary>
    public class TattooingSelectionParams
    {
        /// <summary>
        /// Obtient ou définit la date du départ.
        /// </summary>
        /// <value>
        /// La date du départ.
        /// </value>
        public DateTime DeliveryDate { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant unique du tatouage.
        /// </summary>
        /// <value>
        /// L'identifiant unique du tatouage.
        /// </value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Autorisé dans le projet Entities")]
        public List<Guid> DeliveryTattooingIds { get; set; }   // IDs sans doublon enregistré

        /// <summary>
        /// Obtient ou définit le sexe.
        /// </summary>
        /// <value>
        /// Le sexe.
        /// </value>
        public Sex? Sex { get; set; }     // Filtre sexe

        /// <summary>
        /// Obtient ou définit l'identifiant unique de la race.
        /// </summary>
        /// <value>
        /// L'identifiant unique de la race.
        /// </value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
             Justification = "Autorisé dans le projet Entities")]
        public List<Guid> BreedIds { get; set; }  // Filtre races

        /// <summary>
        /// Obtient ou définit la date Min de naissance.
        /// </summary>
        /// <value>
        /// La date Min de naissance.
        /// </value>
        public DateTime? BirthDateMin { get; set; }  // Filtre âge en date Min
        
        /// <summary>
        /// Obtient ou définit la date Max de naissance.
        /// </summary>
        /// <value>
        /// La date Max de naissance.
        /// </value>
        public DateTime? BirthDateMax { get; set; }  // Filtre âge en date Max

        /// <summary>
        /// Obtient ou définit l'âge min.
        /// </summary>
        /// <value>
        /// Âge min.
        /// </value>
        public int? AgeMin { get; set; }  // Filtre âge en mois Min
        
        /// <summary>
        /// Obtient ou définit l'âge max.
        /// </summary>
        /// <value>
        /// âge max.
        /// </value>
        public int? AgeMax { get; set; }  // Filtre âge en mois Max

        /// <summary>
        /// Obtient ou définit l'identifiant unique de la mère du tatouage.
        /// </summary>
        /// <value>
        /// L'identifiant unique de la mère du tatouage.
        /// </value>
        public string MotherAdditionalNo { get; set; }  // Filtre mère par son num additionnel 

        /// <summary>
        /// Obtient ou définit les identifiants du lot.
        /// </summary>
        /// <value>
        /// Les identifiants de lot.
        /// </value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
             Justification = "Autorisé dans le projet Entities")]
        public List<Guid> BatchIds { get; set; }    // Filtre à partir de un ou plusieurs lots

        /// <summary>
        /// Initialise une nouvelle instance de la classe TattooingSelectionParams.
        /// </summary>
        public TattooingSelectionParams()
        {
            // The three filter lists start empty rather than null, so callers can add to them
            // without a null check.
            DeliveryTattooingIds = new List<Guid>();
            // An empty BreedIds list is the default state of the breed filter.
            BreedIds = new List<Guid>();
            // An empty BatchIds list is the default state of the batch filter.
            BatchIds = new List<Guid>();
        }
    }
}

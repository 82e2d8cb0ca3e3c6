using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Paramètres pour la recherche des tiers. 
    /// </summary>
    public class ThirdParam
    {
        #region Properties

        /// <summary>
        /// Ferme choisie
        /// </summary>
        public Guid FarmId { get; set; }

        /// <summary>
        /// La liste des types de tiers
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<ThirdType> ThirdTypes { get; set; }

        /// <summary>
        /// La liste des fonctions
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<ThirdFunction> ThirdFunctions { get; set; }

        /// <summary>
        /// Récupère tous les tiers ou seulement ceux qui sont visibles?
        /// </summary>
        public Boolean OnlyVisible { get; set; }

        /// <summary>
        /// OnlyUsed
        /// </summary>
        public Boolean OnlyUsed { get; set; }

        /// <summary>
        /// ShowSiteNumber
        /// </summary>
        public Boolean ShowSiteNumber { get; set; }

        /// <summary>
        /// ShowCenterAINumber
        /// </summary>
        public Boolean ShowCenterAINumber { get; set; }

        /// <summary>
        /// ShowFirstName
        /// </summary>
        public Boolean ShowFirstName { get; set; }

        /// <summary>
        /// DisplaySiteNumber
        /// </summary>
        public Boolean DisplaySiteNumber { get; set; }

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur de la classe : initialisation des collections
        /// </summary>
        public ThirdParam()
        {
            // By default a search returns only visible thirds and includes used and unused ones.
            // Callers must clear OnlyVisible to get hidden thirds.
            this.OnlyVisible = true;
            this.OnlyUsed = false;
            // ThirdTypes starts as an empty list. ThirdFunctions is not set here and stays null,
            // so consumers must handle a null function filter.
            this.ThirdTypes = new List<ThirdType>();
            // Of the display flags, only ShowSiteNumber starts true; ShowCenterAINumber,
            // ShowFirstName and DisplaySiteNumber start false.
            this.ShowSiteNumber = true;
            this.ShowCenterAINumber = false;
            this.ShowFirstName = false;
            this.DisplaySiteNumber = false;
        }

        #endregion
    }
}

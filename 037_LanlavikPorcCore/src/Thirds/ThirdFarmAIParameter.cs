using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Paramétres du module de saisie des établissements IA
    /// </summary>
    public class ThirdFarmAIParameter
    {
        /// <summary>
        /// Contexte de la module
        /// </summary>
        public IObjectProvider Context { get; set; }
        /// <summary>
        /// Méthode d'enregistrement de la liste des enregistrement
        /// </summary>
        public Func<List<ThirdFarmAI>, BusinessResult> SaveHandler { get; set; }
        /// <summary>
        /// La liste des enregistrements
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ThirdFarmAI> FarmAIs { get; set; }   
        /// <summary>
        /// Libellé de l'identifiant
        /// </summary>
        public string SiteNumberLabel { get; set; }
        /// <summary>
        /// Caractére de filtre
        /// </summary>
        public string SiteNumberFilterChar { get; set; }
        /// <summary>
        /// Taille maximum
        /// </summary>
        public int SiteNumberMaxLength { get; set; }

        /// <summary>
        /// Country code for the AI farm records; the property name is spelled this way and callers
        /// bind to it.
        /// </summary>
        public string CoutryCode { get; set; }
    }
}

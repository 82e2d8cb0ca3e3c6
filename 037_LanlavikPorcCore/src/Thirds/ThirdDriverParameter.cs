using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Paramétres du module de saisie des conducteurs
    /// </summary>
    public class ThirdDriverParameter
    {
        /// <summary>
        /// Contexte de la module
        /// </summary>
        public IObjectProvider Context { get; set; }
        /// <summary>
        /// Méthode d'enregistrement de la liste des conducteurs
        /// </summary>
        public Func<List<ThirdDriver>, BusinessResult> SaveHandler { get; set; }
        /// <summary>
        /// Les conducteurs 
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ThirdDriver> Drivers { get; set; }
    }
}

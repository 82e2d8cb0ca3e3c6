using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Paramétres du module de saisie des immatriculations
    /// </summary>
    public class ThirdRegistrationParameter
    {
        /// <summary>
        /// Contexte de la module
        /// </summary>
        public IObjectProvider Context { get; set; }
        /// <summary>
        /// Méthode d'enregistrement de la liste des immatriculations
        /// </summary>
        public Func<List<ThirdRegistration>, BusinessResult> SaveHandler { get; set; }
        /// <summary>
        /// Les immatriculations 
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ThirdRegistration> Registrations { get; set; }        
    }
}

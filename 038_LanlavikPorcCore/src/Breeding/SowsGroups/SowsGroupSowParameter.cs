using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    /// <summary>
    /// Classe d'interface utilisateur utilisé comme sous-formulaire d'ajout des truies à un lot
    /// </summary>
    public class SowsGroupSowParameter
    {
        /// <summary>
        /// Contexte d'exécution
        /// </summary>
        public IObjectProvider Context { get; set; }
        /// <summary>
        /// Identifiant de l'UD à laquelle appartient le lot
        /// </summary>
        public System.Guid ProductionUnitId { get; set; }
        /// <summary>
        /// Liste des identifiants des truies passés en paramètres
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<System.Guid> SowIds { get; set; }
        /// <summary>
        /// Constructeur
        /// </summary>
        public SowsGroupSowParameter()
        {
            // The list is created here, so a new parameter carries no sows rather than null. An
            // empty list means no sows were passed in.
            SowIds = new List<Guid>();
        }
    }
}

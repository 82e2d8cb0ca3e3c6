using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Paramètres permettant la récupération des vues (par utilisateur et/ou par vue d'usine)
    /// </summary>
    [DataContract]
    public class ViewParams
    {
        /// <summary>
        /// Identifiant du formulaire PO associé aux vues (P.E.: Lanlavik.Porc.UI.Control.Views.Breeding.AnimalFarm) 
        /// </summary>
        [DataMember]
        public string FormId { get; set; }

        /// <summary>
        /// Version du formulaire PO associé aux vues 
        /// </summary>
        [DataMember]
        public Version FormVersion { get; set; }
    }
}

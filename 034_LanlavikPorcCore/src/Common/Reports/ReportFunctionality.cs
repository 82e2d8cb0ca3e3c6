using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Common.Reports
{
    /// <summary>
    /// Fonctionnalité du module de paramétrage des rapports à exporter associé à un rapport fonctionnel, 
    /// ex: Liste de cheptel par loges et par bandes
    /// </summary>
    public class ReportFunctionality
    {
        /// <summary>
        /// Id
        /// </summary>
        public ReportFunctionalityId Id { get; set; }

        /// <summary>
        /// Le nom de la liste des paramètres "cochables" par l'utilisateur dans sa configuration
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Titre du menu correspondant
        /// </summary>
        public String Title { get; set; }

        /// <summary>
        /// Niveau de sauvegarde du paramétrage
        /// </summary>
        public SaveLevel Level { get; set; }

        /// <summary>
        /// Liste d'Id de thème
        /// </summary>
        public List<ReportFunctionalThemeId> FunctionalThemeIds { get; private set; }

        /// <summary>
        /// List of ReportLookup to display in the specialisation part of the report.
        /// </summary>
        public List<ReportLookup> Lookups { get; private set; }

        /// <summary>
        /// Libellé de la liste du filtre que le rapport appelera.
        /// </summary>
        public String RegisterNoLookup { get; set; }

        /// <summary>
        /// ReportFunctionality constructor.
        /// </summary>
        public ReportFunctionality()
        {
            // The lists have private setters and are created once here. Callers fill them in place
            // and cannot replace them. This class has no DataContract, and Lookups holds
            // delegates, which could not be serialized anyway.
            FunctionalThemeIds = new List<ReportFunctionalThemeId>();
            Lookups = new List<ReportLookup>();
        }
    }
}

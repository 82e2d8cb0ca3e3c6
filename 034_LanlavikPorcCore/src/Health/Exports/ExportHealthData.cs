using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Health.Lists;

namespace Lanlavik.Porc.Core.Health.Exports
{
    /// <summary>
    /// Données d'un export sanitaire : période, élevages, traitements et listes qu'ils utilisent.
    /// </summary>
    public class ExportHealthData
    {
        /// <summary>
        /// Les collections sont créées vides ; les dictionnaires sont indexés par identifiant.
        /// </summary>
        public ExportHealthData()
        {
            ProductionUnits = new List<ProductionUnit>();
            Farms = new List<Farm>();
            AdministrationRoutes = new List<string>();
            HealthUnitFactors = new List<ExportHealthUnitFactor>();
            SowHealthTreatments = new Dictionary<Guid, ExportHealthBreederTreatment>();
            BoarHealthTreatments = new Dictionary<Guid, ExportHealthBreederTreatment>();
            PigletHealthTreatments = new Dictionary<Guid, ExportHealthPigletTreatment>();
            VeterinaryProducts = new Dictionary<Guid, VeterinaryProduct>();
            TherapeuticClasses = new List<string>();
            HealthReasons = new Dictionary<Guid, HealthReason>();
        }

        /// <summary>Début de la période des traitements</summary>
        public DateTime? StartPeriodDate { get; set; }

        /// <summary>Fin de la période des traitements</summary>
        public DateTime? EndPeriodDate { get; set; }

        /// <summary>Version de l'application qui a fait l'export</summary>
        public Version ApplicationVersion { get; set; }

        /// <summary>Unités de production exportées</summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ProductionUnit> ProductionUnits { get; set; }

        /// <summary>Exploitations des unités de production</summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Farm> Farms { get; set; }

        /// <summary>Voies d'administration utilisées</summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<string> AdministrationRoutes { get; set; }

        /// <summary>Unités et facteurs d'unité utilisés</summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ExportHealthUnitFactor> HealthUnitFactors { get; set; }

        /// <summary>Traitements des truies</summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, ExportHealthBreederTreatment> SowHealthTreatments { get; set; }

        /// <summary>Traitements des verrats</summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, ExportHealthBreederTreatment> BoarHealthTreatments { get; set; }

        /// <summary>Traitements des porcelets</summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, ExportHealthPigletTreatment> PigletHealthTreatments { get; set; }

        /// <summary>Produits vétérinaires des traitements</summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, VeterinaryProduct> VeterinaryProducts { get; set; }

        /// <summary>Classes thérapeutiques des produits</summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<string> TherapeuticClasses { get; set; }

        /// <summary>Motifs des traitements</summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, HealthReason> HealthReasons { get; set; }
    }
}

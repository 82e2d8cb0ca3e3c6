using System;

namespace Lanlavik.Porc.Core.Health.Exports
{
    /// <summary>
    /// Définit les traitements d'export 
    /// </summary>
    public class ExportHealthPigletTreatment
    {
        #region Propriétés

        #region Communs

        /// <summary>
        /// Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Type du traitement (vaccination ou traitement)
        /// </summary>
        public TreatmentKind Kind { get; set; }

        /// <summary>
        /// Id de la portée
        /// </summary>
        public Guid BreedingEventId { get; set; }

        /// <summary>
        /// Numéro du porcelet
        /// </summary>
        public int? PigletNumber { get; set; }

        /// <summary>
        /// Id du produit
        /// </summary>
        public Guid VeterinaryProductId { get; set; }

        /// <summary>
        /// Date du traitement
        /// </summary>
        public DateTime TreatmentDate { get; set; }

        /// <summary>
        /// Quantité par unité de prise
        /// </summary>
        public decimal DoseLevel { get; set; }

        /// <summary>
        /// Id de l'unité de prise
        /// </summary>
        public int HealthUnitId { get; set; }

        /// <summary>
        /// Id de l'unité dosée
        /// </summary>
        public int? UnitFactorId { get; set; }

        /// <summary>
        /// Durée sur les pid
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// Interval entre les pid
        /// </summary>
        public int? MedicationInterval { get; set; }

        /// <summary>
        /// Id de la voie d'administration
        /// </summary>
        public string AdministrationRouteId { get; set; }

        /// <summary>
        /// Delai d'attente en nb de jours
        /// </summary>
        public int WithdrawalPeriod { get; set; }

        /// <summary>
        /// Id de la raison
        /// </summary>
        public Guid? HealthReasonId { get; set; }

        /// <summary>
        /// Id de l'opérateur
        /// </summary>
        public Guid? OperatorThirdId { get; set; }

        /// <summary>
        /// Id de la prescripteur
        /// </summary>
        public Guid? PrescriberThirdId { get; set; }

        /// <summary>
        /// Prescription N°
        /// </summary>
        public string PrescriptionNo { get; set; }

        /// <summary>
        /// Commentaire
        /// </summary>
        public string Comment { get; set; }
        #endregion

        #region Traitements

        /// <summary>
        /// Delai d'attente après 2ème cure en nb de jours
        /// </summary>
        public int? ChineWithdrawalPeriod { get; set; }

        #endregion

        #region Données référentiel

        /// <summary>
        /// Code médicament dans le référentiel
        /// </summary>
        public string RepositoryVeterinaryProductCode { get; set; }

        /// <summary>
        /// Code unité de prise dans le référentiel
        /// </summary>
        public string RepositoryHealthUnitFactorCode { get; set; }

        /// <summary>
        /// Code voie d'administration dans le référentiel
        /// </summary>
        public string RepositoryAdministrationRouteCode { get; set; }

        /// <summary>
        /// Code cause dans le référentiel
        /// </summary>
        public string RepositoryHealthReasonCode { get; set; }

        /// <summary>
        /// Code catégorie dans le référentiel
        /// </summary>
        public string RepositoryTherapeuticClassCode { get; set; }

        #endregion

        #endregion

        /// <summary>
        /// Constructeur
        /// </summary>
        public ExportHealthPigletTreatment()
        {
            // The repository codes start as empty strings, not null. An export writer can then
            // concatenate or write them directly when a code has no match in the repository.
            RepositoryVeterinaryProductCode = string.Empty;
            RepositoryHealthUnitFactorCode = string.Empty;
            RepositoryAdministrationRouteCode = string.Empty;
            RepositoryHealthReasonCode = string.Empty;
            RepositoryTherapeuticClassCode = string.Empty;
        }
    }
}

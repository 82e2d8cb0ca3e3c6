using System;

namespace Lanlavik.Porc.Core.Health.Exports
{
    /// <summary>
    /// Définit les traitements d'export 
    /// </summary>
    public class ExportHealthBreederTreatment
    {
        /// <summary>
        /// Numéro du traitement dans la journée
        /// </summary>
        public int Number { get; set; }

        #region Propriétés

        #region Communs

        /// <summary>
        /// Nature du traitement
        /// </summary>
        public TreatmentNature Nature { get; set; }

        /// <summary>
        /// Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Type du traitement (vaccination ou traitement)
        /// </summary>
        public TreatmentKind Kind { get; set; }

        /// <summary>
        /// Id de la truie
        /// </summary>
        public Guid BreederId { get; set; }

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
        public ExportHealthBreederTreatment()
        {
            // Number is the treatment's number within the day and starts at 1. A second treatment
            // for the same day has to be given 2 by the caller, and so on.
            Number = 1;
            // The repository codes start as empty strings, not null. A code with no match in the
            // repository is then written as an empty field instead of failing on null.
            RepositoryVeterinaryProductCode = string.Empty;
            RepositoryHealthUnitFactorCode = string.Empty;
            RepositoryAdministrationRouteCode = string.Empty;
            RepositoryHealthReasonCode = string.Empty;
            RepositoryTherapeuticClassCode = string.Empty;
        }
    }
}

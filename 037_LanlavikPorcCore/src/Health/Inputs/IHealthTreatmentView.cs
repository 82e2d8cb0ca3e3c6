/*
 * Data contract for the treatment input screen: identity and kind, optional breeder or batch,
 * product, date, dose, unit references, duration, interval, route, withdrawal periods, reason,
 * operator, prescriber, prescription number and comment.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Health;

namespace Lanlavik.Porc.Core.Health.Inputs
{
    /// <summary>
    /// Interface pour l'ecran des traitements
    /// </summary>
    public interface IHealthTreatmentView
    {
        #region Properties
        Guid Id { get; set; }
        TreatmentKind Kind { get; set; }
        Guid? BreederId { get; set; }
        Guid? VeterinaryProductId { get; set; }
        DateTime? TreatmentDate { get; set; }
        decimal? DoseLevel { get; set; }
        int? HealthUnitId { get; set; }
        int? UnitFactorId { get; set; }
        int? Duration { get; set; }
        int? MedicationInterval { get; set; }
        /// <summary>
        /// AdministrationRouteId is a string, unlike the integer and Guid identifiers around it.
        /// </summary>
        string AdministrationRouteId { get; set; }
        int? WithdrawalPeriod { get; set; }
        int? ChineWithdrawalPeriod { get; set; }
        Guid? HealthReasonId { get; set; }
        Guid? OperatorThirdId { get; set; }
        Guid? PrescriberThirdId { get; set; }
        string PrescriptionNo { get; set; }
        string Comment { get; set; }
        Guid? BatchId { get; set; }
        #endregion

    }
}

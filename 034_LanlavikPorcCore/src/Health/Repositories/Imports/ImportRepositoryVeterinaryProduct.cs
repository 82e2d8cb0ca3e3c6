/*
 * Imported veterinary product reference entry: identity and naming, an optional usage date window,
 * withdrawal periods, authorization number, and defaults for dose, unit factor, route, therapeutic
 * class, duration and interval.
 */
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Repositories.Imports
{
    public class ImportRepositoryVeterinaryProduct
    {
        [Key]
        public System.Guid Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public string LongName { get; set; }

        public System.Nullable<System.DateTime> StartUseDate { get; set; }

        public System.Nullable<System.DateTime> EndUseDate { get; set; }

        /// <summary>
        /// WithdrawalPeriod is required, while ChineWithdrawalPeriod and every default from
        /// DoseLevel down are nullable.
        /// </summary>
        public int WithdrawalPeriod { get; set; }

        public System.Nullable<int> ChineWithdrawalPeriod { get; set; }

        public string MarketingAuthorizationNo { get; set; }

        public string Comment { get; set; }

        public System.Nullable<decimal> DoseLevel { get; set; }

        public System.Nullable<System.Guid> HealthUnitFactorId { get; set; }

        /// <summary>
        /// Guid references here, where LogBreederHealthTreatment stores AdministrationRouteId and
        /// TherapeuticClassId as strings.
        /// </summary>
        public System.Nullable<System.Guid> AdministrationRouteId { get; set; }

        public System.Nullable<System.Guid> TherapeuticClassId { get; set; }

        public System.Nullable<int> Duration { get; set; }

        public System.Nullable<int> MedicationInterval { get; set; }

        public string InstructionLink { get; set; }
    }
}

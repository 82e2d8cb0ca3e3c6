/*
 * Runs the sows group breeder provider against the real services, served in-process on a test
 * PostgreSQL database, to check the sows-group operator of the sow filter. The test adds a
 * breeding unit and two integrated sows, and puts one sow in a static group. It then loads the
 * unit's present sows filtered on that group, once with Include and once with Except. A client
 * service context is set for the calls and reset in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.CareerInit;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Specifications;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Tests.SqlServer;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>
    /// The sows offered to a sows group (its sow selection form's filter), through the client data provider, served
    /// in-process by the 036 services on a PO database of this machine's PostgreSQL (SQL Server stand-in).
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class SowsGroupSelectionTests
    {
        private sealed class Screen : BusinessDataProviderBase
        {
        }

        /// <summary>
        /// Fails with the step name and every violation message, so a failing call shows which step
        /// broke.
        /// </summary>
        private static void Check(BusinessResult result, string step)
        {
            Assert.True(result.IsSuccess, step + ": " + result.GetAllViolationMessages());
        }

        private static Guid AddSow(ProductionUnit unit, string registerNo)
        {
            // The context carries the unit's farm and unit ids for both career calls.
            var context = new POContext { FarmId = unit.FarmId, ProductionUnitId = unit.Id };
            var sow = new AnimalCareerInit
            {
                BreederId = Guid.NewGuid(), ProductionUnitId = unit.Id, RegisterNo = registerNo, AdditionalNo = "FR" + registerNo, Sex = Sex.Female,
                BirthDate = new DateTime(2025, 6, 1), EntryDate = new DateTime(2026, 1, 5), EntryParity = 0, LastParity = 0,
            };
            ICareerInitService careers = ServiceProviderHelper<ICareerInitService>.Instance;
            // The career is added and then integrated by its breeder id, which is the id returned
            // to the test.
            Check(careers.AddAnimalCareerInit(Specification.IFIP, context, sow), "career");
            Check(careers.IntegrateAnimalCareerInits(Specification.IFIP, context, new List<Guid> { sow.BreederId }), "integrate");
            return sow.BreederId;
        }

        // The sows-group operator of the sow filter keeps the group's sows (Include) or leaves them out (Except).
        [Fact]
        public void TheSowFilterKeepsOrLeavesOutTheSowsOfAGroup()
        {
            // The usings are disposed in reverse: the connection string rule first, then the
            // services, then the database.
            using (var database = new PODatabase())
            using (new PorcServices(typeof(FarmGroupService), typeof(FarmService), typeof(CareerInitService), typeof(SowsGroupService)))
            using (new ConnectionStringRuleContext(new SettableConnectionStringRule(database.ConnectionString)))
            {
                // Sets the current service context for the service calls; finally resets
                // NonWcfContext.
                ServiceContextBase.SetCurrentContext("net.pipe", new ClientContext { ClientId = "C1", DomainId = 7 });
                try
                {
                    // The breeding unit comes from POBreedingJobsTests.AddBreedingUnit, run on the
                    // same database.
                    ProductionUnit unit = POBreedingJobsTests.AddBreedingUnit();
                    Guid grouped = AddSow(unit, "101");
                    Guid other = AddSow(unit, "102");
                    var group = new SowsGroup { Id = Guid.NewGuid(), ProductionUnitId = unit.Id, Code = "G1", Name = "Groupe 1", SowsGroupType = SowsGroupType.Static, IsActive = true };
                    ISowsGroupService groups = ServiceProviderHelper<ISowsGroupService>.Instance;
                    Check(groups.AddSowsGroup(group), "group");
                    // Only sow 101 joins the group; sow 102 stays outside it.
                    Check(groups.AddSowsOfSowsGroup(unit.Id, group.Id, new List<SowsGroupSow> { new SowsGroupSow { Id = grouped } }, true), "group sows");
                    SowsGroupBreederDataProvider provider = new Screen().InstanceFor(SowsGroupBreederDataProvider.Description);

                    // Loads the present sows of the unit, filtered on this one group with the
                    // given operator, and returns their ids.
                    Func<CompareOperator, IEnumerable<Guid>> sows = groupOperator =>
                    {
                        BusinessResult<List<SowsGroupBreeder>> result = provider.LoadBreeders(unit.FarmId, unit.Id, new SowFilter { ProductionUnitId = unit.Id, Presence = SowFilterPresence.Present, OperatorGroup = groupOperator, SowsGroupIds = new List<Guid> { group.Id } });
                        Check(result, "load");
                        return result.Value.Select(sow => sow.Id);
                    };

                    // Include gives only the grouped sow; Except gives only the other sow.
                    Assert.Equal(new[] { grouped }, sows(CompareOperator.Include));
                    Assert.Equal(new[] { other }, sows(CompareOperator.Except));
                }
                finally
                {
                    // Runs even when an assertion fails, so the context set above does not reach
                    // other tests.
                    ServiceContextBase.NonWcfContext = null;
                }
            }
        }
    }
}

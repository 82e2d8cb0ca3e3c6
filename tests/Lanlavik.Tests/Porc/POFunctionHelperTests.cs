/*
 * Tests how function rights follow the licence modules, the ribbon level and the licence kind, and
 * how a POFunction wrapper writes its right through to the wrapped Function. BatchManagementRight
 * builds a licence with the given modules, a profile that grants the batch management function and
 * a preference with a weaned batch schedule. It runs UpdateAllFunctions at farm level and reads
 * the right back from the static BatchesManagementConceptManageFunction. That right is shared
 * state: WeaningAfterTheLastBatch takes no licence, yet its result changes with the right set by
 * the BatchManagementRight call just before it, so the order of calls in the first test matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Rights;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class POFunctionHelperTests
    {
        // As the navigation does it on a farm: batch management is refused without the breeding module in the
        // licence, and a weaning after the last batch then only asks to open the schedule; with the module the
        // schedule may be extended.
        [Fact]
        public void BatchManagementRefusedWithoutTheBreedingModule()
        {
            Assert.Equal(RightType.None, BatchManagementRight(LicenseModule.Preference));
            Assert.True(WeaningAfterTheLastBatch().HasViolations(BusinessErrorKindsCore.CalledBatchSchedule));

            // Adding ReproductionPorc to the same licence lifts the right from None to All.
            Assert.Equal(RightType.All, BatchManagementRight(LicenseModule.Preference, LicenseModule.ReproductionPorc));
            Assert.True(WeaningAfterTheLastBatch().HasViolations(BusinessErrorKindsCore.UpdatedBatchSchedule));
        }

        // Administration functions follow the ribbon level and the licence kind: the domain ribbon for an
        // independent farm licence, the farm ribbon for a domain licence without the multi-farm module.
        [Theory]
        [InlineData(AppLevel.Row, ClientKind.IndependantFarm, true)]
        [InlineData(AppLevel.Row, ClientKind.Domain, false)]
        [InlineData(AppLevel.Unique, ClientKind.Domain, true)]
        [InlineData(AppLevel.FarmGroup, ClientKind.Domain, false)]
        public void UsersConceptFollowsLevelAndLicenceKind(AppLevel level, ClientKind kind, bool expected)
        {
            // The licence sets only ClientKind and has no modules, so the domain rows never have
            // the multi-farm module.
            Assert.Equal(expected, POFunctionHelper.HasLevelLicenseFunction("Concept_Users", level, new InstalledLicenceBase { ClientKind = kind }));
        }

        // A right narrowed on a function, then its label refreshed: the right given back afterwards is restored.
        [Fact]
        public void ARightNarrowedIsRestoredAfterTheLabelChanges()
        {
            var function = new Function();
            // The wrapper starts ReadOnly; the assertion below reads the wrapped Function, not the
            // wrapper.
            var wrapper = new Lanlavik.Porc.Core.Common.POFunction(function) { RightType = RightType.ReadOnly };

            // The label changes between the two right assignments.
            function.Label = "Bandes";
            wrapper.RightType = RightType.All;

            Assert.Equal(RightType.All, function.RightType);
        }

        private static RightType BatchManagementRight(params LicenseModule[] modules)
        {
            var licence = new InstalledLicenceBase { Country = "FR", Validity = Lanlavik.Progiciel.Data.Licence.CheckValidity.LicenceValidity.Valid };
            foreach (LicenseModule module in modules)
            {
                // The module code is the enum member's name, taken with ToString.
                licence.Modules.Add(new Module { Code = module.ToString() });
            }
            var profile = new POProfile();
            // The profile grants the function by its Id.
            profile.FunctionsNames.Add(POFunctionHelper.BatchesManagementConceptManageFunction.Id);
            // One batches management entry under a fresh Guid, in WeanedBatchSchedule mode; no
            // production unit preferences.
            var preference = new BreedingPreference
            {
                PreferenceInputFarm = new PreferenceInputFarm(),
                PreferenceInputProductionUnits = new Dictionary<Guid, PreferenceInputProductionUnit>(),
                PreferenceBatchesManagements = new Dictionary<Guid, PreferenceBatchesManagement> { { Guid.NewGuid(), new PreferenceBatchesManagement { BatchesManagementMode = BatchesManagementMode.WeanedBatchSchedule } } }
            };

            // Farm level with a random farm id, nulls and empty partnership lists; only the
            // licence, profile and preference vary between calls.
            POFunctionHelper.UpdateAllFunctions(profile, AppLevel.Farm, licence, null, Guid.NewGuid(), null, preference, new List<Guid>(), null,
                new List<Partnership>(), new List<PartnershipActivation>());

            // Read after the update, from the same static instance that later calls see.
            return POFunctionHelper.BatchesManagementConceptManageFunction.RightType;
        }

        private static Lanlavik.Data.BusinessResult WeaningAfterTheLastBatch()
        {
            // Four groups with a single batch "01", whose expected weaning falls from 27 February
            // to 5 March 2021.
            var schedule = new BatchSchedule
            {
                BatchesManagementMode = BatchesManagementMode.WeanedBatchSchedule,
                BatchFarrowing = BatchFarrowing.BatchsWeaning4At21Days,
                GroupNumber = 4,
                RegularInterval = 5,
                DayOfWeek = DayOfWeek.Monday,
                BatchFormat = "A",
                WeaningAgeRegular = 21,
                Batches = new List<Batch>
                {
                    new Batch { Id = Guid.NewGuid(), Name = "01", EventDate = new DateTime(2021, 3, 1), WeaningExpectedDateMin = new DateTime(2021, 2, 27), WeaningExpectedDateMax = new DateTime(2021, 3, 5) }
                }
            };

            // A weaning on 1 April 2021 falls 27 days after the batch's latest expected weaning (5
            // March), so no batch fits and a violation comes back.
            return BatchRule.GetDefaultBatch(new BatchBreedingEventParams { Kind = BreedingEventKind.Weaning, WeaningDate = new DateTime(2021, 4, 1) }, schedule);
        }
    }
}

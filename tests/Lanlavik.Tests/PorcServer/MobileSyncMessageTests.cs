/*
 * Exercises the mobile synchronisation messages on the server side. The upload tests read a
 * MobileProductionUnitData JSON with the DateTime converter, pack its text into a
 * MobileTaskParameter through SerializerHelper and read it back, and check that a truncated upload
 * fails through the out flags. The download tests build SendToMobile data and call the private
 * static methods GenerateMobileInputMessage and CalculateBreedingEventsStatistics of
 * MobileSyncService by reflection. They then check the messages produced per language and the
 * event numbers and natures.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Script.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.JSON;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Mobility;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile;
using SendToMobile = Lanlavik.Porc.Core.Mobility.SendToMobile;
using Lanlavik.ServiceModel.Web;
using Xunit;

namespace Lanlavik.Tests.PorcServer
{
    public class MobileSyncMessageTests
    {
        // The mobile's upload (MobileSyncService.SendDataToServer) is read as JSON, then its text is packed with the
        // treatment report id into the queued task's parameter; the task (MobileConnectionParameterService) unpacks
        // that parameter and reads the same JSON again.
        [Fact]
        public void TheUploadCrossesTheTaskQueueIntact()
        {
            Guid unitId = Guid.NewGuid(), eventId = Guid.NewGuid(), reportId = Guid.NewGuid();
            // The tattoo number holds <, & and >, which a text packing of the parameter has to
            // escape, so the round trip checks that they come back unchanged.
            string body = "{\"ClientId\":\"C42\",\"DomainId\":3,\"Logon\":\"tech\",\"SynchronizationDateTime\":\"2024-03-05T14:07:09\","
                + "\"ProductionUnits\":[{\"Id\":\"" + unitId + "\"}],"
                + "\"BreedingEvents\":[{\"Id\":\"" + eventId + "\",\"ProductionUnitId\":\"" + unitId + "\",\"EventDate\":\"2024-03-01T00:00:00\",\"EventKind\":\"K\",\"EventParity\":2,\"BackfatThickness\":12.5}],"
                + "\"Tattooings\":[{\"BreedingEventId\":\"" + eventId + "\",\"TattooingNo\":\"T1 <&>\",\"IsDead\":true}]}";
            // Every read uses the same converter list, so dates are parsed the same way before and
            // after the queue.
            var converters = new List<JavaScriptConverter> { new DateTimeJSONConverter() };

            bool success;
            string error;
            var upload = JsonHelper.Deserialize<MobileProductionUnitData>(body, converters, out success, out error);
            Assert.True(success, error);

            // The raw body text is packed rather than the object read from it, so the task reads
            // back the exact JSON the mobile sent.
            string packed = SerializerHelper.Serialize(typeof(MobileTaskParameter), new MobileTaskParameter { Data = body, TreatmentReportId = reportId });
            // The as-cast yields null if the unpacked object is of another type, and unpacked.Data
            // on the next line would then throw.
            var unpacked = SerializerHelper.Deserialize(typeof(MobileTaskParameter), packed) as MobileTaskParameter;
            var read = JsonHelper.Deserialize<MobileProductionUnitData>(unpacked.Data, converters, out success, out error);

            Assert.True(success, error);
            Assert.Equal(reportId, unpacked.TreatmentReportId);
            // The ids are compared between the first and the second read and with the original
            // unitId, so a change in either step shows up.
            Assert.Equal(upload.ProductionUnits[0].Id, read.ProductionUnits[0].Id);
            Assert.Equal(unitId, read.ProductionUnits[0].Id);
            Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 9), read.SynchronizationDateTime);
            Assert.Equal(new DateTime(2024, 3, 1), read.BreedingEvents[0].EventDate);
            Assert.Equal("K", read.BreedingEvents[0].EventKind);
            Assert.Equal(12.5m, read.BreedingEvents[0].BackfatThickness);
            Assert.Equal("T1 <&>", read.Tattooings[0].TattooingNo);
            Assert.True(read.Tattooings[0].IsDead);
            // The JSON has no BreedingHealthTreatments, and the read must leave that list empty;
            // Assert.Empty throws on null.
            Assert.Empty(read.BreedingHealthTreatments);
        }

        // An upload cut short on the way is reported through the flags that SendDataToServer reads, not thrown.
        [Fact]
        public void ATruncatedUploadIsReportedInvalid()
        {
            var converters = new List<JavaScriptConverter> { new DateTimeJSONConverter() };

            bool success;
            string error;
            // The text stops inside the unit id string. Deserialize sets success to false and
            // fills error instead of throwing, which is what the two asserts below check.
            JsonHelper.Deserialize<MobileProductionUnitData>("{\"ClientId\":\"C42\",\"DomainId\":3,\"ProductionUnits\":[{\"Id\":\"", converters, out success, out error);

            Assert.False(success);
            Assert.NotEmpty(error);
        }

        // The download (MobileSyncService.ReceiveDataFromServer) carries, for every message id a unit or a rule holds, one
        // text per installed language, the Canadian French apart from the French; an unset id sends nothing. The mobile
        // reads them back from the same JSON.
        [Fact]
        public void TheDownloadCarriesEachMessageOncePerLanguage()
        {
            Guid unitId = Guid.NewGuid();
            var data = new SendToMobile.MobileProductionUnitData();
            data.ProductionUnits.Add(new SendToMobile.MobileProductionUnit { Id = unitId, AllowedBatchErrorId = MobileMessage.BatchNotAuthorized });
            data.HeatRules.Add(new SendToMobile.Breeding.MobileHeatRule { ProductionUnitId = unitId, IntervalLastEventMaxErrorId = MobileMessage.HeatIntervalLastEventMaxreached });
            // Two cultures give two texts for each message id. The expected language codes are
            // upper case, with fr-CA kept apart from fr-FR.
            var cultures = new List<CultureInfo> { new CultureInfo("fr-FR"), new CultureInfo("fr-CA") };
            // GenerateMobileInputMessage is private and static, hence the NonPublic and Static
            // flags. If its name changes, GetMethod returns null and the call on the next line
            // throws.
            MethodInfo generate = typeof(MobileSyncService).GetMethod("GenerateMobileInputMessage", BindingFlags.NonPublic | BindingFlags.Static);
            // The target is null because the method is static. It reads the message ids set on the
            // unit and on the heat rule just above.
            data.InputMessages = (List<SendToMobile.MobileInputMessage>)generate.Invoke(null, new object[] { data, cultures });

            var converters = new List<JavaScriptConverter> { new DateTimeJSONConverter() };
            // Serialize returns a stream, which is read to its end to get the JSON text the mobile
            // receives.
            string json = new StreamReader(JsonHelper.Serialize(data, converters)).ReadToEnd();
            bool success;
            string error;
            var read = JsonHelper.Deserialize<SendToMobile.MobileProductionUnitData>(json, converters, out success, out error);

            Assert.True(success, error);
            // Messages are ordered by message id and then by culture: the unit's message in both
            // languages, then the heat rule's message in both.
            Assert.Equal(new[] { "FR", "FR-CA", "FR", "FR-CA" }, read.InputMessages.Select(message => message.Language));
            Assert.All(read.InputMessages, message => Assert.Equal(unitId, message.ProductionUnitId));
            Assert.Equal(new[] { (int)MobileMessage.AllowedBatchErrorId, (int)MobileMessage.AllowedBatchErrorId,
                (int)MobileMessage.HeatIntervalLastEventMaxreached, (int)MobileMessage.HeatIntervalLastEventMaxreached }, read.InputMessages.Select(message => message.Id));
        }

        // The download's event history (MobileSyncService.CalculateBreedingEventsStatistics) numbers other movements per
        // sow: a sow whose first event is an other movement starts again at 1 after another sow's other movement.
        [Fact]
        public void OtherMovementsAreNumberedAgainForEachSow()
        {
            Guid unitId = Guid.NewGuid();
            var sows = new List<SendToMobile.Breeding.MobileLivestock>
            {
                new SendToMobile.Breeding.MobileLivestock { Id = Guid.NewGuid(), ProductionUnitId = unitId },
                new SendToMobile.Breeding.MobileLivestock { Id = Guid.NewGuid(), ProductionUnitId = unitId },
            };
            // Each sow gets one other-movement event with the same date and parity, so each
            // history starts with an other movement. The expected numbers 1 and 1 show that the
            // count restarts for each sow.
            var events = sows.Select(sow => new SendToMobile.Breeding.MobileBreedingEvent
            {
                Id = Guid.NewGuid(), ProductionUnitId = unitId, LivestockId = sow.Id, EventDate = new DateTime(2024, 3, 1),
                EventKind = BreedingEventKind.OtherMovement.GetDataValue(), EventParity = 1,
            }).ToList();

            List<SendToMobile.Breeding.MobileBreedingEvent> history = CalculateStatistics(sows, events);

            Assert.Equal(new[] { 1, 1 }, history.Select(item => item.EventNumber));
        }

        // An abortion sent with no covering before it in the sow's history keeps its nature instead of stopping the download.
        [Fact]
        public void AnAbortionWithNoCoveringBeforeItKeepsItsNature()
        {
            Guid unitId = Guid.NewGuid();
            var sow = new SendToMobile.Breeding.MobileLivestock { Id = Guid.NewGuid(), ProductionUnitId = unitId };
            // The nature is taken in its stored form, the same form the event carries, so the
            // assert compares values of the same kind.
            string nature = BreedingEventNature.AbortionLate.GetDataValue();
            var abortion = new SendToMobile.Breeding.MobileBreedingEvent
            {
                Id = Guid.NewGuid(), ProductionUnitId = unitId, LivestockId = sow.Id, EventDate = new DateTime(2024, 3, 1),
                EventKind = BreedingEventKind.Abortion.GetDataValue(), EventNature = nature, EventParity = 1,
            };

            // No coverings are passed, so nothing comes before the abortion in the sow's history.
            List<SendToMobile.Breeding.MobileBreedingEvent> history = CalculateStatistics(new List<SendToMobile.Breeding.MobileLivestock> { sow },
                new List<SendToMobile.Breeding.MobileBreedingEvent> { abortion });

            Assert.Equal(nature, Assert.Single(history).EventNature);
        }

        /// <summary>
        /// Invokes the private static statistics method with the given sows and events, empty lists
        /// of rules, coverings, covering boars and boars, and a default PreferenceLimit. It asserts
        /// success before returning the computed events.
        /// </summary>
        private static List<SendToMobile.Breeding.MobileBreedingEvent> CalculateStatistics(List<SendToMobile.Breeding.MobileLivestock> livestocks, List<SendToMobile.Breeding.MobileBreedingEvent> events)
        {
            MethodInfo calculate = typeof(MobileSyncService).GetMethod("CalculateBreedingEventsStatistics", BindingFlags.NonPublic | BindingFlags.Static);
            var result = (BusinessResult<List<SendToMobile.Breeding.MobileBreedingEvent>>)calculate.Invoke(null, new object[]
            {
                livestocks, events, new List<SendToMobile.Breeding.MobileBreedingEventRule>(), new PreferenceLimit(),
                new List<SendToMobile.Breeding.MobileBreedingCovering>(), new List<SendToMobile.Breeding.MobileBreedingCoveringBoar>(), new List<SendToMobile.Breeding.MobileBoar>(),
            });
            // A failed result prints all of its violation messages, so a rejected history shows
            // the reason.
            Assert.True(result.IsSuccess, result.GetAllViolationMessages());
            return result.Value;
        }
    }
}

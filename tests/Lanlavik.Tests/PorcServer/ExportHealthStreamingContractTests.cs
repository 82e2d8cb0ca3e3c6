using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Lanlavik.Porc.Core.Health.Exports;
using Xunit;

namespace Lanlavik.Tests.PorcServer
{
    public class ExportHealthStreamingContractTests
    {
        // The health export's load request travels as a message of headers (IExportHealthServiceStreaming.LoadData):
        // WCF builds the message from the contract and the service reads the same filter back.
        [Fact]
        public void TheLoadFilterCrossesAsHeaders()
        {
            var parameter = new ExportHealthLoadStreamingParameter
            {
                FarmId = Guid.NewGuid(),
                ProductionUnitIds = new List<Guid> { Guid.NewGuid() },
                StartTreatmentDate = new DateTime(2024, 1, 1),
                SpecificationId = 3,
            };
            var converter = TypedMessageConverter.Create(typeof(ExportHealthLoadStreamingParameter), "LoadData");

            Message message = converter.ToMessage(parameter, MessageVersion.Soap11);
            var read = (ExportHealthLoadStreamingParameter)converter.FromMessage(message);

            Assert.Equal(parameter.FarmId, read.FarmId);
            Assert.Equal(parameter.ProductionUnitIds, read.ProductionUnitIds);
            Assert.Equal(parameter.StartTreatmentDate, read.StartTreatmentDate);
            Assert.Null(read.FarmGroupId);
            Assert.Equal(3, read.SpecificationId);
        }
    }
}

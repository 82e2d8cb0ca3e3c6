/*
 * Carries what a genetic export send needs: a target and the delivery format data to send to it.
 */
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Genetic.Exports.Deliveries;

namespace Lanlavik.Porc.Core.Genetic.Exports
{
    public class ExportGeneticSendParameter
    {
        public ExportDataTarget TargetParameter { get; set; }
        /// <summary>
        /// No initializer, so this stays null until a caller assigns a list.
        /// </summary>
        public List<ExportDeliveryFormatData> FormatDatas { get; set; }
    }
}

/*
 * Exports genetic delivery data as IFIP XML, either as one file per delivery in a folder or as
 * entries in one compressed file set. GetFormatSteps puts all requested delivery ids into a single
 * format data item. The formatted text comes back to SendData through an
 * ExportDeliveryIfipSendParameter, together with the deliveries and production units used to
 * resolve each file name. Any delivery or site that cannot be resolved becomes an error in the
 * returned result, and the other items are still written. Writer, Target and Filter are each built
 * on first access and then reused.
 */
namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries
{
    using Lanlavik; /* Necessary for ApplicationResources, GuidHelper */
    using Lanlavik.Data; /* Necessary for BusinessResult, EnumerableHelper */
    using Lanlavik.IO; /* Necessary for FileSetHelper, IFileSetWriter */
    using Lanlavik.Porc.Core.Common.ExportDatas; /* Necessary for enums */
    using Lanlavik.Porc.Core.Company; /* Necessary for ProductionUnit */
    using Lanlavik.Progiciel.Data.Treatment; /* Necessary for TreatmentReport */
    using System; /* Necessary for ArgumentNullException, Guid */
    using System.Collections.Generic; /* Necessary for List */
    using System.Globalization; /* Necessary for CultureInfo */
    using System.IO; /* Necessary for File, Path, MemoryStream */
    using System.Linq; /* Necessary for FirstOrDefault */
    using System.Text; /* Necessary for StringBuilder, Encoding */

    public class ExportDeliveryIfipImplementation : IExportGeneticImplementation
    {
        /// <summary>
        /// Built on the first get and cached in _writer, so every later get returns the same writer
        /// instance.
        /// </summary>
        public IGeneticWriter Writer => _writer ?? (_writer = new DeliveryVSIWriter());

        /// <summary>
        /// SendData requires the send parameter's TargetParameter to be an
        /// ExportDeliveryIfipTarget, which matches the type built here.
        /// </summary>
        public ExportDataTarget Target => _target ?? (_target = new ExportDeliveryIfipTarget());

        public ExportDataFilter Filter => _filter ?? (_filter = new ExportDataFilter());

        public string Title => ApplicationResources.Instance.GetString("Core.Genetic.Exports.Deliveries.ExportDeliveryForm.FormIfipTitle");

        /// <summary>
        /// No filter caption is shown for this export, so this is always the empty string.
        /// </summary>
        public string FilterTitle => string.Empty;

        public string TreatmentReportTitle => ApplicationResources.Instance.GetString("Core.Genetic.Exports.Messages.IfipTreatmentReportTitle");

        private DeliveryVSIWriter _writer;
        private ExportDataTarget _target;
        private ExportDataFilter _filter;

        /// <summary>
        /// Throws on a null data or report and otherwise never adds an error, so the result depends
        /// only on what a new BusinessResult reports.
        /// </summary>
        public BusinessResult CheckData(ExportGeneticData data, TreatmentReport treatmentReport)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            if (treatmentReport == null)
            {
                throw new ArgumentNullException(nameof(treatmentReport));
            }

            BusinessResult result = new BusinessResult();
            StringBuilder comment = new StringBuilder();

            if (result.IsSuccess)
            {
                // The report comment is set from the builder, which nothing in this method appends
                // to.
                treatmentReport.Comment = comment.ToString().ToCharArray();
            }

            return result;
        }

        public ExportGeneticLoadParameter GetLoadParameter()
        {
            return new ExportGeneticLoadParameter();
        }

        /// <summary>
        /// Every argument check below throws before any file is touched, so a badly built parameter
        /// never leaves a partial export.
        /// </summary>
        public BusinessResult SendData(ExportGeneticSendParameter sendParameter)
        {
            if (!(sendParameter is ExportDeliveryIfipSendParameter))
            {
                throw new ArgumentException("Wrong parameter type", nameof(sendParameter));
            }

            var ifipParameter = sendParameter.TargetParameter as ExportDeliveryIfipTarget;
            if (ifipParameter == null)
            {
                throw new ArgumentException("Wrong parameter type", nameof(ifipParameter));
            }

            var formatDatas = sendParameter.FormatDatas;
            if (formatDatas == null)
            {
                throw new ArgumentNullException(nameof(formatDatas));
            }

            var deliveries = (sendParameter as ExportDeliveryIfipSendParameter).Deliveries;
            if (deliveries == null)
            {
                throw new ArgumentException("Wrong parameter type", nameof(deliveries));
            }

            var productionUnits = (sendParameter as ExportDeliveryIfipSendParameter).ProductionUnits;
            if (productionUnits == null)
            {
                throw new ArgumentException("Wrong parameter type", nameof(productionUnits));
            }

            BusinessResult result = new BusinessResult();
            // The false argument turns off the byte-order mark, so each written file or entry
            // starts directly with the XML text.
            Encoding encoding = new UTF8Encoding(false);

            // Only the File target kind writes anything; for any other kind the method returns a
            // result with no errors and no output.
            if (ifipParameter.TargetKind == ExportDataTargetKind.File)
            {
                if (!ifipParameter.IsCompress) /* In this case, the FormatData is a file */
                {
                    foreach (var formatData in formatDatas)
                    {
                        string fileName = string.Empty;
                        // Only the first id names the file, so DeliveryIds must hold at least one
                        // id or indexing throws.
                        Guid deliveryId = formatData.DeliveryIds[0];
                        ExportGeneticDelivery delivery = deliveries.FirstOrDefault(item => item.Id.IsEqual(deliveryId));
                        // site is null when the delivery or its production unit is not found,
                        // thanks to the null-conditional access on the unit lookup.
                        var site = delivery == null ? null : productionUnits.FirstOrDefault(item => item.Id.IsEqual(delivery.ProductionUnitId))?.SiteNumber;

                        // A missing delivery or an empty site adds an error but does not stop the
                        // loop, so one result can carry several DeliveryNotFound errors.
                        if (delivery != null && !site.IsNullOrEmpty())
                        {
                            fileName = GetFileName(site, delivery.DeliveryNo);

                            // File.WriteAllText replaces any existing file, so two items resolving
                            // to the same site and delivery number leave only the last one on
                            // disk.
                            File.WriteAllText(Path.Combine(ifipParameter.Path, fileName), formatData.FormatData, encoding);
                        }
                        else
                        {
                            result.AddError(BusinessErrorKindsCore.InputDelivery.DeliveryNull, "Core.Genetic.Exports.Messages.DeliveryNotFound");
                        }
                    }
                }
                else /* In this case, the FormatData is a byte array with the zip content */
                {
                    // All entries go into one file set at Path combined with FileName, and the
                    // using block disposes the writer even if an entry fails.
                    using (IFileSetWriter fileSetWriter = FileSetHelper.CreateFileSetWriter(Path.Combine(ifipParameter.Path, ifipParameter.FileName), FileSetMode.Write, FileSetCompressionLevel.Default))
                    {
                        foreach (var formatData in formatDatas)
                        {
                            Guid deliveryId = formatData.DeliveryIds[0];
                            ExportGeneticDelivery delivery = deliveries.FirstOrDefault(item => item.Id.IsEqual(deliveryId));
                            var site = delivery == null ? null : productionUnits.FirstOrDefault(item => item.Id.IsEqual(delivery.ProductionUnitId))?.SiteNumber;

                            if (delivery != null && !site.IsNullOrEmpty())
                            {
                                string fileName = GetFileName(site, delivery.DeliveryNo);

                                // Each entry is encoded with the same BOM-less UTF-8 as the
                                // uncompressed files, so both modes produce identical bytes per
                                // delivery.
                                using (MemoryStream content = new MemoryStream(encoding.GetBytes(formatData.FormatData)))
                                {
                                    fileSetWriter.AddFileStream(fileName, content);
                                }
                            }
                            else
                            {
                                result.AddError(BusinessErrorKindsCore.InputDelivery.DeliveryNull, "Core.Genetic.Exports.Messages.DeliveryNotFound");
                            }
                        }

                        // Save runs once after every entry is added; if an exception occurs
                        // earlier, Save is never reached.
                        fileSetWriter.Save();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get IFIP file name
        /// </summary>
        /// <param name="siteNumber">Site number</param>
        /// <param name="deliveryNo">Delivery.DeliveryNo</param>
        /// <returns>File name</returns>
        private static string GetFileName(string siteNumber, string deliveryNo)
        {
            // The invariant culture keeps the name independent of the user's locale; site "12345"
            // and delivery number "0007" give "VSIGTTT_BRT_BRD_12345_0007.xml".
            return string.Format(CultureInfo.InvariantCulture, "VSIGTTT_BRT_BRD_{0}_{1}.xml", siteNumber, deliveryNo);
        }

        /// <summary>
        /// Returns exactly one format data item holding the whole id list; the filter is only
        /// checked for null and is not otherwise used.
        /// </summary>
        public List<ExportGeneticFormatData> GetFormatSteps(List<Guid> deliveryIds, ExportDataFilter filter)
        {
            if (deliveryIds == null)
            {
                throw new ArgumentNullException(nameof(deliveryIds));
            }

            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }

            return new List<ExportGeneticFormatData>() { new ExportDeliveryFormatData() { DeliveryIds = deliveryIds } };
        }
    }
}

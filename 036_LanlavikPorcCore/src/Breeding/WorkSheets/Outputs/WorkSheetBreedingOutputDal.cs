/*
 * Loads one page of female sows that are still present in a production unit and flagged for
 * culling, for the breeding output worksheet, then attaches each sow's group ids.
 * LoadWorksheetBreedingOutputPaginated builds the SQL and reads each row through
 * CreateWorksheetBreedingOutputEntity. The SQL gains treatment-based minimum slaughter date
 * columns only when the Lewisens licence module is installed. It also sets the key of the next
 * page. LoadSowsGroup then runs inside the same session block, before Complete, and its result is
 * merged into the page result. The licence test is repeated in the row reader, so both tests must
 * agree for the extra columns to be read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs
{
    internal class WorkSheetBreedingOutputDal
    {

        /// <summary>
        /// Keyset pagination: rows come ordered by breeder Id, and only those with an Id greater
        /// than firstBreederId are kept. Passing back the previous NextKey therefore continues
        /// where the last page stopped, and a null firstBreederId starts from the beginning.
        /// </summary>
        internal static PaginatedBusinessResult<Guid?, List<WorkSheetBreedingOutput>> LoadWorksheetBreedingOutputPaginated(int domainId, Guid productionUnitId, int? nbMax, Guid? firstBreederId)
        {
            PaginatedBusinessResult<Guid?, List<WorkSheetBreedingOutput>> result = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingOutput>>();

            WorkSheetBreedingOutput worksheetBreedingOutput = null;
            result.Value = new List<WorkSheetBreedingOutput>();
            // Without the licence both strings stay empty, so the {2} and {3} placeholders add
            // nothing to the query.
            string lewisensDetailAdditionalColumns = string.Empty;
            string lewisensDetailsJoin = string.Empty;

            if (LicenseHelper.HasLicenseModule(ServiceContext.Current.InstalledLicence, LicenseModule.Lewisens))
            {
                lewisensDetailAdditionalColumns = " , treatment.SlaughterDateMin, treatment.ChineSlaughterDateMin";

                // Lewisens - Date de sortie mini (date d'abbattage min) + date d'abattage min chine
                lewisensDetailsJoin = @" OUTER APPLY (
                    SELECT Max(DATEADD(day, bht.Duration + bht.WithdrawalPeriod, bht.TreatmentDate)) As SlaughterDateMin
                        , Max(DATEADD(day, bht.Duration + bht.ChineWithdrawalPeriod, bht.TreatmentDate)) As ChineSlaughterDateMin
                    FROM PO.BreederHealthTreatment bht
                    WHERE bht.DomainId = l.DomainId
                        AND bht.ProductionUnitId = l.ProductionUnitId
                        AND bht.BreederId = l.BreederId) AS treatment ";
            }

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The trailing arguments fill the numbered placeholders: {0} gets the data value
                // of the female sex, {2} the extra Lewisens columns and {3} their join. The last
                // event's batch is its own batch when the event belongs to this production unit,
                // otherwise its transfer batch. The LEFT joins keep sows that have no last event
                // or no breed.
                using (DataAccessCommand command = session.CreateSqlCommand(
                    @"
                    SELECT TOP(@nbMax) b.Id, b.AdditionalNo, b.BirthDate, br.Code as BreedCode
                        , p.RegisterNo, p.EarTagNo
                        , l.EntryDate, l.EntryParity
                        , l.FirstCoveringDate
                        , bep.EventDate AS LastEventLastParityDate  -- Informations de dernier évènement du rang
                        , bep.Kind AS LastEventLastParityKind
                        , bep.Nature AS LastEventLastParityNature
                        , bep.Parity AS LastEventLastParityParity
                        , CASE WHEN bep.ProductionUnitId = @productionUnitId THEN bep.BatchId ELSE bep.TransferBatchId END AS LastEventLastParityBatchId
                        , p.LocalizationId
                        {2}
                    FROM PO.Livestock l
                        INNER JOIN PO.ProductionUnitBreeder p 
                            ON l.DomainId = p.DomainId 
                            AND l.ProductionUnitId = p.ProductionUnitId 
                            AND l.BreederId = p.BreederId
                        INNER JOIN PO.Breeder b 
                            ON b.DomainId = l.DomainId 
                            AND b.Id = l.BreederId
                        LEFT OUTER JOIN PO.BreedingEvent bep				-- Dernier évènement du dernier rang (peut être null après une entrée standard ou transfert)
                            ON bep.DomainId=l.DomainId	
                            AND bep.Id =l.LastEventLastParityId							
                        LEFT OUTER JOIN PO.Breed br 
                            ON b.DomainId = br.DomainId 
                                AND b.BreedId = br.Id
                        {3}
                    WHERE l.DomainId = @domainId
                        AND l.ProductionUnitId = @productionUnitId
                        AND l.OutputDate IS NULL 
                        AND b.ToCull = 1
                        AND (@firstBreederId IS NULL Or b.Id > @firstBreederId)
                        AND b.Sex = '{0}'
                    ORDER BY b.Id ", EnumHelper.GetDataValue(Sex.Female), EnumHelper.GetDataValue(BreedingEventKind.Output), lewisensDetailAdditionalColumns, lewisensDetailsJoin))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    command.SetParam("nbMax", nbMax);
                    command.SetParam("firstBreederId", firstBreederId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            worksheetBreedingOutput = CreateWorksheetBreedingOutputEntity(dataReader);
                            result.Value.Add(worksheetBreedingOutput);
                        }
                    }
                }

                // NextKey is set only when the page is full. With nbMax 50, a page of 50 rows
                // yields the Id of the 50th row, while 37 rows yields null, meaning there is no
                // further page. When nbMax is null the lifted comparison is false, so NextKey is
                // null.
                result.NextKey = (result.IsSuccess && result.Value.Count == nbMax) ? (Guid?)result.Value.LastOrDefault().SowId : null;

                if (result.IsSuccess)
                {
                    // Group ids are attached only after a successful read, and any failure of that
                    // load is merged into the page result.
                    result.Merge(LoadSowsGroup(domainId, productionUnitId, result.Value));
                }

                // Reached after both loads whatever result.IsSuccess holds; failures travel in
                // result rather than preventing this call.
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Sets SowsGroupIds on each output from a map keyed by sow Id, loaded in one call for
        /// every sow on the page after the ids are deduplicated. An output whose sow has no entry
        /// keeps its SowsGroupIds, and so does every output when the map is null. Only the load's
        /// status is returned.
        /// </summary>
        private static BusinessResult LoadSowsGroup(int domainId, Guid productionUnitId, List<WorkSheetBreedingOutput> outputs)
        {
            BusinessResult result = new BusinessResult();

            var sowIds = outputs.Select(weaning => weaning.SowId).Distinct().ToList();

            var businessResultBreederSowSowsGroup = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
            result.Merge(businessResultBreederSowSowsGroup);

            if (result.IsSuccess)
            {
                foreach (var output in outputs)
                {
                    if (businessResultBreederSowSowsGroup.Value != null && businessResultBreederSowSowsGroup.Value.ContainsKey(output.SowId))
                    {
                        output.SowsGroupIds = businessResultBreederSowSowsGroup.Value[output.SowId];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Maps one reader row to an entity. The last-event columns come from a LEFT join and may
        /// be null, so they are read as nullable. The kind and nature enums are parsed only from
        /// non-empty strings and otherwise stay at their defaults. ExistCovering is true exactly
        /// when FirstCoveringDate is not null.
        /// </summary>
        private static WorkSheetBreedingOutput CreateWorksheetBreedingOutputEntity(DataAccessReaderResult dataReader)
        {
            WorkSheetBreedingOutput worksheetBreedingOutput = new WorkSheetBreedingOutput();
            worksheetBreedingOutput.SowId = dataReader.GetGuidValue("Id");
            worksheetBreedingOutput.RegisterNo = dataReader.GetStringValue("RegisterNo");
            worksheetBreedingOutput.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            worksheetBreedingOutput.BreedCode = dataReader.GetStringValue("BreedCode");
            worksheetBreedingOutput.BirthDate = dataReader.GetValue<DateTime>("BirthDate");
            worksheetBreedingOutput.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            worksheetBreedingOutput.EntryParity = dataReader.GetValue<Int16>("EntryParity");

            worksheetBreedingOutput.LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            string lastEventKindData = dataReader.GetStringValue("LastEventLastParityKind");
            if (!string.IsNullOrEmpty(lastEventKindData))
            {
                worksheetBreedingOutput.LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(lastEventKindData);
            }
            string lastEventNatureData = dataReader.GetStringValue("LastEventLastParityNature");
            if (!string.IsNullOrEmpty(lastEventNatureData))
            {
                worksheetBreedingOutput.LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(lastEventNatureData);
            }
            worksheetBreedingOutput.LastEventParity = dataReader.GetNullableValue<Int16>("LastEventLastParityParity");

            worksheetBreedingOutput.LastEventBatchId = dataReader.GetNullableValue<Guid>("LastEventLastParityBatchId");

            DateTime? firstCoveringDate = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
            worksheetBreedingOutput.ExistCovering = firstCoveringDate.HasValue;

            worksheetBreedingOutput.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            // The Lewisens columns exist only when the query was built under the same licence
            // check, so reading them must stay under this identical condition.
            if (LicenseHelper.HasLicenseModule(ServiceContext.Current.InstalledLicence, LicenseModule.Lewisens))
            {
                worksheetBreedingOutput.SlaughterDateMin = dataReader.GetNullableValue<DateTime>("SlaughterDateMin");
                worksheetBreedingOutput.ChineSlaughterDateMin = dataReader.GetNullableValue<DateTime>("ChineSlaughterDateMin");
            }
            return worksheetBreedingOutput;
        }
    }

}

/*
 * Builds and runs the query behind the breeding-entry log, turns each row into a LogBreedingEntry,
 * and computes the default filter shown when the log first opens. LoadDefaultFilter yields a date
 * window that LoadLogBreedingEntries then uses. LoadLogBreedingEntries validates the filter,
 * appends SQL joins and conditions only for the criteria that are set, reads rows through
 * CreateLogBreedingEntryEntity, then attaches remarks in a second lookup. Every step reports
 * through one BusinessResult, and later steps run only while it is still successful.
 */
namespace Lanlavik.Porc.Core.Breeding.Logs.Entries
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Common.Remarks;

    /// <summary>
    /// Static data-access helpers with no state; every method takes the domain id explicitly and
    /// works only within that domain.
    /// </summary>
    internal class LogBreedingEntryDal
    {
        /// <summary>
        /// Returns the entry events for the production units in the filter, with breeder, parent
        /// and covering details and any remarks.
        /// </summary>
        internal static BusinessResult<List<LogBreedingEntry>> LoadLogBreedingEntries(int domainId, FilterLogBreedingEntry filter)
        {
            // Value is set to an empty list before validation, so callers get an empty list rather
            // than null even when the filter is rejected.
            BusinessResult<List<LogBreedingEntry>> result = new BusinessResult<List<LogBreedingEntry>>();
            result.Value = new List<LogBreedingEntry>();

            // Vérifie les données du filtre
            result.Merge(LogBreedingEntryRule.CheckLogBreedingEntryFilter(filter));
            if (!result.IsSuccess)
            {
                return result;
            }
            
            // All SQL and the remark lookup share this session, which is given result; it is
            // completed only at the very end if nothing failed.
            using(PODataAccessSession session = new PODataAccessSession(result))
            {
                // The command starts with empty text because the SQL is assembled piece by piece
                // below and formatted only once it is complete.
                using (DataAccessCommand cmd = session.CreateSqlCommand(String.Empty))
                {
                    // Récupère
                    cmd.CommandText = @"
                        SELECT b.AdditionalNo, b.Sex, b.BreedId, b.BirthDate, b.BirthThirdId, b.OriginNo, b.Name, b.SpecificNo, b.TeatsNumber
                            , p.RegisterNo, p.EarTagNo
                            , be.Id, be.ProductionUnitId, be.BreederId, be.EventDate as EntryDate, be.Parity as EntryParity, be.BatchId, be.kind, be.Nature
                            , ben.OriginThirdId, ben.InvoiceNumber, ben.VoucherNumber, ben.PurchasePrice, ben.Weight as EntryWeight
                            , Father.AdditionalNo as AdditionalNoFather, Mother.AdditionalNo as AdditionalNoMother
                            , Covering.EventDate as CoveringDate
                        FROM @tableProductionUnitIds pu 
                            INNER JOIN PO.BreedingEvent be ON  be.DomainId = pu.DomainId AND be.ProductionUnitId = pu.Id
                            INNER JOIN PO.BreedingEntry ben ON be.DomainId = ben.DomainId AND be.Id = ben.BreedingEventId
                            INNER JOIN PO.Breeder b ON b.DomainId = be.DomainId AND b.Id = be.BreederId
                            INNER JOIN PO.ProductionUnitBreeder p ON p.DomainId = be.DomainId AND p.ProductionUnitId = be.ProductionUnitId AND p.BreederId = be.BreederId
                            OUTER APPLY (SELECT bM.AdditionalNo 
				                         FROM PO.Genealogy gM
					                        INNER JOIN PO.Breeder bM 
						                        ON gM.DomainId = bM.DomainId 
						                        AND gM.ParentBreederId = bM.Id
				                         WHERE gm.DomainId = b.DomainId 
					                        AND gm.BreederId = b.Id 
					                        AND bM.Sex = '{0}') AS Father
                            OUTER APPLY (SELECT bM.AdditionalNo 
				                         FROM PO.Genealogy gM
					                        INNER JOIN PO.Breeder bM 
						                        ON gM.DomainId = bM.DomainId 
						                        AND gM.ParentBreederId = bM.Id
				                         WHERE gm.DomainId = b.DomainId 
					                        AND gm.BreederId = b.Id 
					                        AND bM.Sex = '{1}') AS Mother
                            LEFT OUTER JOIN PO.BreedingCoveringBeforeEntry lb
		                        ON lb.DomainId = be.DomainId AND lb.BreedingEventEntryId = be.Id
                            LEFT OUTER JOIN PO.BreedingEvent Covering 
		                        ON Covering.DomainId = lb.DomainId AND Covering.Id = lb.BreedingEventCoveringId ";

                    // The query starts FROM this table-valued parameter, so only events whose
                    // production unit is listed can appear, and an empty list gives no rows.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitIds, "tableProductionUnitIds"));
                    // Each optional id filter adds an INNER JOIN to its own table parameter, which
                    // keeps only breeders or origins whose id is in that list; an empty or null
                    // list adds no join.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.BreedIds))
                    {
                        cmd.CommandText += "INNER JOIN @tableBreedIds br ON br.DomainId = b.DomainId AND br.Id = b.BreedId ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds, "tableBreedIds"));
                    }
                    if (!EnumerableHelper.IsNullOrEmpty(filter.BirthThirdIds))
                    {
                        cmd.CommandText += "INNER JOIN @tableBirthThirdIds bt ON bt.DomainId = b.DomainId AND bt.Id = b.BirthThirdId ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BirthThirdIds, "tableBirthThirdIds"));
                    }
                    if (!EnumerableHelper.IsNullOrEmpty(filter.OriginThirdIds))
                    {
                        cmd.CommandText += "INNER JOIN @tableOriginThirdIds ot ON ot.DomainId = ben.DomainId AND ot.Id = ben.OriginThirdId ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.OriginThirdIds, "tableOriginThirdIds"));
                    }
                    // Kind is a placeholder filled by String.Format below, so only entry events
                    // with isReal = 1 are returned.
                    cmd.CommandText += @"
                        WHERE be.DomainId = @domainId AND be.Kind = '{2}'
                            AND be.isReal = 1 ";
                    
                    // Both date bounds are inclusive; a missing bound leaves that side of the
                    // range open.
                    if (filter.DateFrom.HasValue)
                    {
                        cmd.CommandText += " AND be.EventDate >= @dateStart ";
                    }

                    if (filter.DateTo.HasValue)
                    {
                        cmd.CommandText += " AND be.EventDate <= @dateEnd ";
                    }

                    // The selected sexes are joined into one string (see the parameter below), and
                    // a row matches when its Sex code occurs inside that string.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.Sex))
                    {
                        cmd.CommandText += " AND CHARINDEX(b.Sex, @sex) > 0 ";
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.BreedingEntryNatures))
                    {
                        cmd.CommandText += " AND CHARINDEX(be.Nature, @entryNatures) > 0 ";
                    }

                    // Blank or whitespace-only text adds no clause; otherwise the match is a
                    // case-insensitive substring test, so "ab" matches "XAB12".
                    if (!String.IsNullOrWhiteSpace(filter.InvoiceNumber))
                    {
                        cmd.CommandText += @" AND ben.InvoiceNumber IS NOT NULL 
                                                  AND UPPER(ben.InvoiceNumber) LIKE '%'+UPPER(@invoiceNumber)+'%' ";
                    }

                    if (!String.IsNullOrWhiteSpace(filter.VoucherNumber))
                    {
                        cmd.CommandText += @" AND ben.VoucherNumber IS NOT NULL 
                                                  AND UPPER(ben.VoucherNumber) LIKE '%'+UPPER(@voucherNumber)+'%' ";
                    }

                    // The subquery refers to pu from the outer FROM, so a breeder counts only if
                    // it is in one of the listed sow groups for the same production unit as the
                    // event.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds))
                    {
                        cmd.CommandText += @"
                            AND be.BreederId IN 
                                (
            		                SELECT grp.BreederId 
            		                FROM PO.SowsGroupSow grp
            			                INNER JOIN @tableSowsGroupIds sgs 
            				                ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
            		                WHERE grp.DomainId = pu.DomainId AND grp.ProductionUnitId = pu.Id ) ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroupIds"));
                    }

                    // Formatting runs once, after every fragment has been appended, so {0}, {1}
                    // and {2} are replaced wherever they occur; any fragment added later must not
                    // contain literal braces, or String.Format will throw.
                    cmd.CommandText = String.Format(System.Globalization.CultureInfo.InvariantCulture, cmd.CommandText, Sex.Male.GetDataValue(), Sex.Female.GetDataValue(), BreedingEventKind.Entry.GetDataValue());
                    // Every parameter is set even when its clause was not added; unused ones are
                    // passed as null.
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("dateStart", filter.DateFrom);
                    cmd.SetParam("dateEnd", filter.DateTo);
                    // With no sexes selected the parameter is null, which matches the omitted
                    // CHARINDEX clause; otherwise the data values of the selected sexes are
                    // concatenated in the order they were selected.
                    cmd.SetParam("sex", EnumerableHelper.IsNullOrEmpty(filter.Sex) ? null : String.Concat(filter.Sex.Select(s => s.GetDataValue())));
                    cmd.SetParam("entryNatures", EnumerableHelper.IsNullOrEmpty(filter.BreedingEntryNatures) ? null : String.Concat(filter.BreedingEntryNatures.Select(n => n.GetDataValue())));
                    cmd.SetParam("invoiceNumber", String.IsNullOrWhiteSpace(filter.InvoiceNumber) ? null : filter.InvoiceNumber);
                    cmd.SetParam("voucherNumber", String.IsNullOrWhiteSpace(filter.VoucherNumber) ? null : filter.VoucherNumber);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Rows are read only if result is still successful after ExecuteReader;
                        // otherwise the list stays empty.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                LogBreedingEntry logEntry = LogBreedingEntryDal.CreateLogBreedingEntryEntity(dataReader);
                                result.Value.Add(logEntry);
                            }
                        }
                    }
                }

                // Récupère les remarques associées
                List<Guid> entryIds = result.Value.Select(item => item.Id).ToList();
                // Remarks for all loaded entries are fetched in one call, keyed by entry id.
                BusinessResult<Dictionary<Guid, RemarkValues>> remarkResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Event, RemarkSubConceptKind.Entry, entryIds);
                result.Merge(remarkResult);
                if (result.IsSuccess)
                {
                    foreach (LogBreedingEntry entry in result.Value)
                    {
                        // Entries with no remark in the dictionary keep their existing
                        // RemarkValues.
                        if (remarkResult.Value.ContainsKey(entry.Id))
                        {
                            entry.RemarkValues = remarkResult.Value[entry.Id];
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Completion is the last step and is skipped if the query or the remark load
                    // failed.
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Maps the current reader row to a new entity by column alias, so the aliases in the
        /// SELECT (EntryDate, EntryParity, EntryWeight, the parent numbers, CoveringDate) must stay
        /// in step with these names.
        /// </summary>
        internal static LogBreedingEntry CreateLogBreedingEntryEntity(DataAccessReaderResult dataReader)
        {
            LogBreedingEntry logBreedingEntry = new LogBreedingEntry();
            logBreedingEntry.Id = dataReader.GetGuidValue("Id");
            logBreedingEntry.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            logBreedingEntry.BreederId = dataReader.GetGuidValue("BreederId");
            logBreedingEntry.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            logBreedingEntry.RegisterNo = dataReader.GetStringValue("RegisterNo");
            logBreedingEntry.SpecificNo = dataReader.GetStringValue("SpecificNo");
            // The stored code is turned back into the enum; Nature below is handled the same way.
            logBreedingEntry.Sex = dataReader.GetStringValue("Sex").GetValueOfEnum<Sex>();
            logBreedingEntry.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            logBreedingEntry.EntryParity = dataReader.GetNullableValue<short>("EntryParity");
            // Null when the entry has no linked covering, because both covering joins are LEFT
            // OUTER.
            logBreedingEntry.CoveringDate = dataReader.GetNullableValue<DateTime>("CoveringDate");
            logBreedingEntry.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
            logBreedingEntry.BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate");
            // Age at entry in whole days, truncated by TimeSpan.Days. For example, birth on 1
            // January and entry on 31 January gives 30. It is 0 when the birth date is unknown,
            // and negative if the birth date falls after the entry date.
            logBreedingEntry.EntryAge = (logBreedingEntry.BirthDate == null ? 0 : logBreedingEntry.EntryDate.Subtract(logBreedingEntry.BirthDate.Value).Days);
            logBreedingEntry.BirthThirdId = dataReader.GetNullableValue<Guid>("BirthThirdId");
            logBreedingEntry.OriginThirdId = dataReader.GetNullableValue<Guid>("OriginThirdId");
            // Null when no parent of that sex is recorded, because OUTER APPLY keeps the row with
            // a null column.
            logBreedingEntry.AdditionalNoFather = dataReader.GetStringValue("AdditionalNoFather");
            logBreedingEntry.AdditionalNoMother = dataReader.GetStringValue("AdditionalNoMother");
            logBreedingEntry.InvoiceNumber = dataReader.GetStringValue("InvoiceNumber");
            logBreedingEntry.VoucherNumber = dataReader.GetStringValue("VoucherNumber");
            logBreedingEntry.PurchasePrice = dataReader.GetNullableValue<decimal>("PurchasePrice");
            logBreedingEntry.EntryWeight = dataReader.GetNullableValue<decimal>("EntryWeight");
            logBreedingEntry.BreedingEntryNature = dataReader.GetStringValue("Nature").GetValueOfEnum<BreedingEventNature>();
            logBreedingEntry.OriginNo = dataReader.GetStringValue("OriginNo");
            logBreedingEntry.EarTagNo = dataReader.GetStringValue("EarTagNo");
            logBreedingEntry.Name = dataReader.GetStringValue("Name");
            logBreedingEntry.TeatsNumber = dataReader.GetNullableValue<short>("TeatsNumber");

            return logBreedingEntry;
        }

        /// <summary>
        /// Builds the filter used when the log first opens: one production unit and a window of
        /// three months ending at the latest entry date.
        /// </summary>
        internal static BusinessResult<FilterLogBreedingEntry> LoadDefaultFilter(int domainId, Guid productionUnitId, DateTime today)
        {
            BusinessResult<FilterLogBreedingEntry> result = new BusinessResult<FilterLogBreedingEntry>();

            result.Value = new FilterLogBreedingEntry();

            // On intialise par défaut Max à la dernière date de saisie
            result.Value.ProductionUnitIds.Add(productionUnitId);
            // A failure here is merged into result, but the method goes on and still fills in the
            // dates from today, so the caller gets a usable filter along with the error.
            BusinessResult<DateTime?> lastDateOfEntryKind = BreedingEventDal.GetLastDateOfEventKind(domainId, productionUnitId, BreedingEventKind.Entry);
            result.Merge(lastDateOfEntryKind);
            if (lastDateOfEntryKind.IsSuccess)
            {
                result.Value.DateTo = lastDateOfEntryKind.Value;
            }

            // Si jamais d'entrée on prend Today
            if (!result.Value.DateTo.HasValue)
            {
                // Used when no entry has ever been recorded or the lookup failed.
                result.Value.DateTo = today;
            }

            // On intialise par défaut min à Max, moins 3 mois
            result.Value.DateFrom = result.Value.DateTo.Value.AddMonths(-3);

            // The result can carry the error from the last-date lookup while its Value is still
            // complete.
            return result;
        }
    }
}

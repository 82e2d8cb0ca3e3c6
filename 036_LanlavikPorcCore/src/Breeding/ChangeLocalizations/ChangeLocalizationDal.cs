/*
 * Reads the sows of a production unit, with their entry, exit and last breeding-event details, so
 * their localization can be changed. One overload searches females still present whose register
 * number starts with typed text. The other loads a given list of breeder ids through a table
 * parameter. Both turn rows into entities with the same mapping method and add them to a list held
 * by the returned BusinessResult. Each runs its query inside a PODataAccessSession built with that
 * result, and completes the session only when the result still reports success.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik;

namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations
{
    internal static class ChangeLocalizationDal
    {
        /// <summary>
        /// Returns at most nb female sows of the domain and production unit that are still present
        /// (no OutputDate) and whose RegisterNo begins with text, sorted by RegisterNo so that TOP
        /// keeps the lowest numbers. For example, text "12" with nb 2 and register numbers 120,
        /// 121, 125 and 312 returns 120 and 121. The left join on the last event of the last parity
        /// keeps sows that have no such event, with those columns null.
        /// </summary>
        public static BusinessResult<List<ChangeLocalizationSow>> LoadSows(int domainId, Guid productionUnitId, string text, int nb)
        {
            BusinessResult<List<ChangeLocalizationSow>> result = new BusinessResult<List<ChangeLocalizationSow>>();
            // The list is created before the query runs, so callers get the same empty list rather
            // than null when no sow matches.
            result.Value = new List<ChangeLocalizationSow>();

            using (var session = new PODataAccessSession(result))
            {
                // The second argument gives the stored data value of Sex.Female for the '{0}'
                // placeholder in the sex filter, while the other values are passed as SQL
                // parameters.
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT TOP(@nb) pb.BreederId as SowId, pb.RegisterNo, pb.EarTagNo, b.AdditionalNo, pb.LocalizationId
                        , l.EntryDate                                                                   -- Informations d'entrée
                        , l.EntryNature
                        , l.EntryParity
                        , l.OutputDate                                                                  -- Informations de sortie
                        , l.OutputNature
                        , l.FirstCoveringDate
                        , lastEventLastParity.EventDate AS LastEventLastParityDate                      -- Informations de dernier évènement repro du dernier rang
                        , lastEventLastParity.Kind AS LastEventLastParityKind
                        , lastEventLastParity.Nature AS LastEventLastParityNature
                        , lastEventLastParity.Parity AS LastEventLastParityParity
                        , l.LastEventId
                    FROM PO.Breeder b
                        INNER JOIN PO.ProductionUnitBreeder pb
                           ON b.DomainId = pb.DomainId AND b.Id = pb.BreederId
                        INNER JOIN PO.Livestock l
                            ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId

                        LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity ON l.DomainId = lastEventLastParity.DomainId 
                            AND l.BreederId = lastEventLastParity.BreederId 
                            AND l.LastEventLastParityId = lastEventLastParity.Id
                    WHERE pb.DomainId = @domainId 
                                AND pb.ProductionUnitId = @productionUnitId 
                                AND b.Sex = '{0}'
                                AND l.OutputDate IS NULL
                                AND SUBSTRING(pb.RegisterNo, 1, LEN(@text)) = @text
                    ORDER BY pb.RegisterNo", EnumHelper.GetDataValue(Sex.Female)))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("text", text);
                    cmd.SetParam("nb", nb);

                    using (var reader = cmd.ExecuteReader())
                    {
                        // Rows are read only if result, which the session was given to report
                        // into, still reports success after execution.
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                ChangeLocalizationSow sow = CreateChangeLocalizationSowEntity(reader);
                                result.Value.Add(sow);
                            }
                        }
                    }
                }

                // Without Complete, leaving the using block ends the session uncompleted.
                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Loads the sows whose breeder ids are in ids, matched through a table parameter that also
        /// carries domainId and productionUnitId, so an id absent from that unit yields no row.
        /// Unlike the text search, this query applies no sex or exit filter, no row limit and no
        /// ordering.
        /// </summary>
        public static BusinessResult<List<ChangeLocalizationSow>> LoadSows(int domainId, Guid productionUnitId, List<Guid> ids)
        {
            BusinessResult<List<ChangeLocalizationSow>> result = new BusinessResult<List<ChangeLocalizationSow>>();
            result.Value = new List<ChangeLocalizationSow>();

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT pb.BreederId as SowId, pb.RegisterNo, pb.EarTagNo, b.AdditionalNo, pb.LocalizationId
                        , l.EntryDate                                                                   -- Informations d'entrée
                        , l.EntryNature
                        , l.EntryParity
                        , l.OutputDate                                                                  -- Informations de sortie
                        , l.OutputNature
                        , l.FirstCoveringDate
                        , lastEventLastParity.EventDate AS LastEventLastParityDate                      -- Informations de dernier évènement repro du dernier rang
                        , lastEventLastParity.Kind AS LastEventLastParityKind
                        , lastEventLastParity.Nature AS LastEventLastParityNature
                        , lastEventLastParity.Parity AS LastEventLastParityParity
                        , l.LastEventId
                        FROM @tableIds t
                        INNER JOIN PO.ProductionUnitBreeder pb
                           ON t.DomainId = pb.DomainId AND t.ProductionUnitId = pb.ProductionUnitId AND t.Id = pb.BreederId 
                        INNER JOIN PO.Breeder b
                            ON pb.DomainId = b.DomainId AND pb.BreederId = b.Id
                        INNER JOIN PO.Livestock l
                            ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId

                        LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity ON l.DomainId = lastEventLastParity.DomainId 
                            AND l.BreederId = lastEventLastParity.BreederId 
                            AND l.LastEventLastParityId = lastEventLastParity.Id", EnumHelper.GetDataValue(Sex.Female)))
                {
                    // The parameter name must match @tableIds in the query text.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, ids, "tableIds"));

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                ChangeLocalizationSow sow = CreateChangeLocalizationSowEntity(reader);
                                result.Value.Add(sow);
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Maps the current reader row by column alias, so both queries must keep the same aliases.
        /// </summary>
        private static ChangeLocalizationSow CreateChangeLocalizationSowEntity(DataAccessReaderResult dataReader)
        {
            ChangeLocalizationSow sow = new ChangeLocalizationSow();

            sow.Id = dataReader.GetGuidValue("SowId");
            sow.RegisterNo = dataReader.GetStringValue("RegisterNo");
            sow.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            sow.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            sow.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");

            // A null EntryParity becomes parity 0.
            int? v = dataReader.GetNullableValue<Int16>("EntryParity");
            sow.EntryParity = v.HasValue ? v.Value : 0 ;
            sow.LastEventLastParityDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            // Kind and Nature are null when the outer join finds no last event; the properties
            // then keep their defaults instead of being parsed.
            string value = dataReader.GetStringValue("LastEventLastParityKind");
            if (!string.IsNullOrEmpty(value))
                sow.LastEventLastParityKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(value);
            value = dataReader.GetStringValue("LastEventLastParityNature");
            if (!string.IsNullOrEmpty(value))
                sow.LastEventLastParityNature = (BreedingEventNature)EnumHelper.GetValueOfEnum<BreedingEventNature>(value);
            sow.LastEventLastParityParity = dataReader.GetNullableValue<Int16>("LastEventLastParityParity");
            // Only the presence of a first covering date is kept: HasCovering is true when
            // FirstCoveringDate is not null.
            DateTime? fecondingDate = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
            sow.HasCovering = fecondingDate.HasValue;
            sow.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            
            return sow;
        }

        

    }
}

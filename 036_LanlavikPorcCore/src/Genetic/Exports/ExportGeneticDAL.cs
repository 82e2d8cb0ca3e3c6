/*
 * Reads genetic-export data from the PO tables in four separate queries, each built around a
 * table-valued parameter of ids scoped to one domain. Every loader opens its own
 * PODataAccessSession around a BusinessResult, reads rows only while that result reports success,
 * and maps each row through a private Create…Entity method into dictionaries keyed by Guid.
 * LoadDeliveryTattooings and LoadBirthEvents also fill caller-supplied sets with ids that they
 * find along the way. The farrowing ids collected from tattooings can feed LoadBirthEvents. The
 * sow, boar and breed ids collected there are then available for later lookups such as
 * LoadBreeders.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik.Porc.Core.Genetic.Exports
{
    internal static class ExportGeneticDal
    {
        /// <summary>
        /// Loads the given deliveries and groups them by production unit rather than by delivery
        /// id. For example, deliveries d1 and d2 in unit A and d3 in unit B give {A: [d1, d2], B:
        /// [d3]}. Ids with no matching delivery simply produce no entry. An empty id list yields an
        /// empty dictionary.
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, List<ExportGeneticDelivery>>> LoadDeliveries(int domainId, List<Guid> deliveryIds)
        {
            if (deliveryIds == null)
            {
                throw new ArgumentNullException("deliveryIds");
            }

            BusinessResult<Dictionary<Guid, List<ExportGeneticDelivery>>> result = new BusinessResult<Dictionary<Guid, List<ExportGeneticDelivery>>>();
            // The value is preset to an empty dictionary, so a failed read hands back an empty
            // dictionary rather than null.
            result.Value = new Dictionary<Guid, List<ExportGeneticDelivery>>();

            Dictionary<Guid, List<ExportGeneticDelivery>> dicDelivries = new Dictionary<Guid, List<ExportGeneticDelivery>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // The query has no WHERE on @domainId. Rows stay inside the domain because the
                    // table parameter is built with domainId and the join matches d.DomainId to
                    // t.DomainId.
                    cmd.CommandText = @"
                        SELECT d.Id, d.ProductionUnitId, d.DeliveryDate, d.Number, d.RecipientThirdId
                            , d.LoadingTime, d.CarrierThirdId, d.ThirdDriverId, d.ThirdRegistrationId
                        FROM @tableDeliveryIds t
                            INNER JOIN PO.Delivery d
	                            ON d.DomainId = t.DomainId
		                            AND d.Id = t.Id ";
                    cmd.SetParam("domainId", domainId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, deliveryIds, "tableDeliveryIds"));

                    using (DataAccessReaderResult dbReader = cmd.ExecuteReader())
                    {
                        // The success flag is checked after ExecuteReader, so rows are mapped only
                        // when the command did not leave the result in a failed state.
                        if (result.IsSuccess)
                        {
                            while (dbReader.Read())
                            {
                                ExportGeneticDelivery deliveryEntity = CreateDeliveryEntity(dbReader);
                                // Creates the group list on the first delivery seen for a
                                // production unit, then appends each later delivery of that unit
                                // to the same list.
                                if (!dicDelivries.ContainsKey(deliveryEntity.ProductionUnitId))
                                {
                                    dicDelivries.Add(deliveryEntity.ProductionUnitId, new List<ExportGeneticDelivery>());
                                }
                                dicDelivries[deliveryEntity.ProductionUnitId].Add(deliveryEntity);
                            }
                        }
                    }
                }

                // Only on success is the filled dictionary published and Complete called on the
                // session. Otherwise the result keeps the empty preset value.
                if (result.IsSuccess)
                {
                    result.Value = dicDelivries;
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Loads breeders of the requested sex, each with the additional number and breed of its
        /// father and mother taken from PO.Genealogy. Breeders whose stored sex differs from the
        /// argument are filtered out by the final WHERE, even if their id was passed in. The result
        /// is keyed by breeder id.
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, ExportGeneticBreeder>> LoadBreeders(int domainId, List<Guid> breederIds, Sex sex)
        {
            if (breederIds == null)
            {
                throw new ArgumentNullException("breederIds");
            }

            BusinessResult<Dictionary<Guid, ExportGeneticBreeder>> result = new BusinessResult<Dictionary<Guid, ExportGeneticBreeder>>();
            result.Value = new Dictionary<Guid, ExportGeneticBreeder>();

            Dictionary<Guid, ExportGeneticBreeder> dicBreeders = new Dictionary<Guid, ExportGeneticBreeder>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // The {0} and {1} placeholders are filled by String.Format before execution,
                    // so the query text must contain no other braces. Father is the parent whose
                    // sex is Male and Mother the one whose sex is Female. Both are LEFT OUTER
                    // JOINs, so a breeder with no recorded parent still comes back with null
                    // parent columns.
                    string query = @"SELECT b.Id, b.AdditionalNo, b.Sex, b.SpecificNo, b.BreedId, b.BirthDate,
                            Father.AdditionalNo as FatherAdditionalNo, Father.BreedId as FatherBreedId, 
                            Mother.AdditionalNo as MotherAdditionalNo, Mother.BreedId as MotherBreedId
                            FROM @tableBreeders t
                            INNER JOIN PO.Breeder  b 
	                            ON b.DomainId = t.DomainId
		                            AND b.Id = t.Id
                            LEFT OUTER JOIN 
	                            (SELECT gM.DomainId, gM.BreederId, bM.AdditionalNo, bM.BreedId 
                                FROM PO.Genealogy gM
                                    INNER JOIN PO.Breeder bM ON gM.DomainId = bM.DomainId AND gM.ParentBreederId = bM.Id
                                WHERE bM.Sex = '{1}') AS Father
                                ON Father.DomainId = b.DomainId and Father.BreederId = b.Id
                            LEFT OUTER JOIN 
                                (SELECT gF.DomainId, gF.BreederId, bF.AdditionalNo, bF.BreedId
                                FROM PO.Genealogy gF
                                    INNER JOIN PO.Breeder bF ON gF.DomainId = bF.DomainId AND gF.ParentBreederId = bF.Id
                                WHERE bF.Sex = '{0}') AS Mother
	                            ON Mother.DomainId = b.DomainId and Mother.BreederId = b.Id
                            WHERE b.Sex = @sex";

                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("sex", sex.GetDataValue());
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "tableBreeders"));
                    // Placeholder order matters: argument 0 is Female and goes into the Mother
                    // subquery, argument 1 is Male and goes into the Father subquery. Invariant
                    // culture keeps the formatting of these values independent of the thread
                    // culture.
                    cmd.CommandText = String.Format(CultureInfo.InvariantCulture, query, Sex.Female.GetDataValue(), Sex.Male.GetDataValue());

                    using (DataAccessReaderResult dbReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dbReader.Read())
                            {
                                ExportGeneticBreeder breederEntity = CreateBreederEntity(dbReader);
                                // A breeder with several genealogy rows for the same parent sex
                                // comes back once per combination. Only the first row read for an
                                // id is kept. For example, two recorded fathers give two rows, and
                                // the second one is ignored.
                                if (!dicBreeders.ContainsKey(breederEntity.Id))
                                {
                                    dicBreeders.Add(breederEntity.Id, breederEntity);
                                }

                                if (breederEntity.BreedId.HasValue)
                                {
                                    breederIds.Add(breederEntity.BreedId.Value);
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    result.Value = dicBreeders;
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Loads farrowing events keyed by farrowing id. For each one it finds the sow, the most
        /// recent covering and up to four boars used at that covering. While reading, it adds every
        /// sow id, boar id and child breed id into the three caller-owned sets. Because those are
        /// HashSets, ids repeated across farrowings are stored once.
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, ExportGeneticBirthEvent>> LoadBirthEvents(int domainId, List<Guid> farrowingIds, HashSet<Guid> sowIds, HashSet<Guid> boarIds, HashSet<Guid> breedIds)
        {
            if (farrowingIds == null)
            {
                throw new ArgumentNullException("farrowingIds");
            }

            if (sowIds == null)
            {
                throw new ArgumentNullException("sowIds");
            }

            if (boarIds == null)
            {
                throw new ArgumentNullException("boarIds");
            }

            if (breedIds == null)
            {
                throw new ArgumentNullException("breedIds");
            }

            BusinessResult<Dictionary<Guid, ExportGeneticBirthEvent>> result = new BusinessResult<Dictionary<Guid, ExportGeneticBirthEvent>>();
            result.Value = new Dictionary<Guid, ExportGeneticBirthEvent>();

            Dictionary<Guid, ExportGeneticBirthEvent> dicBirthEvents = new Dictionary<Guid, ExportGeneticBirthEvent>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {

                    // CROSS APPLY takes the latest covering event (Kind 'S') of the same sow and
                    // parity, ordered by EventDate descending. A farrowing with no such covering,
                    // or with no BreedingCovering row, is dropped from the output entirely.
                    string query = @"
                            SELECT bf.BreedingEventId as FarrowingId, bf.ChildBreedId
                                , bef.BreederId as SowId, bef.EventDate as FarrowingDate
	                            , bc.BoarBreedId AS FatherBreedId
                                , cast(cb.BoarId1 as uniqueidentifier) as BoarId1
                                , cast(cb.BoarId2 as uniqueidentifier) as BoarId2
                                , cast(cb.BoarId3 as uniqueidentifier) as BoarId3
                                , cast(cb.BoarId4 as uniqueidentifier) as BoarId4
                            FROM @tableFarrowingIds t
                            -- Détail mise bas
                            INNER JOIN PO.BreedingFarrowing bf
                                ON bf.DomainId = t.DomainId
                                    AND bf.BreedingEventId = t.Id
                                -- Evènement mise bas
                            INNER JOIN PO.BreedingEvent bef
                                ON bef.DomainId = bf.DomainId
                                    AND bef.Id = bf.BreedingEventId
                            -- La saillie
                            CROSS APPLY(SELECT Top 1 bec.DomainId, bec.Id, bec.EventDate 
                                        FROM PO.BreedingEvent bec
                                        WHERE bec.DomainId = bef.DomainId
                                            AND bec.BreederId = bef.BreederId
                                            AND bec.Parity = bef.Parity
                                            AND bec.Kind = 'S'
                                        ORDER BY bec.EventDate DESC
                                        ) as covering
                            INNER JOIN PO.BreedingCovering bc
                                ON bc.DomainId = t.DomainId
                                    AND bc.BreedingEventId = Covering.Id
                            -- Verrats à la saillie
	                        LEFT OUTER JOIN
		                        (SELECT DomainId, BreedingEventId, [1] as boarId1, [2] as boarId2, [3] as boarId3, [4] as boarId4
		                        FROM 
			                        (SELECT DomainId, BreedingEventId, cast(BreederId as varchar(36)) as BreederId, OrderNo
			                        FROM PO.BreedingCoveringBoar) b
			                        PIVOT
			                        (
				                        min(BreederId) For OrderNo IN ([1], [2], [3], [4])
			                        ) AS pvt
			                    ) as cb
		                        ON cb.DomainId = covering.DomainId AND cb.BreedingEventId = covering.Id 
                            WHERE bef.DomainId = @domainId";
                    cmd.SetParam("domainId", domainId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowingIds, "tableFarrowingIds"));

                    cmd.CommandText = query;

                    using (DataAccessReaderResult dbReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // Sow, boar and breed ids are added for every row read, including rows
                            // whose farrowing id is already in the dictionary. The dictionary
                            // itself keeps only the first row per farrowing.
                            while (dbReader.Read())
                            {
                                ExportGeneticBirthEvent birth = CreateBirthEventEntity(dbReader);

                                sowIds.Add(birth.SowId);
                                foreach (Guid boarId in birth.BoarIds)
                                {
                                    boarIds.Add(boarId);
                                }

                                if (!dicBirthEvents.ContainsKey(birth.FarrowingId))
                                {
                                    dicBirthEvents.Add(birth.FarrowingId, birth);
                                }

                                if (birth.ChildBreedId.HasValue)
                                {
                                    breedIds.Add(birth.ChildBreedId.Value);
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    result.Value = dicBirthEvents;
                }

                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Loads tattooed animals for the given deliveries, grouped by delivery id. For example,
        /// three tattooings where two share delivery D1 give {D1: [t1, t2], D2: [t3]}. Each
        /// tattooing's farrowing id goes into the caller's farrowingIds set, so the set ends up
        /// holding the distinct farrowings behind these animals.
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, List<ExportGeneticTattooing>>> LoadDeliveryTattooings(int domainId, List<Guid> deliveryIds, HashSet<Guid> farrowingIds)
        {
            if (deliveryIds == null)
            {
                throw new ArgumentNullException("deliveryIds");
            }

            if (farrowingIds == null)
            {
                throw new ArgumentNullException("farrowingIds");
            }

            Dictionary<Guid, List<ExportGeneticTattooing>> dicTattoos = new Dictionary<Guid, List<ExportGeneticTattooing>>();
            BusinessResult<Dictionary<Guid, List<ExportGeneticTattooing>>> result = new BusinessResult<Dictionary<Guid, List<ExportGeneticTattooing>>>();
            result.Value = new Dictionary<Guid, List<ExportGeneticTattooing>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // A delivery with no tattooings gets no key in the dictionary, so callers must
                    // treat a missing key as an empty list.
                    string query = @"
                            SELECT ta.Id, ta.TattooingNo, ta.SpecificNo, ta.RegisterNo, ta.EarTagNo, ta.Sex
	                            , ta.BreedingEventId
	                            , ta.GoodTeatsNumber, ta.GoodLeftTeatsNumber, ta.GoodRightTeatsNumber
	                            , ta.DeliveryId
                            FROM @tableDeliveryIds t
	                        INNER JOIN PO.Tattooing ta
		                        ON ta.DomainId = t.DomainId
			                        AND ta.DeliveryId = t.Id  						
	                        WHERE ta.domainId = @domainId";

                    cmd.SetParam("domainId", domainId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, deliveryIds, "tableDeliveryIds"));

                    cmd.CommandText = query;

                    using (DataAccessReaderResult dbReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dbReader.Read())
                            {
                                ExportGeneticTattooing tatto = CreateTattooingEntity(dbReader);
                                // Every row contributes its BreedingEventId, read as FarrowingId,
                                // to the shared set before grouping. This is done regardless of
                                // whether its delivery already has a list.
                                farrowingIds.Add(tatto.FarrowingId);
                                if (!dicTattoos.ContainsKey(tatto.DeliveryId))
                                {
                                    dicTattoos.Add(tatto.DeliveryId, new List<ExportGeneticTattooing>());
                                }
                                dicTattoos[tatto.DeliveryId].Add(tatto);
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    result.Value = dicTattoos;
                }
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Maps one PO.Delivery row, exposing the Number column as DeliveryNo. Recipient, carrier,
        /// driver, registration and loading time are read as nullable, so deliveries without them
        /// map to null.
        /// </summary>
        private static ExportGeneticDelivery CreateDeliveryEntity(DataAccessReaderResult dataReader)
        {
            return new ExportGeneticDelivery
            {
                Id = dataReader.GetGuidValue("Id"),
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
                DeliveryDate = dataReader.GetValue<DateTime>("DeliveryDate"),
                DeliveryNo = dataReader.GetStringValue("Number"),
                RecipientThirdId = dataReader.GetNullableValue<Guid>("RecipientThirdId"),
                LoadingTime = dataReader.GetNullableValue<decimal>("LoadingTime"),
                CarrierThirdId = dataReader.GetNullableValue<Guid>("CarrierThirdId"),
                ThirdDriverId = dataReader.GetNullableValue<Guid>("ThirdDriverId"),
                ThirdRegistrationId = dataReader.GetNullableValue<Guid>("ThirdRegistrationId")
            };
        }

        /// <summary>
        /// Maps one PO.Tattooing row. The BreedingEventId column is stored as FarrowingId, which is
        /// the value LoadDeliveryTattooings collects for the birth-event lookup. The Sex string is
        /// converted with GetValueOfEnum&lt;Sex&gt;, and the three teat counts stay null when they
        /// were not recorded.
        /// </summary>
        private static ExportGeneticTattooing CreateTattooingEntity(DataAccessReaderResult dataReader)
        {
            ExportGeneticTattooing result = new ExportGeneticTattooing
            {
                Id = dataReader.GetGuidValue("Id"),
                TattooingNo = dataReader.GetStringValue("TattooingNo"),
                SpecificNo = dataReader.GetStringValue("SpecificNo"),
                Sex = dataReader.GetStringValue("Sex").GetValueOfEnum<Sex>(),
                FarrowingId = dataReader.GetGuidValue("BreedingEventId"),
                GoodTeatsNumber = dataReader.GetNullableValue<short>("GoodTeatsNumber"),
                GoodLeftTeatsNumber = dataReader.GetNullableValue<short>("GoodLeftTeatsNumber"),
                GoodRightTeatsNumber = dataReader.GetNullableValue<short>("GoodRightTeatsNumber"),
                DeliveryId = dataReader.GetGuidValue("DeliveryId")
            };
            result.EarTagNo = dataReader.GetStringValue("EarTagNo");
            result.RegisterNo = dataReader.GetStringValue("RegisterNo");
            return result;
        }

        /// <summary>
        /// Maps one birth-event row. BirthDate comes from the farrowing event's date and
        /// FatherBreedId from the covering's BoarBreedId. SowId is the breeder of the farrowing
        /// event.
        /// </summary>
        private static ExportGeneticBirthEvent CreateBirthEventEntity(DataAccessReaderResult dataReader)
        {
            ExportGeneticBirthEvent result = new ExportGeneticBirthEvent();

            result.FarrowingId = dataReader.GetGuidValue("FarrowingId");

            result.ChildBreedId = dataReader.GetNullableValue<Guid>("ChildBreedId");
            result.BirthDate = dataReader.GetValue<DateTime>("FarrowingDate");
            result.SowId = dataReader.GetGuidValue("SowId");

            // The four pivoted boar columns are checked in order 1 to 4 and only non-null ones are
            // appended. For example, boars in slots 1 and 3 give a two-item list in that order.
            // BoarIds is appended to as it stands and is not created here.
            var boardId = dataReader.GetNullableValue<Guid>("BoarId1");
            if (boardId.HasValue)
            {
                result.BoarIds.Add(boardId.Value);
            }
            boardId = dataReader.GetNullableValue<Guid>("BoarId2");
            if (boardId.HasValue)
            {
                result.BoarIds.Add(boardId.Value);
            }
            boardId = dataReader.GetNullableValue<Guid>("BoarId3");
            if (boardId.HasValue)
            {
                result.BoarIds.Add(boardId.Value);
            }
            boardId = dataReader.GetNullableValue<Guid>("BoarId4");
            if (boardId.HasValue)
            {
                result.BoarIds.Add(boardId.Value);
            }

            result.FatherBreedId = dataReader.GetNullableValue<Guid>("FatherBreedId");

            return result;
        }

        /// <summary>
        /// Maps one breeder row together with its pivoted parent columns. The father and mother
        /// numbers and breeds come from the LEFT OUTER JOINs, so they are null when no parent of
        /// that sex is recorded.
        /// </summary>
        private static ExportGeneticBreeder CreateBreederEntity(DataAccessReaderResult dataReader)
        {
            return new ExportGeneticBreeder
            {
                Id = dataReader.GetGuidValue("Id"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate"),
                Sex = dataReader.GetStringValue("Sex").GetValueOfEnum<Sex>(),
                SpecificNo = dataReader.GetStringValue("SpecificNo"),
                BreedId = dataReader.GetNullableValue<Guid>("BreedId"),
                FatherAdditionalNo = dataReader.GetStringValue("FatherAdditionalNo"),
                FatherBreedId = dataReader.GetNullableValue<Guid>("FatherBreedId"),
                MotherAdditionalNo = dataReader.GetStringValue("MotherAdditionalNo"),
                MotherBreedId = dataReader.GetNullableValue<Guid>("MotherBreedId")
            };
        }
    }
}

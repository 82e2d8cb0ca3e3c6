/*
 * Loads breeding-event detail rows and farm-level lookup lists from the PO tables into Mobile*
 * entity objects. Each public loader follows the same path: it creates a BusinessResult with an
 * empty collection already assigned, and opens a PODataAccessSession bound to that result. It then
 * runs one SQL command filtered by a table-valued parameter of (DomainId, Id) pairs, reads rows
 * only if the result still reports success, and maps each row through a private CreateEntity
 * helper before calling Complete on the session. The remark and piglet-mortality loaders return
 * flat lists. The breed, covering-type, localization and culling-cause loaders group rows into
 * dictionaries keyed by farm or production unit id.
 */
namespace Lanlavik.Porc.Core.Mobility
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Porc.Common;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
    using Lanlavik.Data;

    internal static partial class MobileSyncDal
    {
        /// <summary>
        /// Returns the remark values of the given breeding events, each tagged with the
        /// ProductionUnitId of its parent event, which comes from the join to PO.BreedingEvent. An
        /// id with no matching breeding event in the domain contributes no rows, and an event with
        /// several remarks contributes one row per remark.
        /// </summary>
        public static BusinessResult<List<MobileBreedingEventRemarkValue>> LoadMobileBreedingEventRemarkValues(int domainId, List<Guid> breedingEventIds)
        {
            BusinessResult<List<MobileBreedingEventRemarkValue>> businessResult = new BusinessResult<List<MobileBreedingEventRemarkValue>>();

            // Value is assigned before the query runs, so callers get an empty list rather than
            // null when nothing matches or the result is not successful.
            businessResult.Value = new List<MobileBreedingEventRemarkValue>();

            // The session is given the same result object whose IsSuccess is checked after the
            // reader opens, so both share that one success state.
            using (PODataAccessSession session = new PODataAccessSession(businessResult))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT b.ProductionUnitId, r.BreedingEventId, r.RemarkId, r.RemarkListValueId, r.BoolValue, r.NumericValue, r.TextValue, r.DateValue, r.TimeValue
                    FROM @tableIds t
                    INNER JOIN PO.BreedingEvent b
	                    ON t.DomainId = b.DomainId AND t.Id = b.Id
                    INNER JOIN PO.BreedingEventRemarkValue r
                        ON b.DomainId = r.DomainId AND b.Id = r.BreedingEventId"))
                {
                    // The SQL joins on t.DomainId and t.Id, so this parameter pairs domainId with
                    // every breeding event id. It is the only filter in the query, so the domain
                    // scope comes entirely from it.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // When the result is not successful, the loop is skipped and the method
                        // returns the empty list together with that result's state.
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                var entity = CreateEntityBreedingEventRemarkValue(dataReader);

                                businessResult.Value.Add(entity);
                            }
                        }
                    }
                }

                // Complete is reached whenever no exception escapes the block, including when
                // IsSuccess was false and no rows were read.
                session.Complete();
            }

            return businessResult;
        }

        /// <summary>
        /// Same flow as the remark loader, yielding one entity per
        /// PO.BreedingEventPigletMortalityValue row of the given events. Each entity carries the
        /// parent event's ProductionUnitId from the join.
        /// </summary>
        public static BusinessResult<List<MobileBreedingEventPigletMortalityValue>> LoadMobileBreedingEventPigletMortalities(int domainId, List<Guid> breedingEventIds)
        {
            BusinessResult<List<MobileBreedingEventPigletMortalityValue>> businessResult = new BusinessResult<List<MobileBreedingEventPigletMortalityValue>>();

            businessResult.Value = new List<MobileBreedingEventPigletMortalityValue>();

            using (PODataAccessSession session = new PODataAccessSession(businessResult))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT b.ProductionUnitId
                        , m.BreedingEventId, m.Id, m.Number, m.Date, m.Weight, m.PigletMortalityId
                    FROM @tableIds t
                    INNER JOIN PO.BreedingEvent b
	                    ON t.DomainId = b.DomainId AND t.Id = b.Id
                    INNER JOIN PO.BreedingEventPigletMortalityValue m
                        ON b.DomainId = m.DomainId AND b.Id = m.BreedingEventId"))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                var entity = CreateEntityBreedingEventPigletMortality(dataReader);

                                businessResult.Value.Add(entity);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return businessResult;
        }

        #region Create Entity Methods
        /// <summary>
        /// The sort argument is supplied by the caller, not read from a column, so the order it
        /// encodes is the caller's. Columns read with GetNullableValue may be null. The ToCull
        /// column feeds SowToReform, and LocalizationId feeds BreederLocalizationId, so a query
        /// feeding this helper must expose those exact column names.
        /// </summary>
        private static MobileLivestock CreateEntityLivestock(DataAccessReaderResult dataReader, int sort)
        {
            return new MobileLivestock
            {
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
                Id = dataReader.GetGuidValue("Id"),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                EarTagNo = dataReader.GetStringValue("EarTagNo"),
                SpecificNo = dataReader.GetStringValue("SpecificNo"),
                TeatsNumber = dataReader.GetNullableValue<short>("TeatsNumber"),
                BirthDate = dataReader.GetValue<DateTime>("BirthDate"),
                BreedId = dataReader.GetNullableValue<Guid>("BreedId"),
                SowToReform = dataReader.GetValue<bool>("ToCull"),
                Sort = sort,
                BreederLocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId")
            };
        }

        /// <summary>
        /// SynchronizedEvent, AllowedUpDate and FreeBatch are fixed constants rather than row
        /// values, so every event built here is marked as synchronized, not open to update and
        /// without a free batch. The BreederId column becomes LivestockId.
        /// </summary>
        private static MobileBreedingEvent CreateEntityBreedingEvent(DataAccessReaderResult dataReader)
        {
            return new MobileBreedingEvent
            {
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
                Id = dataReader.GetGuidValue("Id"),
                LivestockId = dataReader.GetGuidValue("BreederId"),
                EventDate = dataReader.GetValue<DateTime>("EventDate"),
                EventKind = dataReader.GetStringValue("Kind"),
                EventNature = dataReader.GetStringValue("Nature"),
                EventParity = dataReader.GetValue<short>("Parity"),
                BatchId = dataReader.GetNullableValue<Guid>("BatchId"),
                SynchronizedEvent = true,
                AllowedUpDate = false,
                FreeBatch = null,
                BreederLocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId")
            };
        }

        /// <summary>
        /// Maps one covering row of a breeding event. The covering type and boar breed are both
        /// optional, so they stay null when the columns are null.
        /// </summary>
        private static MobileBreedingCovering CreateEntityBreedingCovering(DataAccessReaderResult dataReader)
        {
            return new MobileBreedingCovering
            {
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                CoveringTypeId = dataReader.GetNullableValue<Guid>("CoveringTypeId"),
                BoarBreedId = dataReader.GetNullableValue<Guid>("BoarBreedId")
            };
        }

        /// <summary>
        /// The BreederId column is read as the boar's id. OrderNo keeps the position of each boar
        /// when one breeding event has several covering boars.
        /// </summary>
        private static MobileBreedingCoveringBoar CreateEntityBreedingCoveringBoar(DataAccessReaderResult dataReader)
        {
            return new MobileBreedingCoveringBoar
            {
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                BoarId = dataReader.GetGuidValue("BreederId"),
                OrderNo = dataReader.GetValue<short>("OrderNo")
            };
        }

        /// <summary>
        /// Mummified, Kept and ChildBreedId are read as nullable. The other counts use GetValue, so
        /// the query must return non-null values for them.
        /// </summary>
        private static MobileBreedingFarrowing CreateEntityBreedingFarrowing(DataAccessReaderResult dataReader)
        {
            return new MobileBreedingFarrowing
            {
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                Liveborn = dataReader.GetValue<short>("Liveborn"),
                Stillborn = dataReader.GetValue<short>("Stillborn"),
                Mummified = dataReader.GetNullableValue<short>("Mummified"),
                Adopted = dataReader.GetValue<short>("Adopted"),
                Removed = dataReader.GetValue<short>("Removed"),
                Kept = dataReader.GetNullableValue<short>("Kept"),
                Dead = dataReader.GetValue<short>("Dead"),
                ChildBreedId = dataReader.GetNullableValue<Guid>("ChildBreedId")
            };
        }

        /// <summary>
        /// WeanedBy is required and the total weight is optional. No per-piglet weight is derived
        /// here.
        /// </summary>
        private static MobileBreedingWeaning CreateEntityBreedingWeaning(DataAccessReaderResult dataReader)
        {
            return new MobileBreedingWeaning
            {
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                WeanedBy = dataReader.GetValue<short>("WeanedBy"),
                WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight")
            };
        }

        /// <summary>
        /// Holds the adoption, removal, death and weaning counts of an adoptive weaning. Only the
        /// average age and total weight may be null.
        /// </summary>
        private static MobileBreedingAdoptiveWeaning CreateEntityBreedingAdoptiveWeaning(DataAccessReaderResult dataReader)
        {
            return new MobileBreedingAdoptiveWeaning
            {
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                Adopted = dataReader.GetValue<short>("Adopted"),
                Removed = dataReader.GetValue<short>("Removed"),
                Dead = dataReader.GetValue<short>("Dead"),
                WeanedBy = dataReader.GetValue<short>("WeanedBy"),
                WeanedAverageAge = dataReader.GetNullableValue<short>("WeanedAverageAge"),
                WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight"),
            };
        }

        /// <summary>
        /// Only the Runt count is carried besides the event id, and it may be null.
        /// </summary>
        private static MobileBreedingAbortion CreateEntityBreedingAbortion(DataAccessReaderResult dataReader)
        {
            return new MobileBreedingAbortion
            {
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                Runt = dataReader.GetNullableValue<short>("Runt")
            };
        }

        /// <summary>
        /// LeavingReason is read as an int into LeavingReasonId, while the Pregnancy column is read
        /// as a string into PregnancyStateId. A non-null value is therefore expected in
        /// LeavingReason.
        /// </summary>
        private static MobileBreedingOutput CreateEntityBreedingOutput(DataAccessReaderResult dataReader)
        {
            return new MobileBreedingOutput
            {
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                CullingCauseId = dataReader.GetNullableValue<Guid>("CullingCauseId"),
                LeavingReasonId = dataReader.GetValue<int>("LeavingReason"),
                PregnancyStateId = dataReader.GetStringValue("Pregnancy")
            };
        }

        /// <summary>
        /// Fills every typed value column that the row holds, with no check on which ones are set.
        /// TimeValue is the only column transformed rather than copied.
        /// </summary>
        private static MobileBreedingEventRemarkValue CreateEntityBreedingEventRemarkValue(DataAccessReaderResult dataReader)
        {
            var entity = new MobileBreedingEventRemarkValue();

            entity.BreedingEventId = dataReader.GetGuidValue("BreedingEventId");
            entity.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            entity.RemarkId = dataReader.GetGuidValue("RemarkId");
            entity.RemarkListValueId = dataReader.GetNullableValue<Guid>("RemarkListValueId");
            entity.BoolValue = dataReader.GetNullableValue<bool>("BoolValue");
            entity.NumericValue = dataReader.GetNullableValue<decimal>("NumericValue");
            entity.TextValue = dataReader.GetStringValue("TextValue");
            entity.DateValue = dataReader.GetNullableValue<DateTime>("DateValue");

            // TimeValue is read as a decimal, not as text, and passed to a helper that formats
            // from minutes.
            decimal? minutesTimeValue = dataReader.GetNullableValue<decimal>("TimeValue");

            // When the column is null, entity.TimeValue is left at its default instead of being
            // formatted.
            if (minutesTimeValue.HasValue)
            {
                // The time text is produced with StringFormatHelper.DefaultTimeFormatText, so
                // every remark time built here uses that one format.
                entity.TimeValue = StringFormatHelper.GetFormatedStringFromMinutes(minutesTimeValue, StringFormatHelper.DefaultTimeFormatText);
            }

            return entity;
        }

        /// <summary>
        /// Number, Date, Weight and PigletMortalityId may all be null. Id identifies the mortality
        /// record itself, and BreedingEventId links it to its event.
        /// </summary>
        private static MobileBreedingEventPigletMortalityValue CreateEntityBreedingEventPigletMortality(DataAccessReaderResult dataReader)
        {
            return new MobileBreedingEventPigletMortalityValue
            {
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
                Id = dataReader.GetGuidValue("Id"),
                Number = dataReader.GetNullableValue<short>("Number"),
                Date = dataReader.GetNullableValue<DateTime>("Date"),
                Weight = dataReader.GetNullableValue<decimal>("Weight"),
                PigletMortalityId = dataReader.GetNullableValue<Guid>("PigletMortalityId")
            };
        }

        #endregion

        /// <summary>
        /// Returns every breed row of the given farms, visible or not, since the query has no
        /// Visible filter. Rows are grouped by their FarmId, so a farm with no breeds gets no key
        /// at all. For example, two breeds of farm A and one of farm B give {A: [b1, b2], B: [b3]}.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<MobileBreed>>> LoadMobileBreeds(int domainId, List<Guid> farmIds)
        {
            BusinessResult<Dictionary<Guid, List<MobileBreed>>> businessResult = new BusinessResult<Dictionary<Guid, List<MobileBreed>>>();

            businessResult.Value = new Dictionary<Guid, List<MobileBreed>>();

            using (PODataAccessSession session = new PODataAccessSession(businessResult))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT c.Id, c.Code, c.Name, c.FarmId, c.Visible
                    FROM PO.Breed c
                        INNER JOIN @tableIds t
	                        ON t.DomainId = c.DomainId AND t.Id = c.FarmId "))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // FarmId is read separately because it is the dictionary key,
                                // whatever fields CreateEntityBreed keeps.
                                Guid farmId = dataReader.GetGuidValue("FarmId");
                                MobileBreed entity = CreateEntityBreed(dataReader);

                                // The list for a farm is created on its first row. Later rows
                                // append to it in read order, and since the query has no ORDER BY,
                                // that order is whatever the server returns.
                                if (!businessResult.Value.ContainsKey(farmId))
                                {
                                    businessResult.Value.Add(farmId, new List<MobileBreed>());
                                }

                                businessResult.Value[farmId].Add(entity);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return businessResult;
        }

        /// <summary>
        /// The first SELECT fetches the covering types named in coveringTypeIds, regardless of farm
        /// or visibility. When loadVisible is true, every visible type of the given farms is added
        /// as well. Rows are grouped by each type's own FarmId, so a requested type from a farm
        /// outside farmIds still gets its own key.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<MobileCoveringType>>> LoadMobileCoveringTypes(int domainId, List<Guid> farmIds, List<Guid> coveringTypeIds, bool loadVisible)
        {
            BusinessResult<Dictionary<Guid, List<MobileCoveringType>>> businessResult = new BusinessResult<Dictionary<Guid, List<MobileCoveringType>>>();

            businessResult.Value = new Dictionary<Guid, List<MobileCoveringType>>();

            using (PODataAccessSession session = new PODataAccessSession(businessResult))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT c.Id, c.Code, c.Name, c.BoarOrigin, c.Visible, c.FarmId
                    FROM PO.CoveringType c
                        INNER JOIN @tableIds t
	                        ON t.DomainId = c.DomainId AND t.Id = c.Id "))
                {
                    // Only coveringTypeIds feeds @tableIds. farmIds is used only when loadVisible
                    // is true, and is otherwise ignored.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, coveringTypeIds, "tableIds"));

                    // The first query text ends with a space after c.Id, so the appended UNION
                    // joins it as valid SQL. UNION, not UNION ALL, drops identical rows, so a type
                    // that is both requested and visible appears once.
                    if (loadVisible)
                    {
                        command.CommandText +=
                            @"UNION 
                                 SELECT c.Id, c.Code, c.Name, c.BoarOrigin, c.Visible, c.FarmId
                                  FROM PO.CoveringType c
                                    INNER JOIN @farmIds t
	                                    ON t.DomainId = c.DomainId AND t.Id = c.FarmId
                                  WHERE c.Visible = 1";

                        // @farmIds is added only in this branch, because only the appended SELECT
                        // refers to it.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "farmIds"));
                    }

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid farmId = dataReader.GetGuidValue("FarmId");
                                MobileCoveringType entity = CreateEntityCoveringType(dataReader);

                                if (!businessResult.Value.ContainsKey(farmId))
                                {
                                    businessResult.Value.Add(farmId, new List<MobileCoveringType>());
                                }

                                businessResult.Value[farmId].Add(entity);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return businessResult;
        }

        /// <summary>
        /// Returns the localizations whose StageType equals the data value of StageType.Breeding,
        /// grouped by ProductionUnitId. The {0} in the SQL text is filled with that value, passed
        /// as the next argument. Rows are ordered by ProductionUnitId and then
        /// BuildingLocationType, so each per-unit list keeps BuildingLocationType order. Units with
        /// no breeding localization get no key.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<MobileBreederLocalization>>> LoadMobileBreederLocalizations(int domainId, List<Guid> productionUnitIds)
        {
            BusinessResult<Dictionary<Guid, List<MobileBreederLocalization>>> businessResult = new BusinessResult<Dictionary<Guid, List<MobileBreederLocalization>>>();

            businessResult.Value = new Dictionary<Guid, List<MobileBreederLocalization>>();

            using (PODataAccessSession session = new PODataAccessSession(businessResult))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT l.Id, l.ProductionUnitId, l.ParentId, l.Code, l.StageType, l.SubStageType, l.GrowFinishStageType, l.BuildingLocationType, l.PlaceNumber, l.Visible
                        FROM PO.Localization l
                            INNER JOIN @tableIds t
	                            ON t.DomainId = l.DomainId AND t.Id = l.ProductionUnitId
                        WHERE l.StageType = '{0}'
                        ORDER BY l.ProductionUnitId, l.BuildingLocationType"
                        , EnumHelper.GetDataValue<StageType>(StageType.Breeding)
                        ))
                {
                    // The join uses t.Id = l.ProductionUnitId, so this list holds production unit
                    // ids rather than localization ids.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid productionUnitId = dataReader.GetGuidValue("productionUnitId");
                                MobileBreederLocalization entity = CreateEntityBreederLocalization(dataReader);

                                // A key is added only when its first row arrives, so dictionary
                                // keys cover just the units that returned rows.
                                if (!businessResult.Value.ContainsKey(productionUnitId))
                                {
                                    businessResult.Value.Add(productionUnitId, new List<MobileBreederLocalization>());
                                }

                                businessResult.Value[productionUnitId].Add(entity);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return businessResult;
        }

        /// <summary>
        /// Works like LoadMobileCoveringTypes, but on PO.CullingCause. The requested
        /// cullingCauseIds are always loaded, and when loadVisible is true, all visible causes of
        /// farmIds are unioned in. Duplicate rows collapse under UNION, and the results are grouped
        /// by each cause's FarmId.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<MobileCullingCause>>> LoadMobileCullingCauses(int domainId, List<Guid> farmIds, List<Guid> cullingCauseIds, bool loadVisible)
        {
            BusinessResult<Dictionary<Guid, List<MobileCullingCause>>> businessResult = new BusinessResult<Dictionary<Guid, List<MobileCullingCause>>>();

            businessResult.Value = new Dictionary<Guid, List<MobileCullingCause>>();

            using (PODataAccessSession session = new PODataAccessSession(businessResult))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT c.Id, c.Code, c.Name, c.IsUsedForSow, c.IsUsedForBoar, c.LeavingReason, c.Visible, c.FarmId
                    FROM PO.CullingCause c
                        INNER JOIN @tableIds t
	                        ON t.DomainId = c.DomainId AND t.Id = c.Id "))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, cullingCauseIds, "tableIds"));

                    // The appended text relies on the trailing space after c.Id in the first
                    // query. @farmIds is registered only here, because only the unioned SELECT
                    // uses it.
                    if (loadVisible)
                    {
                        command.CommandText +=
                            @"UNION 
                                 SELECT c.Id, c.Code, c.Name, c.IsUsedForSow, c.IsUsedForBoar, c.LeavingReason, c.Visible, c.FarmId
                                  FROM PO.CullingCause c
                                    INNER JOIN @farmIds t
	                                    ON t.DomainId = c.DomainId AND t.Id = c.FarmId
                                  WHERE c.Visible = 1";

                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "farmIds"));
                    }

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // The grouping key comes from the row, not from farmIds. A cause
                                // requested by id from another farm is therefore filed under that
                                // farm.
                                Guid farmId = dataReader.GetGuidValue("FarmId");
                                MobileCullingCause entity = CreateEntityCullingCause(dataReader);

                                if (!businessResult.Value.ContainsKey(farmId))
                                {
                                    businessResult.Value.Add(farmId, new List<MobileCullingCause>());
                                }

                                businessResult.Value[farmId].Add(entity);
                            }
                        }
                    }
                }

                // As in the other loaders, Complete runs even when the reader loop was skipped
                // because IsSuccess was false. The returned result then carries an empty or
                // partial dictionary.
                session.Complete();
            }

            return businessResult;
        }
    }
}

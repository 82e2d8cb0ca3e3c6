/*
 * Reads from the PO database schema the female breeders, remark preferences, remark values and
 * breeding events that body condition results are built from. Each loader opens its own
 * PODataAccessSession, creates a BusinessResult whose Value starts as an empty collection, sends
 * id lists to SQL as table-valued parameters, and reads rows only when the result reports success.
 * LoadBreeders supplies the breeders and LoadBodyConditionRemarks maps production units to the
 * remarks that hold body condition scores; LoadBodyConditionValues takes both to key each score by
 * breeder, breeding event, kind and body condition event. LoadCareerBreedingEvents builds event
 * objects of a subtype chosen by kind and nature, whose detail fields the Complete methods then
 * fill in place from the matching detail tables.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Linq;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Common.DefaultValues;

    /// <summary>
    /// This class provides access to the Core database.
    /// </summary>
    internal class BodyConditionDal
    {
        #region Variables

        /// <summary>
        /// ConceptId value that marks body condition remark preferences among the farm default
        /// values read by LoadBodyConditionRemarks; it is written into the query text inside
        /// quotes.
        /// </summary>
        private const string RemarkLabel = "BodyConditionRemark";

        #endregion Variables

        #region Breeder

        /// <summary>
        /// Loads the breeders for the filters.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="calledFromAnalysis">if set to <c>true</c> [called from analysis].</param>
        /// <returns>
        /// The breeders.
        /// </returns>
        internal static BusinessResult<Dictionary<string, BodyConditionBreeder>> LoadBreeders(int domainId, BodyConditionFilter filter, bool calledFromAnalysis, Guid? firstBreederId)
        {
            // Value starts as an empty dictionary, so callers get an empty map rather than null
            // when no row matches or when the result does not report success.
            BusinessResult<Dictionary<string, BodyConditionBreeder>> result = new BusinessResult<Dictionary<string, BodyConditionBreeder>>();
            result.Value = new Dictionary<string, BodyConditionBreeder>() ;

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The command is created with empty text because the text is assembled from the
                // filter below and set just before ExecuteReader.
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // Composite format: {0} takes the extra INNER JOINs built below, {1} the extra
                    // WHERE conditions and {2} the female sex code. Only id lists and scalar
                    // values go through parameters; the joins and conditions themselves are
                    // appended text. The query starts FROM the production unit table, so the
                    // selected units are the base of every row, and ORDER BY b.Id sorts breeders
                    // by id.
                    string cmdSelectFormat = @"SELECT b.Id, b.Birthdate, b.Sex, b.AdditionalNo, b.BreedId, b.SpecificNo, b.ToCull
                                            , l.ProductionUnitId, l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature
                                            , p.RegisterNo, p.EarTagNo, p.LocalizationId
                                        FROM @tableProductionUnit t
                                            INNER JOIN PO.LiveStock l
                                                ON l.DomainId = t.DomainId 
                                                AND l.ProductionUnitId = t.Id
	                                        INNER JOIN PO.Breeder b 
                                                ON l.DomainId = b.DomainId 
                                                AND l.BreederId = b.Id
                                            INNER JOIN PO.ProductionUnitBreeder p
                                                ON l.DomainId = p.DomainId 
                                                AND l.BreederId = p.BreederId 
                                                AND l.ProductionUnitId = p.ProductionUnitId
                                            {0}
	                                    WHERE l.DomainId = @domainId 
                                            AND b.Sex = '{2}'
                                            {1} 
                                        ORDER BY b.DomainId, b.Id ";

                    // Both fragments start empty so that, with no optional filter set, {0} and {1}
                    // format to nothing and only the domain and sex conditions apply.
                    string cmdWhereFormat = string.Empty;
                    string cmdFilterFormat = string.Empty;

                    // Firstbreeder not null calcul batch by batch
                    if (!GuidHelper.IsNullOrEmpty(firstBreederId))
                    {
                        // Plain assignment is enough because this is the first WHERE fragment;
                        // later ones are appended with +=. Only breeders whose id sorts at or
                        // after firstBreederId are kept, so a caller can resume the read from a
                        // given breeder.
                        cmdWhereFormat = " AND b.Id >= @breederId ";
                        cmd.SetParam("breederId", firstBreederId);
                    }

                    if (filter.LastDate.HasValue)
                    {
                        // Keeps stays that began on or before the last date of the filter;
                        // together with the start date condition below this selects stays that
                        // overlap the period.
                        cmdWhereFormat += " AND l.EntryDate <= @endDate ";
                        cmd.SetParam("endDate", filter.LastDate);
                    }

                    if (filter.FirstDate.HasValue)
                    {
                        // ISNULL replaces a missing output date with the start date itself, so
                        // animals still present always pass: with OutputDate null the test becomes
                        // startDate >= startDate, which is true. An animal whose output date falls
                        // before the start date is dropped.
                        cmdWhereFormat += " AND ISNULL(l.OutputDate, @startDate) >= @startDate";
                        cmd.SetParam("startDate", filter.FirstDate);
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds))
                    {
                        // Each non-empty id list adds an INNER JOIN against a table parameter,
                        // which keeps only rows with a matching id; an empty or null list adds no
                        // join and so no restriction. The localization matched here is the one on
                        // the production unit breeder row.
                        cmdFilterFormat += @"  INNER JOIN @tableLocalization lo
                                    ON p.DomainId = lo.DomainId AND p.LocalizationId = lo.Id ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.LocalizationIds, "tableLocalization"));
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.BreedIds))
                    {
                        // Breed filter on the breeder's BreedId; when this filter is set, a
                        // breeder whose BreedId is null finds no match in the inner join and is
                        // left out.
                        cmdFilterFormat += @"  INNER JOIN @tableBreed breed
                                    ON b.DomainId = breed.DomainId AND b.BreedId = breed.Id ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds, "tableBreed"));
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.BirthThirdIds))
                    {
                        // Birth third filter joins on b.BirthThirdId, a column that is not
                        // selected, so it only narrows the rows.
                        cmdFilterFormat += @"  INNER JOIN @tableBirthThird birthThird
                                    ON b.DomainId = birthThird.DomainId AND b.BirthThirdId = birthThird.Id ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BirthThirdIds, "tableBirthThird"));
                    }

                    // ExcludedToOutput is ignored when calledFromAnalysis is true, so analysis
                    // callers also get animals that have already left.
                    if (!calledFromAnalysis)
                    {
                        if (filter.ExcludedToOutput)
                        {
                            cmdWhereFormat += " AND l.OutputDate IS NULL";
                        }
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds))
                    {
                        // The sows group filter goes through PO.SowsGroupSow for the same unit and
                        // breeder. A breeder in two of the selected groups yields two rows, which
                        // the key check in the read loop reduces to one entry.
                        cmdFilterFormat += @"  INNER JOIN PO.SowsGroupSow sgs
                                    ON l.DomainId = sgs.DomainId 
                                        AND l.ProductionUnitId = sgs.ProductionUnitId
                                        AND l.BreederId = sgs.BreederId 
                                    INNER JOIN @tableSowsGroup tsg
                                    ON sgs.DomainId = tsg.DomainId 
                                        AND sgs.SowsGroupId = tsg.Id ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroup"));
                    }

                    // The production unit table is always added since the query starts FROM
                    // @tableProductionUnit; its rows decide which units are read at all.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitIds, "tableProductionUnit"));
                    cmd.SetParam("domainId", domainId);
                    // The sex code goes into the text inside quotes rather than as a parameter;
                    // InvariantCulture keeps the formatting independent of the thread culture.
                    cmd.CommandText = string.Format(CultureInfo.InvariantCulture, cmdSelectFormat, cmdFilterFormat, cmdWhereFormat, Sex.Female.GetDataValue<Sex>());  // filter

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Rows are read only if result reports success; otherwise Value stays the
                        // empty dictionary created above.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BodyConditionBreeder breeder = CreateEntityBodyConditionBreeder(dataReader);
                                // The key comes from BodyConditionRule, and the first row for a
                                // key wins; later rows with the same key are skipped instead of
                                // making Add throw.
                                string key = BodyConditionRule.CreateBodyConditionBreederKey(breeder);
                                if (!result.Value.ContainsKey(key))
                                {
                                    result.Value.Add(key, breeder);
                                }
                            }
                        }
                    }
                }

                // Complete is called after the command and its reader are disposed, as the last
                // step inside the session block.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Loads the breeders from the origin thirds.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="originThirdIds">
        /// The origin third ids.
        /// </param>
        /// <param name="firstBreederId">
        /// The first breeder id.
        /// </param>
        /// <returns>
        /// The business result.
        /// </returns>
        internal static BusinessResult<HashSet<Guid>> LoadBreedersFromOriginThirds(int domainId, IEnumerable<Guid> originThirdIds, Guid? firstBreederId)
        {
            // Returns only breeder ids; the HashSet drops the repeats that occur when a breeder
            // has several breeding entries from the listed origin thirds.
            BusinessResult<HashSet<Guid>> result = new BusinessResult<HashSet<Guid>>();
            result.Value = new HashSet<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // Links each origin third to the breeding entries that name it as origin, then
                    // to the breeding event that carries the breeder id. {0} receives the optional
                    // breeder id condition.
                    string cmdSelectFormat = @"SELECT be.BreederId
                                        FROM @tableThird t
                                            INNER JOIN PO.BreedingEntry e
                                                ON e.DomainId = t.DomainId
                                                AND e.OriginThirdId = t.Id
                                            INNER JOIN PO.BreedingEvent be
                                                ON be.DomainId = e.DomainId 
                                                AND be.Id = e.BreedingEventId
	                                    WHERE e.DomainId = @domainId 
                                            {0} ";

                    string cmdWhereFormat = string.Empty;

                    // Firstbreeder not null calcul batch by batch
                    if (!GuidHelper.IsNullOrEmpty(firstBreederId))
                    {
                        // Same resume point as LoadBreeders: breeders with an id below
                        // firstBreederId are left out. With a null or empty firstBreederId the
                        // placeholder formats to nothing.
                        cmdWhereFormat = " AND be.BreederId >= @breederId ";
                        cmd.SetParam("breederId", firstBreederId);
                    }

                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, originThirdIds, "tableThird"));
                    cmd.SetParam("domainId", domainId);
                    cmd.CommandText = string.Format(CultureInfo.InvariantCulture, cmdSelectFormat, cmdWhereFormat);  // filter

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Add on a HashSet ignores an id already present, so no
                                // containment check is needed here.
                                result.Value.Add(dataReader.GetGuidValue("BreederId"));
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Creates an entity of BodyConditionBreeder with the datareader
        /// </summary>
        /// <param name="dataReader">the datareader to create breeder</param>
        /// <returns>a breeder</returns>
        private static BodyConditionBreeder CreateEntityBodyConditionBreeder(DataAccessReaderResult dataReader)
        {
            // Maps one row of the LoadBreeders query to a breeder; each column name read here must
            // exist in that SELECT list.
            BodyConditionBreeder breeder = new BodyConditionBreeder();

            breeder.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            breeder.Id = dataReader.GetGuidValue("Id");
            breeder.BirthDate = dataReader.GetValue<DateTime>("BirthDate");
            breeder.Sex = dataReader.GetStringValue("Sex").GetValueOfEnum<Sex>();
            breeder.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            // EntryParity, OutputDate, LocalizationId and BreedId are read as nullable, so a null
            // column stays null on the breeder.
            breeder.EntryParity = dataReader.GetNullableValue<short>("EntryParity");
            breeder.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
            string outputNature = dataReader.GetStringValue("OutputNature");
            // OutputNature is set only when the column holds text, so an animal without an output
            // keeps the property's default instead of converting an empty string to the enum.
            if (!string.IsNullOrEmpty(outputNature))
            {
                breeder.OutputNature = outputNature.GetValueOfEnum<BreedingEventNature>();
            }

            breeder.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            breeder.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            breeder.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
            breeder.RegisterNo = dataReader.GetStringValue("RegisterNo");
            breeder.EarTagNo = dataReader.GetStringValue("EarTagNo");
            breeder.SpecificNo = dataReader.GetStringValue("SpecificNo");
            breeder.ToCull = dataReader.GetValue<bool>("ToCull");
            return breeder;
        }
        #endregion Breeder

        #region preferences

        /// <summary>
        /// Loads the body condition remarks.
        /// </summary>
        /// <param name="domainId">the domain id</param>
        /// <param name="productionUnitIds">the production units</param>
        /// <returns>The remarks by body condition event and kind of body condition.</returns>
        internal static BusinessResult<Dictionary<Guid, List<PreferenceBodyConditionRemark>>> LoadBodyConditionRemarks(int domainId, IEnumerable<Guid> productionUnitIds)
        {
            // Builds, per production unit, the list of preferences that tell which remark records
            // body condition, and for which kind and event.
            BusinessResult<Dictionary<Guid, List<PreferenceBodyConditionRemark>>> result = new BusinessResult<Dictionary<Guid, List<PreferenceBodyConditionRemark>>>();
            result.Value = new Dictionary<Guid, List<PreferenceBodyConditionRemark>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // Preferences are stored as default values on a farm, so each selected
                    // production unit picks up the rows of its own farm through pu.FarmId; two
                    // units of the same farm get the same preferences. ConceptKind and ConceptId
                    // are written into the text from the preference kind code and RemarkLabel.
                    cmd.CommandText = string.Format(
                        CultureInfo.InvariantCulture,
                        @"
                                        SELECT t.DomainId, t.Id as ProductionUnitId, d.Name, d.Value
                                        FROM @tableProductionUnit t
                                            INNER JOIN PO.ProductionUnit pu
                                                ON pu.DomainId = t.DomainId 
                                                AND pu.Id = t.Id
                                            INNER JOIN PO.DefaultValue d
                                                ON d.DomainId = pu.DomainId 
                                                AND d.FarmId = pu.FarmId
	                                    WHERE d.DomainId = @domainId 
                                            AND ConceptKind = '{0}'
                                            AND ConceptId = '{1}' ",
                        DefaultValueConceptKind.Preference.GetDataValue<DefaultValueConceptKind>(),
                        RemarkLabel);

                    cmd.SetParam("domainId", domainId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableProductionUnit"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid productionUnitId = dataReader.GetGuidValue("ProductionUnitId");
                                string kind = dataReader.GetStringValue("Name");
                                Guid remarkGuid;
                                // A row counts only if Value parses as a Guid, the remark id, and
                                // Name has exactly two characters; any other row is skipped. The
                                // first character of Name gives the body condition kind and the
                                // second the body condition event, taken by Substring(0, 1) and
                                // Substring(1, 1).
                                if (Guid.TryParse(dataReader.GetStringValue("Value"), out remarkGuid) && kind.Length == 2)
                                {
                                    PreferenceBodyConditionRemark remarkPreference = new PreferenceBodyConditionRemark();
                                    // The list for a unit is created on first use. The preference
                                    // is added before its fields are set, which works because the
                                    // list holds the same object that is filled below.
                                    if (!result.Value.ContainsKey(productionUnitId))
                                    {
                                        result.Value.Add(productionUnitId, new List<PreferenceBodyConditionRemark>());
                                    }

                                    result.Value[productionUnitId].Add(remarkPreference);
                                    BodyConditionKind bodyConditionKind = kind.Substring(0, 1).GetValueOfEnum<BodyConditionKind>();
                                    BodyConditionEvent bodyConditionEvent = kind.Substring(1, 1).GetValueOfEnum<BodyConditionEvent>();
                                    remarkPreference.BodyConditionKind = bodyConditionKind;
                                    remarkPreference.BodyConditionEvent = bodyConditionEvent;
                                    remarkPreference.RemarkId = remarkGuid;
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        #endregion preferences

        #region Body condition value

        /// <summary>
        /// Loads the body condition values.
        /// </summary>
        /// <param name="domainId">the domain id</param>
        /// <param name="breeders">the breeders.</param>
        /// <param name="remarks">The remarks preferences.</param>
        /// <returns>The body condition values.</returns>
        internal static BusinessResult<Dictionary<BodyConditionValueKey, decimal>> LoadBodyConditionValues(int domainId, IEnumerable<BodyConditionBreeder> breeders, Dictionary<Guid, List<PreferenceBodyConditionRemark>> remarks)
        {
            // Returns one score per breeder, breeding event, body condition kind and body
            // condition event; the score is the NumericValue of the matching remark value.
            BusinessResult<Dictionary<BodyConditionValueKey, decimal>> result = new BusinessResult<Dictionary<BodyConditionValueKey, decimal>>();
            result.Value = new Dictionary<BodyConditionValueKey, decimal>();
                                                
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // The remark table pairs each production unit with its remark ids, so a remark
                    // value counts only when its breeding event took place in that same unit; the
                    // breeder table then keeps only events of the given breeders in those units.
                    cmd.CommandText = @"
	                            SELECT be.BreederId
                                    , r.ProductionUnitId
                                    , rv.RemarkId, rv.BreedingEventId, rv.NumericValue as BodyConditionValue
	                            FROM @tableRemarks r 
                                    INNER JOIN PO.BreedingEventRemarkValue rv
                                        ON rv.DomainId = r.DomainId
                                        AND rv.RemarkId = r.Id
                                    INNER JOIN PO.BreedingEvent be 
                                        ON be.DomainId = rv.DomainId 
                                        AND be.Id= rv.BreedingEventId 
                                        AND be.ProductionUnitId = r.ProductionUnitId
	                                INNER JOIN @tableBreeders b
                                        ON b.DomainId = be.DomainId 
                                        AND b.ProductionUnitId = be.ProductionUnitId 
			                                AND b.Id = be.BreederId
	                            WHERE rv.DomainId = @domainId";

                    cmd.SetParam("domainId", domainId);
                    // Both tables are sent with the [PO].[TypeTableProductionUnitId] type built by
                    // the two helpers below, one row per breeder and one per remark preference.
                    cmd.Parameters.Add(CreateTableBreederSqlParameter(domainId, breeders, "tableBreeders"));
                    cmd.Parameters.Add(CreateTableRemarkSqlParameter(domainId, remarks, "tableRemarks"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid breederId = dataReader.GetGuidValue("BreederId");
                                Guid breedingEventId = dataReader.GetGuidValue("BreedingEventId");
                                Guid productionUnitId = dataReader.GetGuidValue("ProductionUnitId");
                                Guid remarkId = dataReader.GetGuidValue("RemarkId");
                                decimal bodyConditionValue = dataReader.GetValue<decimal>("BodyConditionValue");
                                // A value row carries no kind or event, so the preference of this
                                // unit with the same RemarkId supplies them; if a unit has several
                                // preferences with that remark id, the first in the list wins.
                                if (remarks.ContainsKey(productionUnitId))
                                {
                                    PreferenceBodyConditionRemark remark = remarks[productionUnitId].FirstOrDefault(item => GuidHelper.IsEqual(item.RemarkId, remarkId));
                                    if (remark != null)
                                    {
                                        BodyConditionValueKey key = new BodyConditionValueKey
                                        {
                                            BreederId = breederId,
                                            BreedingEventId = breedingEventId,
                                            BodyConditionKind = remark.BodyConditionKind,
                                            BodyConditionEvent = remark.BodyConditionEvent
                                        };
                                        // When two remark values map to the same key, the first
                                        // row read is kept and later ones are ignored.
                                        if (!result.Value.ContainsKey(key))
                                        {
                                            result.Value.Add(key, bodyConditionValue);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        #endregion Body condition value

        #region Breeding events

        /// <summary>
        /// Loads the breeding events in reproduction for the breeders.
        /// </summary>
        /// <param name="domainId">the domain id</param>
        /// <param name="breederIds">the breederIds.</param>
        /// <returns>The breeding events</returns>
        internal static BusinessResult<Dictionary<Guid, List<SowCareerResultBreedingEvent>>> LoadCareerBreedingEvents(int domainId, IEnumerable<Guid> breederIds)
        {
            // Groups the breeding events of the given breeders into one list per breeder. Census
            // events are kept only with the Real nature and output events only with the Water
            // nature; events of other kinds pass this filter.
            BusinessResult<Dictionary<Guid, List<SowCareerResultBreedingEvent>>> result = new BusinessResult<Dictionary<Guid, List<SowCareerResultBreedingEvent>>>();
            result.Value = new Dictionary<Guid, List<SowCareerResultBreedingEvent>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // {0} and {1} are the census and output kind codes, {2} and {3} the natures
                    // those kinds must have. ORDER BY keeps each breeder's rows together, sorted
                    // by parity, then event date, then kind.
                    string cmdFormat = @"
                                SELECT b.Sex, b.BirthDate 
                                    , be.ProductionUnitId as ProductionUnitEventId, be.BreederId,  be.Id AS Id, be.EventDate, be.Kind, be.Nature, be.Parity
                                    , be.BatchId, be.IsReal, be.LocalizationId		                            
                                FROM @tableIds t
    	                            INNER JOIN PO.Breeder b
                                    ON t.DomainId = b.DomainId AND t.Id = b.Id
    	                            INNER JOIN PO.BreedingEvent be 
                                    ON b.DomainId = be.DomainId AND b.Id = be.BreederId
                                WHERE be.DomainId = @domainId    
                            		AND (be.Kind != '{0}' Or be.Nature = '{2}') 
		                            AND (be.Kind != '{1}' Or be.Nature = '{3}')  
                                ORDER BY be.BreederId, be.Parity, be.EventDate, be.Kind";

                    cmd.SetParam("domainId", domainId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "tableIds"));

                    cmd.CommandText = string.Format(
                        CultureInfo.InvariantCulture,
                        cmdFormat,
                        BreedingEventKind.Census.GetDataValue<BreedingEventKind>(),
                        BreedingEventKind.Output.GetDataValue<BreedingEventKind>(),
                        BreedingEventNature.Real.GetDataValue<BreedingEventNature>(),
                        BreedingEventNature.Water.GetDataValue<BreedingEventNature>());

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // Grouping relies on the ORDER BY: a new list is added each time the
                            // breeder id changes, so rows A, A, B give A two events and B one.
                            // Rows of one breeder must be contiguous, or Add would meet a key
                            // already in the dictionary.
                            Guid breederId = Guid.Empty;
                            while (dataReader.Read())
                            {
                                SowCareerResultBreedingEvent breedingEvent = CreateSowCareerResultBreedingEventEntity(dataReader);
                                if (!GuidHelper.IsEqual(breederId, breedingEvent.BreederId))
                                {
                                    breederId = breedingEvent.BreederId;
                                    result.Value.Add(breederId, new List<SowCareerResultBreedingEvent>());
                                }

                                result.Value[breederId].Add(breedingEvent);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Completes the farrowings.
        /// </summary>
        /// <param name="domainId">the domain id</param>
        /// <param name="farrowings">the breeding events (farrowings)</param>
        /// <returns>true if founded</returns>
        internal static BusinessResult CompleteFarrowings(int domainId, Dictionary<Guid, SowCareerResultBreedingEvent> farrowings)
        {
            // Fills the farrowing details of events already loaded, in place; the dictionary maps
            // event id to event, and only its keys go to SQL. An event without a
            // PO.BreedingFarrowing row keeps its values unchanged.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    cmd.CommandText = @"
                        SELECT bf.BreedingEventId, bf.LiveBorn, bf.MaleLiveBorn, bf.StillBorn, bf.Mummified
                            , bf.Adopted AS WeaningAdopted, bf.Removed AS WeaningRemoved
                            , bf.Kept, bf.LiveBornWeight, bf.Dead
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingFarrowing bf 
                                ON t.DomainId = bf.DomainId AND t.Id = bf.BreedingEventId
                        WHERE bf.DomainId = @domainId";

                    cmd.SetParam("domainId", domainId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowings.Keys, "tableIds"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid breedingEventId = dataReader.GetGuidValue("BreedingEventId");
                                if (farrowings.ContainsKey(breedingEventId))
                                {
                                    // The entry is read as the farrowing subtype, which
                                    // CreateSowCareerResultBreedingEventEntity creates for
                                    // farrowing events.
                                    CompleteFarrowing(dataReader, farrowings[breedingEventId] as SowCareerResultBreedingFarrowing);
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Completes the weanings.
        /// </summary>
        /// <param name="domainId">the domain id</param>
        /// <param name="weanings">the breeding events (weanings)</param>
        /// <returns>true if founded</returns>
        internal static BusinessResult CompleteWeanings(int domainId, Dictionary<Guid, SowCareerResultBreedingEvent> weanings)
        {
            // Same pattern as CompleteFarrowings, reading PO.BreedingWeaning for the given event
            // ids and filling each matching entry in place.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    cmd.CommandText = @"
                        SELECT bw.BreedingEventId, bw.WeanedBy, bw.WeanedOf, bw.WeanedTotalWeight
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingWeaning bw 
                                ON t.DomainId = bw.DomainId AND t.Id = bw.BreedingEventId
                        WHERE bw.DomainId = @domainId";

                    cmd.SetParam("domainId", domainId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weanings.Keys, "tableIds"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid breedingEventId = dataReader.GetGuidValue("BreedingEventId");
                                if (weanings.ContainsKey(breedingEventId))
                                {
                                    // Weaning events with the Weaning or LossDuringLactation
                                    // nature are built as SowCareerResultBreedingWeaning, which is
                                    // the type this cast reads.
                                    CompleteWeaning(dataReader, weanings[breedingEventId] as SowCareerResultBreedingWeaning);
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Completes the adoptive weanings.
        /// </summary>
        /// <param name="domainId">the domain id</param>
        /// <param name="adoptiveWeanings">the breeding events (adoptiveWeanings)</param>
        /// <returns>true if founded</returns>
        internal static BusinessResult CompleteAdoptiveWeanings(int domainId, Dictionary<Guid, SowCareerResultBreedingEvent> adoptiveWeanings)
        {
            // Same pattern for PO.BreedingAdoptiveWeaning. Columns are aliased in the SQL, for
            // example WeanedBy as AdoptiveWeanedBy, and CompleteAdoptiveWeaning reads those alias
            // names.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    cmd.CommandText = @"
                        SELECT baw.BreedingEventId, baw.WeanedBy as AdoptiveWeanedBy, WeanedAverageAge, baw.WeanedTotalWeight as AdoptiveWeanedTotalWeight
	                        , baw.Adopted as AdoptiveWeaningAdopted, baw.Removed as AdoptiveWeaningRemoved, baw.Dead 
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingAdoptiveWeaning baw 
                                ON t.DomainId = baw.DomainId AND t.Id = baw.BreedingEventId
                        WHERE baw.DomainId = @domainId";

                    cmd.SetParam("domainId", domainId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, adoptiveWeanings.Keys, "tableIds"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid breedingEventId = dataReader.GetGuidValue("BreedingEventId");
                                if (adoptiveWeanings.ContainsKey(breedingEventId))
                                {
                                    // Weaning events with the AdoptiveWeaning nature are built as
                                    // SowCareerResultBreedingAdoptiveWeaning, which is the type
                                    // this cast reads.
                                    CompleteAdoptiveWeaning(dataReader, adoptiveWeanings[breedingEventId] as SowCareerResultBreedingAdoptiveWeaning);
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Completes the outputs.
        /// </summary>
        /// <param name="domainId">the domain id</param>
        /// <param name="outputs">the breeding events (outputs)</param>
        /// <returns>true if founded</returns>
        internal static BusinessResult CompleteOutputs(int domainId, Dictionary<Guid, SowCareerResultBreedingEvent> outputs)
        {
            // Same pattern for PO.BreedingOutput, filling the pregnancy state, leaving reason and
            // culling cause of each output event in place.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    cmd.CommandText = @"
                        SELECT BreedingEventId, Pregnancy, bo.LeavingReason, bo.CullingCauseId
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingOutput bo 
                                ON t.DomainId = bo.DomainId AND t.Id = bo.BreedingEventId
                        WHERE bo.DomainId = @domainId";

                    cmd.SetParam("domainId", domainId);

                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, outputs.Keys, "tableIds"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid breedingEventId = dataReader.GetGuidValue("BreedingEventId");
                                if (outputs.ContainsKey(breedingEventId))
                                {
                                    CompleteOutput(dataReader, outputs[breedingEventId] as SowCareerResultBreedingOutput);
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Completes the farrowing.
        /// </summary>
        /// <param name="dataReader">the dataReader to complete</param>
        /// <param name="farrowing">the farrowing to complete</param>
        private static void CompleteFarrowing(DataAccessReaderResult dataReader, SowCareerResultBreedingFarrowing farrowing)
        {
            // LiveBorn and StillBorn are read as required values, while MaleLiveBorn and the live
            // born weight may be null.
            farrowing.LivebornNumber = dataReader.GetValue<short>("LiveBorn");
            farrowing.LivebornTotalWeight = dataReader.GetNullableValue<decimal>("LiveBornWeight");
            farrowing.MaleLivebornNumber = dataReader.GetNullableValue<short>("MaleLiveBorn");
            if (farrowing.MaleLivebornNumber.HasValue)
            {
                // The female count is derived only when the male count is known: 12 live born with
                // 5 males gives 7 females. Otherwise the female count is not set here.
                farrowing.FemaleLivebornNumber = farrowing.LivebornNumber - farrowing.MaleLivebornNumber;
            }

            farrowing.StillbornNumber = dataReader.GetValue<short>("StillBorn");
            // Total born is live born plus still born, for example 12 + 1 = 13; the mummified
            // count read next is not added.
            farrowing.TotalBornNumber = farrowing.LivebornNumber + farrowing.StillbornNumber;
            farrowing.MummifiedNumber = dataReader.GetNullableValue<short>("Mummified");
            // WeaningAdopted and WeaningRemoved are the aliases given to bf.Adopted and bf.Removed
            // in the CompleteFarrowings query.
            farrowing.AdoptedNumber = dataReader.GetValue<short>("WeaningAdopted");
            farrowing.RemovedNumber = dataReader.GetValue<short>("WeaningRemoved");
            farrowing.KeptNumber = dataReader.GetNullableValue<short>("Kept");
            farrowing.DeadNumber = dataReader.GetValue<short>("Dead");
        }

        /// <summary>
        /// Completes the weaning.
        /// </summary>
        /// <param name="dataReader">the dataReader to complete</param>
        /// <param name="weaning">the weaning to complete</param>
        private static void CompleteWeaning(DataAccessReaderResult dataReader, SowCareerResultBreedingWeaning weaning)
        {
            // WeanedBy is read as required, while WeanedOf and the total weight may be null.
            weaning.WeanedByNumber = dataReader.GetValue<short>("WeanedBy");
            weaning.WeanedOfNumber = dataReader.GetNullableValue<short>("WeanedOf");
            weaning.WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight");
        }

        /// <summary>
        /// Completes the adoptive weaning.
        /// </summary>
        /// <param name="dataReader">the dataReader to complete</param>
        /// <param name="weaning">the adoptive weaning to complete</param>
        private static void CompleteAdoptiveWeaning(DataAccessReaderResult dataReader, SowCareerResultBreedingAdoptiveWeaning weaning)
        {
            // Column names here are the aliases from the CompleteAdoptiveWeanings query;
            // WeanedAverageAge and Dead are read under their own names.
            weaning.WeanedByNumber = dataReader.GetValue<short>("AdoptiveWeanedBy");
            weaning.WeanedAverageAge = dataReader.GetNullableValue<short>("WeanedAverageAge");
            weaning.WeanedTotalWeight = dataReader.GetNullableValue<decimal>("AdoptiveWeanedTotalWeight");
            weaning.AdoptedNumber = dataReader.GetValue<short>("AdoptiveWeaningAdopted");
            weaning.RemovedNumber = dataReader.GetValue<short>("AdoptiveWeaningRemoved");
            weaning.DeadNumber = dataReader.GetValue<short>("Dead");
        }

        /// <summary>
        /// Completes the output.
        /// </summary>
        /// <param name="dataReader">the dataReader to complete</param>
        /// <param name="output">the output to complete</param>
        private static void CompleteOutput(DataAccessReaderResult dataReader, SowCareerResultBreedingOutput output)
        {
            // The pregnancy code string is converted to PregnancyState. A null LeavingReason
            // becomes LeavingMode.None; otherwise the integer is converted to LeavingMode by
            // EnumHelper.
            output.PregnancyState = dataReader.GetStringValue("Pregnancy").GetValueOfEnum<PregnancyState>();
            int? leavingReason = dataReader.GetNullableValue<int>("LeavingReason");
            output.LeavingReason = !leavingReason.HasValue ? LeavingMode.None : EnumHelper.GetValueOfEnum<LeavingMode>(leavingReason.Value);
            output.CullingCauseId = dataReader.GetNullableValue<Guid>("CullingCauseId");
        }

        #region Sql parameters

        /// <summary>
        /// Creates the table breeder SQL parameter.
        /// </summary>
        /// <param name="domainId">the domain id</param>
        /// <param name="breeders">the breeders.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>The breeds SQL parameter.</returns>
        private static SqlParameter CreateTableBreederSqlParameter(int domainId, IEnumerable<BodyConditionBreeder> breeders, string parameterName)
        {
            // The name is required; a missing @ prefix is added, so tableBreeders becomes
            // @tableBreeders, the name used in the query.
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }

            string localParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                localParameterName = "@" + parameterName;
            }

            // The table type has three columns, DomainId, ProductionUnitId and Id, and the
            // metadata below must list them in that order. Each breeder sends its unit and its own
            // id, so one breeder in two units gives two rows.
            var result = new SqlParameter(localParameterName, SqlDbType.Structured);
            result.Direction = System.Data.ParameterDirection.Input;
            result.TypeName = "[PO].[TypeTableProductionUnitId]";
            if (!EnumerableHelper.IsNullOrEmpty(breeders))
            {
                var container = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                var metaData = new Microsoft.SqlServer.Server.SqlMetaData[3];
                metaData[0] = new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int);
                metaData[1] = new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier);
                metaData[2] = new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier);
                foreach (var breeder in breeders)
                {
                    var record = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
                    record.SetInt32(0, domainId);
                    record.SetGuid(1, breeder.ProductionUnitId);
                    record.SetGuid(2, breeder.Id);
                    container.Add(record);
                }

                result.Value = container;
            }
            else
            {
                // A null or empty breeder list sends a null value instead of an empty record list.
                result.Value = null;
            }

            return result;
        }

        /// <summary>
        /// Creates the table remark SQL parameter.
        /// </summary>
        /// <param name="domainId">the domain id</param>
        /// <param name="remarks">the remarks.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>The remark SQL parameter.</returns>
        private static SqlParameter CreateTableRemarkSqlParameter(int domainId, Dictionary<Guid, List<PreferenceBodyConditionRemark>> remarks, string parameterName)
        {
            // Same name rule as CreateTableBreederSqlParameter, and the same three-column table
            // type, here filled with unit and remark ids.
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }

            string localParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                localParameterName = "@" + parameterName;
            }

            var result = new SqlParameter(localParameterName, SqlDbType.Structured);
            result.Direction = System.Data.ParameterDirection.Input;
            result.TypeName = "[PO].[TypeTableProductionUnitId]";
            if (!EnumerableHelper.IsNullOrEmpty(remarks))
            {
                var container = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                var metaData = new Microsoft.SqlServer.Server.SqlMetaData[3];
                metaData[0] = new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int);
                metaData[1] = new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier);
                metaData[2] = new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier);
                // One record per preference, flattening the dictionary: a unit with three remark
                // preferences yields three rows carrying that unit's id. RemarkId is read through
                // Value, and LoadBodyConditionRemarks sets it from a parsed Guid for every
                // preference it creates.
                foreach (Guid productionUnitId in remarks.Keys)
                {
                    foreach (var remark in remarks[productionUnitId])
                    {
                        var record = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
                        record.SetInt32(0, domainId);
                        record.SetGuid(1, productionUnitId);
                        record.SetGuid(2, remark.RemarkId.Value);
                        container.Add(record);
                    }
                }

                result.Value = container;
            }
            else
            {
                result.Value = null;
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Creates the sow career result breeding event entity.
        /// </summary>
        /// <param name="dataReader">the dataReader to convert</param>
        /// <returns>the breeding event</returns>
        private static SowCareerResultBreedingEvent CreateSowCareerResultBreedingEventEntity(DataAccessReaderResult dataReader)
        {
            // Kind and nature are read first because they choose the subtype to create. Farrowing,
            // weaning and output kinds get the subtypes that the Complete methods later fill;
            // other kinds get the base type.
            BreedingEventKind kind = dataReader.GetStringValue("Kind").GetValueOfEnum<BreedingEventKind>();
            BreedingEventNature nature = dataReader.GetStringValue("Nature").GetValueOfEnum<BreedingEventNature>();
            SowCareerResultBreedingEvent breedingEvent = null;
            switch (kind)
            {
                case BreedingEventKind.Farrowing:
                    breedingEvent = new SowCareerResultBreedingFarrowing();
                    break;

                case BreedingEventKind.Weaning:
                    // A weaning event becomes a plain weaning for the Weaning or
                    // LossDuringLactation nature and an adoptive weaning for the AdoptiveWeaning
                    // nature.
                    if (nature == BreedingEventNature.Weaning || nature == BreedingEventNature.LossDuringLactation)
                    {
                        breedingEvent = new SowCareerResultBreedingWeaning();
                    }
                    else if (nature == BreedingEventNature.AdoptiveWeaning)
                    {
                        breedingEvent = new SowCareerResultBreedingAdoptiveWeaning();
                    }

                    break;

                case BreedingEventKind.Output:
                    breedingEvent = new SowCareerResultBreedingOutput();
                    break;

                default: breedingEvent = new SowCareerResultBreedingEvent();
                    break;
            }

            breedingEvent.Id = dataReader.GetGuidValue("Id");
            breedingEvent.BreederId = dataReader.GetGuidValue("BreederId");
            breedingEvent.BirthDate = dataReader.GetValue<DateTime>("BirthDate");
            breedingEvent.Sex = dataReader.GetStringValue("Sex").GetValueOfEnum<Sex>();
            // ProductionUnitId is set to Guid.Empty here; the unit where the event was recorded
            // goes to ProductionUnitEventId, read from be.ProductionUnitId under its alias.
            breedingEvent.ProductionUnitId = Guid.Empty;
            breedingEvent.ProductionUnitEventId = dataReader.GetGuidValue("ProductionUnitEventId");
            breedingEvent.EventDate = dataReader.GetValue<DateTime>("EventDate");
            breedingEvent.Kind = kind;
            breedingEvent.Nature = nature;
            breedingEvent.IsReal = dataReader.GetValue<bool>("IsReal");
            breedingEvent.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            // A null parity becomes 0 through GetValueOrDefault, so every event carries a number.
            breedingEvent.Parity = dataReader.GetNullableValue<short>("Parity").GetValueOrDefault();
            breedingEvent.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            return breedingEvent;
        }

        #endregion Breeding events
    }
}

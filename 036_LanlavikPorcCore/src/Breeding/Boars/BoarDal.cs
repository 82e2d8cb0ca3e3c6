/*
 * Reads, writes and validates boar data held in the PO schema, mostly for AI boars, whose rows
 * join PO.BoarAI to PO.Breeder on domain and breeder id. Each method creates a BusinessResult,
 * opens a PODataAccessSession bound to it and runs parameterised SQL, often with table-valued
 * parameters built from id or string lists. It then maps rows into entities, merges the results of
 * nested calls and runs each later step only while result.IsSuccess holds. Single-boar saves go
 * through CheckBoarAI, then AddBoarAI or UpdateBoarAI. Batch imports go through
 * CheckImportBoarAIs, which moves failing boars from ImportedBoars to RefusedBoars in a fixed
 * order of checks, and ImportBoarsAI then writes the remaining boars in one SQL batch.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Progiciel.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Boars.Imports;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Thirds;
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// The class has no fields, so no state is shared between calls. Each method builds its own
    /// result and session, and methods can call one another while their own session is open, as
    /// CheckTattooingImportBoarAI does with LoadBoarsAI.
    /// </summary>
    internal static class BoarDal
    {
        /// <summary>
        /// Charge les verrats IA selon la partie
        /// </summary>
        internal static BusinessResult<List<BoarAI>> LoadBoarsAI(int domainId, Guid farmId, BoarAIPart part)
        {
            // Loads every AI boar of the farm in one query, then adds parent numbers and the use
            // flag only for the parts requested. Example: with part = Genealogy | Use, the boar
            // query runs, then LoadParents, then UsedBoarsAI, and each step is skipped once the
            // result holds an error. With neither flag only the first query runs, and
            // MotherAdditionalNo, FatherAdditionalNo and IsUse keep their defaults.
            BusinessResult<List<BoarAI>> result = new BusinessResult<List<BoarAI>>();
            result.Value = new List<BoarAI>();
            // Holds the ids in read order. They are the only input of the genealogy and use
            // queries, so those follow-up calls only see the boars this query returned. With no AI
            // boar on the farm the list is empty, and the follow-up calls receive an empty set.
            List<Guid> boarIds = new List<Guid>();
            // The session is given the result it reports into. A failing command leaves its error
            // there, which is why each later step tests result.IsSuccess instead of catching an
            // exception.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(String.Empty))
                {
                    // The farm filter sits on the Breeder row: a BoarAI row is listed when its
                    // breeder, matched on both DomainId and Id, belongs to farmId. No sex filter
                    // is applied here, unlike LoadBoarsAILookup.
                    cmd.CommandText = @"
                            SELECT b.Id, b.AdditionalNo, b.Name, b.BreedId, b.BirthDate, b.OriginNo, b.SpecificNo, 
                                a.StartProductionDate, a.EndProductionDate, a.CenterAIThirdId, a.ThirdFarmAIId, a.DataSource
                            FROM PO.BoarAI a
                                INNER JOIN PO.Breeder b ON b.DomainId = a.DomainId AND b.Id = a.BreederId
                            WHERE b.DomainId = @domainId AND b.FarmId = @farmId";
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Rows are read only when the command succeeded. On failure Value stays
                        // the empty list created above, never null.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // One new entity per row. Nullable columns are kept as nullable
                                // values, so a boar without a birth date, breed or production
                                // dates keeps null in those properties.
                                BoarAI boar = new BoarAI();
                                boar.Id = dataReader.GetGuidValue("Id");
                                boar.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                boar.Name = dataReader.GetStringValue("Name");
                                boar.OriginNo = dataReader.GetStringValue("OriginNo");
                                boar.SpecificNo = dataReader.GetStringValue("SpecificNo");
                                boar.BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate");
                                boar.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
                                boar.StartProductionDate = dataReader.GetNullableValue<DateTime>("StartProductionDate");
                                boar.EndProductionDate = dataReader.GetNullableValue<DateTime>("EndProductionDate");
                                // DataSource is stored as a code string and turned back into the
                                // enum. IsImported and IsTattooed are not columns; BoarAIRule
                                // derives both from that source, so a change in how a source maps
                                // to these flags belongs there, not in the SQL.
                                BoarAIDataSource dataSource = EnumHelper.GetValueOfEnum<BoarAIDataSource>(dataReader.GetStringValue("DataSource"));
                                boar.IsImported = BoarAIRule.IsImported(dataSource);
                                boar.IsTattooed = BoarAIRule.IsTattooed(dataSource);
                                boar.CenterAIThirdId = dataReader.GetNullableValue<Guid>("CenterAIThirdId");
                                boar.FarmAIId = dataReader.GetNullableValue<Guid>("ThirdFarmAIId");
                                // The boar goes into the result and its id into boarIds at the
                                // same point, so both lists keep the same order and the same
                                // count.
                                result.Value.Add(boar);
                                boarIds.Add(boar.Id);
                            }
                        }
                    }
                }
                // BoarAIPart is tested as a set of flags, so a caller can ask for genealogy, use,
                // both or neither.
                if (result.IsSuccess && part.HasFlag(BoarAIPart.Genealogy))
                {
                    // LoadParents returns parents keyed by child id, and a boar missing from that
                    // dictionary keeps null parent numbers. The merge comes before the test, so a
                    // failed parent load leaves the boars loaded without parents and also skips
                    // the use step below.
                    BusinessResult<Dictionary<Guid, List<Breeder>>> resultParent = BreederDAL.LoadParents(domainId, boarIds);
                    result.Merge(resultParent);
                    if (result.IsSuccess)
                    {
                        foreach (var boar in result.Value)
                        {
                            if (resultParent.Value.ContainsKey(boar.Id))
                            {
                                // Each parent is placed by sex: a female fills MotherAdditionalNo
                                // and any other sex fills FatherAdditionalNo. If two parents of
                                // the same sex are returned, the one read last overwrites the
                                // first.
                                foreach (Breeder parent in resultParent.Value[boar.Id])
                                {
                                    if (parent.Sex == Sex.Female)
                                    {
                                        boar.MotherAdditionalNo = parent.AdditionalNo;
                                    }
                                    else
                                    {
                                        boar.FatherAdditionalNo = parent.AdditionalNo;
                                    }
                                }
                            }
                        }
                    }
                }
                if (result.IsSuccess && part.HasFlag(BoarAIPart.Use))
                {
                    // UsedBoarsAI returns only the ids whose coverings fall outside a livestock
                    // presence of the boar. IsUse here therefore differs from the IsUse columns of
                    // the lookup queries further down, which are true as soon as any covering
                    // exists.
                    BusinessResult<List<Guid>> resultUse = UsedBoarsAI(domainId, boarIds);
                    result.Merge(resultUse);
                    if (result.IsSuccess)
                    {
                        foreach (var boar in result.Value)
                        {
                            // Only true is ever written; boars absent from the returned list keep
                            // the default IsUse value.
                            if (resultUse.Value.Contains(boar.Id))
                            {
                                boar.IsUse = true;
                            }
                        }
                    }
                }
                // The session is marked complete only when every requested step succeeded.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Charge les reproducteurs parmi la liste des ids qui sont des verrats ayant été tatoués au moins une fois
        /// </summary>
        internal static BusinessResult<List<Guid>> LoadBoarsWithTattooing(int domainId, List<Guid> boarIds)
        {
            // Returns the subset of boarIds credited with at least one tattooing. A boar qualifies
            // when it covered a sow, that covering was the sow's last of the parity, and the sow's
            // farrowing of the same parity has a tattooing row. An empty boarIds gives an empty
            // table parameter and an empty list, and the GROUP BY returns each boar once.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // In the CTE, the LEFT JOIN looks for a later covering of the same sow and
                    // parity, and WHERE co.Id IS NULL drops any covering that has one. Only the
                    // last covering per sow and parity is kept. Example: a parity-3 sow covered
                    // first by boar A and later by boar B keeps only B's row, so only B is matched
                    // to the parity-3 farrowing and its tattooings. Both event kinds enter the
                    // text as their data values through string.Format with the invariant culture.
                    cmd.CommandText = string.Format(
                        CultureInfo.InvariantCulture,
                        @" ;WITH CTE_Coverings (DomainId, BoarId, SowId, Parity) as 
                        (
                            --Récupérer les saillies (fécondantes) qui sollicitent les verrats du domaine
                            SELECT distinct c.DomainId, c.BreederId, e.BreederId, e.Parity
                            FROM @boarIds b
                                INNER JOIN PO.BreedingCoveringBoar c
                                    ON c.DomainId = b.DomainId 
                                    AND c.BreederId = b.Value
                                INNER JOIN PO.BreedingEvent e
                                    ON e.DomainId = c.DomainId 
                                    AND e.Id = c.BreedingEventId
                                LEFT JOIN PO.BreedingEvent co
                                    ON co.DomainId = e.DomainId 
                                    AND co.BreederId = e.BreederId 
                                    AND co.Kind = '{0}' 
                                    AND co.Parity = e.Parity 
                                    AND co.EventDate > e.EventDate
                            WHERE co.Id IS NULL
                        )
                        -- Récupérer les mises bas correspondant à ces saillies
                        -- puis les tatouages de ces mises bas
                        SELECT c.BoarId
                        FROM CTE_Coverings c
                            INNER JOIN PO.BreedingEvent f
                                ON f.DomainId = c.DomainId 
                                AND f.BreederId = c.SowId
                            INNER JOIN PO.Tattooing t
                                ON t.DomainId = f.DomainId 
                                AND t.BreedingEventId = f.Id
                        WHERE f.Kind = '{1}' 
                            AND f.Parity = c.Parity
                        GROUP BY c.BoarId",
                        EnumHelper.GetDataValue(BreedingEventKind.Covering),
                        EnumHelper.GetDataValue(BreedingEventKind.Farrowing));
                    // Each row of the table parameter pairs domainId with one boar id. The query
                    // joins on both columns, so ids from another domain never match.
                    DataAccessTableParameterDomainGuid boarIdsParam = new DataAccessTableParameterDomainGuid("boarIds");
                    foreach (Guid boarId in boarIds)
                    {
                        boarIdsParam.AddLine(domainId, boarId);
                    }
                    cmd.SetParam(boarIdsParam);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetGuidValue("BoarId"));
                            }
                        }
                    }
                }
                // The session is completed whether or not the query succeeded; the outcome travels
                // only in result.
                session.Complete();
            }
            return result;
        }

        #region[SQL]

        /// <summary>
        /// Maps one row to a BoarAI that includes parent numbers and IsUse. The reader must
        /// therefore expose FatherAdditionalNo, MotherAdditionalNo and IsUse besides the BoarAI and
        /// Breeder columns, or the getters have no column to read.
        /// </summary>
        private static BoarAI CreateBoarAIEntity(DataAccessReaderResult dataReader)
        {
            BoarAI boar = new BoarAI()
            {
                Id = dataReader.GetGuidValue("Id"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                Name = dataReader.GetStringValue("Name"),
                OriginNo = dataReader.GetStringValue("OriginNo"),
                SpecificNo = dataReader.GetStringValue("SpecificNo"),
                BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate"),
                BreedId = dataReader.GetNullableValue<Guid>("BreedId"),
                FatherAdditionalNo = dataReader.GetStringValue("FatherAdditionalNo"),
                MotherAdditionalNo = dataReader.GetStringValue("MotherAdditionalNo"),
                StartProductionDate = dataReader.GetNullableValue<DateTime>("StartProductionDate"),
                EndProductionDate = dataReader.GetNullableValue<DateTime>("EndProductionDate"),
                IsUse = dataReader.GetValue<bool>("IsUse")
            };
            // Same derivation as in LoadBoarsAI: both flags come from the stored DataSource code
            // through BoarAIRule.
            BoarAIDataSource dataSource = EnumHelper.GetValueOfEnum<BoarAIDataSource>(dataReader.GetStringValue("DataSource"));
            boar.IsImported = BoarAIRule.IsImported(dataSource);
            boar.IsTattooed = BoarAIRule.IsTattooed(dataSource);
            boar.CenterAIThirdId = dataReader.GetNullableValue<Guid>("CenterAIThirdId");
            boar.FarmAIId = dataReader.GetNullableValue<Guid>("ThirdFarmAIId");
            return boar;
        }

        /// <summary>
        /// Creates or refreshes the Breeder row for boar.Id, inserts its BoarAI row, then removes
        /// its genealogy links. All three run in one session, which is completed only when all
        /// three succeeded. Parents are not written here; UpdateBoarAI is the method that rebuilds
        /// them from the entity.
        /// </summary>
        internal static BusinessResult AddBoarAI(int domainId, Guid farmId, BoarAI boar)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // IF EXISTS turns the breeder write into an upsert keyed on DomainId and Id. The
                // UPDATE branch only touches descriptive columns, so an existing breeder keeps its
                // FarmId, AdditionalNo and Sex. The INSERT branch sets all of them, taking the
                // farm from farmId and the sex from @sex.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        IF EXISTS(SELECT Id
                                FROM PO.Breeder
                                WHERE DomainId = @domainId AND Id = @id)
                            UPDATE PO.Breeder
                            SET Name = @name,
                                BreedId = @breedId,
                                Birthdate = @birthdate,
                                OriginNo = @originNo,
                                SpecificNo = @specificNo
                            WHERE DomainId = @domainId AND Id = @id
                        ELSE
                            INSERT INTO PO.Breeder(DomainId, Id, FarmId, BreedId, BirthDate, AdditionalNo, Sex, Name, OriginNo, SpecificNo)
                            VALUES (@domainId, @id, @farmId, @breedId, @birthdate, @additionalNo, @sex, @name, @originNo, @specificNo)"))
                {
                    // All parameters are set for both branches, although the UPDATE branch uses
                    // neither farmId, additionalNo nor sex.
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    cmd.SetParam("id", boar.Id);
                    cmd.SetParam("breedId", boar.BreedId);
                    cmd.SetParam("birthdate", boar.BirthDate);
                    cmd.SetParam("additionalNo", boar.AdditionalNo);
                    // Sex is passed as the stored data value of Sex.Male, so every breeder created
                    // here is male.
                    cmd.SetParam("sex", EnumHelper.GetDataValue(Sex.Male));
                    // Blank and null strings are both written as NULL, so an empty name, origin
                    // number or specific number never reaches the table as an empty string.
                    // BreedId and BirthDate go through as nullable values without this step.
                    if (String.IsNullOrEmpty(boar.Name))
                    {
                        cmd.SetParam("name", DBNull.Value);
                    }
                    else
                    {
                        cmd.SetParam("name", boar.Name);
                    }
                    if (String.IsNullOrEmpty(boar.OriginNo))
                    {
                        cmd.SetParam("originNo", DBNull.Value);
                    }
                    else
                    {
                        cmd.SetParam("originNo", boar.OriginNo);
                    }
                    if (String.IsNullOrEmpty(boar.SpecificNo))
                    {
                        cmd.SetParam("specificNo", DBNull.Value);
                    }
                    else
                    {
                        cmd.SetParam("specificNo", boar.SpecificNo);
                    }
                    cmd.ExecuteNonQuery();
                }
                // The BoarAI insert runs only when the breeder write succeeded. It is a plain
                // INSERT and does not look for an existing BoarAI row first.
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        INSERT INTO PO.BoarAI(DomainId, BreederId, CenterAIThirdId, ThirdFarmAIId, StartProductionDate, EndProductionDate, DataSource)
                        VALUES (@domainId, @breederId, @centerAIThirdId, @thirdFarmAIId, @startProductionDate, @endProductionDate, @dataSource)"))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("breederId", boar.Id);
                        cmd.SetParam("centerAIThirdId", boar.CenterAIThirdId);
                        cmd.SetParam("thirdFarmAIId", boar.FarmAIId);
                        cmd.SetParam("startProductionDate", boar.StartProductionDate);
                        cmd.SetParam("endProductionDate", boar.EndProductionDate);
                        // DataSource is computed from the entity by BoarAIRule and written as its
                        // code, the inverse of the derivation done when rows are read.
                        cmd.SetParam("dataSource", EnumHelper.GetDataValue(BoarAIRule.GetBoarAIDataSource(boar)));
                        cmd.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                {
                    // Clears the parent links in which boar.Id is the child, so a boar added
                    // through this method starts without genealogy.
                    result.Merge((BreederDAL.DeleteGenealogiesChild(domainId, new List<Guid>() { boar.Id })));
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Fills FatherId and FatherAdditionalNo of each given tattooing in place from the covering
        /// that led to its farrowing. The value returned only reports success or errors; its list
        /// is never filled, so callers read the effect on the tattooings themselves.
        /// </summary>
        internal static BusinessResult LoadTattooingFathers(int domainId, List<BoarSearch> tattooings)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // For each farrowing id, the query takes the sow's coverings of the
                    // farrowing's parity. The LEFT JOIN on a later covering of the same parity,
                    // with c2.Id IS NULL, keeps only the last one, and the query returns one row
                    // per boar on that covering. A farrowing without a matching covering returns
                    // no row, so its tattooings keep their current father fields.
                    cmd.CommandText = string.Format(
                        CultureInfo.InvariantCulture,
                        @"  SELECT t.Value, b.Id, b.AdditionalNo 
                        FROM @tablesIds t
	                        INNER JOIN PO.BreedingEvent f
		                        ON f.DomainId = t.DomainId
		                        AND f.Id = t.Value
                            INNER JOIN PO.BreedingEvent c
                                ON c.DomainId = f.DomainId 
                                AND c.BreederId = f.BreederId 
                            INNER JOIN PO.BreedingCoveringBoar cb
                                ON cb.DomainId = c.DomainId 
                                AND cb.BreedingEventId = c.Id
                            INNER JOIN PO.Breeder b
                                ON b.DomainId = cb.DomainId 
                                AND b.Id = cb.BreederId
                            LEFT JOIN PO.BreedingEvent c2
                                ON c2.DomainId = c.DomainId 
                                AND c2.BreederId = c.BreederId 
                                AND c2.Kind = '{0}' 
                                AND c2.Parity = c.Parity 
                                AND c2.EventDate > c.EventDate
                        WHERE c.DomainId = @domainId
                            AND c.Kind = '{0}' 
	                        AND c.Parity = f.Parity 
	                        AND c2.Id IS NULL",
                        EnumHelper.GetDataValue(BreedingEventKind.Covering));
                    // FarrowingId.Value is read for every tattooing, so each one needs a farrowing
                    // id. Tattooings built by CreateBoarTattooing always carry one, taken from
                    // BreedingEventId.
                    DataAccessTableParameterDomainGuid tablesId = new DataAccessTableParameterDomainGuid("tablesIds");
                    foreach (var tattooing in tattooings)
                    {
                        tablesId.AddLine(domainId, tattooing.FarrowingId.Value);
                    }
                    cmd.SetParam(tablesId);
                    cmd.SetParam("domainId", domainId);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // Records the farrowings that already received a father. Example:
                            // farrowing F whose last covering used boars A and B returns two rows.
                            // The first sets father A on F's tattooings; the second finds F in the
                            // set and clears the father to null, so a farrowing with several
                            // possible sires ends with no father. A third row for F keeps it null.
                            HashSet<Guid> farrowingNoFatherFlag = new HashSet<Guid>();
                            while (dataReader.Read())
                            {
                                Guid farrowingId = dataReader.GetGuidValue("Value");
                                // Every tattooing of the same farrowing receives the same update;
                                // ToList takes a snapshot of the matches before they are changed.
                                foreach (var item in tattooings.Where(item => Lanlavik.GuidHelper.IsEqual(item.FarrowingId, farrowingId)).ToList())
                                {
                                    if (item != null)
                                    {
                                        if (!farrowingNoFatherFlag.Contains(farrowingId))
                                        {
                                            item.FatherId = dataReader.GetGuidValue("Id");
                                            item.FatherAdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                            farrowingNoFatherFlag.Add(farrowingId);
                                        }
                                        else
                                        {
                                            item.FatherId = null;
                                            item.FatherAdditionalNo = null;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Completed regardless of success; errors are only in result.
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Updates both the Breeder and the BoarAI rows of an existing boar, then replaces its
        /// genealogy from the entity's parent numbers. The session is completed only when every
        /// step succeeded.
        /// </summary>
        internal static BusinessResult UpdateBoarAI(int domainId, Guid farmId, BoarAI boar)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Both UPDATE statements run as one command. Neither touches FarmId or
                // AdditionalNo, so the boar's number cannot change here. If no BoarAI row exists
                // for the id, the second update changes nothing and raises no error.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                            UPDATE PO.Breeder
                            SET Name = @name,
                                BreedId = @breedId,
                                Birthdate = @birthdate,
                                OriginNo = @originNo,
                                SpecificNo = @specificNo
                            WHERE DomainId = @domainId AND Id = @id

                            UPDATE PO.BoarAI
                            SET CenterAIThirdId = @centerAIThirdId, 
                                ThirdFarmAIId = @thirdFarmAIId,
                                StartProductionDate = @startProductionDate, 
                                EndProductionDate = @endProductionDate, 
                                DataSource = @dataSource
                            WHERE DomainId = @domainId AND BreederId = @id"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("id", boar.Id);
                    cmd.SetParam("breedId", boar.BreedId);
                    cmd.SetParam("birthdate", boar.BirthDate);
                    // Blank strings are written as NULL, as in AddBoarAI.
                    if (String.IsNullOrEmpty(boar.Name))
                    {
                        cmd.SetParam("name", DBNull.Value);
                    }
                    else
                    {
                        cmd.SetParam("name", boar.Name);
                    }
                    if (String.IsNullOrEmpty(boar.OriginNo))
                    {
                        cmd.SetParam("originNo", DBNull.Value);
                    }
                    else
                    {
                        cmd.SetParam("originNo", boar.OriginNo);
                    }
                    if (String.IsNullOrEmpty(boar.SpecificNo))
                    {
                        cmd.SetParam("specificNo", DBNull.Value);
                    }
                    else
                    {
                        cmd.SetParam("specificNo", boar.SpecificNo);
                    }
                    // Production dates and center ids are written as given, nulls included, so
                    // clearing a date on the entity clears it in the table.
                    cmd.SetParam("centerAIThirdId", boar.CenterAIThirdId);
                    cmd.SetParam("thirdFarmAIId", boar.FarmAIId);
                    cmd.SetParam("startProductionDate", boar.StartProductionDate);
                    cmd.SetParam("endProductionDate", boar.EndProductionDate);
                    cmd.SetParam("dataSource", EnumHelper.GetDataValue(BoarAIRule.GetBoarAIDataSource(boar)));
                    cmd.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    // The old links are deleted before new ones are written, so a parent number
                    // the user cleared leaves no link behind.
                    result.Merge((BreederDAL.DeleteGenealogiesChild(domainId, new List<Guid>() { boar.Id })));
                }
                if (result.IsSuccess)
                {
                    // Only non-blank parent numbers become ParentBreeder entries, the father as
                    // male and the mother as female. With both blank the list is empty, and
                    // ManageGenealogies is still called with it.
                    List<ParentBreeder> listParents = new List<ParentBreeder>();

                    if (!String.IsNullOrEmpty(boar.FatherAdditionalNo))
                    {
                        listParents.Add(new ParentBreeder()
                        {
                            BreederId = boar.Id,
                            ParentAdditionalNo = boar.FatherAdditionalNo,
                            ParentSex = Sex.Male
                        });
                    }
                    if (!String.IsNullOrEmpty(boar.MotherAdditionalNo))
                    {
                        listParents.Add(new ParentBreeder()
                        {
                            BreederId = boar.Id,
                            ParentAdditionalNo = boar.MotherAdditionalNo,
                            ParentSex = Sex.Female
                        });
                    }

                    result.Merge((BreederDAL.ManageGenealogies(domainId, farmId, listParents, true)));
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the AI records of the given breeders, together with those of their coverings
        /// that did not happen while they were in a farm's livestock. The Breeder rows themselves
        /// are kept.
        /// </summary>
        internal static BusinessResult DeleteBoarsAI(int domainId, Guid farmId, List<Guid> breederIds)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The CTE lists the covering events that fall inside one of the boar's livestock
                // presences: same production unit, and an event date between entry and output,
                // with an open output counting as still present. Covering-boar rows for these
                // events are kept, and all other rows for the boar are deleted. Example: a boar
                // present in unit U from day 0 to day 90 keeps a covering in U on day 45, but
                // loses one on day 100 and any in another unit. The second DELETE then removes the
                // BoarAI rows.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        ;With CTE_CoveringNotToDelete(DomainId, BreedingEventId)
                        As
                        (
	                        -- Liste des saillies à ne pas supprimer car il s''agit de verrat d''élevage 
	                        SELECT e.DomainId, e.Id
	                        FROM @tableIds t 
		                        INNER JOIN PO.Livestock l ON l.DomainId = t.DomainId AND l.BreederId = t.Id
		                        INNER JOIN PO.BreedingCoveringBoar cb ON cb.DomainId = l.DomainId AND cb.BreederId = l.BreederId
		                        INNER JOIN PO.BreedingEvent e ON e.DomainId = cb.DomainId AND e.Id = cb.BreedingEventId
	                        WHERE e.ProductionUnitId = l.ProductionUnitId
		                        AND e.EventDate >= l.EntryDate 
		                        AND (l.OutputDate IS NULL OR e.EventDate <= l.OutputDate)
                        )
                        -- Liste des saillies à supprimer
                        DELETE b
                        FROM @tableIds t
                            INNER JOIN PO.BreedingCoveringBoar b ON b.DomainId = t.DomainId AND b.BreederId = t.Id
	                        LEFT JOIN CTE_CoveringNotToDelete cte ON cte.DomainId = b.DomainId AND cte.BreedingEventId = b.BreedingEventId
                        WHERE cte.BreedingEventId IS NULL

                        DELETE b
                        FROM @tableIds t
                            INNER JOIN PO.BoarAI b ON b.DomainId = t.DomainId AND b.BreederId = t.Id"))
                {
                    // The helper builds the table parameter from domainId and the breeder ids;
                    // both DELETE statements join on it by domain and id.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "tableIds"));
                    cmd.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when at least one covering event in the production unit used a boar whose
        /// breed is in breedIds. The value stays false when none did or when the query fails.
        /// </summary>
        public static BusinessResult<bool> ExistUsedBoarsOfBreeds(int domainId, Guid productionUnitId, List<Guid> breedIds)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            result.Value = false;
            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT TOP(1) 1
                    FROM PO.BreedingEvent be
                    INNER JOIN PO.BreedingCoveringBoar boar
	                    ON be.DomainId = boar.DomainId AND be.Id = boar.BreedingEventId
                    INNER JOIN PO.Breeder b
	                    ON boar.DomainId = b.DomainId AND boar.BreederId = b.Id
                    INNER JOIN @tableBreedIds t
	                    ON b.DomainId = t.DomainId AND b.BreedId = t.Id
                    WHERE be.DomainId = @domainId AND be.ProductionUnitId = @productionUnitId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedIds, "tableBreedIds"));
                    // ExecuteScalar yields the single 1 of TOP(1) when a row exists and no value
                    // otherwise, so CommandResult is tested against null rather than read.
                    using (var dataReader = cmd.ExecuteScalar())
                    {
                        if (result.IsSuccess)
                        {
                            result.Value = dataReader.CommandResult != null;
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Returns, among ids, the boars that have at least one covering outside any of their
        /// livestock presences. LoadBoarsAI uses the list to set IsUse.
        /// </summary>
        private static BusinessResult<List<Guid>> UsedBoarsAI(int domainId, List<Guid> ids)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();
            using (var session = new PODataAccessSession(result))
            {
                // A boar with no livestock row at all gets a null l.ProductionUnitId through the
                // LEFT JOIN and counts as soon as it has a covering. Otherwise a covering counts
                // when it lies in the unit of a presence but before its entry or after its output;
                // an open output is replaced by 2099-01-01. Example: with a presence in U from day
                // 10 to day 90, a covering in U on day 5 counts and one on day 50 does not.
                // DISTINCT returns each id once.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT distinct t.Id
                    FROM @tableBoarIds t
                        INNER JOIN PO.BreedingCoveringBoar cb
                            ON cb.DomainId = t.DomainId AND cb.BreederId = t.Id
                        INNER JOIN PO.BreedingEvent e 
                            ON e.DomainId = cb.DomainId AND e.Id = cb.BreedingEventId
                        LEFT JOIN PO.Livestock l
                            ON t.DomainId = l.DomainId AND t.Id = l.BreederId
                    WHERE l.ProductionUnitId IS NULL
                        OR (l.ProductionUnitId = e.ProductionUnitId
                            AND (e.EventDate < l.EntryDate OR e.EventDate > isnull(l.OutputDate, '2099-01-01') ))
                    "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableBoarIds"));
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Validates a boar before it is saved and returns every error found in the stages reached.
        /// Each stage runs only if all earlier ones passed: entity rules, birth date against entry
        /// and first covering, origin number, breed, center, then mother and father together, then
        /// production dates against recorded coverings.
        /// </summary>
        internal static BusinessResult CheckBoarAI(int domainId, Guid farmId, BoarAI boar, PreferenceInputFarm preferenceInputFarm, PreferenceLimit preferenceLimit, bool isUpdate, DateTime today)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Country codes are loaded first because BoarAIRule.CheckBoarAI needs them. If
                // they cannot be loaded, no rule is checked at all.
                BusinessResult<List<Country>> resultCountries = PostalAddressDal.LoadCountryCodes();
                result.Merge(resultCountries);
                if (result.IsSuccess)
                {
                    // The rule receives the minimum first covering age and the caller's today, so
                    // its date checks depend on that date and not on the clock.
                    result.Merge(BoarAIRule.CheckBoarAI(boar, preferenceInputFarm, preferenceLimit.BoarFirstCoveringAgeMin, resultCountries.Value, today));
                }
                if (result.IsSuccess)
                {
                    result.Merge(CheckBirthDate(domainId, boar, preferenceLimit));
                }
                if (result.IsSuccess)
                {
                    result.Merge(CheckOriginNo(domainId, farmId, boar));
                }
                if (result.IsSuccess)
                {
                    result.Merge(CheckBreed(domainId, boar));
                }
                if (result.IsSuccess)
                {
                    result.Merge(CheckCenterAI(domainId, boar));
                }
                if (result.IsSuccess)
                {
                    // Both parent checks run and both report, so one call can return errors on the
                    // mother and on the father.
                    result.Merge(CheckMother(domainId, farmId, boar, preferenceLimit));
                    result.Merge(CheckFather(domainId, farmId, boar, preferenceLimit));
                }
                // Covering dates are loaded only when at least one production date is set; without
                // one there is nothing to compare.
                if (result.IsSuccess && (boar.StartProductionDate != null || boar.EndProductionDate != null))
                {
                    DateTime? minCoveringDate, maxCoveringDate;
                    BusinessResult resultLoadCover = LoadCoveringDate(domainId, boar.Id, out minCoveringDate, out maxCoveringDate);
                    result.Merge(resultLoadCover);
                    if (result.IsSuccess)
                    {
                        // Production must have started on or before the first covering and must
                        // not end before the last one. Example: with a first covering on day 20
                        // and StartProductionDate on day 25, StartProductionDateInvalid is
                        // reported with the day-20 date as message argument. With
                        // EndProductionDate on day 80 and a last covering on day 85,
                        // EndProductionDateInvalid is reported.
                        if (boar.StartProductionDate != null && minCoveringDate != null)
                        {
                            if (DateHelper.IsGreaterThan(boar.StartProductionDate.Value, minCoveringDate.Value))
                            {
                                result.AddError(() => boar.StartProductionDate, BusinessErrorKindsCore.BoarAI.StartProductionDateInvalid, "Core.Breeding.Boars.Errors.StartProductionDateAfterMinCoveringDate", minCoveringDate.Value);
                            }
                        }
                        if (boar.EndProductionDate != null && maxCoveringDate != null)
                        {
                            if (DateHelper.IsLessThan(boar.EndProductionDate.Value, maxCoveringDate.Value))
                            {
                                result.AddError(() => boar.EndProductionDate, BusinessErrorKindsCore.BoarAI.EndProductionDateInvalid, "Core.Breeding.Boars.Errors.EndProductionDateBeforeMaxCoveringDate", maxCoveringDate.Value);
                            }
                        }
                    }

                }
                // Completed regardless of outcome; validation failures are errors in result, not
                // exceptions.
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Checks the boar's birth date against its first normal entry and its first covering,
        /// using the age limits in preferenceLimit. The three tests are chained with else, so at
        /// most one error is added.
        /// </summary>
        private static BusinessResult CheckBirthDate(int domainId, BoarAI boar, PreferenceLimit preferenceLimit)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The aggregate query returns the earliest normal-entry event date and the
                // earliest date of any covering linked to the boar. Coverings are joined from the
                // entry rows, so a boar without a normal entry gets null in both columns even if
                // it has coverings, and then no test applies. A boar with entries but no covering
                // gets a null MinCoveringDate only.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                        @"
                        SELECT MIN(entry.EventDate) as MinEntryDate, MIN(e.EventDate) as MinCoveringDate
                        FROM PO.BreedingEvent entry 
                            LEFT OUTER JOIN PO.BreedingCoveringBoar c 
                                ON c.DomainId = entry.DomainId 
                                AND c.BreederId = entry.BreederId
                            LEFT OUTER JOIN PO.BreedingEvent e 
                                ON e.DomainId = c.DomainId 
                                AND e.Id = c.BreedingEventId
                        WHERE entry.DomainId = @domainId 
                            AND entry.BreederId = @breederId
                            AND entry.Kind = '{0}'
                            AND entry.Nature = '{1}'",
                        EnumHelper.GetDataValue(BreedingEventKind.Input),
                        EnumHelper.GetDataValue(BreedingEventNature.NormalEntry))
                    )
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("breederId", boar.Id);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        // An aggregate without GROUP BY always returns exactly one row, so Read
                        // succeeds even when nothing matched and the null checks below decide.
                        if (result.IsSuccess && dataReader.Read())
                        {

                            DateTime? entryDate = dataReader.GetNullableValue<DateTime>("MinEntryDate");
                            DateTime? firstCoveringDate = dataReader.GetNullableValue<DateTime>("MinCoveringDate");
                            // BirthDate.Value assumes the boar has a birth date, which is expected
                            // to be checked before this call. A missing minimum age counts as 0
                            // days and a missing maximum age is not checked. Example: birth on 1
                            // Jan 2020 with a 150-day minimum gives 30
                            // May 2020, so an entry on 29 May 2020 is refused.
                            if ((entryDate != null) && DateHelper.IsGreaterThan(boar.BirthDate.Value.AddDays(preferenceLimit.BreederEntryAgeMin ?? 0), entryDate.Value))
                            {
                                result.AddError(() => boar.BirthDate, BusinessErrorKindsCore.BoarAI.BirthDateInvalid, "Core.Breeding.Boars.Errors.EntryAgeMin", preferenceLimit.BreederEntryAgeMin);
                            }
                            else if ((entryDate != null) && preferenceLimit.BreederEntryAgeMax.HasValue && DateHelper.IsLessThan(boar.BirthDate.Value.AddDays(preferenceLimit.BreederEntryAgeMax.Value), entryDate))
                            {
                                result.AddError(() => boar.BirthDate, BusinessErrorKindsCore.BoarAI.BirthDateInvalid, "Core.Breeding.Boars.Errors.EntryAgeMax", preferenceLimit.BreederEntryAgeMax);
                            }
                            else if ((firstCoveringDate != null) && DateHelper.IsGreaterThan(boar.BirthDate.Value.AddDays(preferenceLimit.BoarFirstCoveringAgeMin ?? 0), firstCoveringDate.Value))
                            {
                                result.AddError(() => boar.BirthDate, BusinessErrorKindsCore.BoarAI.BirthDateInvalid, "Core.Breeding.Boars.Errors.FirstCoveringAgeMin", preferenceLimit.BoarFirstCoveringAgeMin);
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Returns through the out parameters the earliest and latest event dates of all coverings
        /// recorded for the boar, whatever the event kind. Both stay null when there is none or
        /// when the query fails.
        /// </summary>
        private static BusinessResult LoadCoveringDate(int domainId, Guid boarId, out DateTime? minCoveringDate, out DateTime? maxCoveringDate)
        {
            BusinessResult result = new BusinessResult();
            // Out parameters must be assigned on every path, so both start as null before the
            // query runs.
            minCoveringDate = null;
            maxCoveringDate = null;
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                        @"   SELECT MIN(e.EventDate) as MinCoveringDate, MAX(e.EventDate) as MaxCoveringDate
                                            FROM PO.BreedingCoveringBoar b
                                                INNER JOIN PO.BreedingEvent e 
                                                    ON b.DomainId = e.DomainId 
                                                    AND b.BreedingEventId = e.Id
                                            WHERE b.DomainId = @domainId 
                                                AND b.BreederId = @boarId "))
                    {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("boarId", boarId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess && dataReader.Read())
                        {
                            minCoveringDate = dataReader.GetNullableValue<DateTime>("MinCoveringDate");
                            maxCoveringDate = dataReader.GetNullableValue<DateTime>("MaxCoveringDate");
                        }
                    }
                }
                // Completed only on success, unlike most read methods here.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true when the farm has at least one AI boar. Value keeps its default of false
        /// when the query fails.
        /// </summary>
        internal static BusinessResult<bool> AnyBoarAI(int domainId, Guid farmId)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT 1
                    FROM PO.BoarAI a
                        INNER JOIN PO.Breeder b ON b.DomainId = a.DomainId AND b.Id = a.BreederId
                    WHERE b.DomainId = @domainId 
                        AND b.FarmId = @farmId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    using (DataAccessScalarResult dataReader = cmd.ExecuteScalar())
                    {
                        if (result.IsSuccess)
                        {
                            result.Value = dataReader.CommandResult != null;
                        }
                    }
                }

                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Returns true when a BoarAI row exists for the breeder id in the domain, whatever its
        /// farm.
        /// </summary>
        public static BusinessResult<bool> ExistBoarAI(int domainId, Guid boarId)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                                            SELECT 1
                                            FROM PO.BoarAI 
                                            WHERE DomainId = @domainId 
                                                AND BreederId = @id "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("id", boarId);
                    using (DataAccessScalarResult dataReader = cmd.ExecuteScalar())
                    {
                        if (result.IsSuccess)
                        {
                            result.Value = dataReader.CommandResult != null;
                        }
                    }
                }

                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Returns true when an AI boar of the farm has an additional number or a name exactly
        /// equal to text; a partial match does not count.
        /// </summary>
        public static BusinessResult<bool> ExistBoarAI(int domainId, Guid farmId, string text)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT 1
                    FROM PO.BoarAI a
                        INNER JOIN PO.Breeder b ON b.DomainId = a.DomainId AND b.Id = a.BreederId
                    WHERE b.DomainId = @domainId 
                        AND b.FarmId = @farmId
                        AND (b.AdditionalNo = @text
                            OR b.Name = @text)"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    cmd.SetParam("text", text);
                    using (DataAccessScalarResult dataReader = cmd.ExecuteScalar())
                    {
                        if (result.IsSuccess)
                        {
                            result.Value = dataReader.CommandResult != null;
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Returns true when any breeder of the farm, of either sex and AI or not, has text as its
        /// additional number or as its register number in the given production unit. ISNULL turns a
        /// missing register number into an empty string, so an empty text matches every farm
        /// breeder that has no register number in that unit.
        /// </summary>
        public static BusinessResult<bool> ExistBoarFarm(int domainId, Guid farmId, Guid productionUnitId, string text)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT 1
                    FROM PO.Breeder b 
                        LEFT JOIN PO.ProductionUnitBreeder p 
                            ON p.domainId = b.DomainId 
                            AND p.BreederId = b.Id
                            AND p.ProductionUnitId = @productionUnitId
                    WHERE b.DomainId = @domainId 
                        AND b.FarmId = @farmId
                        AND (b.AdditionalNo = @text
                            OR ISNULL(p.RegisterNo, '') = @text)"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("text", text);
                    using (DataAccessScalarResult dataReader = cmd.ExecuteScalar())
                    {
                        if (result.IsSuccess)
                        {
                            result.Value = dataReader.CommandResult != null;
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Returns the numbers among additionalNos that belong to AI boars of the farm. Each row of
        /// the string table parameter holds domainId, farmId and one number, and the join matches
        /// on all three. A number given twice is returned twice, and unknown numbers are simply
        /// absent.
        /// </summary>
        public static BusinessResult<List<string>> ExistBoarAIs(int domainId, Guid farmId, List<string> additionalNos)
        {
            BusinessResult<List<string>> result = new BusinessResult<List<string>>();
            result.Value = new List<string>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        Select b.AdditionalNo
                        FROM @table t
                        INNER JOIN PO.Breeder b ON t.DomainId = b.DomainId AND t.Id = b.FarmId AND t.Value = b.AdditionalNo
                        INNER JOIN PO.BoarAI ba ON b.DomainId = ba.DomainId AND b.Id = ba.BreederId"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, additionalNos, "table"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetStringValue("AdditionalNo"));
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }


        /// <summary>
        /// Same match as ExistBoarAIs, but returns breeder ids instead of numbers.
        /// </summary>
        public static BusinessResult<List<Guid>> ExistBoarAIIds(int domainId, Guid farmId, List<string> additionalNos)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        Select b.Id
                        FROM @table t
                        INNER JOIN PO.Breeder b ON t.DomainId = b.DomainId AND t.Id = b.FarmId AND t.Value = b.AdditionalNo
                        INNER JOIN PO.BoarAI ba ON b.DomainId = ba.DomainId AND b.Id = ba.BreederId"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, additionalNos, "table"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Returns the given ids that appear in PO.BreedingCoveringBoar. There is no DISTINCT, so
        /// an id is listed once per covering row: a boar used in five coverings appears five times.
        /// </summary>
        public static BusinessResult<List<Guid>> ExistCoveringBoars(int domainId, List<Guid> breederIds)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        Select t.Id
                        FROM @table t
                        INNER JOIN PO.BreedingCoveringBoar b ON t.DomainId = b.DomainId AND t.Id = b.BreederId"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "table"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Adds BreedUnknown when the boar has a breed id that ExistBreeds does not return. A null
        /// or empty breed id passes without a query.
        /// </summary>
        private static BusinessResult CheckBreed(int domainId, BoarAI boar)
        {
            BusinessResult result = new BusinessResult();
            if (!boar.BreedId.IsNullOrEmpty())
            {
                BusinessResult<List<Guid>> resultBreedId = Breeding.Lists.BreedDal.ExistBreeds(domainId, new List<Guid>() { boar.BreedId.Value });
                result.Merge(resultBreedId);
                if (result.IsSuccess)
                {
                    if (!resultBreedId.Value.Contains(boar.BreedId.Value))
                    {
                        result.AddError(() => boar.BreedId, BusinessErrorKindsCore.BoarAI.BreedUnknown, "Core.Breeding.Boars.Errors.BreedUnknown");
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Checks the AI center chosen for the boar and reports only the first failure: unknown
        /// third, a third without the AI function, or a farm AI id not among the third's FarmAIs. A
        /// null or empty center id passes, and a null or empty farm AI id is not checked.
        /// </summary>
        private static BusinessResult CheckCenterAI(int domainId, BoarAI boar)
        {
            BusinessResult result = new BusinessResult();
            if (!boar.CenterAIThirdId.IsNullOrEmpty())
            {
                BusinessResult<List<Third>> resultThird = ThirdDAL.LoadThirds(domainId, new List<Guid>() { boar.CenterAIThirdId.Value }, ThirdPart.AdminInformations | ThirdPart.Functions);
                result.Merge(resultThird);
                if (result.IsSuccess)
                {
                    // The third is picked by id from the loaded list; when nothing is found, third
                    // is null and CenterAIUnknown is reported.
                    Third third = resultThird.Value.FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(boar.CenterAIThirdId.Value, item.Id));
                    if (third == null)
                    {
                        result.AddError(() => boar.CenterAIThirdId, BusinessErrorKindsCore.BoarAI.ThirdUnknown, "Core.Breeding.Boars.Errors.CenterAIUnknown");
                    }
                    else if (!third.ThirdFunctions.Contains(ThirdFunction.AI))
                    {
                        result.AddError(() => boar.CenterAIThirdId, BusinessErrorKindsCore.BoarAI.ThirdInvalid, "Core.Breeding.Boars.Errors.CenterAIInvalid");
                    }
                    else if (!boar.FarmAIId.IsNullOrEmpty() && !third.FarmAIs.Exists(item => Lanlavik.GuidHelper.IsEqual(item.Id, boar.FarmAIId)))
                    {
                        result.AddError(() => boar.CenterAIThirdId, BusinessErrorKindsCore.BoarAI.FarmAIUnknown, "Core.Breeding.Boars.Errors.FarmAIUnknown");
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Checks the boar against its mother when a mother number is given; a number that
        /// LoadMothers does not find raises no error here. A found mother must not be male. With a
        /// boar birth date, the birth must not precede her earliest possible farrowing or follow a
        /// culling, death or other output, and during her presence must fall on a farrowing date.
        /// </summary>
        private static BusinessResult CheckMother(int domainId, Guid farmId, BoarAI boar, PreferenceLimit preferenceLimit)
        {
            BusinessResult result = new BusinessResult();

            if (!String.IsNullOrEmpty(boar.MotherAdditionalNo))
            {
                BusinessResult<Dictionary<string, Mother>> resultMother = BreederDAL.LoadMothers(domainId, farmId, new List<string>() { boar.MotherAdditionalNo });
                result.Merge(resultMother);
                if (result.IsSuccess && !resultMother.Value.IsNullOrEmpty() && resultMother.Value.ContainsKey(boar.MotherAdditionalNo))
                {
                    Mother mother = resultMother.Value[boar.MotherAdditionalNo];
                    //Sexe
                    if (mother.Sex == Sex.Male)
                    {
                        result.AddError(() => boar.MotherAdditionalNo, BusinessErrorKindsCore.BoarAI.MotherInvalid, "Core.Breeding.Boars.Errors.AnimalIsMale", mother.AdditionalNo);
                    }
                    //Date de naissance
                    if (boar.BirthDate.HasValue)
                    {
                        //Date de mise-bas
                        DateTime minFarrowingDate = DateTime.MinValue;
                        // minFarrowingDate starts at DateTime.MinValue, so with no mother birth
                        // date and no parity-0 entry the lower bound refuses nothing. Otherwise
                        // the first bound is the mother's birth plus FirstFarrowingAgeMin days, a
                        // missing limit counting as 0.
                        if (mother.BirthDate.HasValue)
                        {
                            minFarrowingDate = mother.BirthDate.Value.AddDays(preferenceLimit.FirstFarrowingAgeMin ?? 0);
                        }
                           
                        // input is the first presence with a normal entry and output the first
                        // with a normal output. They are chosen independently, so a mother with
                        // several presences can have them taken from different presences.
                        var input = mother.RangePresences.FirstOrDefault(item => item.EntryNature == BreedingEventNature.NormalEntry);
                        var output = mother.RangePresences.FirstOrDefault(item => item.OutputNature == BreedingEventNature.NormalOutput);
                        // A sow that entered at parity 0 had not farrowed yet, so she cannot
                        // farrow before entry plus CoveringFarrowingIntervalMin; the later of the
                        // two bounds is kept. Example: a mother born on day 0 with
                        // FirstFarrowingAgeMin 330 gives day 330. An entry at parity 0 on day 300
                        // with an interval of 114 gives day 414, which becomes the bound, so a
                        // boar born on day 400 is refused.
                        if ((object)input != null && input.EntryParity == 0)
                        {
                            DateTime minFrowingDate = input.EntryDate.AddDays(preferenceLimit.CoveringFarrowingIntervalMin ?? 0);
                            if (DateHelper.IsGreaterThan(minFrowingDate, minFarrowingDate))
                            {
                                minFarrowingDate = minFrowingDate;
                            }
                        }
                        if (DateHelper.IsLessThan(boar.BirthDate.Value, minFarrowingDate))
                        {
                            result.AddError(() => boar.MotherAdditionalNo, BusinessErrorKindsCore.BoarAI.BirthDateInvalid, "Core.Breeding.Boars.Errors.BirthDateInvalidWithMotherMinimalFarrowingDate", minFarrowingDate);
                        }

                        // Only these three leaving modes make a birth after the output date
                        // impossible; after any other normal output no error is raised here.
                        if ((object)output != null
                            && DateHelper.IsGreaterThan(boar.BirthDate, output.OutputDate)
                            && output.LeavingMode != null && (output.LeavingMode.Value == LeavingMode.OldCulling || output.LeavingMode.Value == LeavingMode.Other || output.LeavingMode.Value == LeavingMode.DeadAnimalOutput))
                        {
                            result.AddError(() => boar.MotherAdditionalNo, BusinessErrorKindsCore.BoarAI.BirthDateInvalid, "Core.Breeding.Boars.Errors.BirthDateInvalidWithMotherOutputDate", output.OutputDate.Value);
                        }

                        // When the birth falls inside the closed range from entry to output, the
                        // mother was on the farm, so the birth must equal one of her recorded
                        // farrowing dates.
                        if ((object)input != null
                            && DateHelper.IsGreaterThanOrEqualTo(boar.BirthDate, input.EntryDate)
                            && (object)output != null
                            && DateHelper.IsLessThanOrEqualTo(boar.BirthDate, output.OutputDate))
                        {
                            // Contains compares DateTime values exactly; the birth date must equal
                            // a stored farrowing date, not merely fall close to one.
                            if (!mother.FarrowingDates.Contains(boar.BirthDate.Value))
                            {
                                result.AddError(() => boar.MotherAdditionalNo, BusinessErrorKindsCore.BoarAI.BirthDateInvalid, "Core.Breeding.Boars.Errors.BirthDateInvalidWithMotherFarrowingDate");
                            }
                        }
                        else if ((object)input != null
                            && DateHelper.IsGreaterThanOrEqualTo(boar.BirthDate, input.EntryDate)
                            && (object)output == null)
                        {
                            // Same farrowing-date rule for a mother with no normal output yet,
                            // whose presence counts as open-ended. A birth before her entry is
                            // never checked against her farrowings.
                            if (!mother.FarrowingDates.Contains(boar.BirthDate.Value))
                            {
                                result.AddError(() => boar.MotherAdditionalNo, BusinessErrorKindsCore.BoarAI.BirthDateInvalid, "Core.Breeding.Boars.Errors.BirthDateInvalidWithMotherFarrowingDate");
                            }
                        }
                        
                    }
                }
            }
            
            return result;
        }

        /// <summary>
        /// Checks the boar against its father when a father number is given and found. The father
        /// must not be female. When both birth dates are known, the boar must be born at least
        /// BoarFirstCoveringAgeMin plus CoveringFarrowingIntervalMin days after the father, missing
        /// limits counting as 0.
        /// </summary>
        private static BusinessResult CheckFather(int domainId, Guid farmId, BoarAI boar, PreferenceLimit preferenceLimit)
        {
            BusinessResult result = new BusinessResult();

            if (!String.IsNullOrEmpty(boar.FatherAdditionalNo))
            {
                BusinessResult<Dictionary<string, Breeder>> resultFather = BreederDAL.LoadFathers(domainId, farmId, new List<string>() { boar.FatherAdditionalNo });
                result.Merge(resultFather);
                if (result.IsSuccess && !resultFather.Value.IsNullOrEmpty() && resultFather.Value.ContainsKey(boar.FatherAdditionalNo))
                {
                    Breeder father = resultFather.Value[boar.FatherAdditionalNo];
                    //Sexe
                    if (father.Sex == Sex.Female)
                    {
                        result.AddError(() => boar.FatherAdditionalNo, BusinessErrorKindsCore.BoarAI.FatherInvalid, "Core.Breeding.Boars.Errors.AnimalIsFemale", boar.FatherAdditionalNo);
                    }
                    //Date de naissance
                    if (boar.BirthDate.HasValue && father.BirthDate.HasValue)
                    {
                        // Example: a first covering age of 240 and an interval of 114 give 354
                        // days. With a father born on day 0, a boar born on day 300 falls before
                        // day 354 and is refused, with that date as message argument.
                        DateTime minFatherBirthDate = father.BirthDate.Value.AddDays((preferenceLimit.BoarFirstCoveringAgeMin ?? 0) + (preferenceLimit.CoveringFarrowingIntervalMin ?? 0));
                        if (DateHelper.IsLessThan(boar.BirthDate.Value, minFatherBirthDate))
                        {
                            result.AddError(() => boar.FatherAdditionalNo, BusinessErrorKindsCore.BoarAI.BirthDateInvalid, "Core.Breeding.Boars.Errors.BirthDateInvalidWithFather", minFatherBirthDate);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Finds tattooings whose TattooingNo equals one of additionalNos, with their farrowing,
        /// mother, child breed and origin site, and groups them by TattooingNo. Numbers without a
        /// tattooing are absent from the dictionary, and one number can map to several tattooings,
        /// for instance on different farms.
        /// </summary>
        internal static BusinessResult<Dictionary<string, List<BoarSearch>>> SearchTattooings(int domainId, Guid? farmId, List<string> additionalNos)
        {
            BusinessResult<Dictionary<string, List<BoarSearch>>> result = new BusinessResult<Dictionary<string, List<BoarSearch>>>();
            result.Value = new Dictionary<string, List<BoarSearch>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The INNER JOINs return a tattooing only when its event has a production unit
                // with a site, a BreedingFarrowing row and a mother Breeder; only the breed is
                // optional.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                            SELECT t.Id, t.Sex, t.TattooingNo, t.SpecificNo, t.IsDead, t.IsCastrated, t.BreedingEventId
                                , e.BreederId as MotherId, e.EventDate
                                , f.ChildBreedId
                                , b.AdditionalNo as MotherAdditionalNo, b.FarmId
                                , br.Code as ChildBreedCode
                                , s.Number as OriginSiteNumber
                            FROM @table a
                                INNER JOIN PO.Tattooing t
                                    ON t.DomainId = a.DomainId
                                    AND t.TattooingNo = a.Value
                                INNER JOIN PO.BreedingEvent e
                                    ON e.DomainId = t.DomainId 
                                    AND e.Id = t.BreedingEventId
                                INNER JOIN PO.ProductionUnit p
                                    ON p.DomainId = e.DomainId 
                                    AND p.Id = e.ProductionUnitId
                                INNER JOIN PO.Site s
                                    ON s.DomainId = p.DomainId 
                                    AND s.Id = p.SiteId
                                INNER JOIN PO.BreedingFarrowing f
                                    ON e.DomainId = f.DomainId 
                                    AND e.Id = f.BreedingEventId
                                INNER JOIN PO.Breeder b
                                    ON e.DomainId = b.DomainId 
                                    AND e.BreederId = b.Id
                                LEFT OUTER JOIN PO.Breed br
                                    ON f.DomainId = br.DomainId 
                                    AND f.ChildBreedId = br.Id
                            WHERE p.DomainId = @domainId",
                        EnumHelper.GetDataValue(Sex.Male),
                        EnumHelper.GetDataValue(Sex.Female)))
                {
                    // Each table row pairs domainId with one number, so the same number given
                    // twice yields each of its tattooings twice.
                    DataAccessTableParameterDomainString tableAdditionalNos = new DataAccessTableParameterDomainString("table");
                    foreach (string additionalNo in additionalNos)
                    {
                        tableAdditionalNos.AddLine(domainId, additionalNo);
                    }
                    cmd.SetParam(tableAdditionalNos);
                    cmd.SetParam("domainId", domainId);
                    // The farm filter is appended to the end of the text, which works because the
                    // WHERE clause comes last. A null or empty farmId searches the whole domain,
                    // as CheckTattooingImportBoarAI does.
                    if (!Lanlavik.GuidHelper.IsNullOrEmpty(farmId))
                    {
                        cmd.CommandText += " AND p.FarmId = @farmId";
                        cmd.SetParam("farmId", farmId);
                    }
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Keys are the stored TattooingNo values under the dictionary's
                                // default ordinal comparer, so they keep the database casing, and
                                // a lookup must use that exact casing.
                                string additionalno = dataReader.GetStringValue("TattooingNo");
                                if (!result.Value.ContainsKey(additionalno))
                                {
                                    result.Value.Add(additionalno, new List<BoarSearch>());
                                }
                                result.Value[additionalno].Add(CreateBoarTattooing(dataReader));
                            }
                        }
                    }
                }
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Loads one tattooing by id, with the same joins as SearchTattooings. Value stays null
        /// when the id is unknown or one of the joined rows is missing.
        /// </summary>
        internal static BusinessResult<BoarSearch> LoadTattooing(int domainId, Guid tattooingId)
        {
            BusinessResult<BoarSearch> result = new BusinessResult<BoarSearch>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                            SELECT t.Id, t.Sex, t.TattooingNo, t.SpecificNo, t.IsDead, t.IsCastrated, t.BreedingEventId
                                , e.BreederId as MotherId, e.EventDate
                                , f.ChildBreedId
                                , b.AdditionalNo as MotherAdditionalNo, b.FarmId
                                , br.Code as ChildBreedCode
                                , s.Number as OriginSiteNumber
                            FROM PO.Tattooing t
                                INNER JOIN PO.BreedingEvent e
                                    ON e.DomainId = t.DomainId 
                                    AND e.Id = t.BreedingEventId
                                INNER JOIN PO.ProductionUnit p
                                    ON p.DomainId = e.DomainId 
                                    AND p.Id = e.ProductionUnitId
                                INNER JOIN PO.Site s
                                    ON s.DomainId = p.DomainId 
                                    AND s.Id = p.SiteId
                                INNER JOIN PO.BreedingFarrowing f
                                    ON e.DomainId = f.DomainId 
                                    AND e.Id = f.BreedingEventId
                                INNER JOIN PO.Breeder b
                                    ON e.DomainId = b.DomainId 
                                    AND e.BreederId = b.Id
                                LEFT OUTER JOIN PO.Breed br
                                    ON f.DomainId = br.DomainId 
                                    AND f.ChildBreedId = br.Id
                            WHERE t.DomainId = @domainId
                                AND t.Id = @tattooingId",
                        EnumHelper.GetDataValue(Sex.Male),
                        EnumHelper.GetDataValue(Sex.Female)))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("tattooingId", tattooingId);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess && dataReader.Read())
                        {
                            result.Value = CreateBoarTattooing(dataReader);
                        }
                    }
                }
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Maps a tattooing row to a BoarSearch. The tattooing number becomes AdditionalNo, the
        /// farrowing event date becomes BirthDate, the event id becomes FarrowingId, and IsTattooed
        /// is always true. Father fields are not set here; LoadTattooingFathers fills them.
        /// </summary>
        private static BoarSearch CreateBoarTattooing(DataAccessReaderResult dataReader)
        {
            return new BoarSearch()
            {
                Id = dataReader.GetGuidValue("Id"),
                FarmId = dataReader.GetGuidValue("FarmId"),
                Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")),
                AdditionalNo = dataReader.GetStringValue("TattooingNo"),
                SpecificNo = dataReader.GetStringValue("SpecificNo"),
                BirthDate = dataReader.GetValue<DateTime>("EventDate"),
                BreedId = dataReader.GetNullableValue<Guid>("ChildBreedId"),
                BreedCode = dataReader.GetStringValue("ChildBreedCode"),
                OriginSiteNumber = dataReader.GetStringValue("OriginSiteNumber"),
                IsDead = dataReader.GetValue<bool>("IsDead"),
                IsCastrated = dataReader.GetValue<bool>("IsCastrated"),
                IsTattooed = true,
                MotherId = dataReader.GetGuidValue("MotherId"),
                MotherAdditionalNo = dataReader.GetStringValue("MotherAdditionalNo"),
                FarrowingId = dataReader.GetGuidValue("BreedingEventId")
            };
        }

        /// <summary>
        /// Loads the given breeders as lookups in two passes: first those with a register number
        /// and a livestock presence in the production unit, then those that are AI boars of the
        /// farm. A boar found by both passes keeps its first entry, which receives the production
        /// dates and IsBoarAI of the second.
        /// </summary>
        internal static BusinessResult<List<BoarLookup>> LoadBoars(int domainId, Guid farmId, Guid productionUnitId, List<Guid> breederIds)
        {
            BusinessResult<List<BoarLookup>> result = new BusinessResult<List<BoarLookup>>();
            result.Value = new List<BoarLookup>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // IsUse is true when the boar appears in at least one covering, of any unit or
                // date, through the OUTER APPLY with TOP(1). A boar with several livestock rows in
                // the unit gives one row per presence.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    SELECT b.Id, b.AdditionalNo, b.SpecificNo, b.Name, pb.RegisterNo, b.BreedId, b.BirthDate, 
                            l.EntryDate, l.OutputDate,
                            cast(ISNULL(UseTable.IsUse, 0) as bit) as IsUse
                    FROM @tableIds t
                        INNER JOIN PO.Breeder b
                            ON t.DomainId = b.DomainId AND t.Id = b.Id
                        INNER JOIN PO.ProductionUnitBreeder pb
                            ON b.DomainId = pb.DomainId AND t.ProductionUnitId = pb.ProductionUnitId AND b.Id = pb.BreederId
                        INNER JOIN PO.Livestock l
                            ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId
                        OUTER APPLY 
                            (SELECT top(1) 1 as IsUse
                            FROM PO.BreedingCoveringBoar boar
                            WHERE boar.DomainId = b.DomainId 
                                and boar.BreederId = b.Id) AS UseTable"))
                {
                    // This helper overload adds productionUnitId to every row, and the query joins
                    // on it through t.ProductionUnitId.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, breederIds, "tableIds"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BoarLookup boar = CreateBoarLookupEntity(dataReader, BoarKind.RegisterNo);
                                result.Value.Add(boar);
                            }
                        }
                    }
                }

                // The AI pass filters the farm on the Breeder row and matches the domain through
                // the table parameter. It is not limited to boars found in the first pass, so an
                // AI boar with no presence in the unit is still returned.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                        @"
                            SELECT b.Id, b.AdditionalNo, b.SpecificNo, b.Name, b.BreedId, b.BirthDate, 
                                a.StartProductionDate, a.EndProductionDate, a.CenterAIThirdId, a.ThirdFarmAIId,
                                cast(ISNULL(UseTable.IsUse, 0) as bit) as IsUse
                            FROM @tableIds t
                            INNER JOIN PO.BoarAI a
                                ON t.DomainId = a.DomainId AND t.Id = a.BreederId
                            INNER JOIN PO.Breeder b ON b.DomainId = a.DomainId AND b.Id = a.BreederId
                            OUTER APPLY 
                                (SELECT top(1) 1 as IsUse
                                FROM PO.BreedingCoveringBoar boar
                                WHERE boar.DomainId = b.DomainId 
                                    and boar.BreederId = b.Id) AS UseTable
                            WHERE b.FarmId = @farmId"))
                {
                    cmd.SetParam("farmId", farmId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "tableIds"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BoarLookup boar = CreateBoarLookupEntity(dataReader, BoarKind.BoarAI);
                                // Find returns the first entry with this id, so when a boar has
                                // several presence rows only the first receives the AI data.
                                BoarLookup oldBoar = result.Value.Find(item => Lanlavik.GuidHelper.IsEqual(item.Id, boar.Id));
                                if (oldBoar == null)
                                {
                                    result.Value.Add(boar);
                                }
                                else 
                                {
                                    oldBoar.StartProductionDate = boar.StartProductionDate;
                                    oldBoar.EndProductionDate = boar.EndProductionDate;
                                    oldBoar.IsBoarAI = boar.IsBoarAI;
                                }
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Loads every male breeder with a livestock presence in the production unit, then every AI
        /// boar of the farm, and merges them as LoadBoars does. A boar found in both also receives
        /// the center and farm AI ids. The AI query has no sex filter.
        /// </summary>
        internal static BusinessResult<List<BoarLookup>> LoadAllBoars(int domainId, Guid farmId, Guid productionUnitId)
        {
            BusinessResult<List<BoarLookup>> result = new BusinessResult<List<BoarLookup>>();
            result.Value = new List<BoarLookup>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // One row per livestock presence in the unit, with the same any-covering IsUse as
                // in LoadBoars.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    SELECT b.Id, b.AdditionalNo, b.SpecificNo, b.Name, pb.RegisterNo, b.BreedId, b.BirthDate, 
                            l.EntryDate, l.OutputDate,
                            cast(ISNULL(UseTable.IsUse, 0) as bit) as IsUse
                    FROM PO.ProductionUnitBreeder pb
                        INNER JOIN PO.Breeder b
                            ON b.DomainId = pb.DomainId AND b.Id = pb.BreederId
                        INNER JOIN PO.Livestock l
                            ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId
                        OUTER APPLY 
                            (SELECT top(1) 1 as IsUse
                            FROM PO.BreedingCoveringBoar boar
                            WHERE boar.DomainId = b.DomainId 
                                and boar.BreederId = b.Id) AS UseTable
                    WHERE pb.DomainId = @domainId 
                        AND pb.ProductionUnitId = @productionUnitId
                        AND b.Sex = '{0}'",
                        EnumHelper.GetDataValue(Sex.Male)))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BoarLookup boar = CreateBoarLookupEntity(dataReader, BoarKind.RegisterNo);
                                result.Value.Add(boar);
                            }
                        }
                    }
                }

                // Every AI boar of the farm; a boar already listed from the first query is updated
                // rather than added.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                            SELECT b.Id, b.AdditionalNo, b.SpecificNo, b.Name, b.BreedId, b.BirthDate, 
                                a.StartProductionDate, a.EndProductionDate, a.CenterAIThirdId, a.ThirdFarmAIId,
                                cast(ISNULL(UseTable.IsUse, 0) as bit) as IsUse
                            FROM PO.BoarAI a
                            INNER JOIN PO.Breeder b ON b.DomainId = a.DomainId AND b.Id = a.BreederId
                            OUTER APPLY 
                                (SELECT top(1) 1 as IsUse
                                FROM PO.BreedingCoveringBoar boar
                                WHERE boar.DomainId = b.DomainId 
                                    and boar.BreederId = b.Id) AS UseTable
                            WHERE b.DomainId = @domainId 
                                AND b.FarmId = @farmId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BoarLookup boar = CreateBoarLookupEntity(dataReader, BoarKind.BoarAI);
                                BoarLookup oldBoar = result.Value.Find(item => Lanlavik.GuidHelper.IsEqual(item.Id, boar.Id));
                                if (oldBoar == null)
                                {
                                    result.Value.Add(boar);
                                }
                                else
                                {
                                    oldBoar.StartProductionDate = boar.StartProductionDate;
                                    oldBoar.EndProductionDate = boar.EndProductionDate;
                                    oldBoar.IsBoarAI = boar.IsBoarAI;
                                    oldBoar.CenterAIThirdId = boar.CenterAIThirdId;
                                    oldBoar.FarmAIId = boar.FarmAIId;
                                }
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Filters LoadAllBoars in memory for a covering entry: farm boars first when the origin
        /// allows them, then AI boars up to nb. Example: with nb 10 and 7 farm boars passing the
        /// filters, the union of those 7 with the matching AI boars is cut to 10, farm boars first.
        /// If the origin allows neither kind, the list is empty.
        /// </summary>
        internal static BusinessResult<List<BoarLookup>> LoadBoars(int domainId, Guid farmId, Guid productionUnitId, CoveringTypeBoarOrigin? boarOrigin, DateTime coveringDate, string text, int nb, int boarFirstCoveringAgeMin, DateTime today)
        {
            BusinessResult<List<BoarLookup>> br = new BusinessResult<List<BoarLookup>>();
            br.Value = new List<BoarLookup>();
            // LoadAllBoars opens its own session, so this method runs no query of its own.
            BusinessResult<List<BoarLookup>> result = LoadAllBoars(domainId, farmId, productionUnitId);
            br.Merge(result);
            if (br.IsSuccess && result.Value.Any())
            {
                if (BreederRule.IsFarmBoarOrigin(boarOrigin))
                {
                    // Farm boars are filtered by BoarRule with the covering date and the minimum
                    // first covering age, then by text, and only the first nb are kept.
                    br.Value = result.Value.Where(item =>
                            BoarRule.IsFilterBoarFarm(item, coveringDate, null, null, null, boarFirstCoveringAgeMin, today) && CheckBoarText(item, text)).Take(nb).ToList(); 
                }
               
                if (br.Value.Count < nb && BreederRule.IsCenterAIBoarOrigin(boarOrigin))
                {
                    // The Exists test leaves out boars already kept, so a boar that is both a farm
                    // boar and an AI boar is not listed twice.
                    br.Value = br.Value.Union(result.Value.Where(item =>
                        !br.Value.Exists(boar => Lanlavik.GuidHelper.IsEqual(boar.Id, item.Id))
                        && BoarRule.IsFilterBoarAI(item, coveringDate, null, null, null, boarOrigin, boarFirstCoveringAgeMin, null, null, today) && CheckBoarText(item, text))).Take(nb).ToList();
                }
            }
            return br;
        }

        /// <summary>
        /// An empty or null text matches every boar. Otherwise the text must be found by
        /// POStringHelper.Contains in the additional number, the name or the register number.
        /// </summary>
        private static bool CheckBoarText(BoarLookup boar, string text)
        {
            return string.IsNullOrEmpty(text)
                        || POStringHelper.Contains(boar.AdditionalNo, text)
                        || POStringHelper.Contains(boar.Name, text)
                        || POStringHelper.Contains(boar.RegisterNo, text);
        }

        /// <summary>
        /// kind selects which extra columns are read. For RegisterNo the query must provide
        /// RegisterNo, EntryDate and OutputDate; for BoarAI, the production dates and center ids.
        /// IsUse is read for both kinds, and IsBoarAI is set to true only for the AI kind.
        /// </summary>
        private static BoarLookup CreateBoarLookupEntity(DataAccessReaderResult dataReader, BoarKind kind)
        {
            BoarLookup boar = new BoarLookup();
            boar.Id = dataReader.GetGuidValue("Id");
            boar.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            boar.SpecificNo = dataReader.GetStringValue("SpecificNo");
            boar.Name = dataReader.GetStringValue("Name");
            boar.BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate");
            boar.BreedId = dataReader.GetNullableValue<Guid>("BreedId");

            if (kind == BoarKind.RegisterNo)
            {
                boar.RegisterNo = dataReader.GetStringValue("RegisterNo");
                boar.EntryDate = dataReader.GetNullableValue<DateTime>("EntryDate");
                boar.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
            }
            if (kind == BoarKind.BoarAI)
            {
                boar.StartProductionDate = dataReader.GetNullableValue<DateTime>("StartProductionDate");
                boar.EndProductionDate = dataReader.GetNullableValue<DateTime>("EndProductionDate");
                boar.IsBoarAI = true;
                boar.CenterAIThirdId = dataReader.GetNullableValue<Guid>("CenterAIThirdId");
                boar.FarmAIId = dataReader.GetNullableValue<Guid>("ThirdFarmAIId");
            }
            boar.IsUse = dataReader.GetValue<bool>("IsUse");
            return boar;
        }

        /// <summary>
        /// Refuses an origin number already held by another breeder of the farm, of any sex or
        /// kind. The boar's own row is excluded by id, so saving an unchanged boar passes. A blank
        /// origin number is not checked and opens no session.
        /// </summary>
        private static BusinessResult CheckOriginNo(int domainId, Guid farmId, BoarAI boar)
        {
            BusinessResult result = new BusinessResult();

            if (!String.IsNullOrEmpty(boar.OriginNo))
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {                   
                    using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                    {
                        cmd.CommandText = @"
                        SELECT 1
                        FROM PO.Breeder b
                        WHERE b.DomainId = @domainId
                            AND b.FarmId = @farmId
                            AND b.Id != @id
                            AND b.OriginNo = @originNo";
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("farmId", farmId);
                        cmd.SetParam("id", boar.Id);
                        cmd.SetParam("originNo", boar.OriginNo);
                        using (DataAccessScalarResult dataReader = cmd.ExecuteScalar())
                        {
                            if (result.IsSuccess)
                            {
                                if (dataReader.CommandResult != null)
                                {
                                    result.AddError(() => boar.OriginNo, BusinessErrorKindsCore.BoarAI.OriginNoInvalid, "Core.Breeding.Boars.Errors.OriginNoExist", boar.OriginNo);
                                }
                            }
                        }
                    }
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Sorts an import batch into ImportedBoars and RefusedBoars. Each stage checks only the
        /// boars still imported and moves failing ones to RefusedBoars; some stages instead blank
        /// an invalid optional field and keep the boar. The order is: stored birth dates, per-boar
        /// rules, breeder conflicts, tattooings, production dates, origin numbers, mother presence,
        /// mother farrowing dates. A database failure stops the later stages.
        /// </summary>
        public static BusinessResult<ImportBoarAIReport> CheckImportBoarAIs(int domainId, Guid farmId, List<ImportBoarAIData> boars, PreferenceInputFarm preferenceInputFarm, PreferenceLimit preferenceLimit, PreferenceSpecification preferenceSpecification, DateTime today, string licenceCountry)
        {
            BusinessResult<ImportBoarAIReport> result = new BusinessResult<ImportBoarAIReport>();
            result.Value = new ImportBoarAIReport();
            List<ImportBoarAIData> removedBoars = new List<ImportBoarAIData>();
            // countries stays empty unless the farm inputs additional numbers, the only case in
            // which it is used.
            List<Country> countries = new List<Country>();

            // The boars are added to the report's own list, so removals from ImportedBoars leave
            // the caller's list intact, although the boar objects are shared and field changes
            // below are visible to the caller.
            result.Value.ImportedBoars.AddRange(boars);

            if (preferenceInputFarm.IsInputAdditionalNo)
            {
                BusinessResult<List<Country>> resultCountries = PostalAddressDal.LoadCountryCodes();
                result.Merge(resultCountries);
                if (result.IsSuccess)
                {
                    countries = resultCountries.Value;
                }
            }

            if (result.IsSuccess)
            {
                // Boars listed in the returned result move to RefusedBoars. The check also
                // replaces, in place, an imported birth date that conflicts with the stored entry
                // or covering dates by the stored one.
                BusinessResult<List<ImportBoarAIData>> resultBirthDate = CheckBirthDateImportBoarAI(domainId, farmId, result.Value.ImportedBoars, preferenceLimit);
                result.Merge(resultBirthDate);
                if (result.IsSuccess)
                {
                    foreach (ImportBoarAIData boar in resultBirthDate.Value)
                    {
                        result.Value.ImportedBoars.Remove(boar);
                        result.Value.RefusedBoars.Add(boar);
                    }
                }
            }

            if (result.IsSuccess)
            {
                // Refused boars are gathered in removedBoars and taken out after the loop, because
                // ImportedBoars cannot change while it is being enumerated.
                foreach (ImportBoarAIData boar in result.Value.ImportedBoars)
                {
                    bool isOk = true;
                    //On vérifiie si la fiche du verrat est correcte
                    isOk = BoarAIRule.CheckImportBoarAI(boar).IsSuccess;
                    if (isOk)
                    {
                        var resultBirth = new BusinessResult();
                        if (boar.BirthDate != null)
                        {
                            // Birth and start of production are each checked against today with
                            // the tolerances of preferenceSpecification. Only IsSuccess of
                            // CheckRule.CheckCurrentDate counts, and a missing date skips its
                            // check.
                            resultBirth = CheckRule.CheckCurrentDate(
                                        boar.BirthDate.Value,
                                        preferenceSpecification.BoarAIBirthDateToleranceMax,
                                        preferenceSpecification.BoarAIBirthDateToleranceMaxWarning,
                                        today);
                        }
                        var resultProduction = new BusinessResult();
                        if (boar.StartProductionDate != null)
                        {
                            resultProduction = CheckRule.CheckCurrentDate(
                                    boar.StartProductionDate.Value,
                                    preferenceSpecification.BoarAIStartProductionDateToleranceMax,
                                    preferenceSpecification.BoarAIStartProductionDateToleranceMaxWarning,
                                    today);
                        }

                        // isOk stays true only when both date checks pass.
                        isOk = isOk && resultBirth.IsSuccess && resultProduction.IsSuccess;
                    }
                    if (isOk)
                    {
                        //On vérifie la cohérence entre les dates de production et la date de naissance
                        isOk = DateHelper.IsGreaterThanOrEqualTo(boar.StartProductionDate ?? DateTime.MaxValue, boar.BirthDate.Value.AddDays(preferenceLimit.BoarFirstCoveringAgeMin ?? 0))
                            && DateHelper.IsLessThanOrEqualTo(boar.StartProductionDate ?? DateTime.MinValue, boar.EndProductionDate ?? DateTime.MaxValue)
                            && DateHelper.IsLessThanOrEqualTo(boar.BirthDate.Value, boar.EndProductionDate ?? DateTime.MaxValue);
                    }
                    if (isOk && preferenceInputFarm.IsInputAdditionalNo)
                    {
                        //On vérifie la cohérence avec le domaine
                        isOk = BreederRule.CheckAdditionalNo(boar.AdditionalNo, preferenceInputFarm.IdentificationKind, countries, today, preferenceInputFarm.IsInputAdditionalNo, boar.BirthDate, null, null, null, true).IsSuccess;
                        if (isOk && !string.IsNullOrWhiteSpace(boar.FatherAdditionalNo) && !BreederRule.CheckAdditionalNo(boar.FatherAdditionalNo, preferenceInputFarm.IdentificationKind, countries, today, preferenceInputFarm.IsInputAdditionalNo, null, null, null, null, true).IsSuccess)
                        {
                            boar.FatherAdditionalNo = string.Empty;
                        }
                        if (isOk && !string.IsNullOrWhiteSpace(boar.MotherAdditionalNo) && !BreederRule.CheckAdditionalNo(boar.MotherAdditionalNo, preferenceInputFarm.IdentificationKind, countries, today, preferenceInputFarm.IsInputAdditionalNo, null, null, null, null, true).IsSuccess)
                        {
                            boar.MotherAdditionalNo = string.Empty;
                        }
                    }
                    // An invalid origin number is cleared to null; the boar is not refused for it.
                    if (isOk && !string.IsNullOrWhiteSpace(boar.OriginNo) && !BreederRule.CheckOriginNo(boar.OriginNo).IsSuccess)
                    {
                        boar.OriginNo = null;
                    }
                    // && binds tighter than ||. The specific number is therefore cleared when the
                    // farm does not input specific numbers, or when a non-blank one fails
                    // CheckSpecificNo.
                    if (isOk && (!preferenceInputFarm.IsInputSpecificNo || !string.IsNullOrWhiteSpace(boar.SpecificNo) && !BreederRule.CheckSpecificNo(boar.SpecificNo).IsSuccess))
                    {
                        boar.SpecificNo = null;
                    }
                    if (!isOk)
                    {
                        result.Value.RefusedBoars.Add(boar);
                        removedBoars.Add(boar);
                    }
                }
                foreach (ImportBoarAIData boar in removedBoars)
                {
                    result.Value.ImportedBoars.Remove(boar);
                }
                removedBoars.Clear();
            }

            if (result.IsSuccess)
            {
                // Refuses boars whose own, father or mother number belongs to a stored breeder of
                // the wrong sex or with an incompatible birth date.
                BusinessResult<List<ImportBoarAIData>> resultBreeder = CheckBreederImportBoarAI(domainId, farmId, result.Value.ImportedBoars, preferenceLimit);
                result.Merge(resultBreeder);
                if (result.IsSuccess)
                {
                    foreach (ImportBoarAIData boar in resultBreeder.Value)
                    {
                        result.Value.ImportedBoars.Remove(boar);
                        result.Value.RefusedBoars.Add(boar);
                    }
                }
                if (result.IsSuccess)
                {
                    // Besides refusing boars, this check marks accepted matches with DataSource
                    // TattooingImport and, for boars not yet stored, a TattooingId. ImportBoarsAI
                    // writes that DataSource code.
                    BusinessResult<List<ImportBoarAIData>> resultTattooing = CheckTattooingImportBoarAI(domainId, farmId, result.Value.ImportedBoars, licenceCountry);
                    result.Merge(resultTattooing);
                    if (result.IsSuccess)
                    {
                        foreach (ImportBoarAIData boar in resultTattooing.Value)
                        {
                            result.Value.ImportedBoars.Remove(boar);
                            result.Value.RefusedBoars.Add(boar);
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    // Refuses boars whose given production dates do not cover the coverings
                    // already recorded for the stored breeder with the same number.
                    BusinessResult<List<ImportBoarAIData>> resultProductionDate = CheckProductionDateImportBoarAI(domainId, farmId, result.Value.ImportedBoars);
                    result.Merge(resultProductionDate);
                    if (result.IsSuccess)
                    {
                        foreach (ImportBoarAIData boar in resultProductionDate.Value)
                        {
                            result.Value.ImportedBoars.Remove(boar);
                            result.Value.RefusedBoars.Add(boar);
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    // Maps each remaining number to its origin number. ToDictionary throws if two
                    // remaining boars with origin numbers share the same additional number.
                    Dictionary<string, string> boarAdditionalNosWithOriginNo = result.Value.ImportedBoars.Where(item => !string.IsNullOrWhiteSpace(item.OriginNo)).ToDictionary(item => item.AdditionalNo, item => item.OriginNo);
                    BusinessResult<List<string>> brExistingOriginNo = LoadExistingOriginNos(domainId, farmId, boarAdditionalNosWithOriginNo);
                    result.Merge(brExistingOriginNo);
                    if (result.IsSuccess && !brExistingOriginNo.Value.IsNullOrEmpty())
                    {
                        // An origin number already used by another breeder is cleared, and the
                        // boar is still imported.
                        foreach (ImportBoarAIData boar in result.Value.ImportedBoars.Where(item => brExistingOriginNo.Value.Contains(item.OriginNo)))
                        {
                            boar.OriginNo = null;
                        }
                    }
                }
                {
                    // The presence check refuses boars itself, by changing the report it receives.
                    // It returns, for each mother, the numbers of her boars born during her
                    // presence, and only those are then tested against her farrowing dates.
                    Dictionary<string, List<string>> presentMotherAdditionalNos = new Dictionary<string, List<string>>();
                    if (result.IsSuccess)
                    {
                        // A missing CoveringFarrowingIntervalMin is passed as 0 days.
                        BusinessResult<Dictionary<string, List<string>>> resultPresentMother = CheckMothersPresenceImportBoarAI(domainId, farmId, result.Value, preferenceLimit.CoveringFarrowingIntervalMin ?? 0);
                        result.Merge(resultPresentMother);
                        if (result.IsSuccess)
                        {
                            presentMotherAdditionalNos = resultPresentMother.Value;
                        }
                    }
                    // When no mother was present at any boar's birth, the farrowing-date check is
                    // skipped.
                    if (result.IsSuccess && !presentMotherAdditionalNos.IsNullOrEmpty())
                    {
                        BusinessResult<List<ImportBoarAIData>> resultMotherFarrowingDate = CheckMothersFarrowingDateImportBoarAI(domainId, farmId, result.Value.ImportedBoars,presentMotherAdditionalNos);
                        result.Merge(resultMotherFarrowingDate);
                        if (result.IsSuccess)
                        {
                            foreach (ImportBoarAIData boar in resultMotherFarrowingDate.Value)
                            {
                                result.Value.ImportedBoars.Remove(boar);
                                result.Value.RefusedBoars.Add(boar);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the stored breeders of the farm whose number is one of the boars' own, father or
        /// mother numbers and lists the boars that conflict with them. A stored female refuses
        /// boars bearing her number or naming her as father, and boars born before her birth plus
        /// FirstFarrowingAgeMin days. A stored male refuses boars naming him as mother and, with
        /// his birth date known, boars naming him as father that were born too early.
        /// </summary>
        private static BusinessResult<List<ImportBoarAIData>> CheckBreederImportBoarAI(int domainId, Guid farmId, List<ImportBoarAIData> boars, PreferenceLimit preferenceLimit)
        {
            BusinessResult<List<ImportBoarAIData>> result = new BusinessResult<List<ImportBoarAIData>>();
            result.Value = new List<ImportBoarAIData>();
            // Blank parent numbers are left out, while every boar's own number is kept. The set
            // feeds one string table parameter with domainId and farmId on each row.
            List<string> additionalNos = boars.Select(item => item.AdditionalNo).Union(boars.Where(item => !string.IsNullOrWhiteSpace(item.FatherAdditionalNo)).Select(item => item.FatherAdditionalNo)).Union(boars.Where(item => !string.IsNullOrWhiteSpace(item.MotherAdditionalNo)).Select(item => item.MotherAdditionalNo)).Distinct().ToList();
            if (!additionalNos.IsNullOrEmpty())
            {
                using (var session = new PODataAccessSession(result))
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                                SELECT b.AdditionalNo, b.Sex, b.BirthDate
                                FROM @table t
                                    INNER JOIN PO.Breeder b ON b.DomainId = t.DomainId AND b.FarmId = t.Id AND b.AdditionalNo = t.Value"))
                    {
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, additionalNos, "table"));
                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // The filters below compare numbers with ==, so the match in
                                    // memory is ordinal and case-sensitive.
                                    string additionalNo = dataReader.GetStringValue("AdditionalNo");
                                    Sex sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex"));
                                    DateTime? birthDate = dataReader.GetNullableValue<DateTime>("BirthDate");
                                    if (sex == Sex.Female)
                                    {
                                        // A number held by a stored female cannot be an imported
                                        // boar's own number or a father number, so those boars are
                                        // listed whatever their dates.
                                        result.Value.AddRange(boars.Where(item => item.AdditionalNo == additionalNo || item.FatherAdditionalNo == additionalNo));
                                        //On recupère les boars associées à cette mère et n'ayant pas l'age de mise-bas minimale
                                        if (birthDate.HasValue)
                                        {
                                            // Runs only when the female's birth date is known.
                                            // Example: with a mother born on day 0 and
                                            // FirstFarrowingAgeMin 330, a boar naming her as
                                            // mother and born on day 300 is listed.
                                            result.Value.AddRange(boars.Where(item => item.MotherAdditionalNo == additionalNo && DateHelper.IsLessThan(item.BirthDate, birthDate.Value.AddDays(preferenceLimit.FirstFarrowingAgeMin ?? 0))));
                                        }

                                    }
                                    else if (sex == Sex.Male)
                                    {
                                        // A stored male named as a mother makes the boar's
                                        // genealogy impossible, so the boar is listed.
                                        result.Value.AddRange(boars.Where(item => item.MotherAdditionalNo == additionalNo));

                                        //On recupère les boars associées à ce père et n'ayant pas l'age de mise-bas minimale
                                        if (birthDate.HasValue)
                                        {
                                            int firstCoveringAgeMin = preferenceLimit.BoarFirstCoveringAgeMin ?? 0;
                                            int coveringFarrowingIntervalMin = preferenceLimit.CoveringFarrowingIntervalMin ?? 0;
                                            // Example: a first covering age of 240 and an interval
                                            // of 114 give 354 days. With a father born on day 0, a
                                            // boar born on day 350 is listed.
                                            result.Value.AddRange(boars.Where(item => item.FatherAdditionalNo == additionalNo && DateHelper.IsLessThan(item.BirthDate, birthDate.Value.AddDays(firstCoveringAgeMin + coveringFarrowingIntervalMin))));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Lists imported boars that contradict a tattooing with the same number and marks those
        /// that match. Only boars not stored as AI boars, or stored ones whose IsTattooed is set,
        /// are searched, and the search spans every farm of the domain. With a French licence
        /// country all tattooings of the number are considered; for other countries, only those on
        /// this farm.
        /// </summary>
        private static BusinessResult<List<ImportBoarAIData>> CheckTattooingImportBoarAI(int domainId, Guid farmId, List<ImportBoarAIData> boars, string licenceCountry)
        {
            BusinessResult<List<ImportBoarAIData>> result = new BusinessResult<List<ImportBoarAIData>>();
            result.Value = new List<ImportBoarAIData>();
            List<string> additionalNosWithoutTattoo = new List<string>();

            if (!boars.IsNullOrEmpty())
            {
                using (var session = new PODataAccessSession(result))
                {
                    //On recupère les animaux tatoués dans le référentiel
                    BusinessResult<List<BoarAI>> resultBoars = LoadBoarsAI(domainId, farmId, BoarAIPart.Genealogy);
                    result.Merge(resultBoars);
                    if (result.IsSuccess)
                    {
                        foreach (var importBoar in boars)
                        {
                            // Matching is case-insensitive in the current culture, and the first
                            // stored AI boar with the number is used.
                            BoarAI boar = resultBoars.Value.FirstOrDefault(item => item.AdditionalNo.Equals(importBoar.AdditionalNo, StringComparison.CurrentCultureIgnoreCase));
                            if (boar == null || boar.IsTattooed)
                            {
                                additionalNosWithoutTattoo.Add(importBoar.AdditionalNo);
                            }
                        }
                        if (result.IsSuccess && !additionalNosWithoutTattoo.IsNullOrEmpty())
                        {
                            POCountryHelper.GetCountryCode(licenceCountry);
                            // A null farmId lifts the farm filter, so tattooings of every farm in
                            // the domain are returned.
                            BusinessResult<Dictionary<string, List<BoarSearch>>> resultSearch = SearchTattooings(domainId, null, additionalNosWithoutTattoo);
                            result.Merge(resultSearch);
                            if (result.IsSuccess)
                            {
                                foreach (string additionalNo in resultSearch.Value.Keys)
                                {
                                    if (resultSearch.Value.ContainsKey(additionalNo))
                                    {
                                        //On recupère les tatouages des animaux
                                        ImportBoarAIData boarData = boars.FirstOrDefault(item => item.AdditionalNo.Equals(additionalNo, StringComparison.CurrentCultureIgnoreCase));
                                        BoarAI boar = resultBoars.Value.FirstOrDefault(item => item.AdditionalNo.Equals(additionalNo, StringComparison.CurrentCultureIgnoreCase));
                                        if (boar == null)
                                        {
                                            if(POCountryHelper.GetCountryCode(licenceCountry)==Resources.CountryCode.FR)
                                            {

                                                // For a boar not yet stored with a French licence,
                                                // exactly one tattooing of the number must exist in
                                                // the domain; with none or several, the boar is
                                                // neither refused nor marked. It is refused when the
                                                // tattooing is female, the birth dates differ, or
                                                // both sides give a father or both give a mother and
                                                // those numbers differ, ignoring case.
                                                if (resultSearch.Value[additionalNo].Count == 1)
                                                {
                                                    BoarSearch searchBoar = resultSearch.Value[additionalNo][0];
                                                    if (searchBoar.Sex == Sex.Female || !DateHelper.IsEqualTo(boarData.BirthDate, searchBoar.BirthDate) || (!string.IsNullOrEmpty(boarData.FatherAdditionalNo) && !string.IsNullOrEmpty(searchBoar.FatherAdditionalNo) && (!boarData.FatherAdditionalNo.Equals(searchBoar.FatherAdditionalNo, StringComparison.CurrentCultureIgnoreCase)) || (!string.IsNullOrEmpty(boarData.MotherAdditionalNo) && !string.IsNullOrEmpty(searchBoar.MotherAdditionalNo) && !boarData.MotherAdditionalNo.Equals(searchBoar.MotherAdditionalNo, StringComparison.CurrentCultureIgnoreCase))))
                                                    {
                                                        result.Value.Add(boarData);
                                                    }
                                                    else
                                                    {
                                                        // A single consistent tattooing marks the boar as a
                                                        // tattooing import and links it to that tattooing by
                                                        // id.
                                                        boarData.DataSource = BoarAIDataSource.TattooingImport;
                                                        boarData.TattooingId = searchBoar.Id;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Outside France only tattooings on this farm count,
                                                // and exactly one is required.
                                                if (resultSearch.Value[additionalNo].Count(item => Lanlavik.GuidHelper.IsEqual(item.FarmId, farmId)) == 1)
                                                {
                                                    BoarSearch searchBoar = resultSearch.Value[additionalNo].FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(item.FarmId, farmId));
                                                    if (searchBoar.Sex == Sex.Female || !DateHelper.IsEqualTo(boarData.BirthDate, searchBoar.BirthDate) || (!string.IsNullOrEmpty(boarData.FatherAdditionalNo) && !string.IsNullOrEmpty(searchBoar.FatherAdditionalNo) && (!boarData.FatherAdditionalNo.Equals(searchBoar.FatherAdditionalNo, StringComparison.CurrentCultureIgnoreCase)) || (!string.IsNullOrEmpty(boarData.MotherAdditionalNo) && !string.IsNullOrEmpty(searchBoar.MotherAdditionalNo) && !boarData.MotherAdditionalNo.Equals(searchBoar.MotherAdditionalNo, StringComparison.CurrentCultureIgnoreCase))))
                                                    {
                                                        result.Value.Add(boarData);
                                                    }
                                                    else
                                                    {
                                                        boarData.DataSource = BoarAIDataSource.TattooingImport;
                                                        boarData.TattooingId = searchBoar.Id;
                                                    }
                                                }
                                            }    
                                        }
                                        else
                                        {
                                            // For a stored boar with a French licence: when any
                                            // male tattooing has the number, the imported birth
                                            // date, father and mother must equal the stored
                                            // boar's, with null equal to null. A difference
                                            // refuses the boar, and continue skips the marking.
                                            // Otherwise, even when no tattooing is male,
                                            // DataSource is set to TattooingImport without a
                                            // TattooingId.
                                            if (POCountryHelper.GetCountryCode(licenceCountry) == Resources.CountryCode.FR)
                                            {
                                                //On contrôle la cohérence entre les données
                                                if (resultSearch.Value[additionalNo].Any(item => item.Sex == Sex.Male))
                                                {
                                                    if (!DateHelper.IsEqualTo(boarData.BirthDate, boar.BirthDate) || !string.Equals(boarData.FatherAdditionalNo, boar.FatherAdditionalNo, StringComparison.CurrentCultureIgnoreCase) || !string.Equals(boarData.MotherAdditionalNo, boar.MotherAdditionalNo, StringComparison.CurrentCultureIgnoreCase))
                                                    {
                                                        result.Value.Add(boarData);
                                                        continue;
                                                    }
                                                }
                                                boarData.DataSource = BoarAIDataSource.TattooingImport;
                                            }
                                            else 
                                            {
                                                // Same rule, restricted to male tattooings on this
                                                // farm.
                                                if (resultSearch.Value[additionalNo].Any(item => Lanlavik.GuidHelper.IsEqual(item.FarmId, farmId) && item.Sex == Sex.Male))
                                                {
                                                    if (!DateHelper.IsEqualTo(boarData.BirthDate, boar.BirthDate) || !string.Equals(boarData.FatherAdditionalNo, boar.FatherAdditionalNo, StringComparison.CurrentCultureIgnoreCase) || !string.Equals(boarData.MotherAdditionalNo, boar.MotherAdditionalNo, StringComparison.CurrentCultureIgnoreCase))
                                                    {
                                                        result.Value.Add(boarData);
                                                        continue;
                                                    }
                                                }
                                                boarData.DataSource = BoarAIDataSource.TattooingImport;
                                            }
                                            
                                        }
                                    }
                                }
                            }
                        }
                    }
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Lists boars whose production dates leave out a covering already recorded for the stored
        /// breeder with the same number: a start after the first covering or an end before the
        /// last. A missing start counts as MinValue and a missing end as MaxValue. Example: with
        /// coverings from day 20 to day 85, a start on day 25 is listed, an end on day 80 is
        /// listed, and a start on day 10 with no end passes.
        /// </summary>
        private static BusinessResult<List<ImportBoarAIData>> CheckProductionDateImportBoarAI(int domainId, Guid farmId, List<ImportBoarAIData> boars)
        {
            BusinessResult<List<ImportBoarAIData>> result = new BusinessResult<List<ImportBoarAIData>>();
            result.Value = new List<ImportBoarAIData>();
            // Only boars with at least one production date are queried; the others cannot conflict
            // with coverings.
            List<string> additionalNos = boars.Where(item => item.StartProductionDate != null || item.EndProductionDate != null).Select(item => item.AdditionalNo).Distinct().ToList();
            if (!additionalNos.IsNullOrEmpty())
            {
                using (var session = new PODataAccessSession(result))
                {
                    // Only events of the Covering kind count, and GROUP BY gives one row per
                    // number with its first and last covering. Numbers without any covering return
                    // no row and pass.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(
                        @"
                                SELECT b.AdditionalNo, MIN(e.EventDate) as MinCoveringDate, MAX(e.EventDate) as MaxCoveringDate
                                FROM @table t
                                    INNER JOIN PO.Breeder b ON b.DomainId = t.DomainId AND b.FarmId = t.Id AND b.AdditionalNo = t.Value
                                    INNER JOIN PO.BreedingCoveringBoar c ON c.DomainId = b.DomainId AND c.BreederId = b.Id
                                    INNER JOIN PO.BreedingEvent e ON e.DomainId = c.DomainId AND e.Id = c.BreedingEventId
                                WHERE b.DomainId = @domainId AND e.Kind = '{0}'
                                GROUP BY b.AdditionalNo",
                        EnumHelper.GetDataValue(BreedingEventKind.Covering)
                        ))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, additionalNos, "table"));
                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    string additionalNo = dataReader.GetStringValue("AdditionalNo");
                                    DateTime minCoveringDate = dataReader.GetValue<DateTime>("MinCoveringDate");
                                    DateTime maxCoveringDate = dataReader.GetValue<DateTime>("MaxCoveringDate");
                                    // The first imported boar with this number, compared by
                                    // POStringHelper.AreEqual, receives the verdict.
                                    ImportBoarAIData boarData = boars.FirstOrDefault(item => POStringHelper.AreEqual(item.AdditionalNo, additionalNo));
                                    if (boarData != null && (DateHelper.IsGreaterThan(boarData.StartProductionDate ?? DateTime.MinValue, minCoveringDate) || DateHelper.IsLessThan(boarData.EndProductionDate ?? DateTime.MaxValue, maxCoveringDate)))
                                    {
                                        result.Value.Add(boarData);
                                    }
                                }
                            }
                        }
                    }
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Handles imported boars with a birth date and a number that match a stored breeder of the
        /// farm with a normal entry. It compares the imported birth date with the stored first
        /// entry and first covering; when an age limit is broken, the imported date is replaced by
        /// the stored birth date. The result list is not filled here; the effect is on the boars'
        /// BirthDate.
        /// </summary>
        private static BusinessResult<List<ImportBoarAIData>> CheckBirthDateImportBoarAI(int domainId, Guid farmId, List<ImportBoarAIData> boars, PreferenceLimit preferenceLimit)
        {
            BusinessResult<List<ImportBoarAIData>> result = new BusinessResult<List<ImportBoarAIData>>();
            result.Value = new List<ImportBoarAIData>();
            List<string> additionalNos = boars.Where(item => item.BirthDate != null && !string.IsNullOrWhiteSpace(item.AdditionalNo)).Select(item => item.AdditionalNo).Distinct().ToList();
            if (!additionalNos.IsNullOrEmpty())
            {
                using (var session = new PODataAccessSession(result))
                {
                    // The INNER JOIN on entry events keeps only breeders with at least one normal
                    // entry. GROUP BY gives one row per number and stored birth date, with the
                    // earliest entry and the earliest covering.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(
                        @"
                                SELECT b.AdditionalNo, b.BirthDate, MIN(entry.EventDate) as MinEntryDate, MIN(e.EventDate) as MinCoveringDate
                                FROM @table t
                                    INNER JOIN PO.Breeder b 
                                        ON b.DomainId = t.DomainId 
                                        AND b.FarmId = t.Id 
                                        AND b.AdditionalNo = t.Value
                                    INNER JOIN PO.BreedingEvent entry 
                                        ON entry.DomainId = b.DomainId 
                                        AND entry.BreederId = b.Id
                                        AND entry.Kind = '{0}'
                                        AND entry.Nature = '{1}'
                                    LEFT OUTER JOIN PO.BreedingCoveringBoar c 
                                        ON c.DomainId = b.DomainId 
                                        AND c.BreederId = b.Id
                                    LEFT OUTER JOIN PO.BreedingEvent e 
                                        ON e.DomainId = c.DomainId 
                                        AND e.Id = c.BreedingEventId
                                GROUP BY b.AdditionalNo, b.BirthDate",
                        EnumHelper.GetDataValue(BreedingEventKind.Input),
                        EnumHelper.GetDataValue(BreedingEventNature.NormalEntry)
                        ))
                    {
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, additionalNos, "table"));
                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    string additionalNo = dataReader.GetStringValue("AdditionalNo");
                                    // The stored birth date is read as a non-nullable value, so
                                    // the breeder row must have one.
                                    DateTime birthDate = dataReader.GetValue<DateTime>("BirthDate");
                                    DateTime? firstEntryDate = dataReader.GetNullableValue<DateTime>("MinEntryDate");
                                    DateTime? firstCoveringDate = dataReader.GetNullableValue<DateTime>("MinCoveringDate");
                                    ImportBoarAIData boarData = boars.FirstOrDefault(item => POStringHelper.AreEqual(item.AdditionalNo, additionalNo));
                                    if (boarData != null)
                                    {
                                        // Same limits as CheckBirthDate, applied to the imported
                                        // date: too young at first entry or, when a maximum is
                                        // set, too old. Example: with an entry minimum of 150
                                        // days, an imported birth on day 0 and a first entry on
                                        // day 100, day 150 falls after the entry, so the stored
                                        // birth date replaces the imported one.
                                        if ((firstEntryDate != null) && (DateHelper.IsGreaterThan(boarData.BirthDate.Value.AddDays(preferenceLimit.BreederEntryAgeMin ?? 0), firstEntryDate.Value) || (preferenceLimit.BreederEntryAgeMax.HasValue && DateHelper.IsLessThan(boarData.BirthDate.Value.AddDays(preferenceLimit.BreederEntryAgeMax.Value), firstEntryDate))))
                                        {
                                            boarData.BirthDate = birthDate;
                                        }
                                        else if ((firstCoveringDate != null) && DateHelper.IsGreaterThan(boarData.BirthDate.Value.AddDays(preferenceLimit.BoarFirstCoveringAgeMin ?? 0), firstCoveringDate.Value))
                                        {
                                            // Reached only when the entry tests pass. An imported
                                            // birth date that makes the boar younger than
                                            // BoarFirstCoveringAgeMin at its first covering is
                                            // also replaced by the stored date.
                                            boarData.BirthDate = birthDate; ;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Lists boars born while their mother was present but not on one of her recorded farrowing
        /// dates. presentMotherAdditionalNos maps each mother number to the numbers of boars born
        /// during her presence, as built by CheckMothersPresenceImportBoarAI.
        /// </summary>
        private static BusinessResult<List<ImportBoarAIData>> CheckMothersFarrowingDateImportBoarAI(int domainId, Guid farmId, List<ImportBoarAIData> boars, Dictionary<string, List<string>> presentMotherAdditionalNos)
        {
            BusinessResult<List<ImportBoarAIData>> result = new BusinessResult<List<ImportBoarAIData>>();
            result.Value = new List<ImportBoarAIData>();
            using (var session = new PODataAccessSession(result))
            {
                Dictionary<string, List<DateTime>> mothersFarrowingDate = new Dictionary<string, List<DateTime>>();
                // Returns one row per farrowing event, of any parity, for each listed mother on
                // the farm.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                                SELECT b.AdditionalNo, e.EventDate
                                FROM @table t
                                    INNER JOIN PO.Breeder b ON b.DomainId = t.DomainId AND b.FarmId = t.Id AND b.AdditionalNo = t.Value
                                    INNER JOIN PO.BreedingEvent e ON e.DomainId = b.DomainId AND e.BreederId = b.Id 
                                WHERE e.Kind = '{0}'",
                    EnumHelper.GetDataValue(BreedingEventKind.Farrowing)
                    ))
                {
                    // The mother numbers are the dictionary keys, sent as one string table with
                    // domainId and farmId on each row.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, presentMotherAdditionalNos.Keys.ToList(), "table"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                string additionalNo = dataReader.GetStringValue("AdditionalNo");
                                DateTime eventDate = dataReader.GetValue<DateTime>("EventDate");
                                // Dates are grouped per mother number. A mother without any
                                // farrowing gets no entry, so her boars are never listed.
                                if (!mothersFarrowingDate.ContainsKey(additionalNo))
                                {
                                    mothersFarrowingDate.Add(additionalNo, new List<DateTime>() { eventDate });
                                }
                                else
                                {
                                    mothersFarrowingDate[additionalNo].Add(eventDate);
                                }
                            }

                            foreach (string motherAdditionalNo in mothersFarrowingDate.Keys)
                            {
                                // A boar is listed when it is among this mother's boars and its
                                // BirthDate, read with Value, equals none of her farrowing dates.
                                // Example: with farrowings on days 100 and 250, a boar born on day
                                // 251 is listed.
                                result.Value.AddRange(boars.Where(item => presentMotherAdditionalNos[motherAdditionalNo].Contains(item.AdditionalNo) && !mothersFarrowingDate[motherAdditionalNo].Contains(item.BirthDate.Value)));
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Works directly on the report. Boars that their mother's livestock presence makes
        /// impossible are moved from ImportedBoars to RefusedBoars here. The returned dictionary
        /// maps each mother number to the numbers of her remaining boars born between her entry and
        /// her output.
        /// </summary>
        private static BusinessResult<Dictionary<string, List<string>>> CheckMothersPresenceImportBoarAI(int domainId, Guid farmId, ImportBoarAIReport importReport, int coveringFarrowingIntervalMin)
        {
            BusinessResult<Dictionary<string, List<string>>> result = new BusinessResult<Dictionary<string, List<string>>>();
            result.Value = new Dictionary<string, List<string>>();
            // Only non-blank mother numbers are searched, each once.
            List<string> additionalNos = importReport.ImportedBoars.Where(item => !String.IsNullOrWhiteSpace(item.MotherAdditionalNo)).Select(item => item.MotherAdditionalNo).Distinct().ToList();
            if (!additionalNos.IsNullOrEmpty())
            {
                using (var session = new PODataAccessSession(result))
                {
                    // Returns one row per livestock presence of each mother, joined with her
                    // normal output events and their leaving reason. The LEFT JOINs keep presences
                    // without such an output.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(
                        @"
                                SELECT b.AdditionalNo, l.EntryDate, l.EntryParity, l.OutputDate, o.LeavingReason
                                FROM @table t
                                    INNER JOIN PO.Breeder b ON b.DomainId = t.DomainId AND b.FarmId = t.Id AND b.AdditionalNo = t.Value
                                    INNER JOIN PO.Livestock l ON l.DomainId = b.DomainId AND l.BreederId = b.Id 
                                    LEFT OUTER JOIN PO.BreedingEvent e ON e.DomainId = b.DomainId AND e.BreederId = b.Id AND e.Kind = '{0}' AND e.Nature = '{1}'
                                    LEFT OUTER JOIN PO.BreedingOutput o ON o.DomainId = e.DomainId AND o.BreedingEventId = e.Id ",
                        EnumHelper.GetDataValue(BreedingEventKind.Output), EnumHelper.GetDataValue(BreedingEventNature.NormalOutput)
                        ))
                    {
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, additionalNos, "table"));
                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    string motherAdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                    DateTime entryDate = dataReader.GetValue<DateTime>("EntryDate");
                                    // Missing values get defaults: an open presence ends at
                                    // DateTime.MaxValue, a missing entry parity counts as 0, and a
                                    // missing leaving reason as 0 before conversion to
                                    // LeavingMode.
                                    DateTime outputDate = dataReader.GetValue<DateTime>("OutputDate", DateTime.MaxValue);
                                    short entryParity = dataReader.GetValue<short>("EntryParity", 0);
                                    LeavingMode leavingReason = EnumHelper.GetValueOfEnum<LeavingMode>(dataReader.GetValue<int>("LeavingReason", 0));
                                    //On controle si l'entrée se fait en saillie
                                    if (entryParity == 0)
                                    {
                                        // Entry at parity 0 means no farrowing before entry, so
                                        // boars of this mother born before entry plus
                                        // coveringFarrowingIntervalMin days are refused. Example:
                                        // an entry on day 100 with an interval of 114 refuses a
                                        // birth on day 200 and keeps one on day 214. RemoveAll
                                        // uses the same condition as the AddRange before it, so
                                        // exactly the copied boars leave ImportedBoars.
                                        importReport.RefusedBoars.AddRange(importReport.ImportedBoars.Where(item => POStringHelper.AreEqual(item.MotherAdditionalNo, motherAdditionalNo) && DateHelper.IsLessThan(item.BirthDate, entryDate.AddDays(coveringFarrowingIntervalMin))));
                                        importReport.ImportedBoars.RemoveAll(item => POStringHelper.AreEqual(item.MotherAdditionalNo, motherAdditionalNo) && DateHelper.IsLessThan(item.BirthDate, entryDate.AddDays(coveringFarrowingIntervalMin)));
                                    }
                                    // After a culling, other or death output, a boar of this
                                    // mother born after the output date is refused.
                                    if (leavingReason == LeavingMode.OldCulling || leavingReason == LeavingMode.Other || leavingReason == LeavingMode.DeadAnimalOutput)
                                    {
                                        importReport.RefusedBoars.AddRange(importReport.ImportedBoars.Where(item => POStringHelper.AreEqual(item.MotherAdditionalNo, motherAdditionalNo) && DateHelper.IsGreaterThan(item.BirthDate, outputDate)));
                                        importReport.ImportedBoars.RemoveAll(item => POStringHelper.AreEqual(item.MotherAdditionalNo, motherAdditionalNo) && DateHelper.IsGreaterThan(item.BirthDate, outputDate));
                                    }
                                    if (importReport.ImportedBoars.Exists(item => DateHelper.IsGreaterThanOrEqualTo(item.BirthDate, entryDate) && DateHelper.IsLessThanOrEqualTo(item.BirthDate, outputDate)))
                                    {
                                        // The numbers of this mother's remaining boars born within
                                        // the closed range from entry to output are recorded.
                                        // Several presences of one mother append to the same list.
                                        List<string> bornBoars = importReport.ImportedBoars.Where(item => POStringHelper.AreEqual(item.MotherAdditionalNo, motherAdditionalNo) && DateHelper.IsGreaterThanOrEqualTo(item.BirthDate, entryDate) && DateHelper.IsLessThanOrEqualTo(item.BirthDate, outputDate)).Select(item => item.AdditionalNo).ToList();
                                        if (result.Value.ContainsKey(motherAdditionalNo))
                                        {
                                            result.Value[motherAdditionalNo].AddRange(bornBoars);
                                        }
                                        else
                                        {
                                            result.Value.Add(motherAdditionalNo, bornBoars);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the origin numbers, among those given, that a breeder of the farm with a
        /// different additional number already holds. boars maps each imported number to its origin
        /// number and is sent as a structured table parameter. An origin number can be returned
        /// more than once when several breeders hold it.
        /// </summary>
        private static BusinessResult<List<string>> LoadExistingOriginNos(int domainId, Guid farmId, Dictionary<string, string> boars)
        {
            BusinessResult<List<string>> result = new BusinessResult<List<string>>();
            result.Value = new List<string>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                                SELECT b.OriginNo
                                FROM @table t
                                    INNER JOIN PO.Breeder b ON b.DomainId = t.DomainId AND b.FarmId = t.FarmId 
                                WHERE b.AdditionalNo != t.AdditionalNo
                                    AND b.OriginNo = t.OriginNo"))
                {
                    cmd.Parameters.Add(CreateTableBoarAIOriginNoSqlParameter(domainId, farmId, boars, "table"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetStringValue("OriginNo"));
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the accepted boars in one SQL batch and returns the breeder id of each imported
        /// number. Existing breeders of the farm are matched by additional number and updated, and
        /// unknown numbers create male breeders; BoarAI rows are then updated or inserted. The
        /// session is completed only on success.
        /// </summary>
        internal static BusinessResult<Dictionary<string, Guid>> ImportBoarsAI(int domainId, Guid farmId, List<ImportBoarAIData> boars, Dictionary<string, Guid> centerAIIds, Dictionary<KeyValuePair<Guid, string>, Guid> farmAIIds)
        {
            BusinessResult<Dictionary<string, Guid>> result = new BusinessResult<Dictionary<string, Guid>>();
            result.Value = new Dictionary<string, Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // The table parameter is copied into a local table variable first, because
                    // later statements update its Id column and a table-valued parameter is
                    // read-only. Breed is kept for the sources ThirdPartyImport and
                    // TattooingImport and overwritten otherwise. New breeders get NEWID(), sex 'M'
                    // and ToCull 0. The Id update then fills ids for new and existing breeders
                    // alike, so the BoarAI update and insert can join on BreederId.
                    cmd.CommandText = string.Format(
                        @"
                            declare @localTableBoarImport PO.TypeTableBoarAIImport;

                            INSERT INTO @localTableBoarImport SELECT * FROM @tableBoarImport;

                            --Mise à jour des reproducteurs connus
                            UPDATE b
                                SET b.BreedId = CASE WHEN i.DataSource = '{0}' OR i.dataSource = '{1}' THEN b.BreedId ELSE i.BreedId END,
                                    b.BirthDate = i.BirthDate,
                                    b.OriginNo = i.OriginNo,
                                    b.SpecificNo = i.SpecificNo,
                                    b.Name = i.Name
                            FROM @localTableBoarImport i
                                INNER JOIN PO.Breeder b ON b.DomainId = i.DomainId AND b.FarmId = i.FarmId AND b.AdditionalNo = i.AdditionalNo

                            -- Création des reproducteurs inconnus
                            INSERT INTO PO.Breeder(DomainId, Id, FarmId, BreedId, BirthThirdId, BirthDate, AdditionalNo, Sex, OriginNo, SpecificNo, Name, ToCull)
                            SELECT i.DomainId, NEWID(), i.FarmId, i.BreedId, NULL, i.BirthDate, i.AdditionalNo, 'M', i.OriginNo, i.SpecificNo, i.Name, 0
                            FROM @localTableBoarImport i
                            WHERE NOT Exists(SELECT TOP 1 1 FROM PO.Breeder b WHERE b.DomainId = i.DomainId AND b.FarmId = i.FarmId AND b.AdditionalNo = i.AdditionalNo)
                            
                            -- Récupération des ids des repros (pour ceux nouvellement créés et les existants)
                            UPDATE i
                            SET i.Id = b.Id
                            FROM @localTableBoarImport i
                                INNER JOIN PO.Breeder b ON b.DomainId = i.DomainId AND b.FarmId = i.FarmId AND b.AdditionalNo = i.AdditionalNo

                            --Mise à jour des verrats IA connus
                            UPDATE b
                                SET b.CenterAIThirdId = i.CenterAIId,
                                    b.ThirdFarmAIId = i.ThirdFarmAIId,
                                    b.StartProductionDate = i.StartProductionDate,
                                    b.EndProductionDate = i.EndProductionDate,
                                    b.DataSource = i.DataSource
                            FROM @localTableBoarImport i
                                INNER JOIN PO.BoarAI b ON b.DomainId = i.DomainId AND b.BreederId = i.Id

                            --Création des verrat IA inconnus
                            INSERT INTO PO.BoarAI(DomainId, BreederId, CenterAIThirdId, ThirdFarmAIId, StartProductionDate, EndProductionDate, DataSource)
                            SELECT i.DomainId, i.Id, i.CenterAIId, i.ThirdFarmAIId, i.StartProductionDate, i.EndProductionDate, i.DataSource
                            FROM @localTableBoarImport i
                                LEFT OUTER JOIN PO.BoarAI b ON b.DomainId = i.DomainId AND b.BreederId = i.Id
                            WHERE b.DomainId IS NULL

                            SELECT i.Id, i.AdditionalNo
                            FROM @localTableBoarImport i",
                        EnumHelper.GetDataValue(BoarAIDataSource.ThirdPartyImport),
                        EnumHelper.GetDataValue(BoarAIDataSource.TattooingImport));
                    // centerAIIds and farmAIIds turn the boars' center codes and farm AI numbers
                    // into ids while the rows are built.
                    cmd.Parameters.Add(CreateTableBoarAIImportSqlParameter(domainId, farmId, boars, centerAIIds, farmAIIds, "tableBoarImport"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Dictionary.Add throws if the same additional number comes back
                                // twice.
                                result.Value.Add(dataReader.GetStringValue("AdditionalNo"), dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the structured parameter of type [PO].[TypeTableBoarAIImport]. The metadata order
        /// must match that table type's columns, because each record is filled by ordinal. A null
        /// or empty list gives a null Value.
        /// </summary>
        private static SqlParameter CreateTableBoarAIImportSqlParameter(int domainId, Guid farmId, List<ImportBoarAIData> boars, Dictionary<string, Guid> centerAIs, Dictionary<KeyValuePair<Guid, string>, Guid> thirdFarmAISiteNumbers, string parameterName)
        {
            string paramName = parameterName;
            // A missing leading @ is added to the parameter name.
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                paramName = "@" + parameterName;
            }
            SqlParameter param = new SqlParameter(paramName, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableBoarAIImport]";
            if (boars != null && boars.Count > 0)
            {
                List<SqlDataRecord> records = new List<SqlDataRecord>();
                SqlMetaData[] metaData = new SqlMetaData[]
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("AdditionalNo", SqlDbType.NVarChar, 20),
                    new SqlMetaData("BirthDate", SqlDbType.Date),
                    new SqlMetaData("OriginNo", SqlDbType.NVarChar, 20),
                    new SqlMetaData("Name", SqlDbType.NVarChar, 100),
                    new SqlMetaData("BreedId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("StartProductionDate", SqlDbType.Date),
                    new SqlMetaData("EndProductionDate", SqlDbType.Date),
                    new SqlMetaData("CenterAIId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("ThirdFarmAIId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("SpecificNo", SqlDbType.NVarChar, 20),
                    new SqlMetaData("DataSource", SqlDbType.Char, 1)
                };
                foreach (ImportBoarAIData boar in boars)
                {
                    // Id, at ordinal 2, is never set and stays null until the batch fills it.
                    // Other optional columns left unset stay null as well.
                    SqlDataRecord record = new SqlDataRecord(metaData);
                    record.SetInt32(0, domainId);
                    record.SetGuid(1, farmId);
                    record.SetString(3, boar.AdditionalNo);
                    // BirthDate.Value is read for every boar, so each must have a birth date. The
                    // Date column type keeps only the date part.
                    record.SetDateTime(4, boar.BirthDate.Value);
                    if (!String.IsNullOrEmpty(boar.OriginNo))
                    {
                        record.SetString(5, boar.OriginNo);
                    }
                    if (!String.IsNullOrEmpty(boar.Name))
                    {
                        record.SetString(6, boar.Name);
                    }
                    if (boar.StartProductionDate.HasValue)
                    {
                        record.SetDateTime(8, boar.StartProductionDate.Value);
                    }
                    if (boar.EndProductionDate.HasValue)
                    {
                        record.SetDateTime(9, boar.EndProductionDate.Value);
                    }
                    if (!Lanlavik.GuidHelper.IsNullOrEmpty(boar.BreedId))
                    {
                        record.SetGuid(7, boar.BreedId.Value);
                    }
                    // The center id is written only when the code is known in centerAIs. The farm
                    // AI id is then looked up by the pair of that center id and the farm AI
                    // number. Example: code C mapped to id X with farm number 12 looks up the key
                    // (X, 12). With an unknown code, neither id is written.
                    if (!String.IsNullOrEmpty(boar.CenterAICode) && centerAIs.ContainsKey(boar.CenterAICode))
                    {
                        record.SetGuid(10, centerAIs[boar.CenterAICode]);
                        if (!String.IsNullOrEmpty(boar.FarmAINumber))
                        {
                            KeyValuePair<Guid, string> key = new KeyValuePair<Guid, string>(centerAIs[boar.CenterAICode], boar.FarmAINumber);
                            if (thirdFarmAISiteNumbers.ContainsKey(key))
                            {
                                record.SetGuid(11, thirdFarmAISiteNumbers[key]);
                            }
                        }
                    }
                    if (!String.IsNullOrEmpty(boar.SpecificNo))
                    {
                        record.SetString(12, boar.SpecificNo);
                    }
                    // DataSource is written as its one-character code, matching the Char(1)
                    // column.
                    record.SetString(13, EnumHelper.GetDataValue(boar.DataSource));
                    records.Add(record);
                }
                param.Value = records;
            }
            else
            {
                param.Value = null;
            }
            return param;
        }

        /// <summary>
        /// Builds the [PO].[TypeTableBoarAIOriginNo] parameter used by LoadExistingOriginNos: one
        /// record per imported number with its origin number, in the column order domain, farm,
        /// number, origin. A null or empty dictionary gives a null Value.
        /// </summary>
        private static SqlParameter CreateTableBoarAIOriginNoSqlParameter(int domainId, Guid farmId, Dictionary<string, string> datas, string parameterName)
        {
            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                paramName = "@" + parameterName;
            }
            SqlParameter param = new SqlParameter(paramName, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableBoarAIOriginNo]";
            if (!datas.IsNullOrEmpty())
            {
                List<SqlDataRecord> records = new List<SqlDataRecord>();
                SqlMetaData[] metaData = new SqlMetaData[]
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("AdditionalNo", SqlDbType.NVarChar, 20),
                    new SqlMetaData("OriginNo", SqlDbType.NVarChar, 20),
                };
                foreach (string additionalNo in datas.Keys)
                {
                    SqlDataRecord record = new SqlDataRecord(metaData);
                    record.SetInt32(0, domainId);
                    record.SetGuid(1, farmId);
                    record.SetString(2, additionalNo);
                    record.SetString(3, datas[additionalNo]);
                    records.Add(record);
                }
                param.Value = records;
            }
            else
            {
                param.Value = null;
            }
            return param;
        }

        /// <summary>
        /// Loads the given boars of the farm as BoarResult items. Farm boars are gathered in a
        /// dictionary with one BoarRegisterNo per livestock presence; the AI query then flags those
        /// already gathered and adds the others straight to the list as the BoarAI kind. Example: a
        /// boar present in two units that is also an AI boar gives one item of kind RegisterNo with
        /// two register numbers and IsBoarAI true.
        /// </summary>
        internal static BusinessResult<List<BoarResult>> LoadBoars(int domainId, Guid farmId, IEnumerable<Guid> boarIds)
        {
            BusinessResult<List<BoarResult>> result = new BusinessResult<List<BoarResult>>();
            result.Value = new List<BoarResult>();
            Dictionary<Guid, BoarResult> boars = new Dictionary<Guid, BoarResult>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT b.Id, b.AdditionalNo, b.SpecificNo, b.Name, pub.ProductionUnitId, pub.RegisterNo, l.EntryDate, l.OutputDate
                    FROM @tableIds t
                        INNER JOIN PO.Breeder b
                            ON t.DomainId = b.DomainId AND t.Id = b.Id
                        INNER JOIN PO.ProductionUnitBreeder pub
                            ON b.DomainId = pub.DomainId AND b.Id = pub.BreederId
                        INNER JOIN PO.Livestock l
                            ON pub.DomainId = l.DomainId AND pub.ProductionUnitId = l.ProductionUnitId AND pub.BreederId = l.BreederId
                    WHERE b.DomainId = @domainId And b.FarmId = @farmId "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, boarIds, "tableIds"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid boarId = dataReader.GetGuidValue("Id");
                                if (!boars.ContainsKey(boarId))
                                {
                                    BoarResult boar = new BoarResult();
                                    boar.Id = boarId;
                                    boar.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                    boar.SpecificNo = dataReader.GetStringValue("SpecificNo");
                                    boar.Name = dataReader.GetStringValue("Name");
                                    boar.Kind = BoarKind.RegisterNo;
                                    boars.Add(boarId, boar);
                                }
                                Lanlavik.Porc.Core.Breeding.Boars.Results.BoarRegisterNo registerNo = new Lanlavik.Porc.Core.Breeding.Boars.Results.BoarRegisterNo();
                                registerNo.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
                                registerNo.RegisterNo = dataReader.GetStringValue("RegisterNo");
                                // EntryDate is read as a non-nullable value; OutputDate stays null
                                // for a presence that is still open.
                                registerNo.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
                                registerNo.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
                                boars[boarId].RegisterNos.Add(registerNo);
                            }
                        }
                    }
                }
                // The AI pass is not limited to boars found in the first pass, so an AI boar
                // without any presence is still returned.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT b.Id, b.AdditionalNo, b.SpecificNo, b.Name
                    FROM @tableIds t
                    INNER JOIN PO.BoarAI a
                        ON t.DomainId = a.DomainId AND t.Id = a.BreederId
                    INNER JOIN PO.Breeder b 
                        ON b.DomainId = a.DomainId AND b.Id = a.BreederId
                    WHERE b.DomainId = @domainId And b.FarmId = @farmId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, boarIds, "tableIds"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid boarId = dataReader.GetGuidValue("Id");
                                if (boars.ContainsKey(boarId))
                                {
                                    boars[boarId].IsBoarAI = true;
                                }
                                else
                                {
                                    BoarResult boar = new BoarResult();
                                    boar.Id = boarId;
                                    boar.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                    boar.SpecificNo = dataReader.GetStringValue("SpecificNo");
                                    boar.Name = dataReader.GetStringValue("Name");
                                    boar.Kind = BoarKind.BoarAI;
                                    boar.IsBoarAI = true;
                                    result.Value.Add(boar);
                                }
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    // AI-only boars come first in the list; the dictionary values follow in the
                    // dictionary's own order.
                    result.Value.AddRange(boars.Values);
                    session.Complete();
                }
            }
            return result;
        }

        internal static BusinessResult<List<BoarResult>> LoadBoars(int domainId, Guid farmId, List<Guid> productionUnitIds, string text, int nb)
        {
            BusinessResult<List<BoarResult>> result = new BusinessResult<List<BoarResult>>();
            result.Value = new List<BoarResult>();
            Dictionary<Guid, BoarResult> boars = new Dictionary<Guid, BoarResult>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // LIKE with text + '%' makes a prefix search, and any % or _ inside text act as
                // wildcards.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT TOP(@nb) b.Id, b.AdditionalNo, b.SpecificNo, b.Name, pub.ProductionUnitId, pub.RegisterNo, l.EntryDate, l.OutputDate
                    FROM @tableProductionUnitIds pu
                        INNER JOIN PO.ProductionUnitBreeder pub
                            ON pub.DomainId = pu.DomainId AND pub.ProductionUnitId = pu.Id
                        INNER JOIN PO.Breeder b
                            ON b.DomainId = pub.DomainId AND b.Id = pub.BreederId
                        INNER JOIN PO.Livestock l
                            ON l.DomainId = pub.DomainId AND l.ProductionUnitId = pub.ProductionUnitId AND l.BreederId = pub.BreederId
                        CROSS APPLY 
                            (SELECT Top(1) 1 as IsUse
                             FROM PO.BreedingCoveringBoar boar
                             WHERE boar.DomainId = b.DomainId AND boar.BreederId = b.Id) As UseTable
                    WHERE pu.DomainId = @domainId And b.FarmId = @farmId AND b.Sex = '{0}'
                    AND (b.AdditionalNo LIKE @text+'%' Or b.Name LIKE @text+'%' Or pub.RegisterNo LIKE @text+'%')",
                        EnumHelper.GetDataValue(Sex.Male)))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableProductionUnitIds"));
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    cmd.SetParam("text", text);
                    cmd.SetParam("nb", nb);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid boarId = dataReader.GetGuidValue("Id");
                                if (!boars.ContainsKey(boarId))
                                {
                                    BoarResult boar = new BoarResult();
                                    boar.Id = boarId;
                                    boar.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                    boar.SpecificNo = dataReader.GetStringValue("SpecificNo");
                                    boar.Name = dataReader.GetStringValue("Name");
                                    boar.Kind = BoarKind.RegisterNo;
                                    boars.Add(boarId, boar);
                                }
                                Lanlavik.Porc.Core.Breeding.Boars.Results.BoarRegisterNo registerNo = new Lanlavik.Porc.Core.Breeding.Boars.Results.BoarRegisterNo();
                                registerNo.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
                                registerNo.RegisterNo = dataReader.GetStringValue("RegisterNo");
                                registerNo.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
                                registerNo.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
                                boars[boarId].RegisterNos.Add(registerNo);
                            }
                        }
                    }
                }
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT b.Id, b.AdditionalNo, b.SpecificNo, b.Name
                    FROM PO.BoarAI a
                    INNER JOIN PO.Breeder b 
                        ON b.DomainId = a.DomainId AND b.Id = a.BreederId
                    CROSS APPLY 
                            (SELECT Top(1) 1 as IsUse
                             FROM PO.BreedingCoveringBoar boar
                             WHERE boar.DomainId = b.DomainId AND boar.BreederId = b.Id) As UseTable
                    WHERE b.DomainId = @domainId And b.FarmId = @farmId
                    AND (b.AdditionalNo LIKE @text+'%' Or b.Name LIKE @text+'%')"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    cmd.SetParam("text", text);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid boarId = dataReader.GetGuidValue("Id");
                                if (!boars.ContainsKey(boarId))
                                {
                                    BoarResult boar = new BoarResult();
                                    boar.Id = boarId;
                                    boar.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                    boar.SpecificNo = dataReader.GetStringValue("SpecificNo");
                                    boar.Name = dataReader.GetStringValue("Name");
                                    boar.Kind = BoarKind.BoarAI;
                                    result.Value.Add(boar);
                                }
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    result.Value.AddRange(boars.Values);
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Same two-pass load as the BoarResult variant for the given ids, with BreedId copied onto
        /// each item. The list holds AI-only boars first and the farm boars after them.
        /// </summary>
        internal static BusinessResult<List<Lanlavik.Porc.Core.Genetic.Logs.BoarResultGenetic>> LoadBoarsGenetic(int domainId, Guid farmId, List<Guid> boarIds)
        {
            BusinessResult<List<Lanlavik.Porc.Core.Genetic.Logs.BoarResultGenetic>> result = new BusinessResult<List<Lanlavik.Porc.Core.Genetic.Logs.BoarResultGenetic>>();
            result.Value = new List<Lanlavik.Porc.Core.Genetic.Logs.BoarResultGenetic>();
            Dictionary<Guid, Lanlavik.Porc.Core.Genetic.Logs.BoarResultGenetic> boars = new Dictionary<Guid, Lanlavik.Porc.Core.Genetic.Logs.BoarResultGenetic>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT b.Id, b.AdditionalNo, b.Name, b.BreedId, b.SpecificNo, pub.ProductionUnitId, pub.RegisterNo, l.EntryDate, l.OutputDate
                    FROM @tableIds t
                        INNER JOIN PO.Breeder b
                            ON t.DomainId = b.DomainId AND t.Id = b.Id
                        INNER JOIN PO.ProductionUnitBreeder pub
                            ON b.DomainId = pub.DomainId AND b.Id = pub.BreederId
                        INNER JOIN PO.Livestock l
                            ON pub.DomainId = l.DomainId AND pub.ProductionUnitId = l.ProductionUnitId AND pub.BreederId = l.BreederId
                    WHERE b.DomainId = @domainId And b.FarmId = @farmId "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, boarIds, "tableIds"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid boarId = dataReader.GetGuidValue("Id");
                                if (!boars.ContainsKey(boarId))
                                {
                                    Lanlavik.Porc.Core.Genetic.Logs.BoarResultGenetic boar = new Lanlavik.Porc.Core.Genetic.Logs.BoarResultGenetic();
                                    boar.Id = boarId;
                                    boar.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                    boar.SpecificNo = dataReader.GetStringValue("SpecificNo");
                                    boar.Name = dataReader.GetStringValue("Name");
                                    boar.BreedId= dataReader.GetNullableValue<Guid>("BreedId");
                                    boar.Kind = BoarKind.RegisterNo;
                                    boars.Add(boarId, boar);
                                }
                                Lanlavik.Porc.Core.Breeding.Boars.Results.BoarRegisterNo registerNo = new Lanlavik.Porc.Core.Breeding.Boars.Results.BoarRegisterNo();
                                registerNo.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
                                registerNo.RegisterNo = dataReader.GetStringValue("RegisterNo");
                                registerNo.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
                                registerNo.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
                                boars[boarId].RegisterNos.Add(registerNo);
                            }
                        }
                    }
                }
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT b.Id, b.AdditionalNo, b.Name, b.BreedId, b.SpecificNo
                    FROM @tableIds t
                    INNER JOIN PO.BoarAI a
                        ON t.DomainId = a.DomainId AND t.Id = a.BreederId
                    INNER JOIN PO.Breeder b 
                        ON b.DomainId = a.DomainId AND b.Id = a.BreederId
                    WHERE b.DomainId = @domainId And b.FarmId = @farmId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, boarIds, "tableIds"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid boarId = dataReader.GetGuidValue("Id");
                                if (boars.ContainsKey(boarId))
                                {
                                    boars[boarId].IsBoarAI = true;
                                }
                                else
                                {
                                    Lanlavik.Porc.Core.Genetic.Logs.BoarResultGenetic boar = new Lanlavik.Porc.Core.Genetic.Logs.BoarResultGenetic();
                                    boar.Id = boarId;
                                    boar.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                    boar.SpecificNo = dataReader.GetStringValue("SpecificNo");
                                    boar.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
                                    boar.Name = dataReader.GetStringValue("Name");
                                    boar.Kind = BoarKind.BoarAI;
                                    boar.IsBoarAI = true;
                                    result.Value.Add(boar);
                                }
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    result.Value.AddRange(boars.Values);
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the farm's AI boars whose breeder is male. IsUse is true when the boar appears in
        /// any covering. The session is completed only on success.
        /// </summary>
        internal static BusinessResult<List<BoarAILookup>> LoadBoarsAILookup(int domainId, Guid farmId)
        {
            BusinessResult<List<BoarAILookup>> result = new BusinessResult<List<BoarAILookup>>();
            result.Value = new List<BoarAILookup>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(String.Empty))
                {
                    cmd.CommandText = string.Format(
                        CultureInfo.InvariantCulture,@"
                            SELECT b.Id, b.AdditionalNo, b.Name, b.BreedId, b.BirthDate, 
                                a.StartProductionDate, a.EndProductionDate, a.CenterAIThirdId, a.ThirdFarmAIId, 
                                cast(ISNULL(UseTable.IsUse, 0) as bit) as IsUse
                            FROM PO.BoarAI a
                                INNER JOIN PO.Breeder b ON b.DomainId = a.DomainId AND b.Id = a.BreederId 
                                OUTER APPLY 
                                    (SELECT top(1) 1 as IsUse
                                    FROM PO.BreedingCoveringBoar boar
                                    WHERE boar.DomainId = b.DomainId 
                                        and boar.BreederId = b.Id) AS UseTable
                            WHERE b.DomainId = @domainId
                                AND b.FarmId = @farmId
                                AND b.Sex = '{0}'",
                        EnumHelper.GetDataValue(Sex.Male));
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BoarAILookup boar = CreateBoarAILookupEntity(dataReader);
                                result.Value.Add(boar);
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the male breeders with a livestock presence in the production unit, one item per
        /// presence. IsUse is true when the boar appears in any covering.
        /// </summary>
        internal static BusinessResult<List<BoarFarmLookup>> LoadBoarsFarm(int domainId, Guid productionUnitId)
        {
            BusinessResult<List<BoarFarmLookup>> result = new BusinessResult<List<BoarFarmLookup>>();
            result.Value = new List<BoarFarmLookup>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT b.Id, b.AdditionalNo, b.Name, pb.RegisterNo, b.BreedId, b.BirthDate, 
                            l.EntryDate, l.OutputDate,
                            cast(ISNULL(UseTable.IsUse, 0) as bit) as IsUse
                    FROM PO.ProductionUnitBreeder pb
                        INNER JOIN PO.Breeder b
                            ON b.DomainId = pb.DomainId AND b.Id = pb.BreederId
                        INNER JOIN PO.Livestock l
                            ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId
                        OUTER APPLY 
                            (SELECT top(1) 1 as IsUse
                            FROM PO.BreedingCoveringBoar boar
                            WHERE boar.DomainId = b.DomainId 
                                and boar.BreederId = b.Id) AS UseTable
                    WHERE pb.DomainId = @domainId 
                        AND pb.ProductionUnitId = @productionUnitId
                        AND b.Sex = '{0}'",
                        EnumHelper.GetDataValue(Sex.Male)))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BoarFarmLookup boar = CreateBoarFarmLookupEntity(dataReader);
                                result.Value.Add(boar);
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Maps a row of LoadBoarsAILookup, whose column names it relies on; ThirdFarmAIId becomes
        /// FarmAIId.
        /// </summary>
        private static BoarAILookup CreateBoarAILookupEntity(DataAccessReaderResult dataReader)
        {
            return new BoarAILookup()
                {
                    Id = dataReader.GetGuidValue("Id"),
                    AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                    Name = dataReader.GetStringValue("Name"),
                    BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate"),
                    BreedId = dataReader.GetNullableValue<Guid>("BreedId"),
                    StartProductionDate = dataReader.GetNullableValue<DateTime>("StartProductionDate"),
                    EndProductionDate = dataReader.GetNullableValue<DateTime>("EndProductionDate"),
                    IsUse = dataReader.GetValue<bool>("IsUse"),
                    CenterAIThirdId = dataReader.GetNullableValue<Guid>("CenterAIThirdId"),
                    FarmAIId = dataReader.GetNullableValue<Guid>("ThirdFarmAIId")
                };
        }

        /// <summary>
        /// Maps a row of LoadBoarsFarm, including the register number and presence dates of that
        /// row, so a boar with several presences yields several lookups.
        /// </summary>
        private static BoarFarmLookup CreateBoarFarmLookupEntity(DataAccessReaderResult dataReader)
        {
            return new BoarFarmLookup()
                {
                    Id = dataReader.GetGuidValue("Id"),
                    AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                    Name = dataReader.GetStringValue("Name"),
                    BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate"),
                    BreedId = dataReader.GetNullableValue<Guid>("BreedId"),
                    RegisterNo = dataReader.GetStringValue("RegisterNo"),
                    EntryDate = dataReader.GetNullableValue<DateTime>("EntryDate"),
                    OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate"),
                    IsUse = dataReader.GetValue<bool>("IsUse")
                };
        }

        #endregion
    }
}

/*
 * Reads breeder and piglet health-treatment rows for a domain and a set of production units from
 * the PO tables, and maps each row into an analysis entity inside a BusinessResult. Both Load
 * methods follow one pattern: they bind the dates, the three treatment-kind data values and a
 * table-valued parameter of unit ids, splice a kind filter into the SQL text with string.Format,
 * then read the rows through a private mapper. The two GetLastDate methods return the most recent
 * treatment date for the units. The service uses that date to pick a default period before it
 * calls a Load method. Each method opens its own PODataAccessSession, built on the result it
 * returns.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Health;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
    internal static class HealthAnalysisDal
    {
        #region Méthodes internes

        /// <summary>
        /// Returns every breeder treatment dated from treatmentStartDate to treatmentEndDate
        /// inclusive for the given units, keeping only the kinds selected by the booleans. The
        /// inner join drops treatments that have no matching VeterinaryProduct row, while a missing
        /// HealthReason row only leaves HealthReasonFamilyId null.
        /// </summary>
        internal static BusinessResult<List<BreederHealthTreatmentAnalysis>> LoadBreederHealthAnalysis(int domainId,
                                                                            List<Guid> productionUnitIds,
                                                                            DateTime treatmentStartDate, 
                                                                            DateTime treatmentEndDate,
                                                                            bool treatmentKindVaccine,
                                                                            bool treatmentKindPreventive,
                                                                            bool treatmentKindCurative)
        {
            BusinessResult<List<BreederHealthTreatmentAnalysis>> result = new BusinessResult<List<BreederHealthTreatmentAnalysis>>();
            // Value starts as an empty list, so a query with no matching rows returns an empty
            // list rather than null.
            result.Value = new List<BreederHealthTreatmentAnalysis>();

            // The session is built on the result it serves. Complete is reached only after every
            // row has been read; an exception thrown earlier skips it while the using block
            // disposes the session.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The command starts with empty text because the SQL is only known once the kind
                // filter has been built; CommandText is assigned just before execution.
                using (var command = session.CreateSqlCommand(string.Empty))
                {
                    command.SetParam("firstDate", treatmentStartDate);
                    command.SetParam("lastDate", treatmentEndDate);

                    // All three kind parameters are bound every time, even when the chosen filter
                    // references fewer of them or none; only the filter text decides which ones
                    // the query uses.
                    command.SetParam("treatmentKindVaccine", EnumHelper.GetDataValue(TreatmentKind.VaccinationByStage));
                    command.SetParam("treatmentKindPreventive", EnumHelper.GetDataValue(TreatmentKind.PreventiveMassTreatment));
                    command.SetParam("treatmentKindCurative", EnumHelper.GetDataValue(TreatmentKind.CurativeMassTreatment));

                    // Unit ids go in as one table-valued parameter named tableIds, joined on both
                    // DomainId and Id, so a unit matches only within domainId and an empty id list
                    // yields no rows.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                    // The single {0} receives the kind filter through string.Format, so any
                    // literal brace added to this SQL must be doubled or Format throws a
                    // FormatException.
                    string commonRequest = @"
                    SELECT bht.ProductionUnitId, bht.BreederId, bht.TreatmentDate, bht.TreatmentKind, bht.TreatmentNature, vp.TherapeuticClassId
                    , hr.HealthReasonFamilyId, bht.HealthReasonId
                    FROM @tableIds t
                    INNER JOIN PO.BreederHealthTreatment bht ON t.DomainId = bht.DomainId AND t.Id = bht.ProductionUnitId	
			        INNER JOIN PO.VeterinaryProduct vp ON bht.DomainId = vp.DomainId AND bht.VeterinaryProductId = vp.Id
                    LEFT OUTER JOIN PO.HealthReason hr On bht.DomainId = hr.DomainId And bht.HealthReasonId = hr.Id 
                    WHERE bht.TreatmentDate >= @firstDate AND bht.TreatmentDate <= @lastDate
                    {0} ";

                    //Chargement des données Eleveur avec le filtre des types de soins sélectionné
                    string treatmentKindFilter = string.Empty;
                    // The three-way test must come first, because each pair test below would also
                    // match when all three flags are true. Example: vaccine and curative only skip
                    // the first three tests and reach the fourth branch, which adds an OR on those
                    // two kinds. When no flag is set, no branch adds text, and the query returns
                    // every kind, exactly as when all three are set.
                    if (treatmentKindVaccine & treatmentKindPreventive & treatmentKindCurative)
                    {
                        //tous sélectionnés on n'ajoute pas de filtre
                        treatmentKindFilter += string.Empty;
                    }
                    else if (treatmentKindVaccine & treatmentKindPreventive)
                    {
		                // Columns are qualified with the bht alias, and each fragment starts with
		                // AND because it lands right after the date range in this query's WHERE
		                // clause.
		                treatmentKindFilter += " AND  (bht.TreatmentKind = @treatmentKindVaccine OR bht.TreatmentKind = @treatmentKindPreventive) ";
                    }
                    else if (treatmentKindPreventive & treatmentKindCurative)
	                {
		                treatmentKindFilter += " AND  (bht.TreatmentKind = @treatmentKindPreventive OR bht.TreatmentKind = @treatmentKindCurative) ";
	                }
                    else if(treatmentKindVaccine & treatmentKindCurative)
	                {
		                treatmentKindFilter += " AND  (bht.TreatmentKind = @treatmentKindVaccine OR bht.TreatmentKind = @treatmentKindCurative) ";
	                }
                    else if (treatmentKindVaccine)
	                {
		                treatmentKindFilter += " AND  bht.TreatmentKind = @treatmentKindVaccine ";
	                }
            	    else if (treatmentKindPreventive)
	                {
		                treatmentKindFilter += " AND  bht.TreatmentKind = @treatmentKindPreventive ";
	                }
	                else if (treatmentKindCurative)
	                {
		                treatmentKindFilter += " AND  bht.TreatmentKind = @treatmentKindCurative ";
	                }
                    // InvariantCulture keeps the result independent of the thread culture. The
                    // spliced text is always one of the fixed fragments above, and dates and kinds
                    // reach SQL Server only as bound parameters.
                    command.CommandText = string.Format(System.Globalization.CultureInfo.InvariantCulture, commonRequest, treatmentKindFilter);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Rows are added in read order, and the query has no ORDER BY, so the
                            // list order is whatever SQL Server returns.
                            BreederHealthTreatmentAnalysis breederHealthTreatementAnalysis = CreateBreederHealthTreatmentAnalysisEntity(dataReader);
                            result.Value.Add(breederHealthTreatementAnalysis);
                        }
                    }
                }
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Returns piglet treatments for the units within the inclusive date range. PigletNumber is
        /// either taken as stored or, when it is not stored, rebuilt from the litter's counts at
        /// the treatment date. Rows from the three UNION ALL branches are concatenated without
        /// removing duplicates.
        /// </summary>
        internal static BusinessResult<List<PigletHealthTreatmentAnalysis>> LoadPigletHealthAnalysis(int domainId,
                                                                            List<Guid> productionUnitIds,
                                                                            DateTime treatmentStartDate,
                                                                            DateTime treatmentEndDate,
                                                                            bool treatmentKindVaccine,
                                                                            bool treatmentKindPreventive,
                                                                            bool treatmentKindCurative)
        {
            BusinessResult<List<PigletHealthTreatmentAnalysis>> result = new BusinessResult<List<PigletHealthTreatmentAnalysis>>();
            result.Value = new List<PigletHealthTreatmentAnalysis>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (var command = session.CreateSqlCommand(string.Empty))
                {
                    // Unlike the breeder query, each branch here also filters the treatment
                    // table's DomainId on @domainId, on top of the join with the table parameter.
                    command.SetParam("domainId", domainId);
                    command.SetParam("firstDate", treatmentStartDate);
                    command.SetParam("lastDate", treatmentEndDate);
                    command.SetParam("treatmentKindVaccine", EnumHelper.GetDataValue(TreatmentKind.VaccinationByStage));
                    command.SetParam("treatmentKindPreventive", EnumHelper.GetDataValue(TreatmentKind.PreventiveMassTreatment));
                    command.SetParam("treatmentKindCurative", EnumHelper.GetDataValue(TreatmentKind.CurativeMassTreatment));
                    // These two values restrict the second branch's weaning join to partial
                    // weaning events, whose WeanedBy count is subtracted from the litter.
                    command.SetParam("kindWeaning", EnumHelper.GetDataValue(BreedingEventKind.Weaning));
                    command.SetParam("weaningPartial", EnumHelper.GetDataValue(BreedingEventNature.PartialWeaning));

                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                    // All branches output the same eight columns in the same order, so a column
                    // added to one must be added to all at that position. First branch:
                    // PigletNumber is stored on the treatment. Second: PigletNumber is null and
                    // the treatment points to a farrowing, so the count is LiveBorn + Adopted -
                    // Removed - partial WeanedBy up to the treatment date - mortality dated up to
                    // it, e.g. 12 + 1 - 2 - 4 - 3 = 4. Third: adoptive weaning, so Adopted -
                    // Removed - mortality, e.g. 10 - 1 - 2 = 7. Missing weaning or mortality
                    // counts as 0 through isnull.
                    string commonRequest = @"
                    Select ProductionUnitId,c1.Id as PigletHealthTreatmentId,TreatmentDate,TreatmentKind,TherapeuticClassId
                        , HealthReasonFamilyId, c1.HealthReasonId, PigletNumber 
                    From @tableIds p 
                        Inner Join PO.PigletHealthTreatment c1 On p.DomainId = c1.DomainId And p.Id = ProductionUnitId 
                        Inner Join PO.VeterinaryProduct c3 On c1.DomainId = c3.DomainId And VeterinaryProductId = c3.Id 
                        Left Outer Join PO.HealthReason c2 On c2.DomainId = c1.DomainId And c2.Id = c1.HealthReasonId 
                    Where c1.DomainId = @domainId AND TreatmentDate Between @firstDate AND @lastDate
                         And PigletNumber is not null
                    {0} 
                    Union All 	-- Sevrage partiel
                    Select ht.ProductionUnitId,ht.Id as PigletHealthTreatmentId,ht.TreatmentDate,ht.TreatmentKind,TherapeuticClassId
                        , HealthReasonFamilyId, ht.HealthReasonId
                        , f.LiveBorn + f.Adopted - f.Removed - isnull(w.WeanedBy,0) - isnull(Sum(pm.Number),0) as PigletNumber 
                    From @tableIds p 
                        Inner Join PO.PigletHealthTreatment ht On p.DomainId = ht.DomainId And p.Id = ht.ProductionUnitId 
                        Inner Join PO.VeterinaryProduct c5 On ht.DomainId = c5.DomainId And VeterinaryProductId = c5.Id 
                        Inner Join PO.BreedingFarrowing f On ht.DomainId = f.DomainId And ht.BreedingEventId = f.BreedingEventId 
                        Inner Join PO.BreedingEvent fe On f.DomainId = fe.DomainId And f.BreedingEventId = fe.Id 
                        Left Outer Join PO.BreedingEvent we 
	                       On we.DomainId = fe.DomainId 
	                       And we.BreederId = fe.BreederId 
	                       And we.ProductionUnitId = fe.ProductionUnitId
	                       And we.Parity = fe.Parity 
                            And we.Kind = @kindWeaning 
                            And we.Nature = @weaningPartial
                            And we.EventDate <= TreatmentDate 
                        Left Outer Join PO.BreedingWeaning w 
	                       On w.DomainId = we.DomainId 
	                       And w.BreedingEventId = we.Id 
                        Left Outer Join PO.BreedingEventPigletMortalityValue pm 
	                       On pm.DomainId = f.DomainId 
	                       And pm.BreedingEventId = f.BreedingEventId 
	                       And pm.Date IS NOT NULL
	                       And pm.Date <= TreatmentDate 
                        Left Outer Join PO.HealthReason c4 On c4.DomainId = ht.DomainId And c4.Id = ht.HealthReasonId 
                    Where ht.DomainId = @domainId
                        AND ht.TreatmentDate Between @firstDate AND @lastDate
                        And ht.PigletNumber is null
                    {0}     
                    Group By ht.ProductionUnitId,ht.Id,ht.TreatmentDate,ht.TreatmentKind,TherapeuticClassId
                        , HealthReasonFamilyId
                        , ht.HealthReasonId
                        , f.LiveBorn, f.Adopted, f.Removed, w.WeanedBy
                    Union All  -- Sevrage adoptif
                    Select ProductionUnitId,c1.Id as PigletHealthTreatmentId,TreatmentDate,TreatmentKind,TherapeuticClassId
                        ,HealthReasonFamilyId, c1.HealthReasonId
                        ,Adopted - Removed - isnull(Sum(Number),0) as PigletNumber 
                    From @tableIds p 
                        Inner Join PO.PigletHealthTreatment c1 On p.DomainId = c1.DomainId And p.Id = ProductionUnitId 
                        Inner Join PO.BreedingAdoptiveWeaning c2 On c1.DomainId = c2.DomainId And c1.BreedingEventId = c2.BreedingEventId 
                        Inner Join PO.VeterinaryProduct c5 On c1.DomainId = c5.DomainId And VeterinaryProductId = c5.Id 
                        Left Outer Join PO.BreedingEventPigletMortalityValue c3 
	                       On c3.DomainId = c2.DomainId 
	                       And c3.BreedingEventId = c2.BreedingEventId 
	                       And Date IS NOT NULL
	                       And Date <= TreatmentDate 
                        Left Outer Join PO.HealthReason c4 On c4.DomainId = c1.DomainId And c4.Id = c1.HealthReasonId 
                    Where c1.DomainId = @domainId AND TreatmentDate Between @firstDate AND @lastDate 
                        And PigletNumber is null
                    {0} 
                    Group By c1.ProductionUnitId,c1.Id,TreatmentDate,TreatmentKind,TherapeuticClassId
                        , HealthReasonFamilyId
                        , c1.HealthReasonId
                        , Adopted, Removed ";

                    //Chargement des données Porcelet avec le filtre des types de soins sélectionné
                    string treatmentKindFilter = string.Empty;
                    // The same filter text is substituted at all three {0} spots, so it restricts
                    // each branch. In the second and third branches it sits before Group By, so it
                    // filters rows before they are summed. The branch order and the no-selection
                    // case behave as in the breeder method.
                    if (treatmentKindVaccine & treatmentKindPreventive & treatmentKindCurative)
                    {
                        //tous sélectionnés on n'ajoute pas de filtre
                        treatmentKindFilter += string.Empty;
                    }
                    else if (treatmentKindVaccine & treatmentKindPreventive)
                    {
                        // TreatmentKind is left unqualified because the branches use different
                        // aliases (c1, ht). It must resolve to a single column in each branch's
                        // joined tables, or SQL Server rejects the query as ambiguous.
                        treatmentKindFilter += " AND (TreatmentKind = @treatmentKindVaccine OR TreatmentKind = @treatmentKindPreventive) ";
                    }
                    else if (treatmentKindPreventive & treatmentKindCurative)
                    {
                        treatmentKindFilter += " AND (TreatmentKind = @treatmentKindPreventive OR TreatmentKind = @treatmentKindCurative) ";
                    }
                    else if (treatmentKindVaccine & treatmentKindCurative)
                    {
                        treatmentKindFilter += " AND (TreatmentKind = @treatmentKindVaccine OR TreatmentKind = @treatmentKindCurative) ";
                    }
                    else if (treatmentKindVaccine)
                    {
                        treatmentKindFilter += " AND TreatmentKind = @treatmentKindVaccine ";
                    }
                    else if (treatmentKindPreventive)
                    {
                        treatmentKindFilter += " AND TreatmentKind = @treatmentKindPreventive ";
                    }
                    else if (treatmentKindCurative)
                    {
                        treatmentKindFilter += " AND TreatmentKind = @treatmentKindCurative ";
                    }
                    // Format fills every {0} with the same argument.
                    command.CommandText = string.Format(System.Globalization.CultureInfo.InvariantCulture, commonRequest, treatmentKindFilter);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // UNION ALL takes its column names from the first branch, so those are
                            // the names the mapper reads, including PigletNumber.
                            PigletHealthTreatmentAnalysis pigletHealthTreatementAnalysis = CreatePigletHealthTreatmentAnalysisEntity(dataReader);
                            result.Value.Add(pigletHealthTreatementAnalysis);
                        }
                    }
                }
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Finds the latest TreatmentDate among the given units' breeder treatments, with no date
        /// or kind filter. Value stays null when the units have no treatment. The session is
        /// completed only while the result is still successful.
        /// </summary>
        internal static BusinessResult<DateTime?> GetLastDateOfBreederHealthTreatment(int domainId, List<Guid> productionUnitIds)
        {
            BusinessResult<DateTime?> businessResult = new BusinessResult<DateTime?>();


            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                using (var command = dataAccessSession.CreateSqlCommand(@"
                    SELECT TOP 1 TreatmentDate
                    FROM @tableIds t
                    INNER JOIN PO.BreederHealthTreatment bht ON t.DomainId = bht.DomainId AND t.Id = bht.ProductionUnitId                        
                    ORDER BY TreatmentDate Desc"))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));

                    DataAccessScalarResult result = command.ExecuteScalar();
                    // No row gives a null CommandResult, which leaves Value at null; InitFilter
                    // then leaves the filter dates unset.
                    if (result.CommandResult != null)
                    {
                        businessResult.Value = (DateTime?)result.CommandResult;
                    }
                    if (businessResult.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }


            return businessResult;

        }

        /// <summary>
        /// Same lookup as the breeder version, run over the piglet treatment table, with the alias
        /// bht reused for that table.
        /// </summary>
        internal static BusinessResult<DateTime?> GetLastDateOfPigletHealthTreatment(int domainId, List<Guid> productionUnitIds)
        {
            BusinessResult<DateTime?> businessResult = new BusinessResult<DateTime?>();


            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                using (var command = dataAccessSession.CreateSqlCommand(@"
                    SELECT TOP 1 TreatmentDate
                    FROM @tableIds t
                    INNER JOIN PO.PigletHealthTreatment bht ON t.DomainId = bht.DomainId AND t.Id = bht.ProductionUnitId                        
                    ORDER BY TreatmentDate Desc"))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));

                    DataAccessScalarResult result = command.ExecuteScalar();
                    if (result.CommandResult != null)
                    {
                        businessResult.Value = (DateTime?)result.CommandResult;
                    }
                    if (businessResult.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }


            return businessResult;

        }

        #endregion

        #region Mapping

        /// <summary>
        /// Builds one breeder entity from the current reader row. Call it only after Read has
        /// returned true, and keep the column names in step with the aliases in the breeder SELECT.
        /// </summary>
        private static BreederHealthTreatmentAnalysis CreateBreederHealthTreatmentAnalysisEntity(DataAccessReaderResult dataReader)
        {
            var breederTreatmentAnalysis = new BreederHealthTreatmentAnalysis();
            breederTreatmentAnalysis.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            breederTreatmentAnalysis.BreederId = dataReader.GetGuidValue("BreederId");
            breederTreatmentAnalysis.TreatmentDate = dataReader.GetValue<DateTime>("TreatmentDate");
            // TreatmentKind is read as a string and turned into the enum by EnumHelper, the same
            // helper whose GetDataValue produced the values bound to the kind parameters.
            breederTreatmentAnalysis.TreatmentKind = EnumHelper.GetValueOfEnum<TreatmentKind>(dataReader.GetStringValue("TreatmentKind"));
            breederTreatmentAnalysis.TherapeuticClassId = dataReader.GetStringValue("TherapeuticClassId");
            // HealthReasonFamilyId comes from the left-joined HealthReason table, so it can be
            // null when the treatment has no reason.
            breederTreatmentAnalysis.HealthReasonFamilyId = dataReader.GetStringValue("HealthReasonFamilyId");
            Nullable<Guid> healthReasonId = dataReader.GetNullableValue<Guid>("HealthReasonId");
            if (!healthReasonId.HasValue)
            {
                // A treatment without a reason gets Constants.EmptyHealthReasonId instead of null,
                // so HealthReasonId always holds a Guid and every reason-less treatment carries
                // that same id.
                breederTreatmentAnalysis.HealthReasonId = Constants.EmptyHealthReasonId;
            }
            else
            {

                breederTreatmentAnalysis.HealthReasonId = healthReasonId.Value;
            }

            return breederTreatmentAnalysis;
        }

        /// <summary>
        /// Same mapping as the breeder one, without BreederId and with PigletNumber added.
        /// </summary>
        private static PigletHealthTreatmentAnalysis CreatePigletHealthTreatmentAnalysisEntity(DataAccessReaderResult dataReader)
        {
            var pigletTreatmentAnalysis = new PigletHealthTreatmentAnalysis();
            pigletTreatmentAnalysis.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            pigletTreatmentAnalysis.TreatmentDate = dataReader.GetValue<DateTime>("TreatmentDate");
            pigletTreatmentAnalysis.TreatmentKind = EnumHelper.GetValueOfEnum<TreatmentKind>(dataReader.GetStringValue("TreatmentKind"));
            pigletTreatmentAnalysis.TherapeuticClassId = dataReader.GetStringValue("TherapeuticClassId");
            pigletTreatmentAnalysis.HealthReasonFamilyId = dataReader.GetStringValue("HealthReasonFamilyId");
            Nullable<Guid> healthReasonId = dataReader.GetNullableValue<Guid>("HealthReasonId");
            if (!healthReasonId.HasValue)
            {
                pigletTreatmentAnalysis.HealthReasonId = Constants.EmptyHealthReasonId;
            }
            else
            {

                pigletTreatmentAnalysis.HealthReasonId = healthReasonId.Value;
            }
            // PigletNumber is read as a plain int, whether it was stored or computed in the second
            // or third query branch.
            pigletTreatmentAnalysis.PigletNumber = dataReader.GetValue<int>("PigletNumber");

            return pigletTreatmentAnalysis;
        }
        #endregion
    }
}

/*
 * Reads and writes the SQL Server rows behind a sow's record card. That covers her identity on the
 * farm and on each production unit, her breeding events with the details specific to each kind,
 * the health treatments given to her and her piglets, and the list rows used by report iterations.
 * Each public method opens its own PODataAccessSession around a BusinessResult, runs parameterized
 * commands and returns that result. Events load in two phases: LoadBreedingEvents builds typed
 * objects through the factory, then the kind-specific Load methods fill those objects in place by
 * matching event ids. Batch writes send their rows as table-valued parameters built by the private
 * Create...SqlParameter helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Reports.Iterations;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Données d'accès pour les objets de la fiche truie.
    /// </summary>
    internal static class SowSheetDal
    {
        /// <summary>
        /// Create ReportIterationSow
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        private static ReportIterationSow CreateReportIterationSow(DataAccessReaderResult dataReader)
        {
            // Maps one row of the LoadReportIterationSows query onto a ReportIterationSow. Every
            // column name read here must match a column or alias in that query, for example
            // FormatedRegisterNo, MaxCoveringDate or AdditionalNoFather. Renaming an alias on one
            // side without the other breaks the read.
            var sow = new ReportIterationSow();

            // Id, EntryDate and BirthDate are read as non-nullable values. They come from the
            // inner-joined PO.Livestock and PO.Breeder rows, so each returned sow is expected to
            // carry them.
            sow.Id = dataReader.GetValue<Guid>("BreederId");
            sow.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            // EntryNature is converted with no emptiness check, unlike OutputNature and the
            // last-event values below. Every livestock row therefore needs an entry nature that
            // EnumHelper can map to BreedingEventNature.
            sow.EntryNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("EntryNature"));
            sow.EntryParity = dataReader.GetNullableValue<short>("EntryParity");
            // OutputDate is nullable. It stays null for a livestock row that has no output date
            // recorded.
            sow.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
           
            // OutputNature can be empty or NULL. In that case the conversion is skipped and the
            // property keeps its default instead of being parsed from an empty string.
            string outputNatureValue;
            outputNatureValue = dataReader.GetStringValue("OutputNature");
            if (!outputNatureValue.IsNullOrEmpty())
            {
                sow.OutputNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(outputNatureValue);
            }

            // RegisterNo and EarTagNo come from the sow's PO.ProductionUnitBreeder row on the
            // requested unit. AdditionalNo and SpecificNo come from PO.Breeder and are the same on
            // every unit.
            sow.RegisterNo = dataReader.GetStringValue("RegisterNo");
            // FormatedRegisterNo is computed in SQL as Right(Replicate(' ',20)+RegisterNo,20). The
            // number is right-aligned in 20 characters. For example '1234' becomes sixteen spaces
            // followed by '1234'. A number longer than 20 characters keeps only its last 20.
            sow.FormatedRegisterNo = dataReader.GetStringValue("FormatedRegisterNo");
            sow.EarTagNo = dataReader.GetStringValue("EarTagNo");
            sow.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            sow.SpecificNo = dataReader.GetStringValue("SpecificNo");
            sow.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
            sow.BirthDate = dataReader.GetValue<DateTime>("BirthDate");
            // ToCull is a bit in PO.Breeder but an integer on the report row. True becomes 1 and
            // false becomes 0.
            sow.ToCull = dataReader.GetValue<bool>("ToCull") ? 1 : 0;
            sow.TeatsNumber = dataReader.GetNullableValue<short>("TeatsNumber");
            
            // Kind, Nature, Parity, BatchId and EventDate come from the left outer join on the
            // event named by the livestock's LastEventLastParityId. A sow with no such event gets
            // NULLs for all of them, which is why Kind and Nature are parsed only when they are
            // non-empty.
            string lastEventKindValue;
            lastEventKindValue = dataReader.GetStringValue("Kind");
            if (!lastEventKindValue.IsNullOrEmpty())
            {
                sow.LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(lastEventKindValue);
            }

            string lastEventNatureValue;
            lastEventNatureValue = dataReader.GetStringValue("Nature");
            if (!lastEventNatureValue.IsNullOrEmpty())
            {
                sow.LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(lastEventNatureValue);
            }

            // Parity, BatchId and EventDate of the last event are nullable for the same reason:
            // the left join may find no event.
            sow.LastEventParity = dataReader.GetNullableValue<short>("Parity");
            // BatchId is chosen in SQL. It is the event's BatchId when the event belongs to the
            // requested production unit, and its TransferBatchId otherwise.
            sow.LastEventBatchId = dataReader.GetNullableValue<Guid>("BatchId");
            sow.LastEventDate = dataReader.GetNullableValue<DateTime>("EventDate");
            // MaxCoveringDate and MaxFarrowingDate are the latest event dates of those two kinds
            // over all of the sow's events in the domain, whatever their production unit. Each is
            // NULL when the sow has no event of that kind.
            sow.MaxCoveringDate = dataReader.GetNullableValue<DateTime>("MaxCoveringDate");
            sow.MaxFarrowingDate = dataReader.GetNullableValue<DateTime>("MaxFarrowingDate");
            // Parent additional numbers come from the Father and Mother outer applies. These pick
            // the genealogy parent of male sex and of female sex respectively, and give NULL when
            // that parent is not recorded.
            sow.AdditionalNoMother = dataReader.GetStringValue("AdditionalNoMother");
            sow.AdditionalNoFather = dataReader.GetStringValue("AdditionalNoFather");
            // LocalizationId comes from the production-unit identity row and may be NULL.
            sow.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            sow.AdditionalNoMother = dataReader.GetStringValue("AdditionalNoMother");
            sow.AdditionalNoFather = dataReader.GetStringValue("AdditionalNoFather");
            return sow;
        }

        /// <summary>
        /// Charger les vue report truies
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="productionUnitId"></param>
        /// <param name="sowIds"></param>
        /// <returns></returns>
        public static BusinessResult<List<ReportIterationSow>> LoadReportIterationSows(int domainId, Guid productionUnitId, List<Guid> sowIds)
        {
            // Value starts as an empty list. Callers therefore get an empty list, not null, when
            // no sow matches or when the rows are not read.
            var result = new BusinessResult<List<ReportIterationSow>>();
            result.Value = new List<ReportIterationSow>();

            // The session is built around result. The IsSuccess test after the command decides
            // whether any row is read into the list.
            using (var session = new PODataAccessSession(result))
            {
                // Four values are formatted into the SQL text by their position in the argument
                // list. The data values of Covering, Male, Female and Farrowing fill {0}, {1}, {2}
                // and {3}. {3} appears in the Farrowing apply before {1} and {2}, so the
                // placeholder number, not where it sits in the text, decides which value it gets.
                // Any new argument must be appended after the existing four.
                using (var cmd = session.CreateSqlCommand(
                    @"
                    Select l.BreederId, l.EntryDate, l.EntryParity, l.EntryNature, l.OutputDate, l.OutputNature
                         , pub.RegisterNo, Right(Replicate(' ',20)+pub.RegisterNo,20) as FormatedRegisterNo, pub.EarTagNo, Pub.LocalizationId
                         , b.AdditionalNo, b.SpecificNo, b.BreedId, b.BirthDate, b.ToCull, b.TeatsNumber
                         , bep.Kind, bep.Nature, bep.Parity
                         , CASE WHEN bep.ProductionUnitId = @productionUnitId THEN bep.BatchId ELSE bep.TransferBatchId END AS BatchId
                         , bep.EventDate, Covering.MaxCoveringDate
                         , Farrowing.MaxFarrowingDate
                         , Father.AdditionalNo as AdditionalNoFather, Mother.AdditionalNo as AdditionalNoMother
                    From @tableIds t 
                    Inner Join PO.Livestock l
                        On l.DomainId = t.DomainId And l.ProductionUnitId = t.ProductionUnitId And l.BreederId = t.Id
                    Inner Join PO.ProductionUnitBreeder pub 
                        On pub.DomainId = l.DomainId And pub.ProductionUnitId = l.ProductionUnitId And pub.BreederId = l.BreederId
                    Inner Join PO.Breeder b 
                        On b.DomainId = l.DomainId And b.Id = l.BreederId
                    Left Outer Join PO.BreedingEvent bep 
                        On bep.DomainId = l.DomainId And bep.Id = l.LastEventLastParityId
                    Outer Apply (Select Max(be.EventDate) As MaxCoveringDate 
                                 From PO.BreedingEvent be 
                                 Where be.DomainId = l.DomainId And be.BreederId  = l.BreederId And be.Kind = '{0}') As Covering
                    Outer Apply (Select Max(be.EventDate) As MaxFarrowingDate 
                                 From PO.BreedingEvent be 
                                 Where be.DomainId = l.DomainId And be.BreederId  = l.BreederId And be.Kind = '{3}') As Farrowing
                    OUTER APPLY (SELECT bM.AdditionalNo 
                        FROM PO.Genealogy gM
                        INNER JOIN PO.Breeder bM 
                            ON gM.DomainId = bM.DomainId 
                            AND gM.ParentBreederId = bM.Id
                        WHERE gm.DomainId = b.DomainId 
                        AND gm.BreederId = b.Id 
                        AND bM.Sex = '{1}') AS Father
                    OUTER APPLY (SELECT bM.AdditionalNo 
                        FROM PO.Genealogy gM
                        INNER JOIN PO.Breeder bM 
                            ON gM.DomainId = bM.DomainId 
                            AND gM.ParentBreederId = bM.Id
                        WHERE gm.DomainId = b.DomainId 
                        AND gm.BreederId = b.Id 
                        AND bM.Sex = '{2}') AS Mother ",EnumHelper.GetDataValue(BreedingEventKind.Covering),
                                                        EnumHelper.GetDataValue(Sex.Male),
                                                        EnumHelper.GetDataValue(Sex.Female),
                                                        EnumHelper.GetDataValue(BreedingEventKind.Farrowing)
                                           )
                )
                {
                    // The table parameter carries domainId, productionUnitId and every requested
                    // sow id. The inner join to PO.Livestock on all three keeps only sows that
                    // have a livestock row on that unit. Ids that have none are absent from the
                    // result, and no error is raised.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, sowIds, "tableIds"));
                    // @productionUnitId is also set on its own because the CASE that chooses
                    // between BatchId and TransferBatchId compares the event's unit with it.
                    cmd.SetParam("productionUnitId", productionUnitId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        // Rows are read only while the result still reports success. Otherwise the
                        // list stays empty.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // The query has no ORDER BY, so the list comes back in whatever
                                // order the server returns the rows.
                                result.Value.Add(CreateReportIterationSow(dataReader));
                            }
                        }
                    }
                }
                // Read methods call Complete once the commands have run, whatever the result. The
                // write methods further down call it only on success.
                session.Complete();
            }

            return result;
        }


        /// <summary>
        /// Charger l'identité «ferme».
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="sowId">Identifiant de la truie.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult<SowSheetFarmIdentity> LoadFarmIdentity(int domainId, Guid sowId)
        {
            // Value stays null unless the breeder exists and is female. The genealogy and remark
            // steps that follow each run only while the result is successful.
            var result = new BusinessResult<SowSheetFarmIdentity>();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            SELECT b.AdditionalNo, b.BreedId, b.BirthDate, b.BirthThirdId, b.OriginNo, b.SpecificNo
                                , b.ToCull, b.Sex, b.IsValidCareer, b.TeatsNumber
                            FROM PO.Breeder b 
                            WHERE b.DomainId = @domainId 
                                AND b.Id = @sowId "))
                {
                    // Both keys are needed because PO.Breeder rows are identified by domain and id
                    // together.
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("sowId", sowId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            if (dataReader.Read())
                            {
                                // A breeder that exists but whose Sex is not female gets the
                                // SowInvalid error instead of an identity. This loader therefore
                                // refuses any non-female breeder id.
                                if (EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")) != Sex.Female)
                                {
                                    result.AddError(BusinessErrorKindsCore.SowSheet.SowInvalid, "Core.Breeding.SowSheets.Errors.SexInvalid");
                                }
                                else
                                {
                                    // Only this branch creates Value. The later steps touch Value
                                    // only after an IsSuccess check.
                                    result.Value = CreateSowSheetFarmIdentity(dataReader);
                                }
                            }
                            else
                            {
                                // When no row matches the domain and id, the result gets
                                // SowUnknown and Value stays null.
                                result.AddError(BusinessErrorKindsCore.SowSheet.SowUnknown, "Core.Breeding.SowSheets.Errors.SowUnknown");
                            }
                        }
                    }
                }

                // No.Mère No.père
                if (result.IsSuccess)
                {
                    // Each PO.Genealogy row links the sow to one parent. The parent's sex decides
                    // whether that row fills the mother number or the father number.
                    using (var cmd = session.CreateSqlCommand(@"
                            SELECT b.AdditionalNo, b.Sex
                            FROM PO.Genealogy g
                                INNER JOIN PO.Breeder b
                                    ON b.DomainId = g.DomainId AND b.Id = g.ParentBreederId
                            WHERE g.DomainId = @domainId 
                                AND g.BreederId = @sowId "))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("sowId", sowId);
                        using (var dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                // Parents are read in server order. If two parents share a sex,
                                // the one read last overwrites the earlier number. A parent whose
                                // sex is neither female nor male is ignored.
                                while (dataReader.Read())
                                {
                                    var sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex"));
                                    if (sex == Sex.Female)
                                    {
                                        result.Value.MotherAdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                    }
                                    else if (sex == Sex.Male)
                                    {
                                        result.Value.FatherAdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                    }
                                }
                            }
                        }
                    }
                }

                // Remarque Carrière
                if (result.IsSuccess)
                {
                    // Career remarks are loaded through RemarkDal for this single sow id, under
                    // the Breeder concept and sub-concept. The returned dictionary is keyed by sow
                    // id.
                    var loadRemarkValuesResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Breeder, RemarkSubConceptKind.Breeder, new List<Guid> { sowId });

                    // Merging copies any error from the remark load into this method's result. The
                    // test below then stops Value from being filled with a failed load.
                    result.Merge(loadRemarkValuesResult);

                    // The dictionary has no key when the sow has no career remarks. CareerRemarks
                    // is then left unset.
                    if (result.IsSuccess
                     && loadRemarkValuesResult.Value.ContainsKey(sowId))
                    {
                        result.Value.CareerRemarks = loadRemarkValuesResult.Value[sowId];
                    }
                }

                // Complete runs here even when the sow was unknown or not female. Those outcomes
                // are reported through result, not through the session.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charger les identités en relation avec les unités de production.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="sowId">Identifiant de la truie.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult<List<SowSheetProductionUnitIdentity>> LoadProductionUnitIdentities(int domainId, Guid sowId)
        {
            // The method returns one identity for each PO.ProductionUnitBreeder row of the sow,
            // over every production unit of the domain. The list is empty when she has none.
            var result = new BusinessResult<List<SowSheetProductionUnitIdentity>>();
            result.Value = new List<SowSheetProductionUnitIdentity>();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            SELECT b.ProductionUnitId, b.RegisterNo, b.EarTagNo, b.LocalizationId
                            FROM PO.ProductionUnitBreeder b 
                            WHERE b.DomainId = @domainId 
                                AND b.BreederId = @sowId "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("sowId", sowId);
                    // The query has no ORDER BY, so the identities come back in server order.
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Each row becomes a separate identity carrying its own
                                // ProductionUnitId, which UpdateProductionUnitIdentity later uses
                                // to find the row again.
                                result.Value.Add(CreateSowSheetProductionUnitIdentity(dataReader));
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charger le premier id de truie sur une unité de production.        
        /// </summary>
        /// <param name="domainId"> l'id de la ferme.</param>
        /// <param name="productionUnitId">l'unité de production.</param>        
        /// <returns>id de la première truie.</returns>
        public static BusinessResult<Guid?> LoadOneSowIdFromProductionUnit(int domainId, Guid productionUnitId)
        {
            // This overload passes no sow to exclude, so the first female found on the unit is
            // returned whatever her id.
            return LoadOneSowIdFromProductionUnit(domainId, productionUnitId, null);
        }

        /// <summary>
        /// Charger le premier id de truie sur une unité de production.        
        /// </summary>
        /// <param name="domainId"> l'id de la ferme.</param>
        /// <param name="productionUnitId">l'unité de production.</param>
        /// <param name="sowId">l'id de la truie à ignorer.</param>
        /// <returns>id de la première truie.</returns>
        public static BusinessResult<Guid?> LoadOneSowIdFromProductionUnit(int domainId, Guid productionUnitId, Guid? sowId)
        {
            // Value stays null when the unit has no female livestock row left after the optional
            // exclusion.
            var result = new BusinessResult<Guid?>();

            using (var session = new PODataAccessSession(result))
            {
                // The query takes the first female livestock row by ascending OutputDate. In SQL
                // Server NULL sorts first in ascending order, so a sow with no output date is
                // preferred over any sow that has one. Ties are not ordered further, so which of
                // several such sows is returned is not fixed.
                using (var cmd = session.CreateSqlCommand(@"
                            SELECT TOP 1 l.BreederId
                            FROM PO.Livestock l
                            INNER JOIN PO.Breeder b
                                ON b.DomainId = l.DomainId
                                   AND b.Id = l.BreederId
                            WHERE l.DomainId = @domainId 
                                AND l.ProductionUnitId = @productionUnitId 
                                AND b.Sex = '{0}'
                            ORDER BY l.OutputDate ", EnumHelper.GetDataValue(Sex.Female)))
                {
                    // To exclude a sow, the SQL text is patched: 'ORDER BY' is replaced with 'AND
                    // l.BreederId <> @sowId ORDER BY', which appends the condition to the WHERE
                    // clause. This works only while the query contains that one ORDER BY. The
                    // replacement and the @sowId parameter are skipped when sowId is null or empty
                    // as judged by IsNullOrEmpty.
                    if (!sowId.IsNullOrEmpty())
                    {
                        cmd.CommandText = cmd.CommandText.Replace("ORDER BY", "AND l.BreederId <> @sowId ORDER BY");
                        cmd.SetParam("sowId", sowId);
                    }

                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Because of TOP 1 this loop runs at most once. With no row, Value
                                // stays null.
                                result.Value = dataReader.GetGuidValue("BreederId");
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Create farm identity from a data reader.
        /// </summary>
        /// <param name="dataReader">Datareader à partir duquel on constitue l'instance d'identité «ferme».</param>
        /// <returns>Identité créée.</returns>
        private static SowSheetFarmIdentity CreateSowSheetFarmIdentity(DataAccessReaderResult dataReader)
        {
            // Builds the identity from the PO.Breeder row read by LoadFarmIdentity. Sex is checked
            // by that caller before this runs and is not copied. The mother number, father number
            // and career remarks are added afterwards by the same caller.
            var sowFarmIdentity = new SowSheetFarmIdentity
                                      {
                                          AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                                          OriginNo = dataReader.GetStringValue("OriginNo"),
                                          SpecificNo = dataReader.GetStringValue("SpecificNo"),
                                          BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate"),
                                          BirthThirdId = dataReader.GetNullableValue<Guid>("BirthThirdId"),
                                          BreedId = dataReader.GetNullableValue<Guid>("BreedId"),
                                          ToCull = dataReader.GetValue<bool>("ToCull"),
                                          IsValidCareer = dataReader.GetValue<bool>("IsValidCareer"),
                                          TeatsNumber = dataReader.GetNullableValue<short>("TeatsNumber")
                                      };

            return sowFarmIdentity;
        }

        /// <summary>
        /// Create identité,UP from a data reader.
        /// </summary>
        /// <param name="dataReader">Datareader à partir duquel on constitue l'instance d'identité «unité de production».</param>
        /// <returns>Identité créée.</returns>
        private static SowSheetProductionUnitIdentity CreateSowSheetProductionUnitIdentity(DataAccessReaderResult dataReader)
        {
            // Maps one PO.ProductionUnitBreeder row. ProductionUnitId is required. LocalizationId
            // may be NULL.
            var productionUnitIdentity = new SowSheetProductionUnitIdentity
                                             {
                                                 ProductionUnitId = dataReader.GetValue<Guid>("ProductionUnitId"),
                                                 RegisterNo = dataReader.GetStringValue("RegisterNo"),
                                                 EarTagNo = dataReader.GetStringValue("EarTagNo"),
                                                 LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId")
                                             };

            return productionUnitIdentity;
        }

        /// <summary>
        /// Charger les événements de reproduction.
        /// </summary>
        /// <param name="domainId">Code de de la ferme.</param>
        /// <param name="sowId">Identifiant de la truie.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult<List<SowSheetBreedingEvent>> LoadBreedingEvents(int domainId, Guid sowId)
        {
            // Returns every breeding event of the sow in the domain, across all production units
            // and unordered. Each event is already typed by SowSheetBreedingEventFactory. Their
            // kind-specific fields stay empty until the matching Load method below is called with
            // the events of that kind.
            var result = new BusinessResult<List<SowSheetBreedingEvent>>();
            result.Value = new List<SowSheetBreedingEvent>();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            SELECT e.Id, e.ProductionUnitId, e.EventDate, e.Kind, e.Parity, e.Nature, e.IsReal, e.BatchId, e.TransferBatchId, e.LocalizationId
                            FROM PO.BreedingEvent e
                            WHERE e.DomainId = @domainId 
                                AND e.BreederId = @sowId "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("sowId", sowId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Each row goes through CreateSowSheetBreedingEvent, which picks
                                // the subtype from Kind and Nature before copying the common
                                // columns.
                                result.Value.Add(CreateSowSheetBreedingEvent(dataReader));
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charger les entrées.
        /// </summary>
        /// <param name="domainId">Code de de la ferme.</param>
        /// <param name="entries">Données renseignant les événements de type entrée.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult LoadBreedingEntries(int domainId, List<SowSheetBreedingEvent> entries)
        {
            // Fills the given entry objects in place and returns only a status. The caller's list
            // objects are what carry the loaded values.
            var result = new BusinessResult();

            // All ids are sent as one table parameter, so a single query fetches the details of
            // every entry at once.
            var entryIds = entries.Select(item => item.Id).ToList();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            SELECT e.BreedingEventId, e.OriginThirdId, e.Weight
                                , e.InvoiceNumber, e.VoucherNumber, e.DeliveryDate, e.PurchasePrice, e.Source
                            FROM @table t
                                INNER JOIN PO.BreedingEntry e
                                    ON e.DomainId = t.DomainId 
                                    AND e.BreedingEventId = t.Id "))
                {
                    // This overload of CreateTableIdSqlParameter takes only the domain and the
                    // ids. The join pairs each id with its PO.BreedingEntry row.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, entryIds, "table"));

                    using (var dataReader = cmd.ExecuteReader())
                    {
                        // When the result already reports failure, no entry is filled.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Each row is matched back to its event by a linear search on the
                                // id. The 'as' cast yields null for an event that is not a
                                // SowSheetBreedingEntry, such as a transfer entry in the same
                                // list, so that row is skipped instead of failing.
                                var entry = entries.FirstOrDefault(item => item.Id.IsEqual(dataReader.GetValue<Guid>("BreedingEventId"))) as SowSheetBreedingEntry;
                                if (entry != null)
                                {
                                    ComplementSowSheetBreedingEntry(dataReader, entry);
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
        /// Charger les entrées par transfert.
        /// </summary>
        /// <param name="domainId">Code de de la ferme.</param>
        /// <param name="entries">Données renseignant les événements de type entrée.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult LoadBreedingTransferEntries(int domainId, List<SowSheetBreedingEvent> entries)
        {
            // Returns only events that have both a PO.BreedingEntry row and a PO.BreedingTransfer
            // row naming them as the entry side. An entry with no transfer link gets no origin
            // unit.
            var result = new BusinessResult();

            // The ids of every given event are sent. Plain entries in the list join no transfer
            // row and come back with nothing.
            var entryIds = entries.Select(item => item.Id).ToList();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            SELECT e.BreedingEventEntryId, o.ProductionUnitId as OriginProductionUnitId, entry.Weight
                            FROM @table t
                                INNER JOIN PO.BreedingEntry entry
                                    ON entry.DomainId = t.DomainId 
                                    AND entry.BreedingEventId = t.Id
                                INNER JOIN PO.BreedingTransfer e
                                    ON e.DomainId = t.DomainId 
                                    AND e.BreedingEventEntryId = t.Id
                                INNER JOIN PO.BreedingEvent o
                                    ON o.DomainId = e.DomainId 
                                    AND o.Id = e.BreedingEventOutputId"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, entryIds, "table"));

                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // The 'as' cast keeps only SowSheetBreedingTransferEntry objects.
                                // The row key is BreedingEventEntryId because the transfer table
                                // holds the entry id under that name.
                                var entry = entries.FirstOrDefault(item => item.Id.IsEqual(dataReader.GetValue<Guid>("BreedingEventEntryId"))) as SowSheetBreedingTransferEntry;
                                if (entry != null)
                                {
                                    // The origin production unit is the unit of the output event
                                    // at the other end of the transfer. The query reaches that
                                    // event through BreedingEventOutputId.
                                    ComplementSowSheetBreedingTransferEntry(dataReader, entry);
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
        /// Charger les échographies.
        /// </summary>
        /// <param name="domainId">Code de de la ferme.</param>
        /// <param name="ultrasonographies">Données renseignant les événements de type Echographie.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult LoadBreedingUltrasonographies(int domainId, List<SowSheetBreedingEvent> ultrasonographies)
        {
            // Fills each ultrasonography with its operator. Events with no
            // PO.BreedingUltrasonography row are left unchanged.
            var result = new BusinessResult();

            var ultrasonographyIds = ultrasonographies.Select(item => item.Id).ToList();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            SELECT u.BreedingEventId, u.OperatorThirdId
                            FROM @table t
                                INNER JOIN PO.BreedingUltrasonography u
                                    ON u.DomainId = t.DomainId 
                                    AND u.BreedingEventId = t.Id "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ultrasonographyIds, "table"));

                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // The 'as' cast skips any event in the list that is not an
                                // ultrasonography.
                                var ultrasonography = ultrasonographies.FirstOrDefault(item => item.Id.IsEqual(dataReader.GetValue<Guid>("BreedingEventId"))) as SowSheetBreedingUltrasonography;
                                if (ultrasonography != null)
                                {
                                    ComplementSowSheetBreedingUltrasonography(dataReader, ultrasonography);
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
        /// Charger les couvertures.
        /// </summary>
        /// <param name="domainId">Code de de la ferme.</param>
        /// <param name="coverings">Données renseignant les événements de type Couverture.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult LoadBreedingCoverings(int domainId, List<SowSheetBreedingEvent> coverings)
        {
            // Loading runs two queries in the same session: first the covering details, then up to
            // four boars per covering from PO.BreedingCoveringBoar.
            var result = new BusinessResult();

            var coveringIds = coverings.Select(item => item.Id).ToList();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            SELECT c.BreedingEventId, c.OperatorThirdId, c.CoveringTypeId, c.DayMoment, c.BoarBreedId
                            FROM @table t
                                INNER JOIN PO.BreedingCovering c
                                    ON c.DomainId = t.DomainId 
                                    AND c.BreedingEventId = t.Id "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, coveringIds, "table"));

                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Details are matched by id. The 'as' cast skips events that are
                                // not coverings.
                                var covering = coverings.FirstOrDefault(item => item.Id.IsEqual(dataReader.GetValue<Guid>("BreedingEventId"))) as SowSheetBreedingCovering;
                                if (covering != null)
                                {
                                    ComplementSowSheetBreedingCovering(dataReader, covering);
                                }
                            }
                        }
                    }
                }

                // The boar query runs only if the detail query left the result successful.
                if (result.IsSuccess)
                {
                    // Rows come sorted by event id and then by OrderNo. The counter below relies
                    // on that sort to number each covering's boars from 1.
                    using (var cmd = session.CreateSqlCommand(@"
                            SELECT c.BreedingEventId, c.BreederId
                            FROM @table t
                                INNER JOIN PO.BreedingCoveringBoar c
                                    ON c.DomainId = t.DomainId 
                                    AND c.BreedingEventId = t.Id 
                            ORDER BY c.BreedingEventId, c.OrderNo"))
                    {
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, coveringIds, "table"));

                        using (var dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                // Starts as Guid.Empty, so the first row always counts as a new
                                // covering and resets the order to 1.
                                var lastBreedingEventId = new Guid();
                                var order = 0;

                                while (dataReader.Read())
                                {
                                    var covering = coverings.FirstOrDefault(item => item.Id.IsEqual(dataReader.GetValue<Guid>("BreedingEventId"))) as SowSheetBreedingCovering;
                                    if (covering != null)
                                    {
                                        // Worked example: rows (C1,b1), (C1,b2), (C2,b3) give
                                        // order 1, 2 and then 1 again. C1 gets BoarId1=b1 and
                                        // BoarId2=b2, and C2 gets BoarId1=b3.
                                        if (lastBreedingEventId.IsEqual(dataReader.GetValue<Guid>("BreedingEventId")))
                                        {
                                            order++;
                                        }
                                        else
                                        {
                                            order = 1;
                                        }

                                        // Only the first four boars of a covering are kept. A
                                        // fifth row reaches no case and is dropped.
                                        switch (order)
                                        {
                                            case 1:
                                                covering.BoarId1 = dataReader.GetValue<Guid>("BreederId");
                                                break;
                                            case 2:
                                                covering.BoarId2 = dataReader.GetValue<Guid>("BreederId");
                                                break;
                                            case 3:
                                                covering.BoarId3 = dataReader.GetValue<Guid>("BreederId");
                                                break;
                                            case 4:
                                                covering.BoarId4 = dataReader.GetValue<Guid>("BreederId");
                                                break;
                                        }

                                        // Updated only for rows matched to a covering, so a row of
                                        // an unmatched event does not disturb the count of the
                                        // next covering.
                                        lastBreedingEventId = dataReader.GetValue<Guid>("BreedingEventId");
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

        /// <summary>
        /// Charger les mises-bas.
        /// </summary>
        /// <param name="domainId">Code de de la ferme.</param>
        /// <param name="breederId">Code de la truie.</param>
        /// <param name="farrowings">Données renseignant les événements de type Mise-bas.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult LoadBreedingFarrowings(int domainId, Guid breederId, List<SowSheetBreedingEvent> farrowings)
        {
            // Fills each farrowing in five steps that share one session: the details, the piglet
            // remarks, the piglet mortality values, whether a child born on that date exists, and
            // the counts taken from tattooings. Each step runs only if everything before it
            // succeeded.
            var result = new BusinessResult();

            // The same id list is reused by the remark, mortality and tattooing steps, so every
            // farrowing is queried in a single call per step.
            var breedingfarrowingIds = farrowings.Select(item => item.Id).ToList();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            SELECT f.BreedingEventId, f.OperatorThirdId, f.Liveborn, f.Stillborn, f.Mummified
                                 , f.MaleLiveborn, f.Adopted, f.Removed, f.Dead, f.Kept, f.LivebornWeight, f.ChildBreedId
                            FROM @table t
                                INNER JOIN PO.BreedingFarrowing f
                                    ON f.DomainId = t.DomainId 
                                    AND f.BreedingEventId = t.Id "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingfarrowingIds, "table"));

                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // The 'as' cast skips ids that do not belong to a
                                // SowSheetBreedingFarrowing.
                                var farrowing = farrowings.FirstOrDefault(item => item.Id.IsEqual(dataReader.GetValue<Guid>("BreedingEventId"))) as SowSheetBreedingFarrowing;
                                if (farrowing != null)
                                {
                                    ComplementSowSheetBreedingFarrowing(dataReader, farrowing);
                                }
                            }
                        }
                    }
                }

                // Remarques Porcelets

                if (result.IsSuccess)
                {
                    // Piglet remarks are keyed by farrowing event id and queried under the
                    // BreedingEvent_Farrowing_Piglets concept with no sub-concept.
                    var loadRemarkValuesResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.BreedingEvent_Farrowing_Piglets, RemarkSubConceptKind.NoSubConcept, breedingfarrowingIds);

                    result.Merge(loadRemarkValuesResult);

                    if (result.IsSuccess)
                    {
                        // The foreach casts every element to SowSheetBreedingFarrowing. The list
                        // must hold farrowings only, because any other subtype throws
                        // InvalidCastException here and in the loops below.
                        foreach (SowSheetBreedingFarrowing farrowing in farrowings)
                        {
                            if (loadRemarkValuesResult.Value.ContainsKey(farrowing.Id))
                            {
                                farrowing.PigletsRemarkValues = loadRemarkValuesResult.Value[farrowing.Id];
                                // The set is loaded with NoSubConcept and then tagged with the
                                // Farrowing sub-concept on the event.
                                farrowing.PigletsRemarkValues.SubConceptKind = RemarkSubConceptKind.Farrowing;
                            }
                        }
                    }
                }

                // Valeurs Porcelet mortalité
                if (result.IsSuccess)
                {
                    // Mortality values for every farrowing id are fetched in one call. The false
                    // argument is passed to PigletMortalityDal as given. Farrowings without values
                    // keep their previous PigletMortalityValues.
                    var loadPigletMortalityValuesResult = PigletMortalityDal.LoadPigletMortalityValues(domainId, breedingfarrowingIds, false);

                    result.Merge(loadPigletMortalityValuesResult);

                    if (result.IsSuccess)
                    {
                        foreach (SowSheetBreedingFarrowing farrowing in farrowings)
                        {
                            if (loadPigletMortalityValuesResult.Value.ContainsKey(farrowing.Id))
                            {
                                farrowing.PigletMortalityValues = loadPigletMortalityValuesResult.Value[farrowing.Id];
                            }
                        }
                    }
                }

                // Existence enfant
                if (result.IsSuccess)
                {
                    // GetFarrowingIdsWithChild is called with the sow id as the mother and with
                    // each farrowing's event date.
                    var loadFarrowingIdsWithChildResult = GetFarrowingIdsWithChild(domainId, breederId, farrowings);

                    result.Merge(loadFarrowingIdsWithChildResult);

                    if (result.IsSuccess)
                    {
                        foreach (SowSheetBreedingFarrowing farrowing in farrowings)
                        {
                            // ExistChild is assigned for every farrowing, true or false, so a
                            // stale value from an earlier load is always overwritten.
                            farrowing.ExistChild = loadFarrowingIdsWithChildResult.Value.Contains(farrowing.Id);
                        }
                    }
                }

                // Existence boucle truie + Décompte des boucles porc
                if (result.IsSuccess)
                {
                    // Tattooings are fetched grouped by farrowing id. The false argument is passed
                    // to TattooingDal as given. The whole block is skipped when nothing comes
                    // back.
                    var loadTattooingFromFarrowingsResult = TattooingDal.LoadTattooingFromFarrowings(domainId, breedingfarrowingIds, false);

                    result.Merge(loadTattooingFromFarrowingsResult);

                    if (result.IsSuccess
                     && !loadTattooingFromFarrowingsResult.Value.IsNullOrEmpty())
                    {
                        foreach (SowSheetBreedingFarrowing farrowing in farrowings)
                        {
                            if (loadTattooingFromFarrowingsResult.Value.ContainsKey(farrowing.Id))
                            {
                                // Each tattooing falls into exactly one counter. Stillborn is
                                // tested first, then male, and any other sex counts as female. The
                                // counters are incremented from their current values and are not
                                // reset here.
                                foreach (var tattooing in loadTattooingFromFarrowingsResult.Value[farrowing.Id])
                                {
                                    if (tattooing.IsStillborn)
                                    {
                                        farrowing.StillbornsTattooingNumber++;
                                    }
                                    else if (tattooing.Sex == Sex.Male)
                                    {
                                        farrowing.MalesTattooingNumber++;
                                    }
                                    else
                                    {
                                        farrowing.FemalesTattooingNumber++;
                                    }

                                    // TattooingsMortalityMinDate keeps the earliest mortality
                                    // date. An unset value compares as DateTime.MaxValue, so the
                                    // first date found always wins. Example: dates of the 10th,
                                    // then the 4th, then the 7th give the 10th, then the 4th, and
                                    // the 7th does not replace it.
                                    if (tattooing.PigletMortalityDate.HasValue)
                                    {
                                        if (tattooing.PigletMortalityDate.Value.IsLessThan(farrowing.TattooingsMortalityMinDate.GetValueOrDefault(DateTime.MaxValue)))
                                        {
                                            farrowing.TattooingsMortalityMinDate = tattooing.PigletMortalityDate.Value;
                                        }
                                    }

                                    // One sold or renewal tattooing is enough to set
                                    // ExistBreederTattooing. This code never sets it back to
                                    // false.
                                    if (tattooing.IsSold
                                        || tattooing.IsRenewal)
                                    {
                                        farrowing.ExistBreederTattooing = true;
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

        /// <summary>
        /// Permet de récupérer les ids des farrowing contenant un enfant.
        /// </summary>
        /// <param name="domainId">Code de de la ferme.</param>
        /// <param name="breederId">Code de la truie.</param>
        /// <param name="farrowings">Liste des farrowing à vérifier.</param>
        /// <returns>Résultat d'action.</returns>
        private static BusinessResult<List<Guid>> GetFarrowingIdsWithChild(int domainId, Guid breederId, List<SowSheetBreedingEvent> farrowings)
        {
            // Returns the ids of the farrowings for which the sow has a genealogy child whose
            // birth date equals the farrowing's event date. A farrowing with several such children
            // appears once per child. The caller only uses Contains, so the duplicates do no harm.
            var result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (var session = new PODataAccessSession(result))
            {
                // The join compares b.BirthDate with the event date for equality. A child is found
                // only when both values match exactly, time part included.
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT t.FarrowingId 
                        FROM @table t
                            INNER JOIN PO.Genealogy g
                                ON g.DomainId = t.DomainId AND g.ParentBreederId = t.MotherId
                            INNER JOIN PO.Breeder b 
                                ON b.DomainId = g.DomainId AND b.Id = g.BreederId
                        WHERE b.DomainId = @domainId 
                            AND b.BirthDate = t.BirthDate"))
                {
                    // @domainId is set separately because the WHERE clause filters the child
                    // breeder on it as well as on the table row's domain.
                    cmd.SetParam("domainId", domainId);
                    // The table parameter carries one row per farrowing, with the sow as MotherId
                    // and the farrowing's event date as BirthDate.
                    cmd.Parameters.Add(CreateTableBreedingFarrowingSearchChildSqlParameter(domainId, breederId, farrowings, "table"));

                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Only the farrowing id is read. The caller needs nothing about
                                // the child itself.
                                result.Value.Add(dataReader.GetGuidValue("FarrowingId"));
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Create the table parameter to use for searching farrowing containing a child.
        /// </summary>
        /// <param name="domainId">Code de l'élevage.</param>
        /// <param name="breederId">Code de la truie.</param>
        /// <param name="breedingFarrowings">Liste des farrowing.</param>
        /// <param name="parameterName">Nom du paramètre de la table.</param>
        /// <returns>Paramètre structuré.</returns>
        private static SqlParameter CreateTableBreedingFarrowingSearchChildSqlParameter(int domainId, Guid breederId, List<SowSheetBreedingEvent> breedingFarrowings, string parameterName)
        {
            // An '@' is added when missing, so 'table' and '@table' name the same parameter.
            var fullParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                fullParameterName = "@" + parameterName;
            }

            // The parameter is structured and typed as the server table type
            // [PO].[TypeTableBreedingFarrowingSearchChild]. The metadata below must list that
            // type's columns in the same order, because the records map to the type by position.
            var parameter = new SqlParameter(fullParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableBreedingFarrowingSearchChild]";

            // An empty or null list sends null instead of an empty record list, because ADO.NET
            // rejects an empty SqlDataRecord enumeration. The server then sees an empty table and
            // the query returns no rows.
            if (!breedingFarrowings.IsNullOrEmpty())
            {
                var sqlRows = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                var sqlMetaDatum = new[]
                                   {
                                       new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                                       new Microsoft.SqlServer.Server.SqlMetaData("FarrowingId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("MotherId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("BirthDate", SqlDbType.DateTime2)
                                   };

                foreach (var breedingFarrowing in breedingFarrowings)
                {
                    var sqlRow = new Microsoft.SqlServer.Server.SqlDataRecord(sqlMetaDatum);
                    // Every row repeats the same domain id, which the query joins on.
                    sqlRow.SetInt32(0, domainId);
                    sqlRow.SetGuid(1, breedingFarrowing.Id);
                    // The same breeder id goes into every row, so the search covers one mother's
                    // litters.
                    sqlRow.SetGuid(2, breederId);
                    // EventDate is nullable on events, and .Value throws InvalidOperationException
                    // when it has no value. Every farrowing passed in must therefore carry a date.
                    sqlRow.SetDateTime(3, breedingFarrowing.EventDate.Value);
                    sqlRows.Add(sqlRow);
                }

                parameter.Value = sqlRows;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Charger les sevrages standards.
        /// </summary>
        /// <param name="domainId">Code de de la ferme.</param>
        /// <param name="weanings">Données renseignant les événements de type sevrage.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult LoadBreedingWeanings(int domainId, List<SowSheetBreedingEvent> weanings)
        {
            // Covers standard and partial weanings, which the factory both maps to
            // SowSheetBreedingWeaning. The 'as' cast below skips adoptive weanings, which
            // LoadBreedingAdoptiveWeanings fills.
            var result = new BusinessResult();

            var weaningIds = weanings.Select(item => item.Id).ToList();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            SELECT w.BreedingEventId, w.OperatorThirdId, w.WeanedBy, w.WeanedOf, w.WeanedTotalWeight
                            FROM @table t
                                INNER JOIN PO.BreedingWeaning w
                                    ON w.DomainId = t.DomainId 
                                    AND w.BreedingEventId = t.Id "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningIds, "table"));

                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // The row key is BreedingEventId of PO.BreedingWeaning, which
                                // matches the event's own Id.
                                var weaning = weanings.FirstOrDefault(item => item.Id.IsEqual(dataReader.GetValue<Guid>("BreedingEventId"))) as SowSheetBreedingWeaning;
                                if (weaning != null)
                                {
                                    ComplementSowSheetBreedingWeaning(dataReader, weaning);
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
        /// Charger les sevrages adoptifs.
        /// </summary>
        /// <param name="domainId">Code de de la ferme.</param>
        /// <param name="weanings">Données renseignant les événements de type sevrage adoptif.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult LoadBreedingAdoptiveWeanings(int domainId, List<SowSheetBreedingEvent> weanings)
        {
            // Works like the farrowing loader but has only three steps: the details, the piglet
            // remarks and the piglet mortality values. It does not run the child step or the
            // tattooing step.
            var result = new BusinessResult();

            var weaningIds = weanings.Select(item => item.Id).ToList();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            SELECT w.BreedingEventId, w.OperatorThirdId, w.Adopted, w.Removed, w.Dead, w.WeanedBy, w.WeanedAverageAge, w.WeanedTotalWeight
                            FROM @table t
                                INNER JOIN PO.BreedingAdoptiveWeaning w
                                    ON w.DomainId = t.DomainId 
                                    AND w.BreedingEventId = t.Id "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningIds, "table"));

                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // The 'as' cast skips standard weanings in the list. Their details
                                // come from PO.BreedingWeaning instead.
                                var weaning = weanings.FirstOrDefault(item => item.Id.IsEqual(dataReader.GetValue<Guid>("BreedingEventId"))) as SowSheetBreedingAdoptiveWeaning;
                                if (weaning != null)
                                {
                                    ComplementSowSheetBreedingAdoptiveWeaning(dataReader, weaning);
                                }
                            }
                        }
                    }
                }

                // Remarques Porcelets
                if (result.IsSuccess)
                {
                    // Remarks are queried under the same farrowing-piglets concept as farrowings,
                    // then tagged with the AdoptiveWeaning sub-concept below.
                    var loadRemarkValuesResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.BreedingEvent_Farrowing_Piglets, RemarkSubConceptKind.NoSubConcept, weaningIds);

                    result.Merge(loadRemarkValuesResult);

                    if (result.IsSuccess)
                    {
                        // The foreach cast requires every element to be a
                        // SowSheetBreedingAdoptiveWeaning. Any other subtype throws
                        // InvalidCastException.
                        foreach (SowSheetBreedingAdoptiveWeaning weaning in weanings)
                        {
                            if (loadRemarkValuesResult.Value.ContainsKey(weaning.Id))
                            {
                                weaning.PigletsRemarkValues = loadRemarkValuesResult.Value[weaning.Id];
                                weaning.PigletsRemarkValues.SubConceptKind = RemarkSubConceptKind.AdoptiveWeaning;
                            }
                        }
                    }
                }

                // Valeurs Porcelet mortalité
                if (result.IsSuccess)
                {
                    // Mortality values are looked up by the adoptive weaning ids, in the same way
                    // as for farrowings.
                    var loadPigletMortalityValuesResult = PigletMortalityDal.LoadPigletMortalityValues(domainId, weaningIds, false);

                    result.Merge(loadPigletMortalityValuesResult);

                    if (result.IsSuccess)
                    {
                        foreach (SowSheetBreedingAdoptiveWeaning weaning in weanings)
                        {
                            if (loadPigletMortalityValuesResult.Value.ContainsKey(weaning.Id))
                            {
                                weaning.PigletMortalityValues = loadPigletMortalityValuesResult.Value[weaning.Id];
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charger les avortements.
        /// </summary>
        /// <param name="domainId">Code de de la ferme.</param>
        /// <param name="abortions">Information renseignant les événements de type Avortement.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult LoadBreedingAbortions(int domainId, List<SowSheetBreedingEvent> abortions)
        {
            // Fills the runt count of each abortion. Abortions with no PO.BreedingAbortion row are
            // left unchanged.
            var result = new BusinessResult();

            var abortionIds = abortions.Select(item => item.Id).ToList();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            SELECT a.BreedingEventId, a.Runt
                            FROM @table t
                                INNER JOIN PO.BreedingAbortion a
                                    ON a.DomainId = t.DomainId 
                                    AND a.BreedingEventId = t.Id "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, abortionIds, "table"));

                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                var abortion = abortions.FirstOrDefault(item => item.Id.IsEqual(dataReader.GetValue<Guid>("BreedingEventId"))) as SowSheetBreedingAbortion;
                                if (abortion != null)
                                {
                                    ComplementSowSheetBreedingAbortion(dataReader, abortion);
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
        /// Charger les sorties.
        /// </summary>
        /// <param name="domainId">Code de de la ferme.</param>
        /// <param name="outputs">Données renseignant les événements de type Sortie.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult LoadBreedingOutputs(int domainId, List<SowSheetBreedingEvent> outputs)
        {
            // Fills plain outputs. The 'as' cast below skips transfer outputs in the same list,
            // which LoadBreedingTransferOutputs fills.
            var result = new BusinessResult();

            var outputIds = outputs.Select(item => item.Id).ToList();

            using (var session = new PODataAccessSession(result))
            {
                // The query selects all ten detail columns read by
                // ComplementSowSheetBreedingOutput. A column added there must also be added here.
                using (var cmd = session.CreateSqlCommand(@"
                            SELECT o.BreedingEventId, o.CullingCauseId, o.RecipientThirdId, o.Pregnancy
                                , o.LeavingReason, o.InvoiceNumber, o.VoucherNumber, o.SalePrice, o.Weight, o.SaleReason
                            FROM @table t
                                INNER JOIN PO.BreedingOutput o
                                    ON o.DomainId = t.DomainId 
                                    AND o.BreedingEventId = t.Id "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, outputIds, "table"));

                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                var output = outputs.FirstOrDefault(item => item.Id.IsEqual(dataReader.GetValue<Guid>("BreedingEventId"))) as SowSheetBreedingOutput;
                                if (output != null)
                                {
                                    ComplementSowSheetBreedingOutput(dataReader, output);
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
        /// Charger les sorties par transfert.
        /// </summary>
        /// <param name="domainId">Code de de la ferme.</param>
        /// <param name="outputs">Données renseignant les événements de type Sortie.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult LoadBreedingTransferOutputs(int domainId, List<SowSheetBreedingEvent> outputs)
        {
            // The destination unit, register number and ear tag come from the entry event at the
            // other end of PO.BreedingTransfer and from the sow's PO.ProductionUnitBreeder row on
            // that unit. If that identity row is missing, the inner join drops the output and it
            // is not filled.
            var result = new BusinessResult();

            var outputIds = outputs.Select(item => item.Id).ToList();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            SELECT o.BreedingEventOutputId, e.ProductionUnitId as DestinationProductionUnitId, output.Weight
                                , pb.RegisterNo, pb.EarTagNo
                            FROM @table t
                                INNER JOIN PO.BreedingOutput output
                                    ON output.DomainId = t.DomainId 
                                    AND output.BreedingEventId = t.Id
                                INNER JOIN PO.BreedingTransfer o
                                    ON o.DomainId = t.DomainId 
                                    AND o.BreedingEventOutputId = t.Id
                                INNER JOIN PO.BreedingEvent e
                                    ON e.DomainId = o.DomainId 
                                    AND e.Id = o.BreedingEventEntryId
                                INNER JOIN PO.ProductionUnitBreeder pb
                                    ON pb.DomainId = e.DomainId 
                                    AND pb.ProductionUnitId = e.ProductionUnitId
                                    AND pb.BreederId = e.BreederId "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, outputIds, "table"));

                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // The row key is BreedingEventOutputId, the name the transfer
                                // table uses for the output event's id.
                                var output = outputs.FirstOrDefault(item => item.Id.IsEqual(dataReader.GetValue<Guid>("BreedingEventOutputId"))) as SowSheetBreedingTransferOutput;
                                if (output != null)
                                {
                                    ComplementSowSheetBreedingTransferOutput(dataReader, output);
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
        /// Create specific breeding event from a data reader.
        /// </summary>
        /// <param name="dataReader">Datareader à partir duquel on constitue l'instance d'événement de reproduction.</param>
        /// <returns>Evénement créé.</returns>
        private static SowSheetBreedingEvent CreateSowSheetBreedingEvent(DataAccessReaderResult dataReader)
        {
            // Kind and Nature are parsed first because they decide which subtype the factory
            // creates. They are then copied onto the object as well.
            var kind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("Kind"));
            var nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature"));

            // The factory can return null for a kind and nature pair it does not list. The
            // assignments below require it to have returned an instance.
            var breedingEvent = SowSheetBreedingEventFactory(kind, nature);
            breedingEvent.Id = dataReader.GetValue<Guid>("Id");
            breedingEvent.ProductionUnitId = dataReader.GetValue<Guid>("ProductionUnitId");
            breedingEvent.EventDate = dataReader.GetNullableValue<DateTime>("EventDate");
            breedingEvent.Kind = kind;
            breedingEvent.Nature = nature;
            breedingEvent.Parity = dataReader.GetNullableValue<short>("Parity");
            // IsReal is read as a required bit, unlike the nullable date, parity and batch columns
            // around it.
            breedingEvent.IsReal = dataReader.GetValue<bool>("IsReal");
            breedingEvent.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            breedingEvent.TransferBatchId = dataReader.GetNullableValue<Guid>("TransferBatchId");
            breedingEvent.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            return breedingEvent;
        }

        /// <summary>
        /// Créer un objet événement de reproduction spécifique en fonction de sa nature
        /// </summary>
        /// <param name="kind">Type de l'événement.</param>
        /// <param name="nature">Nature de l'événement.</param>
        /// <returns>Evénement spécifique.</returns>
        private static SowSheetBreedingEvent SowSheetBreedingEventFactory(BreedingEventKind kind, BreedingEventNature nature)
        {
            // Returns null for any kind that is not listed, and for an Entry, Weaning or Output
            // kind whose nature matches none of that kind's branches.
            SowSheetBreedingEvent breedingEvent = null;
            switch (kind)
            {
                case BreedingEventKind.Entry:
                    // Entry splits by nature into a plain entry or a transfer entry. Each has its
                    // own detail loader and its own save methods.
                    if (nature == BreedingEventNature.Entry)
                    {
                        breedingEvent = new SowSheetBreedingEntry();
                    }
                    else if (nature == BreedingEventNature.TransferEntry)
                    {
                        breedingEvent = new SowSheetBreedingTransferEntry();
                    }

                    break;
                // Ultrasonography, Abortion, Heat, Farrowing and Covering each map to one type
                // whatever their nature.
                case BreedingEventKind.Ultrasonography:
                    breedingEvent = new SowSheetBreedingUltrasonography();
                    break;
                case BreedingEventKind.Abortion:
                    breedingEvent = new SowSheetBreedingAbortion();
                    break;
                case BreedingEventKind.Heat:
                    breedingEvent = new SowSheetBreedingHeat();
                    break;
                case BreedingEventKind.Farrowing:
                    breedingEvent = new SowSheetBreedingFarrowing();
                    break;
                case BreedingEventKind.Weaning:
                    // Weaning and PartialWeaning share SowSheetBreedingWeaning and the
                    // PO.BreedingWeaning table. AdoptiveWeaning has its own type and its own
                    // table.
                    if (nature == BreedingEventNature.Weaning
                        || nature == BreedingEventNature.PartialWeaning)
                    {
                        breedingEvent = new SowSheetBreedingWeaning();
                    }
                    else if (nature == BreedingEventNature.AdoptiveWeaning)
                    {
                        breedingEvent = new SowSheetBreedingAdoptiveWeaning();
                    }

                    break;
                case BreedingEventKind.Covering:
                    breedingEvent = new SowSheetBreedingCovering();
                    break;
                case BreedingEventKind.Output:
                    // Output splits like Entry. A transfer output also gets its destination from
                    // the linked entry event.
                    if (nature == BreedingEventNature.Output)
                    {
                        breedingEvent = new SowSheetBreedingOutput();
                    }
                    else if (nature == BreedingEventNature.TransferOutput)
                    {
                        breedingEvent = new SowSheetBreedingTransferOutput();
                    }

                    break;
            }

            return breedingEvent;
        }

        /// <summary>
        /// Complementer avec les champs propres à l'entrée
        /// </summary>
        /// <param name="dataReader">Datareader à partir duquel on complète les entrées</param>
        /// <param name="breedingEvent">Entrée</param>
        private static void ComplementSowSheetBreedingEntry(DataAccessReaderResult dataReader, SowSheetBreedingEntry breedingEvent)
        {
            // The field names match the columns selected by LoadBreedingEntries.
            breedingEvent.OriginThirdId = dataReader.GetNullableValue<Guid>("OriginThirdId");
            breedingEvent.Weight = dataReader.GetNullableValue<decimal>("Weight");
            breedingEvent.InvoiceNumber = dataReader.GetStringValue("InvoiceNumber");
            breedingEvent.VoucherNumber = dataReader.GetStringValue("VoucherNumber");
            breedingEvent.DeliveryDate = dataReader.GetNullableValue<DateTime>("DeliveryDate");
            breedingEvent.PurchasePrice = dataReader.GetNullableValue<decimal>("PurchasePrice");
            // Source is parsed with no emptiness check, so every entry row must hold a value that
            // EnumHelper can map.
            breedingEvent.Source = EnumHelper.GetValueOfEnum<BreedingEntrySource>(dataReader.GetStringValue("Source"));
        }

        /// <summary>
        /// Complementer avec les champs propres à l'entrée par transfert
        /// </summary>
        /// <param name="dataReader">Datareader à partir duquel on complète les entrées</param>
        /// <param name="breedingEvent">Entrée</param>
        private static void ComplementSowSheetBreedingTransferEntry(DataAccessReaderResult dataReader, SowSheetBreedingTransferEntry breedingEvent)
        {
            // OriginProductionUnitId is the alias that the transfer-entry query gives to the
            // output event's unit. It is read as required because the inner joins guarantee that
            // event.
            breedingEvent.OriginProductionUnitId = dataReader.GetValue<Guid>("OriginProductionUnitId");
            breedingEvent.Weight = dataReader.GetNullableValue<decimal>("Weight");
        }

        /// <summary>
        /// Complementer avec les champs propres à l'échographie
        /// </summary>
        /// <param name="dataReader">Datareader à partir duquel on complète les échographies</param>
        /// <param name="breedingEvent">Echographie</param>
        private static void ComplementSowSheetBreedingUltrasonography(DataAccessReaderResult dataReader, SowSheetBreedingUltrasonography breedingEvent)
        {
            // The operator is the only field specific to an ultrasonography, and it may be NULL.
            breedingEvent.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
        }

        /// <summary>
        /// Complementer avec les champs propres à la couverture
        /// </summary>
        /// <param name="dataReader">Datareader à partir duquel on complète les couvertures</param>
        /// <param name="breedingEvent">Couverture</param>
        private static void ComplementSowSheetBreedingCovering(DataAccessReaderResult dataReader, SowSheetBreedingCovering breedingEvent)
        {
            breedingEvent.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            breedingEvent.CoveringTypeId = dataReader.GetNullableValue<Guid>("CoveringTypeId");
            breedingEvent.BoarBreedId = dataReader.GetNullableValue<Guid>("BoarBreedId");
            // DayMoment is converted to a nullable enum, unlike the other conversions in this
            // file, which target non-nullable enums.
            breedingEvent.DayMoment = EnumHelper.GetValueOfEnum<DayMoment?>(dataReader.GetStringValue("DayMoment"));
        }

        /// <summary>
        /// Complementer avec les champs propres à la mise bas
        /// </summary>
        /// <param name="dataReader">Datareader à partir duquel on complète les mises bas</param>
        /// <param name="breedingEvent">Mise bas</param>
        private static void ComplementSowSheetBreedingFarrowing(DataAccessReaderResult dataReader, SowSheetBreedingFarrowing breedingEvent)
        {
            breedingEvent.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            breedingEvent.LivebornNumber = dataReader.GetValue<short>("Liveborn");
            breedingEvent.StillbornNumber = dataReader.GetValue<short>("Stillborn");
            // TotalBornNumber is derived here and is not stored. It is liveborn plus stillborn.
            // Example: 12 liveborn and 1 stillborn give 13. Mummified piglets are not counted.
            breedingEvent.TotalBornNumber = breedingEvent.LivebornNumber + breedingEvent.StillbornNumber;
            breedingEvent.MummifiedNumber = dataReader.GetNullableValue<short>("Mummified");
            breedingEvent.MaleLivebornNumber = dataReader.GetNullableValue<short>("MaleLiveborn");
            // FemaleLivebornNumber is derived only when the male count is known. For example 12
            // liveborn with 5 males gives 7 females. Without a male count it keeps its default.
            if (breedingEvent.MaleLivebornNumber != null)
            {
                breedingEvent.FemaleLivebornNumber = breedingEvent.LivebornNumber - breedingEvent.MaleLivebornNumber.Value;
            }

            // Adopted, Removed and Dead are required counts. Kept may be NULL.
            breedingEvent.AdoptedNumber = dataReader.GetValue<short>("Adopted");
            breedingEvent.RemovedNumber = dataReader.GetValue<short>("Removed");
            breedingEvent.DeadNumber = dataReader.GetValue<short>("Dead");
            breedingEvent.KeptNumber = dataReader.GetNullableValue<short>("Kept");
            // The LivebornWeight column maps to LivebornTotalWeight. The save side writes the same
            // property back to that column.
            breedingEvent.LivebornTotalWeight = dataReader.GetNullableValue<decimal>("LivebornWeight");
            breedingEvent.ChildBreedId = dataReader.GetNullableValue<Guid>("ChildBreedId");
        }

        /// <summary>
        /// Complementer avec les champs propres au sevrage
        /// </summary>
        /// <param name="dataReader">Datareader à partir duquel on complète les sevrages</param>
        /// <param name="breedingEvent">Sevrage</param>
        private static void ComplementSowSheetBreedingWeaning(DataAccessReaderResult dataReader, SowSheetBreedingWeaning breedingEvent)
        {
            breedingEvent.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            // WeanedBy is a required count and WeanedOf may be NULL. These match the ways the save
            // helper writes them.
            breedingEvent.WeanedByNumber = dataReader.GetValue<short>("WeanedBy");
            breedingEvent.WeanedOfNumber = dataReader.GetNullableValue<short>("WeanedOf");
            breedingEvent.WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight");
        }

        /// <summary>
        /// Complementer avec les champs propres au sevrage adoptif
        /// </summary>
        /// <param name="dataReader">Datareader à partir duquel on complète les sevrages adoptifs</param>
        /// <param name="breedingEvent">Sevrage adoptif</param>
        private static void ComplementSowSheetBreedingAdoptiveWeaning(DataAccessReaderResult dataReader, SowSheetBreedingAdoptiveWeaning breedingEvent)
        {
            breedingEvent.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            // The adoptive weaning carries its own adopted, removed and dead counts, separate from
            // those of the farrowing.
            breedingEvent.AdoptedNumber = dataReader.GetValue<short>("Adopted");
            breedingEvent.RemovedNumber = dataReader.GetValue<short>("Removed");
            breedingEvent.DeadNumber = dataReader.GetValue<short>("Dead");
            breedingEvent.WeanedByNumber = dataReader.GetValue<short>("WeanedBy");
            breedingEvent.WeanedAverageAge = dataReader.GetNullableValue<short>("WeanedAverageAge");
            breedingEvent.WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight");
        }

        /// <summary>
        /// Complementer avec les champs propres à l'avortement
        /// </summary>
        /// <param name="dataReader">Datareader à partir duquel on complète les avortements</param>
        /// <param name="breedingEvent">Avortement</param>
        private static void ComplementSowSheetBreedingAbortion(DataAccessReaderResult dataReader, SowSheetBreedingAbortion breedingEvent)
        {
            // Runt is nullable and is the only field specific to an abortion.
            breedingEvent.Runt = dataReader.GetNullableValue<short>("Runt");
        }

        /// <summary>
        /// Complementer avec les champs propres à la sortie
        /// </summary>
        /// <param name="dataReader">Datareader à partir duquel on complète les sorties</param>
        /// <param name="breedingEvent">Sortie</param>
        private static void ComplementSowSheetBreedingOutput(DataAccessReaderResult dataReader, SowSheetBreedingOutput breedingEvent)
        {
            // CullingCauseId is read as non-nullable, so every output row must have one.
            breedingEvent.CullingCauseId = dataReader.GetValue<Guid>("CullingCauseId");
            breedingEvent.RecipientThirdId = dataReader.GetNullableValue<Guid>("RecipientThirdId");
            breedingEvent.PregnancyState = EnumHelper.GetValueOfEnum<PregnancyState>(dataReader.GetStringValue("Pregnancy"));
            // LeavingReason is stored as an integer and converted from that number. Pregnancy and
            // SaleReason are stored as data strings. AddBreedingOutput and UpdateBreedingOutput
            // write them in the same forms.
            breedingEvent.LeavingReason = EnumHelper.GetValueOfEnum<LeavingMode>(dataReader.GetValue<int>("LeavingReason"));
            breedingEvent.InvoiceNumber = dataReader.GetStringValue("InvoiceNumber");
            breedingEvent.VoucherNumber = dataReader.GetStringValue("VoucherNumber");
            breedingEvent.SalePrice = dataReader.GetNullableValue<decimal>("SalePrice");
            breedingEvent.Weight = dataReader.GetNullableValue<decimal>("Weight");
            // An empty or NULL SaleReason leaves the property unset. This matches the DBNull
            // written on save when SaleReason is null.
            if (!String.IsNullOrEmpty(dataReader.GetStringValue("SaleReason")))
            {
                breedingEvent.SaleReason = EnumHelper.GetValueOfEnum<SaleReason>(dataReader.GetStringValue("SaleReason"));
            }
        }

        /// <summary>
        /// Complementer avec les champs propres à la sortie par transfert
        /// </summary>
        /// <param name="dataReader">Datareader à partir duquel on complète les sorties</param>
        /// <param name="breedingEvent">Sortie par transfert</param>
        private static void ComplementSowSheetBreedingTransferOutput(DataAccessReaderResult dataReader, SowSheetBreedingTransferOutput breedingEvent)
        {
            // RegisterNo and EarTagNo are the sow's identity on the destination unit, not on the
            // unit she left.
            breedingEvent.DestinationProductionUnitId = dataReader.GetValue<Guid>("DestinationProductionUnitId");
            breedingEvent.Weight = dataReader.GetNullableValue<decimal>("Weight");
            breedingEvent.RegisterNo = dataReader.GetStringValue("RegisterNo");
            breedingEvent.EarTagNo = dataReader.GetStringValue("EarTagNo");
        }

        #region Soins

        /// <summary>
        /// Charger les soins pratiqués sur la truie.
        /// </summary>
        /// <param name="domainId">Code de ferme.</param>
        /// <param name="sowId">Identifiant de la truie.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult<List<SowSheetBreederHealthTreatment>> LoadBreederHealthTreatments(int domainId, Guid sowId)
        {
            // Loads every treatment recorded directly against the sow, in all production units of
            // the domain. Treatments of her piglets are loaded separately.
            var result = new BusinessResult<List<SowSheetBreederHealthTreatment>>();

            result.Value = new List<SowSheetBreederHealthTreatment>();

            using (var session = new PODataAccessSession(result))
            {
                // Treatments are ordered newest first, then by health reason name and product
                // name. The inner join to PO.VeterinaryProduct drops a treatment whose product row
                // is missing. The left join keeps treatments with no reason, and their NULL name
                // sorts first in SQL Server.
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT bht.Id, bht.ProductionUnitId, bht.OperatorThirdId, bht.PrescriberThirdId, bht.HealthReasonId, bht.VeterinaryProductId
                         , bht.TreatmentDate, bht.WithdrawalPeriod, bht.ChineWithdrawalPeriod, bht.Comment, bht.DoseLevel, bht.HealthUnitId, bht.UnitFactorId
                         , bht.AdministrationRouteId, bht.Duration, bht.MedicationInterval, bht.PrescriptionNo, bht.TreatmentKind, bht.TreatmentNature
                    FROM PO.BreederHealthTreatment bht
                        INNER JOIN PO.VeterinaryProduct vp ON vp.DomainId = bht.DomainId AND vp.Id = bht.VeterinaryProductId
                        LEFT OUTER JOIN PO.HealthReason hr ON hr.DomainId = bht.DomainId AND hr.Id = bht.HealthReasonId
                    WHERE bht.DomainId = @domainId
                        AND bht.BreederId = @sowId
                    ORDER BY bht.TreatmentDate DESC, hr.Name, vp.Name"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("sowId", sowId);

                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateBreederHealthTreatmentEntity(dataReader));
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charger les soins pratiqués sur les porcelets.
        /// </summary>
        /// <param name="domainId">Code de ferme.</param>
        /// <param name="sowId">Identifiant de la truie.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult<List<SowSheetPigletHealthTreatment>> LoadPigletHealthTreatments(int domainId, Guid sowId)
        {
            // Piglet treatments are attached to breeding events, so they are found through
            // PO.BreedingEvent by the sow's breeder id instead of by a column on the treatment
            // itself.
            var result = new BusinessResult<List<SowSheetPigletHealthTreatment>>();

            result.Value = new List<SowSheetPigletHealthTreatment>();

            using (var session = new PODataAccessSession(result))
            {
                // The same ordering and joins as for the sow's own treatments apply. be.BreederId
                // is selected but not read by the mapping below.
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT pht.Id, pht.ProductionUnitId, pht.BreedingEventId, pht.OperatorThirdId, pht.PrescriberThirdId, pht.HealthReasonId, pht.VeterinaryProductId
                         , pht.TreatmentDate, pht.WithdrawalPeriod, pht.ChineWithdrawalPeriod, pht.Comment, pht.DoseLevel, pht.HealthUnitId, pht.UnitFactorId
                         , pht.AdministrationRouteId, pht.Duration, pht.MedicationInterval, pht.PrescriptionNo, pht.TreatmentKind, pht.PigletNumber
                         , be.BreederId
                    FROM PO.PigletHealthTreatment pht
                        INNER JOIN PO.BreedingEvent be ON be.DomainId = pht.DomainId And be.Id = pht.BreedingEventId
                        INNER JOIN PO.VeterinaryProduct vp ON vp.DomainId = pht.DomainId AND vp.Id = pht.VeterinaryProductId
                        LEFT OUTER JOIN PO.HealthReason hr ON hr.DomainId = pht.DomainId AND hr.Id = pht.HealthReasonId
                    WHERE be.DomainId = @domainId
                        AND be.BreederId = @sowId
                    ORDER BY pht.TreatmentDate DESC, hr.Name, vp.Name"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("sowId", sowId);

                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreatePigletHealthTreatmentEntity(dataReader));
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Créer une entité de soins de la farde à partir d'un data reader.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>Entité métier de soins pratiqués à la farde créée.</returns>
        private static SowSheetBreederHealthTreatment CreateBreederHealthTreatmentEntity(DataAccessReaderResult dataReader)
        {
            var breederHealthTreatment = new SowSheetBreederHealthTreatment();
            // Required columns use GetGuidValue or GetValue. Columns allowed to be NULL use
            // GetNullableValue.
            breederHealthTreatment.Id = dataReader.GetGuidValue("Id");
            breederHealthTreatment.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            breederHealthTreatment.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            breederHealthTreatment.PrescriberThirdId = dataReader.GetNullableValue<Guid>("PrescriberThirdId");
            breederHealthTreatment.HealthReasonId = dataReader.GetNullableValue<Guid>("HealthReasonId");
            breederHealthTreatment.VeterinaryProductId = dataReader.GetGuidValue("VeterinaryProductId");
            breederHealthTreatment.TreatmentDate = dataReader.GetValue<DateTime>("TreatmentDate");
            breederHealthTreatment.WithdrawalPeriod = dataReader.GetValue<int>("WithdrawalPeriod");
            breederHealthTreatment.ChineWithdrawalPeriod = dataReader.GetNullableValue<int>("ChineWithdrawalPeriod");
            breederHealthTreatment.Comment = dataReader.GetStringValue("Comment");
            breederHealthTreatment.DoseLevel = dataReader.GetValue<decimal>("DoseLevel");
            breederHealthTreatment.HealthUnitId = dataReader.GetValue<short>("HealthUnitId");
            breederHealthTreatment.UnitFactorId = dataReader.GetNullableValue<short>("UnitFactorId");
            breederHealthTreatment.AdministrationRouteId = dataReader.GetStringValue("AdministrationRouteId");
            breederHealthTreatment.Duration = dataReader.GetValue<short>("Duration");
            breederHealthTreatment.MedicationInterval = dataReader.GetNullableValue<short>("MedicationInterval");
            breederHealthTreatment.PrescriptionNo = dataReader.GetStringValue("PrescriptionNo");
            // Kind and Nature are parsed with no emptiness check, so each row must hold values
            // that EnumHelper can map.
            breederHealthTreatment.Kind = EnumHelper.GetValueOfEnum<Health.TreatmentKind>(dataReader.GetStringValue("TreatmentKind"));
            breederHealthTreatment.Nature = EnumHelper.GetValueOfEnum<Health.TreatmentNature>(dataReader.GetStringValue("TreatmentNature"));

            return breederHealthTreatment;
        }

        /// <summary>
        /// Créer une entité de soins porcelets à partir d'un data reader.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>Entité métier de soins porcelets créée.</returns>
        private static SowSheetPigletHealthTreatment CreatePigletHealthTreatmentEntity(DataAccessReaderResult dataReader)
        {
            var pigletHealthTreatment = new SowSheetPigletHealthTreatment();
            // The shared columns map the same way as in CreateBreederHealthTreatmentEntity. The
            // piglet entity has no Nature, and it adds the event id and the piglet count.
            pigletHealthTreatment.Id = dataReader.GetGuidValue("Id");
            pigletHealthTreatment.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            pigletHealthTreatment.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            pigletHealthTreatment.PrescriberThirdId = dataReader.GetNullableValue<Guid>("PrescriberThirdId");
            pigletHealthTreatment.HealthReasonId = dataReader.GetNullableValue<Guid>("HealthReasonId");
            pigletHealthTreatment.VeterinaryProductId = dataReader.GetGuidValue("VeterinaryProductId");
            pigletHealthTreatment.TreatmentDate = dataReader.GetValue<DateTime>("TreatmentDate");
            pigletHealthTreatment.WithdrawalPeriod = dataReader.GetValue<int>("WithdrawalPeriod");
            pigletHealthTreatment.ChineWithdrawalPeriod = dataReader.GetNullableValue<int>("ChineWithdrawalPeriod");
            pigletHealthTreatment.Comment = dataReader.GetStringValue("Comment");
            pigletHealthTreatment.DoseLevel = dataReader.GetValue<decimal>("DoseLevel");
            pigletHealthTreatment.HealthUnitId = dataReader.GetValue<short>("HealthUnitId");
            pigletHealthTreatment.UnitFactorId = dataReader.GetNullableValue<short>("UnitFactorId");
            pigletHealthTreatment.AdministrationRouteId = dataReader.GetStringValue("AdministrationRouteId");
            pigletHealthTreatment.Duration = dataReader.GetValue<short>("Duration");
            pigletHealthTreatment.MedicationInterval = dataReader.GetNullableValue<short>("MedicationInterval");
            pigletHealthTreatment.PrescriptionNo = dataReader.GetStringValue("PrescriptionNo");
            pigletHealthTreatment.Kind = EnumHelper.GetValueOfEnum<Health.TreatmentKind>(dataReader.GetStringValue("TreatmentKind"));
            // BreedingEventId ties the treatment to the breeding event it was found through.
            pigletHealthTreatment.BreedingEventId = dataReader.GetGuidValue("BreedingEventId");
            pigletHealthTreatment.PigletNumber = dataReader.GetNullableValue<short>("PigletNumber");
            // AllPiglets is true exactly when no PigletNumber is stored, so a NULL count means the
            // treatment applies to all piglets.
            pigletHealthTreatment.AllPiglets = pigletHealthTreatment.PigletNumber == null;

            return pigletHealthTreatment;
        }

        #endregion Soins

        #region Use cases

        /// <summary>
        /// Mettre à jour l'indentité «ferme».
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="sowId">Identifiant de la truie.</param>
        /// <param name="farmIdentity">La nouvelle identité «ferme».</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult UpdateFarmIdentity(int domainId, Guid sowId, SowSheetFarmIdentity farmIdentity)
        {
            // Only BreedId, BirthDate, ToCull, SpecificNo and TeatsNumber change. AdditionalNo,
            // OriginNo, BirthThirdId, Sex and IsValidCareer keep their stored values.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            UPDATE PO.Breeder
                            SET BreedId = @breedId,
                                BirthDate = @birthDate,
                                ToCull = @toCull,
                                SpecificNo = @specificNo,
                                TeatsNumber = @teatsNumber
                            WHERE DomainId = @domainId 
                                AND Id = @sowId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("sowId", sowId);
                    cmd.SetParam("breedId", farmIdentity.BreedId);
                    cmd.SetParam("birthDate", farmIdentity.BirthDate);
                    cmd.SetParam("toCull", farmIdentity.ToCull);

                    // An empty SpecificNo is stored as NULL rather than as an empty string, so
                    // both '' and null clear the column.
                    if (String.IsNullOrEmpty(farmIdentity.SpecificNo))
                    {
                        cmd.SetParam("specificNo", DBNull.Value);
                    }
                    else
                    {
                        cmd.SetParam("specificNo", farmIdentity.SpecificNo);
                    }

                    cmd.SetParam("teatsNumber", farmIdentity.TeatsNumber);
                    // The affected row count is not checked, so an unknown sow id updates nothing
                    // without an error from this method.
                    cmd.ExecuteNonQuery();
                }

                // Complete is reached only when the update left the result successful. Otherwise
                // the session ends without it.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Mettre à jour l'identité «unité de production».
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="sowId">Identifiant de la truie.</param>
        /// <param name="productionUnitIdentity">La nouvelle identité.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult UpdateProductionUnitIdentity(int domainId, Guid sowId, SowSheetProductionUnitIdentity productionUnitIdentity)
        {
            // The row is found by domain, sow and the identity's own ProductionUnitId. The
            // affected row count is not checked, so an identity with no matching row updates
            // nothing without an error from this method.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            UPDATE PO.ProductionUnitBreeder
                            SET RegisterNo = @registerNo,
                                EarTagNo = @earTagNo,
                                LocalizationId = @localizationId
                            WHERE DomainId = @domainId 
                                AND BreederId = @sowId
                                AND ProductionUnitId = @productionUnitId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("sowId", sowId);
                    cmd.SetParam("productionUnitId", productionUnitIdentity.ProductionUnitId);
                    cmd.SetParam("registerNo", productionUnitIdentity.RegisterNo);

                    // An empty ear tag is stored as NULL rather than as an empty string.
                    if (String.IsNullOrEmpty(productionUnitIdentity.EarTagNo))
                    {
                        cmd.SetParam("earTagNo", DBNull.Value);
                    }
                    else
                    {
                        cmd.SetParam("earTagNo", productionUnitIdentity.EarTagNo);
                    }

                    cmd.SetParam("localizationId", productionUnitIdentity.LocalizationId);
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
        /// Ajouter l'identité «unité de production».
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="sowId">Identifiant de la truie.</param>
        /// <param name="productionUnitIdentity">La nouvelle identité.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult AddProductionUnitIdentity(int domainId, Guid sowId, SowSheetProductionUnitIdentity productionUnitIdentity)
        {
            // Inserts a new PO.ProductionUnitBreeder row that links the sow to the identity's
            // production unit.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            INSERT INTO PO.ProductionUnitBreeder(DomainId, ProductionUnitId, BreederId, RegisterNo, EarTagNo, LocalizationId)
                                                        VALUES  (@domainId, @productionUnitId, @breederId, @registerNo, @earTagNo, @localizationId)"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("breederId", sowId);
                    cmd.SetParam("productionUnitId", productionUnitIdentity.ProductionUnitId);
                    cmd.SetParam("registerNo", productionUnitIdentity.RegisterNo);
                    // RegisterNo, EarTagNo and LocalizationId are passed exactly as they are held
                    // on the identity.
                    cmd.SetParam("earTagNo", productionUnitIdentity.EarTagNo);
                    cmd.SetParam("localizationId", productionUnitIdentity.LocalizationId);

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
        /// Mettre à jour les entrées.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="entry">La nouvelle entrée.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult UpdateBreedingEntry(int domainId, SowSheetBreedingEntry entry)
        {
            // Only weight, delivery date, voucher number, invoice number and purchase price
            // change. OriginThirdId and Source keep their stored values.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            UPDATE PO.BreedingEntry
                            SET Weight = @weight,
                                DeliveryDate = @deliveryDate,
                                VoucherNumber = @voucherNumber,
                                InvoiceNumber = @invoiceNumber,
                                PurchasePrice = @purchasePrice
                            WHERE DomainId = @domainId 
                                AND BreedingEventId = @eventId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("eventId", entry.Id);
                    cmd.SetParam("weight", entry.Weight);
                    cmd.SetParam("deliveryDate", entry.DeliveryDate);
                    cmd.SetParam("voucherNumber", entry.VoucherNumber);
                    cmd.SetParam("invoiceNumber", entry.InvoiceNumber);
                    cmd.SetParam("purchasePrice", entry.PurchasePrice);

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
        /// Mettre à jour les entrées par transfert.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="entry">La nouvelle entrée par transfert.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult UpdateTransferBreedingEntry(int domainId, SowSheetBreedingTransferEntry entry)
        {
            // A transfer entry owns only its weight in PO.BreedingEntry, so that is the only
            // column updated.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            UPDATE PO.BreedingEntry
                            SET Weight = @weight
                            WHERE DomainId = @domainId 
                                AND BreedingEventId = @eventId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("eventId", entry.Id);
                    cmd.SetParam("weight", entry.Weight);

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
        /// Ajouter une sortie
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="output">La nouvelle sortie.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult AddBreedingOutput(int domainId, SowSheetBreedingOutput output)
        {
            // Inserts the output detail row for the event whose id is output.Id. The
            // PO.BreedingEvent row with that id is not created here.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            INSERT INTO PO.BreedingOutput (DomainId, BreedingEventId, CullingCauseId, RecipientThirdId, InvoiceNumber
                                                            , Pregnancy, LeavingReason, VoucherNumber, SalePrice, Weight, SaleReason)
                                                VALUES(@domainId, @eventId, @cullingCauseId, @recipientThirdId, @invoiceNumber
                                                        , @pregnancy, @leavingReason, @voucherNumber, @salePrice, @weight, @saleReason)"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("eventId", output.Id);
                    cmd.SetParam("cullingCauseId", output.CullingCauseId);
                    cmd.SetParam("recipientThirdId", output.RecipientThirdId);
                    cmd.SetParam("invoiceNumber", output.InvoiceNumber);
                    // Pregnancy and SaleReason are written as data strings and LeavingReason as
                    // its numeric value. These are the forms ComplementSowSheetBreedingOutput
                    // reads back.
                    cmd.SetParam("pregnancy", EnumHelper.GetDataValue(output.PregnancyState));
                    cmd.SetParam("leavingReason", EnumHelper.GetNumericValue(output.LeavingReason));
                    cmd.SetParam("voucherNumber", output.VoucherNumber);
                    cmd.SetParam("salePrice", output.SalePrice);
                    cmd.SetParam("weight", output.Weight);
                    // A null SaleReason is written explicitly as DBNull, which the loader turns
                    // back into an unset property.
                    if (output.SaleReason != null)
                    {
                        cmd.SetParam("saleReason", EnumHelper.GetDataValue(output.SaleReason));
                    }
                    else
                    {
                        cmd.SetParam("saleReason", DBNull.Value);
                    }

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
        /// Mettre à jour les sorties.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="output">La nouvelle sortie.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult UpdateBreedingOutput(int domainId, SowSheetBreedingOutput output)
        {
            // Every detail column of the output is overwritten from the object. The row is found
            // by domain and event id.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            UPDATE PO.BreedingOutput
                            SET CullingCauseId = @cullingCauseId,
                                RecipientThirdId = @recipientThirdId,
                                Pregnancy = @pregnancy,
                                LeavingReason = @leavingReason,
                                Weight = @weight,
                                VoucherNumber = @voucherNumber,
                                InvoiceNumber = @invoiceNumber,
                                SalePrice = @salePrice,
                                SaleReason = @saleReason
                            WHERE DomainId = @domainId 
                                AND BreedingEventId = @eventId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("eventId", output.Id);
                    cmd.SetParam("cullingCauseId", output.CullingCauseId);
                    cmd.SetParam("recipientThirdId", output.RecipientThirdId);
                    cmd.SetParam("invoiceNumber", output.InvoiceNumber);
                    cmd.SetParam("pregnancy", EnumHelper.GetDataValue(output.PregnancyState));
                    cmd.SetParam("leavingReason", EnumHelper.GetNumericValue(output.LeavingReason));
                    cmd.SetParam("voucherNumber", output.VoucherNumber);
                    cmd.SetParam("salePrice", output.SalePrice);
                    cmd.SetParam("weight", output.Weight);
                    // The same null handling as in AddBreedingOutput, so an output saved and then
                    // updated keeps one representation.
                    if (output.SaleReason != null)
                    {
                        cmd.SetParam("saleReason", EnumHelper.GetDataValue(output.SaleReason));
                    }
                    else
                    {
                        cmd.SetParam("saleReason", DBNull.Value);
                    }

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
        /// Ajouter un transfert
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="outputId">Identifiant de la sortie.</param>
        /// <param name="entryId">Identifiant de l'entrée.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult AddBreedingTransfer(int domainId, Guid outputId, Guid entryId)
        {
            // Links an output event to an entry event. The argument order is (outputId, entryId),
            // while the insert lists the entry column first.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        INSERT INTO PO.BreedingTransfer (DomainId, BreedingEventEntryId, BreedingEventOutputId)
                                            VALUES(@domainId, @entryId, @outputId)"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("entryId", entryId);
                    cmd.SetParam("outputId", outputId);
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
        /// Ajouter une sortie par transfert
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="output">La nouvelle sortie par transfert.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult AddBreedingTransferOutput(int domainId, SowSheetBreedingTransferOutput output)
        {
            // A transfer output stores only its weight. The other columns get fixed values:
            // Pregnant, the Sale leaving mode and the Unspecified sale reason.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        INSERT INTO PO.BreedingOutput (DomainId, BreedingEventId, Weight, Pregnancy, LeavingReason, SaleReason)
                                               VALUES (@domainId, @eventId, @weight, @pregnancy, @leavingReason, @saleReason)"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("eventId", output.Id);
                    cmd.SetParam("weight", output.Weight);
                    // These constants go through the same EnumHelper conversions as
                    // AddBreedingOutput, so the loader can read the row back.
                    cmd.SetParam("pregnancy", EnumHelper.GetDataValue(PregnancyState.Pregnant));
                    cmd.SetParam("leavingReason", EnumHelper.GetNumericValue(LeavingMode.Sale));
                    cmd.SetParam("saleReason", EnumHelper.GetDataValue(SaleReason.Unspecified));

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
        /// Mettre à jour les sorties par transfert.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="output">La nouvelle sortie par transfert.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult UpdateBreedingTransferOutput(int domainId, SowSheetBreedingTransferOutput output)
        {
            // Only the weight of a transfer output can change. The fixed values written on insert
            // stay as they are.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        UPDATE PO.BreedingOutput
                        SET Weight = @weight
                        WHERE DomainId = @domainId
                            AND BreedingEventId = @eventId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("eventId", output.Id);
                    cmd.SetParam("weight", output.Weight);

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
        /// Ajouter une entrée par transfert.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="entry">La nouvelle entrée par transfert.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult AddBreedingTransferEntry(int domainId, SowSheetBreedingTransferEntry entry)
        {
            // Inserts a minimal PO.BreedingEntry row holding only domain, event id and weight.
            // Purchase fields and Source are not set.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        INSERT INTO PO.BreedingEntry (DomainId, BreedingEventId, Weight)
                                              VALUES (@domainId, @eventId, @weight)"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("eventId", entry.Id);
                    cmd.SetParam("weight", entry.Weight);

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
        /// Mettre à jour les entrées par transfert.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="entry">La nouvelle entrée par transfert.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult UpdateBreedingTransferEntry(int domainId, SowSheetBreedingTransferEntry entry)
        {
            // Only the weight of the transfer entry changes.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        UPDATE PO.BreedingEntry 
                        SET Weight = @weight
                        WHERE DomainId = @domainId
                            AND BreedingEventId = @eventId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("eventId", entry.Id);
                    cmd.SetParam("weight", entry.Weight);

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
        /// Supprimer le transfert.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="outputId">Identifiant du transfert.</param>
        /// <param name="sowId">Identifiant de la truie.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult DeleteBreedingTransfer(int domainId, Guid outputId, Guid sowId)
        {
            // Removes both sides of a transfer in one batch: the link, the entry and output detail
            // rows, both events, and the sow's identity on the entry's unit. It then resets the
            // sow's transfer batch ids.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // The entry id, its unit and its breeder are looked up first, because once the
                // link row is deleted nothing leads from outputId back to the entry. If no
                // transfer exists, the variables stay NULL and every delete keyed on them matches
                // no row. Only the output's detail row and its event are then removed.
                using (var cmd = session.CreateSqlCommand(@"
                            declare @entryId uniqueidentifier = null
                            declare @productionUnitId uniqueidentifier = null
                            declare @breederId uniqueidentifier = null
                            
                            --Récupération des informations de l'entrée
                            SELECT @entryId = e.Id, @productionUnitId = e.ProductionUnitId, @breederId = e.BreederId
                            FROM PO.BreedingTransfer t
                                INNER JOIN PO.BreedingEvent e
                                    ON e.DomainId = t.DomainId
                                    AND e.Id = BreedingEventEntryId
                            WHERE t.DomainId = @domainId
                                AND t.BreedingEventOutputId = @outputId

                            --Suppression du transfert
                            DELETE PO.BreedingTransfer
                            WHERE DomainId = @domainId
                                AND BreedingEventOutputId = @outputId

                            --Suppression de l'attributaire de l'entrée
                            DELETE PO.BreedingEntry
                            WHERE DomainId = @domainId
                                AND BreedingEventId = @entryId

                            --Suppression de l'attributaire de la sortie
                            DELETE PO.BreedingOutput
                            WHERE DomainId = @domainId
                                AND BreedingEventId = @outputId

                            --Suppression des événements
                            DELETE PO.BreedingEvent
                            WHERE DomainId = @domainId
                                AND (Id = @entryId OR Id = @outputId)

                            --Suppression de l'identité sur l'unité de production
                            DELETE PO.ProductionUnitBreeder
                            WHERE DomainId = @domainId
                                AND BreederId = @breederId 
                                AND ProductionUnitId = @productionUnitId"))
                {
                    // Only @domainId and @outputId are supplied. The other three variables are
                    // declared and filled inside the batch.
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("outputId", outputId);

                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    // The transfer batch ids of the sow are reset through BreederDAL while this
                    // session is still open, and only after the delete succeeded.
                    result.Merge(BreederDAL.ResetTransferBatchIds(domainId, new List<Guid> { sowId }));
                }

                // Complete requires both the delete batch and the batch id reset to have
                // succeeded.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Sauvegarder les couvertures.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="breedingCoverings">Liste des couvertures.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult SaveBreedingCoverings(int domainId, IEnumerable<SowSheetBreedingCovering> breedingCoverings)
        {
            // Upserts one PO.BreedingCovering row per covering, keyed on domain and event id.
            // Stored coverings absent from the list are left untouched, since the MERGE has no NOT
            // MATCHED BY SOURCE clause. Boars are saved by the separate boar methods.
            var result = new BusinessResult();

            // Enregistrement des couvertures
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"                    
                            MERGE PO.BreedingCovering AS target
                            USING (SELECT DomainId, BreedingEventId, CoveringTypeId, OperatorThirdId, DayMoment, BoarBreedId FROM @tableBreedingCoverings) 
                                AS source (DomainId, BreedingEventId, CoveringTypeId, OperatorThirdId, DayMoment, BoarBreedId)
                                ON target.DomainId = source.DomainId AND target.BreedingEventId = source.BreedingEventId
                            WHEN MATCHED THEN
                                UPDATE SET target.CoveringTypeId = source.CoveringTypeId
                                         , target.OperatorThirdId = source.OperatorThirdId
                                         , target.DayMoment = source.DayMoment
                                         , target.BoarBreedId = source.BoarBreedId
                            WHEN NOT MATCHED BY target THEN
                                INSERT (DomainId, BreedingEventId, CoveringTypeId, OperatorThirdId, DayMoment, BoarBreedId)
                                VALUES (source.DomainId, source.BreedingEventId, source.CoveringTypeId, source.OperatorThirdId, source.DayMoment, source.BoarBreedId);
                    "))
                {
                    // An empty or null list sends a null table, so the MERGE matches nothing and
                    // changes no row.
                    cmd.Parameters.Add(CreateTableBreedingCoveringsSqlParameter(domainId, breedingCoverings, "tableBreedingCoverings"));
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
        /// Supprimer les boars.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="coveringIds">Liste des Ids des couvertures.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult DeleteBreedingCoveringBoars(int domainId, List<Guid> coveringIds)
        {
            // Removes every boar row of the given coverings. AddBreedingCoveringBoars only
            // inserts, so existing boar rows of a covering stay unless they are removed here.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"                    
                            DELETE b 
                            FROM @table t
                                INNER JOIN PO.BreedingCoveringBoar b
                                    ON b.DomainId = t.DomainId 
                                    AND b.BreedingEventId = t.Id "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, coveringIds, "table"));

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
        /// Enregistrer les nouveaux boars.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>        
        /// <param name="coveringBoarsIds">Dictionnaire des boars par couverture.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult AddBreedingCoveringBoars(int domainId, Dictionary<Guid, List<Guid?>> coveringBoarsIds)
        {
            // Inserts the boars built by CreateTableBreedingCoveringBoarsSqlParameter. OrderNo
            // comes from each boar's position in its covering's list, with null entries skipped.
            var result = new BusinessResult();

            // Enregistrement des boars
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"                    
                            INSERT INTO PO.BreedingCoveringBoar(DomainId, BreedingEventId, BreederId, OrderNo)
                                    SELECT DomainId, BreedingEventId, BreederId, OrderNo
                                    FROM @tableBreedingCoveringBoars"))
                {
                    // No existing rows are matched, so inserting boars for a covering that still
                    // has boar rows adds to them.
                    cmd.Parameters.Add(CreateTableBreedingCoveringBoarsSqlParameter(domainId, coveringBoarsIds, "tableBreedingCoveringBoars"));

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
        /// Sauvegarde les échographies de la truie.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="breedingUltrasonographies">Liste des échographies à sauvegarder.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult SaveBreedingUltrasonographies(int domainId, IEnumerable<SowSheetBreedingEvent> breedingUltrasonographies)
        {
            // Upserts the operator of each ultrasonography. The list is typed as base events, but
            // the parameter builder casts each element to SowSheetBreedingUltrasonography.
            var result = new BusinessResult();

            // Enregistrement des echographies
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"                    
                            MERGE PO.BreedingUltrasonography AS target
                            USING (SELECT DomainId, BreedingEventId, OperatorThirdId FROM @table) 
                                AS source (DomainId, BreedingEventId, OperatorThirdId)
                                ON target.DomainId = source.DomainId AND target.BreedingEventId = source.BreedingEventId
                            WHEN MATCHED THEN
                                UPDATE SET target.OperatorThirdId = source.OperatorThirdId
                            WHEN NOT MATCHED BY target THEN
                                INSERT (DomainId, BreedingEventId, OperatorThirdId)
                                VALUES (source.DomainId, source.BreedingEventId, source.OperatorThirdId);
                        "))
                {
                    cmd.Parameters.Add(CreateTableBreedingUltrasonographySqlParameter(domainId, breedingUltrasonographies, "table"));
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
        /// Sauvegarde les mises bas de la truie.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="breedingFarrowings">Liste des mises bas à sauvegarder.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult SaveBreedingFarrowings(int domainId, IEnumerable<SowSheetBreedingFarrowing> breedingFarrowings)
        {
            // Upserts the counts of each farrowing. TotalBornNumber and FemaleLivebornNumber are
            // not stored, only the counts they are derived from. Stored farrowings absent from the
            // list are left untouched.
            var result = new BusinessResult();

            // Enregistrement des mises bas
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"                    
                            MERGE PO.BreedingFarrowing AS target
                            USING (SELECT DomainId, BreedingEventId, OperatorThirdId, Liveborn, Stillborn, Mummified, MaleLiveborn, Adopted, Removed, Dead, Kept, LivebornWeight, ChildBreedId FROM @table) 
                                AS source (DomainId, BreedingEventId, OperatorThirdId, Liveborn, Stillborn, Mummified, MaleLiveborn, Adopted, Removed, Dead, Kept, LivebornWeight, ChildBreedId)
                                ON target.DomainId = source.DomainId AND target.BreedingEventId = source.BreedingEventId
                            WHEN MATCHED THEN
                                UPDATE SET target.OperatorThirdId = source.OperatorThirdId
                                         , target.Liveborn = source.Liveborn
                                         , target.Stillborn = source.Stillborn
                                         , target.Mummified = source.Mummified
                                         , target.MaleLiveborn = source.MaleLiveborn
                                         , target.Adopted = source.Adopted
                                         , target.Removed = source.Removed
                                         , target.Dead = source.Dead
                                         , target.Kept = source.Kept
                                         , target.LivebornWeight = source.LivebornWeight
                                         , target.ChildBreedId = source.ChildBreedId
                            WHEN NOT MATCHED BY target THEN
                                INSERT (DomainId, BreedingEventId, OperatorThirdId, Liveborn, Stillborn, Mummified, MaleLiveborn, Adopted, Removed, Dead, Kept, LivebornWeight, ChildBreedId)
                                VALUES (source.DomainId, source.BreedingEventId, source.OperatorThirdId, source.Liveborn, source.Stillborn, source.Mummified, source.MaleLiveborn, source.Adopted, source.Removed, source.Dead, source.Kept, source.LivebornWeight, source.ChildBreedId);
                        "))
                {
                    // The builder writes columns in the server type's order. The MERGE then
                    // selects them by name.
                    cmd.Parameters.Add(CreateTableBreedingFarrowingsSqlParameter(domainId, breedingFarrowings, "table"));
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
        /// Sauvegarde les sevrages de la truie.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="breedingWeanings">Liste des sevrages standards à sauvegarder.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult SaveBreedingWeanings(int domainId, IEnumerable<SowSheetBreedingWeaning> breedingWeanings)
        {
            // Upserts standard and partial weanings into PO.BreedingWeaning, keyed on domain and
            // event id.
            var result = new BusinessResult();

            // Enregistrement des sevrages
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"                    
                            MERGE PO.BreedingWeaning AS target
                            USING (SELECT DomainId, BreedingEventId, OperatorThirdId, WeanedBy, WeanedOf, WeanedTotalWeight FROM @table) 
                                AS source (DomainId, BreedingEventId, OperatorThirdId, WeanedBy, WeanedOf, WeanedTotalWeight)
                                ON target.DomainId = source.DomainId AND target.BreedingEventId = source.BreedingEventId
                            WHEN MATCHED THEN
                                UPDATE SET target.OperatorThirdId = source.OperatorThirdId
                                         , target.WeanedBy = source.WeanedBy
                                         , target.WeanedOf = source.WeanedOf
                                         , target.WeanedTotalWeight = source.WeanedTotalWeight
                            WHEN NOT MATCHED BY target THEN
                                INSERT (DomainId, BreedingEventId, OperatorThirdId, WeanedBy, WeanedOf, WeanedTotalWeight)
                                VALUES (source.DomainId, source.BreedingEventId, source.OperatorThirdId, source.WeanedBy, source.WeanedOf, source.WeanedTotalWeight);
                        "))
                {
                    cmd.Parameters.Add(CreateTableBreedingWeaningsSqlParameter(domainId, breedingWeanings, "table"));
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
        /// Sauvegarde les sevrages adoptifs de la truie.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="breedingAdoptiveWeanings">Liste des sevrages standards à sauvegarder.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult SaveBreedingAdoptiveWeanings(int domainId, IEnumerable<SowSheetBreedingAdoptiveWeaning> breedingAdoptiveWeanings)
        {
            // Upserts adoptive weanings into their own table. Weanings absent from the list are
            // not removed.
            var result = new BusinessResult();

            // Enregistrement des sevrages adoptifs
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"                    
                            MERGE PO.BreedingAdoptiveWeaning AS target
                            USING (SELECT DomainId, BreedingEventId, OperatorThirdId, Adopted, Removed, Dead, WeanedBy, WeanedAverageAge, WeanedTotalWeight FROM @table) 
                                AS source (DomainId, BreedingEventId, OperatorThirdId, Adopted, Removed, Dead, WeanedBy, WeanedAverageAge, WeanedTotalWeight)
                                ON target.DomainId = source.DomainId AND target.BreedingEventId = source.BreedingEventId
                            WHEN MATCHED THEN
                                UPDATE SET target.OperatorThirdId = source.OperatorThirdId
                                         , target.Adopted = source.Adopted
                                         , target.Removed = source.Removed
                                         , target.Dead = source.Dead
                                         , target.WeanedBy = source.WeanedBy
                                         , target.WeanedAverageAge = source.WeanedAverageAge
                                         , target.WeanedTotalWeight = source.WeanedTotalWeight
                            WHEN NOT MATCHED BY target THEN
                                INSERT (DomainId, BreedingEventId, OperatorThirdId, Adopted, Removed, Dead, WeanedBy, WeanedAverageAge, WeanedTotalWeight)
                                VALUES (source.DomainId, source.BreedingEventId, source.OperatorThirdId, source.Adopted, source.Removed, source.Dead, source.WeanedBy, source.WeanedAverageAge, source.WeanedTotalWeight);
                        "))
                {
                    cmd.Parameters.Add(CreateTableBreedingAdoptiveWeaningsSqlParameter(domainId, breedingAdoptiveWeanings, "table"));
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
        /// Sauvegarde les avortements de la truie.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="breedingAbortions">Liste des avortements à sauvegarder.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult SaveBreedingAbortions(int domainId, IEnumerable<SowSheetBreedingAbortion> breedingAbortions)
        {
            // Upserts the runt count of each abortion. A null count is written as NULL.
            var result = new BusinessResult();

            // Enregistrement des avortements
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"                    
                            MERGE PO.BreedingAbortion AS target
                            USING (SELECT DomainId, BreedingEventId, Runt FROM @table) 
                                AS source (DomainId, BreedingEventId, Runt)
                                ON target.DomainId = source.DomainId AND target.BreedingEventId = source.BreedingEventId
                            WHEN MATCHED THEN
                                UPDATE SET target.Runt = source.Runt
                            WHEN NOT MATCHED BY target THEN
                                INSERT (DomainId, BreedingEventId, Runt)
                                VALUES (source.DomainId, source.BreedingEventId, source.Runt);
                        "))
                {
                    cmd.Parameters.Add(CreateTableBreedingAbortionsSqlParameter(domainId, breedingAbortions, "table"));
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
        /// Ajouter les remarques sur les événements de reproduction.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="remarkValues">Valeurs de remarques.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult AddBreedingEventRemarkValues(int domainId, Dictionary<Guid, List<RemarkValue>> remarkValues)
        {
            // Only inserts. To replace the remarks of an event, its earlier values need removing
            // through DeleteBreedingEventRemarkValues.
            var result = new BusinessResult();

            // Enregistrement des valeurs
            using (var session = new PODataAccessSession(result))
            {
                // The ConceptId column of the shared remark table type is written into
                // BreedingEventId.
                using (var cmd = session.CreateSqlCommand(@"                    
                            INSERT INTO PO.BreedingEventRemarkValue(DomainId, BreedingEventId, RemarkId, RemarkListValueId, BoolValue, NumericValue, TextValue, DateValue, TimeValue)
                            SELECT DomainId, ConceptId, RemarkId, RemarkListValueId, BoolValue, NumericValue, TextValue, DateValue, TimeValue
                            FROM @table"))
                {
                    cmd.Parameters.Add(CreateBreedingEventRemarkValueTableParameter(domainId, remarkValues, "table"));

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
        /// Supprimer les remarques sur les événements de reproduction.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="breedingEventIds">Identifiants des événements.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult DeleteBreedingEventRemarkValues(int domainId, List<Guid> breedingEventIds)
        {
            // Deletes every remark value of the given events, whatever the remark.
            var result = new BusinessResult();

            // Suppression des valeurs
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"                    
                            DELETE r 
                            FROM @table t
                                INNER JOIN PO.BreedingEventRemarkValue r
                                    ON r.DomainId = t.DomainId 
                                    AND r.BreedingEventId = t.Id"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventIds, "table"));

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
        /// Sauvegarder les couvertures antérieures à une entrée par transfert.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="coveringId">Identifiant de la couverture.</param>
        /// <param name="entryId">Identifiant de l'entrée par transfrert.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult SaveBreedingCoveringBeforeEntry(int domainId, Guid coveringId, Guid entryId)
        {
            // The delete before the insert keeps at most one covering per transfer entry when
            // saving through this method. Saving again replaces the earlier link.
            var result = new BusinessResult();
            
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"                    
                        DELETE 
                        FROM PO.BreedingCoveringBeforeEntry 
                        WHERE DomainId = @domainId
                            AND BreedingEventEntryId = @entryId

                        INSERT INTO PO.BreedingCoveringBeforeEntry (DomainId, BreedingEventEntryId, BreedingEventCoveringId) 
                        VALUES (@domainId, @entryId, @coveringId)"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("entryId", entryId);
                    cmd.SetParam("coveringId", coveringId);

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
        /// Supprimer les événements livestock.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="breedingEventIds">les ids des événements à supprimer.</param>
        /// <returns>Résultat d'action.</returns>
        public static BusinessResult DeleteBreedingEvents(int domainId, List<Guid> breedingEventIds)
        {
            // Deletes the given events together with every dependent row, in one batch.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // The command is created with empty text and gets its SQL after the table
                // parameter has been added.
                using (var cmd = session.CreateSqlCommand(string.Empty))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventIds, "table"));

                    // The statements delete dependent rows first and PO.BreedingEvent last.
                    // Tattooing remark values go before tattooings, because they are found through
                    // PO.Tattooing. PO.BreedingCoveringBeforeEntry is matched only on its covering
                    // side, not on its entry side.
                    cmd.CommandText = @"
                        DELETE c FROM @table t INNER JOIN PO.PigletHealthTreatment c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id;
                        DELETE c FROM @table t INNER JOIN PO.BreedingCoveringBeforeEntry c ON c.DomainId = t.DomainId AND c.BreedingEventCoveringId = t.Id;
                        DELETE c FROM @table t INNER JOIN PO.BreedingCoveringBoar c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id;
                        DELETE c FROM @table t INNER JOIN PO.BreedingCovering c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id;
                        DELETE c FROM @table t INNER JOIN PO.BreedingUltrasonography c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id;
                        DELETE c FROM @table t INNER JOIN PO.Tattooing tat ON tat.DomainId = t.DomainId AND tat.BreedingEventId = t.Id INNER JOIN PO.TattooingRemarkValue c ON c.DomainId = tat.DomainId AND c.TattooingId = tat.Id;
                        DELETE c FROM @table t INNER JOIN PO.Tattooing c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id;
                        DELETE c FROM @table t INNER JOIN PO.BreedingFarrowing c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id;
                        DELETE c FROM @table t INNER JOIN PO.BreedingWeaning c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id;
                        DELETE c FROM @table t INNER JOIN PO.BreedingAbortion c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id;
                        DELETE c FROM @table t INNER JOIN PO.BreedingAdoptiveWeaning c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id;
                        DELETE c FROM @table t INNER JOIN PO.BreedingOutput c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id;
                        DELETE c FROM @table t INNER JOIN PO.BreedingEventRemarkValue c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id;
                        DELETE c FROM @table t INNER JOIN PO.BreedingEventPigletMortalityValue c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id;
                        DELETE c FROM @table t INNER JOIN PO.BreedingEvent c ON c.DomainId = t.DomainId AND c.Id = t.Id;
                    ";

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
        /// Create the table parameter for breedingCoverings.
        /// </summary>
        /// <param name="domainId">Code de la ferme</param>
        /// <param name="breedingCoverings">Liste de couvertures</param>
        /// <param name="parameterName">Nom du paramètre de la table.</param>
        /// <returns>Paramètre structuré.</returns>
        private static SqlParameter CreateTableBreedingCoveringsSqlParameter(int domainId, IEnumerable<SowSheetBreedingCovering> breedingCoverings, string parameterName)
        {
            // Builds the rows for [PO].[TypeTableBreedingCovering]. The '@' prefix is added when
            // missing, as in the other builders.
            var fullParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                fullParameterName = "@" + parameterName;
            }

            var parameter = new SqlParameter(fullParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableBreedingCovering]";

            // An empty or null list sends null instead of an empty record list, because ADO.NET
            // rejects an empty SqlDataRecord enumeration.
            if (!breedingCoverings.IsNullOrEmpty())
            {
                var sqlRows = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                // The metadata order must match the column order of the server table type, because
                // records map to it by position.
                var sqlMetaDatum = new[]
                                   {
                                       new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                                       new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("CoveringTypeId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("OperatorThirdId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("DayMoment", SqlDbType.Char, 1),
                                       new Microsoft.SqlServer.Server.SqlMetaData("BoarBreedId", SqlDbType.UniqueIdentifier)
                                   };

                foreach (var covering in breedingCoverings)
                {
                    // A fresh SqlDataRecord has every field NULL, so any optional value that is
                    // not set reaches the server as NULL.
                    var sqlRow = new Microsoft.SqlServer.Server.SqlDataRecord(sqlMetaDatum);
                    sqlRow.SetInt32(0, domainId);
                    sqlRow.SetGuid(1, covering.Id);

                    if (covering.CoveringTypeId.HasValue)
                    {
                        sqlRow.SetGuid(2, covering.CoveringTypeId.Value);
                    }

                    if (covering.OperatorThirdId.HasValue)
                    {
                        sqlRow.SetGuid(3, covering.OperatorThirdId.Value);
                    }

                    if (covering.DayMoment.HasValue)
                    {
                        // DayMoment goes into a CHAR(1) column, so its data value must be one
                        // character long.
                        sqlRow.SetString(4, EnumHelper.GetDataValue(covering.DayMoment.Value));
                    }

                    if (covering.BoarBreedId.HasValue)
                    {
                        sqlRow.SetGuid(5, covering.BoarBreedId.Value);
                    }

                    sqlRows.Add(sqlRow);
                }

                parameter.Value = sqlRows;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Create the table parameter a breedingCoveringBoar.
        /// </summary>
        /// <param name="domainId">Code de la ferme</param>
        /// <param name="coveringBoarsIds">Dictionnaire des boars par couverture.</param>
        /// <param name="parameterName">Nom du paramètre de la table.</param>
        /// <returns>Paramètre structuré.</returns>
        private static SqlParameter CreateTableBreedingCoveringBoarsSqlParameter(int domainId, Dictionary<Guid, List<Guid?>> coveringBoarsIds, string parameterName)
        {
            // Builds one row per boar for [PO].[TypeTableBreedingCoveringBoar] from a dictionary
            // keyed by covering event id.
            var fullParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                fullParameterName = "@" + parameterName;
            }

            var parameter = new SqlParameter(fullParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableBreedingCoveringBoar]";

            if (!coveringBoarsIds.IsNullOrEmpty())
            {
                var sqlRows = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                var sqlMetaDatum = new[]
                                   {
                                       new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                                       new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("BreederId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("OrderNo", SqlDbType.Int)
                                   };

                // Dictionary key order is not guaranteed. OrderNo is computed per covering, so the
                // key order does not matter.
                foreach (var breedingEventId in coveringBoarsIds.Keys)
                {
                    // OrderNo restarts at 1 for each covering and increases only on non-null
                    // boars, so gaps are closed. For example [A, null, B] gives A=1 and B=2.
                    // LoadBreedingCoverings reads them back in that order into BoarId1 and
                    // BoarId2.
                    var order = 1;
                    foreach (var breederId in coveringBoarsIds[breedingEventId])
                    {
                        if (breederId.HasValue)
                        {
                            var sqlRow = new Microsoft.SqlServer.Server.SqlDataRecord(sqlMetaDatum);
                            sqlRow.SetInt32(0, domainId);
                            sqlRow.SetGuid(1, breedingEventId);
                            sqlRow.SetGuid(2, breederId.Value);
                            sqlRow.SetInt32(3, order);

                            sqlRows.Add(sqlRow);

                            order++;
                        }
                    }
                }

                parameter.Value = sqlRows;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Create the table parameter for breedingFarrowings.
        /// </summary>
        /// <param name="domainId">Code de la ferme</param>
        /// <param name="breedingFarrowings">Liste de mise bas</param>
        /// <param name="parameterName">Nom du paramètre de la table.</param>
        /// <returns>Paramètre structuré.</returns>
        private static SqlParameter CreateTableBreedingFarrowingsSqlParameter(int domainId, IEnumerable<SowSheetBreedingFarrowing> breedingFarrowings, string parameterName)
        {
            // Builds the rows for [PO].[TypeTableBreedingFarrowing]. One row holds the thirteen
            // columns the MERGE reads.
            var fullParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                fullParameterName = "@" + parameterName;
            }

            var parameter = new SqlParameter(fullParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableBreedingFarrowing]";

            if (!breedingFarrowings.IsNullOrEmpty())
            {
                var sqlRows = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                // ChildBreedId is third in the metadata although it comes last in the MERGE. The
                // records follow the server type's column order, while the MERGE selects columns
                // by name.
                var sqlMetaDatum = new[]
                                   {
                                       new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                                       new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("ChildBreedId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("OperatorThirdId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("Liveborn", SqlDbType.SmallInt),
                                       new Microsoft.SqlServer.Server.SqlMetaData("Stillborn", SqlDbType.SmallInt),
                                       new Microsoft.SqlServer.Server.SqlMetaData("Mummified", SqlDbType.SmallInt),
                                       new Microsoft.SqlServer.Server.SqlMetaData("MaleLiveborn", SqlDbType.SmallInt),
                                       new Microsoft.SqlServer.Server.SqlMetaData("Adopted", SqlDbType.SmallInt),
                                       new Microsoft.SqlServer.Server.SqlMetaData("Removed", SqlDbType.SmallInt),
                                       new Microsoft.SqlServer.Server.SqlMetaData("Dead", SqlDbType.SmallInt),
                                       new Microsoft.SqlServer.Server.SqlMetaData("Kept", SqlDbType.SmallInt),
                                       new Microsoft.SqlServer.Server.SqlMetaData("LivebornWeight", SqlDbType.Decimal, 19, 4)
                                   };

                foreach (var breedingFarrowing in breedingFarrowings)
                {
                    var sqlRow = new Microsoft.SqlServer.Server.SqlDataRecord(sqlMetaDatum);
                    sqlRow.SetInt32(0, domainId);
                    sqlRow.SetGuid(1, breedingFarrowing.Id);
                    if (breedingFarrowing.ChildBreedId.HasValue)
                    {
                        sqlRow.SetGuid(2, breedingFarrowing.ChildBreedId.Value);
                    }

                    if (breedingFarrowing.OperatorThirdId.HasValue)
                    {
                        sqlRow.SetGuid(3, breedingFarrowing.OperatorThirdId.Value);
                    }

                    // The required counts are cast to short to match the SMALLINT columns of the
                    // table type.
                    sqlRow.SetInt16(4, (short)breedingFarrowing.LivebornNumber);
                    sqlRow.SetInt16(5, (short)breedingFarrowing.StillbornNumber);

                    // Mummified, MaleLiveborn and Kept are set only when they have a value, so a
                    // null count reaches the server as NULL.
                    if (breedingFarrowing.MummifiedNumber != null)
                    {
                        sqlRow.SetInt16(6, (short)breedingFarrowing.MummifiedNumber.Value);
                    }

                    if (breedingFarrowing.MaleLivebornNumber != null)
                    {
                        sqlRow.SetInt16(7, (short)breedingFarrowing.MaleLivebornNumber.Value);
                    }

                    sqlRow.SetInt16(8, (short)breedingFarrowing.AdoptedNumber);
                    sqlRow.SetInt16(9, (short)breedingFarrowing.RemovedNumber);
                    sqlRow.SetInt16(10, (short)breedingFarrowing.DeadNumber);

                    if (breedingFarrowing.KeptNumber != null)
                    {
                        sqlRow.SetInt16(11, (short)breedingFarrowing.KeptNumber.Value);
                    }

                    if (breedingFarrowing.LivebornTotalWeight != null)
                    {
                        // The weight column is declared DECIMAL(19,4) in the metadata. It is set
                        // only when a weight is known.
                        sqlRow.SetDecimal(12, breedingFarrowing.LivebornTotalWeight.Value);
                    }

                    sqlRows.Add(sqlRow);
                }

                parameter.Value = sqlRows;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Create the table parameter for breedingWeanings.
        /// </summary>
        /// <param name="domainId">Code de la ferme</param>
        /// <param name="breedingWeanings">Liste de sevrage</param>
        /// <param name="parameterName">Nom du paramètre de la table.</param>
        /// <returns>Paramètre structuré.</returns>
        private static SqlParameter CreateTableBreedingWeaningsSqlParameter(int domainId, IEnumerable<SowSheetBreedingWeaning> breedingWeanings, string parameterName)
        {
            // Builds the rows for [PO].[TypeTableBreedingWeaning].
            var fullParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                fullParameterName = "@" + parameterName;
            }

            var parameter = new SqlParameter(fullParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableBreedingWeaning]";

            if (!breedingWeanings.IsNullOrEmpty())
            {
                var sqlRows = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                var sqlMetaDatum = new[]
                                   {
                                       new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                                       new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("OperatorThirdId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("WeanedBy", SqlDbType.SmallInt),
                                       new Microsoft.SqlServer.Server.SqlMetaData("WeanedOf", SqlDbType.SmallInt),
                                       new Microsoft.SqlServer.Server.SqlMetaData("WeanedTotalWeight", SqlDbType.Decimal, 19, 4)
                                   };

                foreach (var breedingWeaning in breedingWeanings)
                {
                    var sqlRow = new Microsoft.SqlServer.Server.SqlDataRecord(sqlMetaDatum);
                    sqlRow.SetInt32(0, domainId);
                    sqlRow.SetGuid(1, breedingWeaning.Id);

                    if (breedingWeaning.OperatorThirdId.HasValue)
                    {
                        sqlRow.SetGuid(2, breedingWeaning.OperatorThirdId.Value);
                    }

                    // WeanedBy is always written. WeanedOf and the total weight are written only
                    // when known.
                    sqlRow.SetInt16(3, (short)breedingWeaning.WeanedByNumber);

                    if (breedingWeaning.WeanedOfNumber != null)
                    {
                        sqlRow.SetInt16(4, (short)breedingWeaning.WeanedOfNumber.Value);
                    }

                    if (breedingWeaning.WeanedTotalWeight != null)
                    {
                        sqlRow.SetDecimal(5, breedingWeaning.WeanedTotalWeight.Value);
                    }

                    sqlRows.Add(sqlRow);
                }
                 
                parameter.Value = sqlRows;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Create the table parameter for breedingAdoptiveWeanings.
        /// </summary>
        /// <param name="domainId">Code de la ferme</param>
        /// <param name="breedingAdoptiveWeanings">Liste de sevrage adoptif</param>
        /// <param name="parameterName">Nom du paramètre de la table.</param>
        /// <returns>Paramètre structuré.</returns>
        private static SqlParameter CreateTableBreedingAdoptiveWeaningsSqlParameter(int domainId, IEnumerable<SowSheetBreedingAdoptiveWeaning> breedingAdoptiveWeanings, string parameterName)
        {
            // Builds the rows for [PO].[TypeTableBreedingAdoptiveWeaning].
            var fullParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                fullParameterName = "@" + parameterName;
            }

            var parameter = new SqlParameter(fullParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableBreedingAdoptiveWeaning]";

            if (!breedingAdoptiveWeanings.IsNullOrEmpty())
            {
                var sqlRows = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                var sqlMetaDatum = new[]
                                   {
                                       new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                                       new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("OperatorThirdId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("Adopted", SqlDbType.SmallInt),
                                       new Microsoft.SqlServer.Server.SqlMetaData("Removed", SqlDbType.SmallInt),
                                       new Microsoft.SqlServer.Server.SqlMetaData("Dead", SqlDbType.SmallInt),
                                       new Microsoft.SqlServer.Server.SqlMetaData("WeanedBy", SqlDbType.SmallInt),
                                       new Microsoft.SqlServer.Server.SqlMetaData("WeanedAverageAge", SqlDbType.SmallInt),
                                       new Microsoft.SqlServer.Server.SqlMetaData("WeanedTotalWeight", SqlDbType.Decimal, 19, 4)
                                   };

                foreach (var breedingAdoptiveWeaning in breedingAdoptiveWeanings)
                {
                    var sqlRow = new Microsoft.SqlServer.Server.SqlDataRecord(sqlMetaDatum);
                    sqlRow.SetInt32(0, domainId);
                    sqlRow.SetGuid(1, breedingAdoptiveWeaning.Id);

                    if (breedingAdoptiveWeaning.OperatorThirdId.HasValue)
                    {
                        sqlRow.SetGuid(2, breedingAdoptiveWeaning.OperatorThirdId.Value);
                    }

                    // The four counts are required and always written. The average age and the
                    // total weight are left NULL when unknown.
                    sqlRow.SetInt16(3, (short)breedingAdoptiveWeaning.AdoptedNumber);
                    sqlRow.SetInt16(4, (short)breedingAdoptiveWeaning.RemovedNumber);
                    sqlRow.SetInt16(5, (short)breedingAdoptiveWeaning.DeadNumber);
                    sqlRow.SetInt16(6, (short)breedingAdoptiveWeaning.WeanedByNumber);

                    if (breedingAdoptiveWeaning.WeanedAverageAge != null)
                    {
                        sqlRow.SetInt16(7, (short)breedingAdoptiveWeaning.WeanedAverageAge.Value);
                    }

                    if (breedingAdoptiveWeaning.WeanedTotalWeight != null)
                    {
                        sqlRow.SetDecimal(8, breedingAdoptiveWeaning.WeanedTotalWeight.Value);
                    }

                    sqlRows.Add(sqlRow);
                }

                parameter.Value = sqlRows;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Create the table parameter for breedingUltrasonographies.
        /// </summary>
        /// <param name="domainId">Code de la ferme</param>
        /// <param name="breedingUltrasonographies">Liste des échographies.</param>
        /// <param name="parameterName">Nom du paramètre de la table.</param>
        /// <returns>Paramètre structuré.</returns>
        private static SqlParameter CreateTableBreedingUltrasonographySqlParameter(int domainId, IEnumerable<SowSheetBreedingEvent> breedingUltrasonographies, string parameterName)
        {
            // Builds the rows for [PO].[TypeTableBreedingUltrasonography]: domain, event id and an
            // optional operator.
            var fullParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                fullParameterName = "@" + parameterName;
            }

            var parameter = new SqlParameter(fullParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableBreedingUltrasonography]";

            if (!breedingUltrasonographies.IsNullOrEmpty())
            {
                var sqlRows = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                var sqlMetaDatum = new[]
                                   {
                                       new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                                       new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("OperatorThirdId", SqlDbType.UniqueIdentifier)
                                   };

                // The loop variable's explicit type casts each base event. An element that is not
                // an ultrasonography throws InvalidCastException.
                foreach (SowSheetBreedingUltrasonography ultrasonography in breedingUltrasonographies)
                {
                    var sqlRow = new Microsoft.SqlServer.Server.SqlDataRecord(sqlMetaDatum);
                    sqlRow.SetInt32(0, domainId);
                    sqlRow.SetGuid(1, ultrasonography.Id);
                    if (ultrasonography.OperatorThirdId.HasValue)
                    {
                        sqlRow.SetGuid(2, ultrasonography.OperatorThirdId.Value);
                    } 

                    sqlRows.Add(sqlRow);
                }

                parameter.Value = sqlRows;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Create the table parameter for breedingAbortions.
        /// </summary>
        /// <param name="domainId">Code de la ferme</param>
        /// <param name="breedingAbortions">Liste des avortements.</param>
        /// <param name="parameterName">Nom du paramètre de la table.</param>
        /// <returns>Paramètre structuré.</returns>
        private static SqlParameter CreateTableBreedingAbortionsSqlParameter(int domainId, IEnumerable<SowSheetBreedingAbortion> breedingAbortions, string parameterName)
        {
            // Builds the rows for [PO].[TypeTableBreedingAbortion].
            var fullParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                fullParameterName = "@" + parameterName;
            }

            var parameter = new SqlParameter(fullParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableBreedingAbortion]";

            if (!breedingAbortions.IsNullOrEmpty())
            {
                var sqlRows = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                var sqlMetaDatum = new[]
                                   {
                                       new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                                       new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("Runt", SqlDbType.SmallInt)
                                   };

                foreach (var abortion in breedingAbortions)
                {
                    var sqlRow = new Microsoft.SqlServer.Server.SqlDataRecord(sqlMetaDatum);
                    sqlRow.SetInt32(0, domainId);
                    sqlRow.SetGuid(1, abortion.Id);
                    // A null runt count is left unset, so it is stored as NULL.
                    if (abortion.Runt != null)
                    {
                        sqlRow.SetInt16(2, (short)abortion.Runt.Value);
                    }

                    sqlRows.Add(sqlRow);
                }

                parameter.Value = sqlRows;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Create the table parameter of the remarks on breeding events.
        /// </summary>
        /// <param name="domainId">Code de la ferme.</param>
        /// <param name="remarkValues">Valeurs de remarques.</param>
        /// <param name="parameterName">Nom du paramètre de la table.</param>
        /// <returns>Paramètre structuré.</returns>
        private static SqlParameter CreateBreedingEventRemarkValueTableParameter(int domainId, Dictionary<Guid, List<RemarkValue>> remarkValues, string parameterName)
        {
            // Instantiate SqlParameter.
            var parameter = new SqlParameter(parameterName, SqlDbType.Structured);
            // The rows use the shared [PO].[TypeTableRemarkValue] type. Its ConceptId column
            // carries the breeding event id.
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableRemarkValue]";

            if (!remarkValues.IsNullOrEmpty())
            {
                // Fill sql records.
                var sqlRows = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                var sqlMetaDatum = new[]
                                   {
                                       new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                                       new Microsoft.SqlServer.Server.SqlMetaData("ConceptId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("RemarkId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("RemarkListValueId", SqlDbType.UniqueIdentifier),
                                       new Microsoft.SqlServer.Server.SqlMetaData("BoolValue", SqlDbType.Bit),
                                       new Microsoft.SqlServer.Server.SqlMetaData("NumericValue", SqlDbType.Decimal, 19, 4),
                                       new Microsoft.SqlServer.Server.SqlMetaData("TextValue", SqlDbType.VarChar, 100),
                                       new Microsoft.SqlServer.Server.SqlMetaData("DateValue", SqlDbType.Date),
                                       new Microsoft.SqlServer.Server.SqlMetaData("TimeValue", SqlDbType.Decimal, 7, 0),
                                   };

                // Builds one row per remark value. Each row fills only the column for its value
                // kind and leaves the others NULL, so a kind absent from the switch yields a row
                // with no value.
                foreach (var breedingEventId in remarkValues.Keys)
                {
                    foreach (var item in remarkValues[breedingEventId])
                    {
                        var sqlRow = new Microsoft.SqlServer.Server.SqlDataRecord(sqlMetaDatum);
                        sqlRow.SetInt32(0, domainId);
                        sqlRow.SetGuid(1, breedingEventId);
                        sqlRow.SetGuid(2, item.RemarkId);

                        switch (item.ValueKind)
                        {
                            case RemarkKind.Boolean:
                                // A boolean (yes/no/unknown) remark is stored as a bit: true only for Yes and
                                // false for any other answer.
                                var remarkListValue = (RemarkBooleanListValue)item.Value == RemarkBooleanListValue.Yes;
                                sqlRow.SetBoolean(4, remarkListValue);
                                break;
                            case RemarkKind.DateValue:
                                // Each case unboxes item.Value to the type of its kind, so a value
                                // held as another type throws InvalidCastException.
                                var dateValue = (DateTime)item.Value;
                                sqlRow.SetDateTime(7, dateValue);
                                break;
                            case RemarkKind.ListValue:
                                var remarkListValue1 = (Guid)item.Value;
                                sqlRow.SetGuid(3, remarkListValue1);
                                break;
                            case RemarkKind.Numeric:
                                var numericValue = (decimal)item.Value;
                                sqlRow.SetDecimal(5, numericValue);
                                break;
                            // Time values are sent as DECIMAL(7,0), a whole number with no
                            // fractional digits.
                            case RemarkKind.TimeValue:
                                var timeValue = (decimal)item.Value;
                                sqlRow.SetDecimal(8, timeValue);
                                break;
                            case RemarkKind.TextValue:
                                // TextValue is declared VARCHAR(100) and takes the ToString of the
                                // stored value.
                                var textValue = item.Value.ToString();
                                sqlRow.SetString(6, textValue);
                                break;
                            // A simple remark writes no value column, so its row carries the
                            // remark id with every value left NULL.
                            case RemarkKind.Simple:
                                break;
                        }

                        // Every remark becomes a row whatever its kind, so a Simple remark is
                        // still recorded by its id.
                        sqlRows.Add(sqlRow);
                    }
                }

                parameter.Value = sqlRows;
            }
            else
            {
                // Null value will be sent to server. No rows will be generated.
                parameter.Value = null;
            }

            return parameter;
        }
    #endregion Use cases
    }
}

/*
 * Reads breeding event rules, breeder and piglet health treatments, veterinary products and their
 * instruction links, veterinary practitioners and health reasons from SQL tables, and turns each
 * row into a mobile entity. Each public loader follows the same path: it creates a BusinessResult
 * holding an empty list or dictionary, opens a PODataAccessSession bound to that result, runs one
 * query, reads rows only while the result reports success, maps each row through a private
 * CreateEntity helper, then calls Complete. The loaders scoped by farm return a dictionary keyed
 * by FarmId. They keep a row only if its id was requested, or if it is visible and loadVisible is
 * set. Both treatment loaders return the same row shape, so one mapper serves both.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Mobility.Health;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Health;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Thirds;
using MobileHealthRule = Lanlavik.Porc.Core.Mobility.Health.MobileHealthRule;

namespace Lanlavik.Porc.Core.Mobility
{
    internal static partial class MobileSyncDal
    {        
        /// <summary>
        /// Maps a covering type row. The integer BoarOrigin column is turned into three flags
        /// rather than copied as is. Production, Selection and Multiplication all give
        /// production-unit origin only. AICenter gives AI-center origin with fresh semen.
        /// AICenterFrozenSemen gives AI-center origin with frozen semen. ProductionAndAICenter sets
        /// both origin flags. For example, a row whose BoarOrigin converts to AICenterFrozenSemen
        /// ends with AiCenterOrigin true, FrozenSemen true and ProductionUnitOrigin false. An enum
        /// value not listed in the switch leaves the three flags as the new entity has them.
        /// </summary>
        private static MobileCoveringType CreateEntityCoveringType(DataAccessReaderResult dataReader)
        {
            MobileCoveringType _entity = new MobileCoveringType();
            _entity.Id = dataReader.GetGuidValue("Id");
            _entity.Code = dataReader.GetStringValue("Code");
            _entity.Name = dataReader.GetStringValue("Name");
            _entity.Visible = dataReader.GetValue<Boolean>("Visible");
                      
            // The column is read as Int32 and converted by EnumHelper before the switch, so the
            // switch tests enum members and not raw numbers.
            CoveringTypeBoarOrigin _boarOrigin = EnumHelper.GetValueOfEnum<CoveringTypeBoarOrigin>(dataReader.GetValue<Int32>("BoarOrigin"));
            switch (_boarOrigin)
            {
                case CoveringTypeBoarOrigin.Production:
                    _entity.AiCenterOrigin = false;
                    _entity.FrozenSemen = false;
                    _entity.ProductionUnitOrigin = true;
                    break;
                
                case CoveringTypeBoarOrigin.Selection:
                    _entity.AiCenterOrigin = false;
                    _entity.FrozenSemen = false;
                    _entity.ProductionUnitOrigin = true;
                    break;
                case CoveringTypeBoarOrigin.Multiplication:
                    _entity.AiCenterOrigin = false;
                    _entity.FrozenSemen = false;
                    _entity.ProductionUnitOrigin = true;
                    break;
                case CoveringTypeBoarOrigin.AICenter:
                    _entity.AiCenterOrigin = true;
                    _entity.FrozenSemen = false;
                    _entity.ProductionUnitOrigin = false;
                    break;
                case CoveringTypeBoarOrigin.AICenterFrozenSemen:
                    _entity.AiCenterOrigin = true;
                    _entity.FrozenSemen = true;
                    _entity.ProductionUnitOrigin = false;
                    break;
                case CoveringTypeBoarOrigin.ProductionAndAICenter:
                    _entity.AiCenterOrigin = true;
                    _entity.FrozenSemen = false;
                    _entity.ProductionUnitOrigin = true;
                    break;

            }            
            
            return _entity;
        }

        /// <summary>
        /// Maps a breeder location row. ParentId and PlaceNumber may be null. The stage and
        /// building type columns stay as raw strings.
        /// </summary>
        private static MobileBreederLocalization CreateEntityBreederLocalization(DataAccessReaderResult dataReader)
        {
            MobileBreederLocalization _entity = new MobileBreederLocalization();
            _entity.Id = dataReader.GetGuidValue("Id");
            _entity.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            _entity.ParentId = dataReader.GetNullableValue<Guid>("ParentId");
            _entity.Code = dataReader.GetStringValue("Code");
            _entity.StageType = dataReader.GetStringValue("StageType");
            _entity.SubStageType = dataReader.GetStringValue("SubStageType");
            _entity.GrowFinishStageType = dataReader.GetStringValue("GrowFinishStageType");
            _entity.BuildingLocationType = dataReader.GetStringValue("BuildingLocationType");
            _entity.PlaceNumber = dataReader.GetNullableValue<Int32>("PlaceNumber");
            _entity.Visible = dataReader.GetValue<Boolean>("Visible");

            return _entity;
        }

        private static MobileBreed CreateEntityBreed(DataAccessReaderResult dataReader)
        {
            MobileBreed _entity = new MobileBreed();
            _entity.Id = dataReader.GetGuidValue("Id");
            _entity.Code = dataReader.GetStringValue("Code");
            _entity.Name = dataReader.GetStringValue("Name");
            _entity.Visible = dataReader.GetValue<Boolean>("Visible");

            return _entity;
        }

        #region Breeding Event Rules

        /// <summary>
        /// Loads every row of PO.MobileBreedingEventRule with no filter and no parameters. There is
        /// no ORDER BY, so the list follows whatever order the database returns.
        /// </summary>
        public static BusinessResult<List<MobileBreedingEventRule>> LoadMobileBreedingEventRules()
        {
            BusinessResult<List<MobileBreedingEventRule>> _result = new BusinessResult<List<MobileBreedingEventRule>>();
            _result.Value = new List<MobileBreedingEventRule>();

            // The session receives _result. The loop below runs only if _result still reports
            // success after ExecuteReader. When it does not, Value stays an empty list rather than
            // null.
            using (PODataAccessSession session = new PODataAccessSession(_result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT PhysiologicalStage
                      ,EventKind
                      ,EventNature
                      ,NextEventKind
                      ,NextEventNature
                      ,Logical
                      ,NextEventNatureExpression
                      ,EventKindParity
                      ,NextEventParity
                      ,EventParityMax
                      ,EventKindNumber
                      ,EventNumberMax
                      ,DDayControl
                      ,IntervalLastEventMin
                      ,ReferenceKindControl
                      ,NextPhysiologicalStage
                      ,PhysiologicalStageExpression
                      ,CoveringUpdate
                      ,FarrowingUpdate
                      ,WeaningUpdate
                      ,PregnancyEndUpdate
                      ,InputBatch
                      ,ReferenceBatchKind
                  FROM PO.MobileBreedingEventRule"
                ))
                {
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (_result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                MobileBreedingEventRule _entity = CreateEntityBreedingEventRule(dataReader);
                                _result.Value.Add(_entity);
                            }
                        }
                    }
                }

                // Complete is reached whenever no exception escapes the command block, including
                // when _result is not successful and no rows were read.
                session.Complete();
            }

            return _result;
        }


        /// <summary>
        /// Maps one event rule row. Five text columns are trimmed: the next-event-nature
        /// expression, event kind number, reference kind control, next physiological stage and
        /// stage expression. The other strings are kept as stored. Every small-integer column is
        /// read as Int16 and widened to int for the entity.
        /// </summary>
        private static MobileBreedingEventRule CreateEntityBreedingEventRule(DataAccessReaderResult dataReader)
        {
            MobileBreedingEventRule _entity = new MobileBreedingEventRule();
            _entity.PhysiologicalStage = dataReader.GetStringValue("PhysiologicalStage");
            _entity.EventKind = dataReader.GetStringValue("EventKind");
            _entity.EventNature = dataReader.GetStringValue("EventNature");
            _entity.NextEventKind = dataReader.GetStringValue("NextEventKind");
            _entity.NextEventNature = dataReader.GetStringValue("NextEventNature");
            _entity.Logical = dataReader.GetValue<bool>("Logical");
            // Only this column and the four other trimmed ones lose their surrounding whitespace.
            // Code that compares the untrimmed columns sees the stored text exactly.
            _entity.NextEventNatureExpression = dataReader.GetStringValue("NextEventNatureExpression").Trim();
            _entity.EventKindParity = dataReader.GetStringValue("EventKindParity");
            _entity.NextEventParity = (int)dataReader.GetValue<Int16>("NextEventParity"); // Tabulated int is Int16, which is not supported by the entity
            _entity.EventParityMax = (int)dataReader.GetValue<Int16>("EventParityMax");
            _entity.EventKindNumber = dataReader.GetStringValue("EventKindNumber").Trim();
            _entity.EventNumberMax = (int)dataReader.GetValue<Int16>("EventNumberMax");
            _entity.DDayControl = (int)dataReader.GetValue<Int16>("DDayControl");
            _entity.IntervalLastEventMin = (int)dataReader.GetValue<Int16>("IntervalLastEventMin");
            _entity.ReferenceKindControl = dataReader.GetStringValue("ReferenceKindControl").Trim();
            _entity.NextPhysiologicalStage = dataReader.GetStringValue("NextPhysiologicalStage").Trim();
            _entity.PhysiologicalStageExpression = dataReader.GetStringValue("PhysiologicalStageExpression").Trim();
            _entity.CoveringUpdate = dataReader.GetStringValue("CoveringUpdate");
            _entity.FarrowingUpdate = dataReader.GetStringValue("FarrowingUpdate");
            _entity.WeaningUpdate = dataReader.GetStringValue("WeaningUpdate");
            _entity.PregnancyEndUpdate = dataReader.GetStringValue("PregnancyEndUpdate");
            // The Int16 value is cast straight to MobileInputKind, so the stored number becomes
            // the enum member with that value and nothing checks that it is defined.
            _entity.InputBatch = (MobileInputKind)dataReader.GetValue<Int16>("InputBatch"); // Tabulated int is Int16, which is not supported by the entity
            // Unlike InputBatch, this column is stored as text and converted to BreedingEventKind
            // by EnumHelper.
            _entity.ReferenceBatchKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("ReferenceBatchKind"));

            return _entity;
        }

        #endregion

        #region MobileHealthTreatment

        /// <summary>
        /// Returns breeder treatments for the given breeders. The table parameter built from
        /// domainId and the pairs supplies the DomainId, Id and ProductionUnitId columns the query
        /// reads. Each treatment row carries the ProductionUnitId from that parameter. PigletNumber
        /// is selected as a literal null so the row has the same columns as the piglet query and
        /// can go through the same mapper.
        /// </summary>
        public static BusinessResult<List<MobileBreedingHealthTreatment>> LoadMobileBreederHealthTreatments(int domainId, List<KeyValuePair<Guid, Guid>> breederIds)
        {
            BusinessResult<List<MobileBreedingHealthTreatment>> _result = new BusinessResult<List<MobileBreedingHealthTreatment>>();
            _result.Value = new List<MobileBreedingHealthTreatment>();

            using (PODataAccessSession session = new PODataAccessSession(_result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT t.ProductionUnitId, h.Id, h.BreederId, h.PrescriberThirdId, h.HealthReasonId, h.VeterinaryProductId
                        , h.TreatmentDate, h.WithdrawalPeriod, h.ChineWithdrawalPeriod, h.DoseLevel
                        , h.HealthUnitId, h.UnitFactorId, h.AdministrationRouteId, h.Duration, h.MedicationInterval
                        , h.PrescriptionNo, h.TreatmentKind, h.TreatmentNature, null as PigletNumber, h.Comment
                    FROM @tableIds t
                        INNER JOIN PO.BreederHealthTreatment h
		                    ON t.DomainId = h.DomainId AND t.Id = h.BreederId "
                ))
                {
                    // The name passed here must match @tableIds in the query text. The same helper
                    // and name are used by the piglet loader.
                    command.Parameters.Add(CreateTableBreederIdsSqlParameter(domainId, breederIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (_result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                MobileBreedingHealthTreatment _entity = CreateEntityBreedingHealthTreatment(dataReader);
                                _result.Value.Add(_entity);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return _result;
        }

        /// <summary>
        /// Returns piglet treatments for the given breeders. The query reaches them through
        /// PO.BreedingEvent, so BreederId comes from the event and a breeder with several events
        /// yields the treatments of each. TreatmentNature is not a column of the piglet table. The
        /// {0} placeholder is filled with MobilePigletTreatmentNature, so every row carries that
        /// same quoted constant.
        /// </summary>
        public static BusinessResult<List<MobileBreedingHealthTreatment>> LoadMobilePigletHealthTreatments(int domainId, List<KeyValuePair<Guid, Guid>> breederIds)
        {
            BusinessResult<List<MobileBreedingHealthTreatment>> _result = new BusinessResult<List<MobileBreedingHealthTreatment>>();
            _result.Value = new List<MobileBreedingHealthTreatment>();

            using (PODataAccessSession session = new PODataAccessSession(_result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT t.ProductionUnitId, h.Id, e.BreederId, h.PrescriberThirdId, h.HealthReasonId, h.VeterinaryProductId
                        , h.TreatmentDate, h.WithdrawalPeriod, h.ChineWithdrawalPeriod, h.DoseLevel
                        , h.HealthUnitId, h.UnitFactorId, h.AdministrationRouteId, h.Duration, h.MedicationInterval
                        , h.PrescriptionNo, h.TreatmentKind, '{0}' as TreatmentNature, h.PigletNumber, h.Comment
                    FROM @tableIds t
                        INNER JOIN PO.BreedingEvent e
                            ON t.DomainId = e.DomainId AND t.Id = e.BreederId
                        INNER JOIN PO.PigletHealthTreatment h
		                    ON e.DomainId = h.DomainId AND e.Id = h.BreedingEventId",
                            MobileHealthRule.MobilePigletTreatmentNature
                ))
                {
                    // Same table parameter as the breeder query, so a caller can pass one breeder
                    // list to both loaders.
                    command.Parameters.Add(CreateTableBreederIdsSqlParameter(domainId, breederIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (_result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                MobileBreedingHealthTreatment _entity = CreateEntityBreedingHealthTreatment(dataReader);
                                _result.Value.Add(_entity);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return _result;
        }

        #region VeterinaryProduct

        /// <summary>
        /// Returns veterinary products grouped by farm. The query fetches every product of the
        /// listed farms. Because of the inner join, only products whose therapeutic class exists
        /// are returned. Filtering happens in memory, not in SQL. A farm none of whose products
        /// pass the filter gets no key at all. With productIds empty and loadVisible false, the
        /// dictionary stays empty whatever the farms hold.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<MobileVeterinaryProduct>>> LoadMobileVeterinaryProducts(int domainId, List<Guid> farmIds, List<Guid> productIds, bool loadVisible = false)
        {
            BusinessResult<Dictionary<Guid, List<MobileVeterinaryProduct>>> _result = new BusinessResult<Dictionary<Guid, List<MobileVeterinaryProduct>>>();
            _result.Value = new Dictionary<Guid, List<MobileVeterinaryProduct>>();

            using (PODataAccessSession session = new PODataAccessSession(_result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT p.Id, p.Name, p.DoseLevel, p.HealthUnitId, p.UnitFactorId, p.Duration, p.TherapeuticClassId
                        , p.AdministrationRouteId, p.MedicationInterval, p.WithdrawalPeriod, p.ChineWithdrawalPeriod
                        , p.StartUseDate, p.EndUseDate, p.Visible, p.FarmId, t.IsVaccine
                    FROM PO.VeterinaryProduct p
                        INNER JOIN PO.TherapeuticClass t
                            ON t.Id = p.TherapeuticClassId
                        INNER JOIN @farmIds f
		                    ON f.DomainId = p.DomainId AND f.Id = p.FarmId "
                ))
                {
                    // The farm ids go in as a table parameter named farmIds, which the query joins
                    // on DomainId and Id.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "farmIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (_result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // FarmId is read here because the product entity has no farm
                                // field. It is used only as the dictionary key.
                                Guid _farmId = dataReader.GetGuidValue("FarmId");

                                MobileVeterinaryProduct _entity = CreateEntityVeterinaryProduct(dataReader);
                                // A row is kept if it was asked for by id, or if loadVisible is
                                // set and it is visible. For example, a hidden product that is
                                // listed in productIds is kept. A visible product that is not
                                // listed is kept only when loadVisible is true.
                                if (productIds.Contains(_entity.Id) || (loadVisible && _entity.Visible))
                                {
                                    // The list for a farm is created on the first kept product of
                                    // that farm, so every key present has at least one entry.
                                    if (!_result.Value.ContainsKey(_farmId))
                                    {
                                        _result.Value.Add(_farmId, new List<MobileVeterinaryProduct>());
                                    }
                                    _result.Value[_farmId].Add(_entity);
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }

            return _result;
        }

        /// <summary>
        /// Returns one instruction link per product id. Each id is followed through
        /// PO.RepositoryConceptLink to the repository product record. The query drops null links
        /// and the loop drops empty ones. If several repository records match one product, the
        /// first row read wins and later ones are ignored; there is no ORDER BY to fix which one
        /// that is. Products with no link have no key.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, string>> LoadMobileVeterinaryProductsInstructionLinks(int domainId, List<Guid> productIds)
        {
            BusinessResult<Dictionary<Guid, string>> _result = new BusinessResult<Dictionary<Guid, string>>();
            _result.Value = new Dictionary<Guid, string>();

            using (PODataAccessSession session = new PODataAccessSession(_result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT t.Id, r.InstructionLink
                    FROM @tablesIds t
                        INNER JOIN PO.RepositoryConceptLink l
                            ON l.DomainId = t.DomainId AND l.ConceptId = t.Id
                        INNER JOIN PO.RepositoryVeterinaryProduct r
                            ON l.RepositoryId = r.RepositoryId AND l.RepositoryConceptId = r.Id
                    WHERE r.InstructionLink IS NOT NULL "
                ))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productIds, "tablesIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (_result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid _productId = dataReader.GetGuidValue("Id");
                                String _link = dataReader.GetStringValue("InstructionLink");

                                // The ContainsKey check stops Add from throwing when a product id
                                // comes back in more than one row.
                                if (!_link.IsNullOrEmpty() && !_result.Value.ContainsKey(_productId)) 
                                {
                                    _result.Value.Add(_productId, _link);
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }

            return _result;
        }

        /// <summary>
        /// Maps a product row. InstructionLink is set to an empty string here; the links come
        /// separately from LoadMobileVeterinaryProductsInstructionLinks, keyed by product id.
        /// HealthUnitId is required and widened to int, while UnitFactorId, MedicationInterval and
        /// Duration stay nullable Int16. AdministrationRouteId is read as a string.
        /// </summary>
        private static MobileVeterinaryProduct CreateEntityVeterinaryProduct(DataAccessReaderResult dataReader)
        {
            MobileVeterinaryProduct _entity = new MobileVeterinaryProduct();
            _entity.Id = dataReader.GetGuidValue("Id");
            _entity.Name = dataReader.GetStringValue("Name");
            // A vaccine gets the single Vaccine data value. Any other product gets two kinds
            // joined by a semicolon, for example the Collective data value, then ";", then the
            // Individual data value.
            _entity.TreatmentKind = dataReader.GetValue<bool>("IsVaccine") ? TreatmentKind.Vaccine.GetDataValue() : TreatmentKind.Collective.GetDataValue() + ";" + TreatmentKind.Individual.GetDataValue();
            _entity.DoseLevel = dataReader.GetNullableValue<decimal>("DoseLevel");
            _entity.HealthUnit = (int)dataReader.GetValue<Int16>("HealthUnitId");
            _entity.UnitFactor = (Int16?)dataReader.GetNullableValue<Int16>("UnitFactorId");
            _entity.AdministrationRoute = dataReader.GetStringValue("AdministrationRouteId");
            _entity.MedicationInterval = (Int16?)dataReader.GetNullableValue<Int16>("MedicationInterval");
            _entity.Duration = (Int16?)dataReader.GetNullableValue<Int16>("Duration");
            _entity.WithdrawalPeriod = dataReader.GetValue<Int32>("WithdrawalPeriod");
            _entity.ChineWithdrawalPeriod = dataReader.GetNullableValue<Int32>("ChineWithdrawalPeriod");
            _entity.StartUseDate = dataReader.GetNullableValue<DateTime>("StartUseDate");
            _entity.EndUseDate = dataReader.GetNullableValue<DateTime>("EndUseDate");
            _entity.InstructionLink = String.Empty;
            _entity.Visible = dataReader.GetValue<Boolean>("Visible");

            return _entity;
        }

        #endregion
        #region VeterinaryThird

        /// <summary>
        /// Returns veterinary practitioners grouped by farm. The query keeps thirds that have a
        /// ThirdFunction row whose function equals the numeric value of VeterinaryPractician, which
        /// is formatted into the query text. If one third holds that function in more than one row,
        /// the join returns it once per row and it is added that many times. The in-memory filter
        /// and grouping work as in LoadMobileVeterinaryProducts, using thirdIds.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<MobileVeterinaryThird>>> LoadMobileVeterinaryThird(int domainId, List<Guid> farmIds, List<Guid> thirdIds, bool loadVisible = false)
        {
            BusinessResult<Dictionary<Guid, List<MobileVeterinaryThird>>> _result = new BusinessResult<Dictionary<Guid, List<MobileVeterinaryThird>>>();
            _result.Value = new Dictionary<Guid, List<MobileVeterinaryThird>>();

            using (PODataAccessSession session = new PODataAccessSession(_result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT t.Id, t.Name, t.Visible, t.FarmId
                    FROM PO.Third t
                        INNER JOIN PO.ThirdFunction tf 
                            ON tf.DomainId = t.DomainId AND tf.ThirdId = t.Id
                        INNER JOIN @farmIds f
		                    ON f.DomainId = t.DomainId AND f.Id = t.FarmId
                    WHERE tf.[Function] = {0} ",
                    ThirdFunction.VeterinaryPractician.GetNumericValue()
                ))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "farmIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (_result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // FarmId is read for grouping only; the third entity does not
                                // store it.
                                Guid _farmId = dataReader.GetGuidValue("FarmId");

                                MobileVeterinaryThird _entity = CreateEntityVeterinaryThird(dataReader);
                                if (thirdIds.Contains(_entity.Id) || (loadVisible && _entity.Visible))
                                {
                                    if (!_result.Value.ContainsKey(_farmId))
                                    {
                                        _result.Value.Add(_farmId, new List<MobileVeterinaryThird>());
                                    }
                                    _result.Value[_farmId].Add(_entity);
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }

            return _result;
        }

        /// <summary>
        /// Only Id, Name and Visible are mapped. The row's FarmId is read by the caller.
        /// </summary>
        private static MobileVeterinaryThird CreateEntityVeterinaryThird(DataAccessReaderResult dataReader)
        {
            MobileVeterinaryThird _entity = new MobileVeterinaryThird();
            _entity.Id = dataReader.GetGuidValue("Id");
            _entity.Name = dataReader.GetStringValue("Name");
            _entity.Visible = dataReader.GetValue<Boolean>("Visible");

            return _entity;
        }

        #endregion
        #region HealthReason

        /// <summary>
        /// Returns health reasons grouped by farm. The only SQL filter is the join on the farm
        /// table parameter. Which reasons are kept depends on reasonIds and loadVisible, in the
        /// same way as for products and practitioners.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<MobileHealthReason>>> LoadMobileHealthReasons(int domainId, List<Guid> farmIds, List<Guid> reasonIds, bool loadVisible = false)
        {
            BusinessResult<Dictionary<Guid, List<MobileHealthReason>>> _result = new BusinessResult<Dictionary<Guid, List<MobileHealthReason>>>();
            _result.Value = new Dictionary<Guid, List<MobileHealthReason>>();

            using (PODataAccessSession session = new PODataAccessSession(_result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT r.Id, r.Name, r.Visible, r.FarmId
                    FROM PO.HealthReason r
                        INNER JOIN @farmIds f
		                    ON f.DomainId = r.DomainId AND f.Id = r.FarmId "
                ))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "farmIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (_result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // As in the other farm-scoped loaders, FarmId serves only as the
                                // dictionary key and is not stored on the reason.
                                Guid _farmId = dataReader.GetGuidValue("FarmId");

                                MobileHealthReason _entity = CreateEntityHealthReason(dataReader);
                                if (reasonIds.Contains(_entity.Id) || (loadVisible && _entity.Visible))
                                {
                                    if (!_result.Value.ContainsKey(_farmId))
                                    {
                                        _result.Value.Add(_farmId, new List<MobileHealthReason>());
                                    }
                                    _result.Value[_farmId].Add(_entity);
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }

            return _result;
        }

        /// <summary>
        /// Maps only Id, Name and Visible. The row's FarmId is read by the caller for grouping.
        /// </summary>
        private static MobileHealthReason CreateEntityHealthReason(DataAccessReaderResult dataReader)
        {
            MobileHealthReason _entity = new MobileHealthReason();
            _entity.Id = dataReader.GetGuidValue("Id");
            _entity.Name = dataReader.GetStringValue("Name");
            _entity.Visible = dataReader.GetValue<Boolean>("Visible");

            return _entity;
        }

        #endregion

        #endregion

    }
}

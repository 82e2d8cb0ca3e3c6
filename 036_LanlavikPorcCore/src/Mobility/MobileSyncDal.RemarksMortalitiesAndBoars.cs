/*
 * Loads reference data for mobile synchronisation: piglet mortality causes, remarks with their
 * list values and categories, and boars from the AI center or the farm. Each public loader fills a
 * fresh BusinessResult holding an empty dictionary, opens a PODataAccessSession bound to that
 * result, and builds SQL that filters by ids passed as table parameters. Some loaders append a
 * second SELECT through UNION when a flag asks for it. Rows are read only when the result still
 * reports success. Each row is mapped, by a private CreateEntity helper or inline, and appended to
 * a list keyed by farm or production unit. The loaders share no state, so they can be called in
 * any order.
 */
namespace Lanlavik.Porc.Core.Mobility
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Globalization;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;

    /// <summary>
    /// Classe d'accès aux données de la fonction de synchronisation mobile
    /// </summary>
    internal static partial class MobileSyncDal
    {
        #region Methods

        #region Privées

        #region Parsing

        /// <summary>
        /// Créer l'objet MobilePigletMortality
        /// </summary>
        /// <param name="dataReader">Résultat requête base de données</param>
        /// <returns>MobilePigletMortality</returns>
        private static MobilePigletMortality CreateEntityPigletMortality(DataAccessReaderResult dataReader)
        {
            // Maps the current reader row, which must expose the Id, Code, Name and Visible
            // columns. FarmId is in the same row but is read by LoadMobilePigletMortalities to
            // pick the group, not stored on the entity.
            return new MobilePigletMortality
            {
                Id = dataReader.GetGuidValue("Id"),
                Code = dataReader.GetStringValue("Code"),
                Name = dataReader.GetStringValue("Name"),
                Visible = dataReader.GetValue<bool>("Visible"),
            };
        }

        /// <summary>
        /// Créer l'objet MobileRemark
        /// </summary>
        /// <param name="dataReader">Résultat requête base de données</param>
        /// <returns>MobileRemark</returns>
        private static MobileRemark CreateEntityRemark(DataAccessReaderResult dataReader)
        {
            // Column names match the select lists of LoadMobileRemarks. RemarksCategoryId,
            // MinValue, MaxValue and PreviewOrder go through GetNullableValue into nullable
            // properties. Visible and IsPreviewed are read as plain bools.
            return new MobileRemark
            {
                Id = dataReader.GetGuidValue("Id"),
                RemarksCategoryId = dataReader.GetNullableValue<Guid>("RemarksCategoryId"),
                Code = dataReader.GetStringValue("Code"),
                Name = dataReader.GetStringValue("Name"),
                ConceptKind = dataReader.GetStringValue("ConceptKind"),
                SubConceptKind = dataReader.GetStringValue("SubConceptKind"),
                Kind = dataReader.GetStringValue("Kind"),
                FormatText = dataReader.GetStringValue("FormatText"),
                MinValue = dataReader.GetNullableValue<decimal>("MinValue"),
                MaxValue = dataReader.GetNullableValue<decimal>("MaxValue"),
                Visible = dataReader.GetValue<bool>("Visible"),
                IsPreviewed = dataReader.GetValue<bool>("IsPreviewed"),
                PreviewOrder = dataReader.GetNullableValue<int>("PreviewOrder")
            };
        }

        /// <summary>
        /// Créer l'objet MobileRemarkListValue
        /// </summary>
        /// <param name="dataReader">Résultat requête base de données</param>
        /// <returns>MobileRemarkListValue</returns>
        private static MobileRemarkListValue CreateEntityRemarkListValue(DataAccessReaderResult dataReader)
        {
            // Maps one PO.RemarkListValue row. RemarkId ties the value to its remark. The owning
            // remark's FarmId is read by LoadMobileRemarkListValues, not stored here.
            return new MobileRemarkListValue
            {
                Id = dataReader.GetGuidValue("Id"),
                RemarkId = dataReader.GetGuidValue("RemarkId"),
                Value = dataReader.GetStringValue("Value"),
                Sort =  dataReader.GetValue<Int32>("Sort"),
                Visible = dataReader.GetValue<bool>("Visible")
            };
        }

        /// <summary>
        /// Créer l'objet MobileRemarkCategory
        /// </summary>
        /// <param name="dataReader">Résultat requête base de données</param>
        /// <returns>MobileRemarkCategory</returns>
        private static MobileRemarksCategory CreateEntityRemarksCategory(DataAccessReaderResult dataReader)
        {
            // Built field by field rather than with an initializer because ControlFieldErrorId is
            // derived from ControlField after ControlField has been read.
            MobileRemarksCategory mobileRemarksCategory = new MobileRemarksCategory();
            mobileRemarksCategory.Id = dataReader.GetGuidValue("Id");
            mobileRemarksCategory.Name = dataReader.GetStringValue("Name");
            mobileRemarksCategory.Operator = dataReader.GetNullableValue<int>("Operator");
            mobileRemarksCategory.ControlField = dataReader.GetStringValue("ControlField");

            // A null or empty ControlField skips the enum conversion entirely, so
            // ControlFieldErrorId keeps the value it had after construction.
            if (!String.IsNullOrEmpty(mobileRemarksCategory.ControlField))
            {
                // The stored text is converted to RemarksCategoryControlField, and each recognised
                // control gets its matching MobileMessage error id. For example, the EntryDate
                // control yields RemarksCategoryControlFieldErrorMessageEntryDate.
                switch (EnumHelper.GetValueOfEnum<RemarksCategoryControlField>(mobileRemarksCategory.ControlField))
                {
                    case RemarksCategoryControlField.EntryDate:
                        mobileRemarksCategory.ControlFieldErrorId = MobileMessage.RemarksCategoryControlFieldErrorMessageEntryDate;
                        break;
                    case RemarksCategoryControlField.BadImageEatMortaltity:
                        mobileRemarksCategory.ControlFieldErrorId = MobileMessage.RemarksCategoryControlFieldErrorMessageBadImageEatMortaltity;
                        break;
                    case RemarksCategoryControlField.FeedForPiglets:
                        mobileRemarksCategory.ControlFieldErrorId = MobileMessage.RemarksCategoryControlFieldErrorMessageFeedForPiglets;
                        break;
                    case RemarksCategoryControlField.KillBefore48Hours:
                        mobileRemarksCategory.ControlFieldErrorId = MobileMessage.RemarksCategoryControlFieldErrorMessageKillBefore48Hours;
                        break;
                    case RemarksCategoryControlField.MonitoringWeightOfPig:
                        mobileRemarksCategory.ControlFieldErrorId = MobileMessage.RemarksCategoryControlFieldErrorMessageMonitoringWeightOfPig;
                        break;
                    case RemarksCategoryControlField.SowCastration:
                        mobileRemarksCategory.ControlFieldErrorId = MobileMessage.RemarksCategoryControlFieldErrorMessageSowCastration;
                        break;
                    case RemarksCategoryControlField.SowReformComment:
                        mobileRemarksCategory.ControlFieldErrorId = MobileMessage.RemarksCategoryControlFieldErrorMessageSowReformComment;
                        break;
                    // None and any enum value missing from this switch leave ControlFieldErrorId
                    // unset. A new RemarksCategoryControlField member therefore needs its own case
                    // here to carry an error id.
                    case RemarksCategoryControlField.None:
                    default:
                        break;
                }
            }

            return mobileRemarksCategory;
        }

        /// <summary>
        /// Créer l'objet MobileCullingCause
        /// </summary>
        /// <param name="dataReader">Résultat requête base de données</param>
        /// <returns>MobileCullingCause</returns>
        private static MobileCullingCause CreateEntityCullingCause(DataAccessReaderResult dataReader)
        {
            // LeavingReason is read as an int into LeavingReasonId. The two IsUsedFor flags tell
            // whether the cause applies to boars, to sows or to both.
            return new MobileCullingCause
            {
                Id = dataReader.GetGuidValue("Id"),
                Code = dataReader.GetStringValue("Code"),
                Name = dataReader.GetStringValue("Name"),
                IsUsedForBoar = dataReader.GetValue<bool>("IsUsedForBoar"),
                IsUsedForSow = dataReader.GetValue<bool>("IsUsedForSow"),
                LeavingReasonId = dataReader.GetValue<int>("LeavingReason"),
                Visible = dataReader.GetValue<bool>("Visible"),
            };
        }

        #endregion

        #endregion

        #region Friend

        /// <summary>
        /// Chargement des causes de mortalité
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="farmIds">Liste des id d'exploitations</param>
        /// <param name="pigletMortalityIds">Liste des identifiants des causes de mortalité</param>
        /// <param name="loadVisible">Chargement des causes visibles</param>
        /// <returns>Liste des causes de mortalité par exploitation</returns>
        public static BusinessResult<Dictionary<Guid, List<MobilePigletMortality>>> LoadMobilePigletMortalities(int domainId, List<Guid> farmIds, List<Guid> pigletMortalityIds, bool loadVisible)
        {
            // Value is set before any query runs, so a caller gets an empty dictionary rather than
            // null when nothing is read or the read is skipped.
            BusinessResult<Dictionary<Guid, List<MobilePigletMortality>>> result = new BusinessResult<Dictionary<Guid, List<MobilePigletMortality>>>();
            result.Value = new Dictionary<Guid, List<MobilePigletMortality>>();

            // The session receives the result object, and result.IsSuccess is checked only after
            // ExecuteReader. Rows are read only if the result still reports success at that point.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The first part returns exactly the requested causes, visible or not. Rows are
                // matched on both DomainId and Id through the @tableIds table parameter. The
                // trailing space after the last condition keeps the appended UNION text from
                // running into it.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT c.Id, c.Code, c.Name, c.Visible, c.FarmId
                    FROM PO.PigletMortality c
                        INNER JOIN @tableIds t
		                    ON t.DomainId = c.DomainId AND t.Id = c.Id "))
                {
                    // Ajouter les ids des causes de mortalité en paramètres de la requête
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, pigletMortalityIds, "tableIds"));

                    // With loadVisible, the UNION adds every visible cause of the given farms.
                    // Plain UNION drops duplicate rows, so a cause that is both requested by id
                    // and visible comes back once.
                    if (loadVisible)
                    {
                        cmd.CommandText += @"UNION 
                                                SELECT c.Id, c.Code, c.Name, c.Visible, c.FarmId
                                                FROM PO.PigletMortality c
                                                    INNER JOIN @farmIds t
		                                                ON t.DomainId = c.DomainId AND t.Id = c.FarmId
                                                WHERE c.Visible = 1";
                        // Ajouter les ids d'exploitations en paramètres de la requête
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "farmIds"));
                    }

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // If the result already reports a failure, nothing is read and the
                        // dictionary stays empty.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // FarmId is the grouping key. For example, causes c1 and c2 of
                                // farm A plus c3 of farm B give {A: [c1, c2], B: [c3]}.
                                Guid farmId = dataReader.GetGuidValue("FarmId");
                                MobilePigletMortality mobilePigletMortality = CreateEntityPigletMortality(dataReader);

                                // A farm's list is created on its first row, so farms with no
                                // matching cause never appear as keys.
                                if (!result.Value.ContainsKey(farmId))
                                {
                                    result.Value.Add(farmId, new List<MobilePigletMortality>());
                                }

                                result.Value[farmId].Add(mobilePigletMortality);
                            }
                        }
                    }
                }

                // Complete runs whenever the block finishes without an exception, including when
                // IsSuccess was false and no row was read.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Chargement des remarques 
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="farmIds">Liste des id d'exploitations</param>
        /// <param name="remarkIds">Liste des identifiants des remarques</param>
        /// <param name="loadVisible">Chargement des remarques visibles</param>
        /// <returns>Liste des remarques par exploitation</returns>
        public static BusinessResult<Dictionary<Guid, List<MobileRemark>>> LoadMobileRemarks(int domainId, List<Guid> farmIds, IEnumerable<Guid> remarkIds, bool loadVisible)
        {
            // Follows the same scheme as LoadMobilePigletMortalities. The dictionary starts empty
            // and is keyed by each remark's FarmId.
            BusinessResult<Dictionary<Guid, List<MobileRemark>>> result = new BusinessResult<Dictionary<Guid, List<MobileRemark>>>();
            result.Value = new Dictionary<Guid, List<MobileRemark>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The first part returns the requested remarks regardless of Visible. The trailing
                // space after the last condition separates the query from the UNION that may be
                // appended.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT c.Id, c.Code, c.Name, c.Visible, c.RemarksCategoryId, c.Kind, c.ConceptKind, c.SubConceptKind
                        , c.FormatText, c.MinValue, c.MaxValue, c.FarmId, c.IsPreviewed, c.PreviewOrder
                    FROM PO.Remark c
                        INNER JOIN @tableIds t
		                    ON t.DomainId = c.DomainId AND t.Id = c.Id "))
                {
                    // Ajouter les ids des remarques en paramètres de la requête
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, remarkIds, "tableIds"));

                    // With loadVisible, the visible remarks of the given farms are added. UNION
                    // removes rows that are identical in every selected column, so a requested
                    // visible remark is not listed twice.
                    if (loadVisible)
                    {
                        // Both SELECTs must list the same columns in the same order, because
                        // CreateEntityRemark reads them by name from either part.
                        cmd.CommandText += @"UNION 
                                                SELECT c.Id, c.Code, c.Name, c.Visible, c.RemarksCategoryId, c.Kind, c.ConceptKind, c.SubConceptKind
                                                    , c.FormatText, c.MinValue, c.MaxValue, c.FarmId, c.IsPreviewed, c.PreviewOrder
                                                FROM PO.Remark c
                                                    INNER JOIN @farmIds t
		                                                ON t.DomainId = c.DomainId AND t.Id = c.FarmId
                                                WHERE c.Visible = 1";
                        // Ajouter les ids d'exploitations en paramètres de la requête
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "farmIds"));
                    }

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Reading is skipped when the result already reports failure, which leaves
                        // the dictionary empty.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Remarks are grouped by the farm that owns them. A farm appears
                                // as a key only if at least one of its remarks is returned.
                                Guid farmId = dataReader.GetGuidValue("FarmId");
                                MobileRemark mobileRemark = CreateEntityRemark(dataReader);

                                if (!result.Value.ContainsKey(farmId))
                                {
                                    result.Value.Add(farmId, new List<MobileRemark>());
                                }

                                result.Value[farmId].Add(mobileRemark);
                            }
                        }
                    }
                }

                // The session is completed once the reader and command are disposed, whether or
                // not rows were read.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Chargement des valeurs de type liste pour les remarques
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="remarkIds">Liste des identifiants des remarques</param>
        /// <returns>Liste des valeurs de type liste pour les remarques par exploitation</returns>
        public static BusinessResult<Dictionary<Guid, List<MobileRemarkListValue>>> LoadMobileRemarkListValues(int domainId, IEnumerable<Guid> remarkIds)
        {
            BusinessResult<Dictionary<Guid, List<MobileRemarkListValue>>> result =
                new BusinessResult<Dictionary<Guid, List<MobileRemarkListValue>>>();
            result.Value = new Dictionary<Guid, List<MobileRemarkListValue>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Selects the list values of the requested remarks, with no Visible filter.
                // PO.Remark is joined only to fetch the owning remark's FarmId for grouping. The
                // inner join drops values whose remark row cannot be matched in the same domain.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT c.Id, c.RemarkId, c.Value, c.Visible, c.Sort
                        , r.FarmId
                    FROM PO.RemarkListValue c
                        INNER JOIN @tableIds t
		                    ON t.DomainId = c.DomainId AND t.Id = c.RemarkId
                        INNER JOIN PO.Remark r
                            ON r.DomainId = c.DomainId AND r.Id = c.RemarkId"))
                {
                    // Ajouter les ids des remarques en paramètres de la requête
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, remarkIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Values are grouped by the remark's farm, not by remark. Values
                                // of different remarks on one farm share a list and are told apart
                                // by RemarkId.
                                Guid farmId = dataReader.GetGuidValue("FarmId");
                                MobileRemarkListValue mobileRemarkListValue = CreateEntityRemarkListValue(dataReader);

                                // The list for a farm is created lazily on its first value.
                                if (!result.Value.ContainsKey(farmId))
                                {
                                    result.Value.Add(farmId, new List<MobileRemarkListValue>());
                                }

                                result.Value[farmId].Add(mobileRemarkListValue);
                            }
                        }
                    }
                }

                // Completes the session after the reader is closed.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Chargement des catégories des remarques
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="remarkIds">Liste des identifiants des remarques</param>
        /// <returns>Liste des catégories des remarques</returns>
        public static BusinessResult<Dictionary<Guid, List<MobileRemarksCategory>>> LoadMobileRemarksCategories(int domainId, List<Guid> remarkIds)
        {
            BusinessResult<Dictionary<Guid, List<MobileRemarksCategory>>> result =
                new BusinessResult<Dictionary<Guid, List<MobileRemarksCategory>>>();
            result.Value = new Dictionary<Guid, List<MobileRemarksCategory>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // DISTINCT collapses a category used by several requested remarks into one row per
                // farm; three remarks sharing one category yield a single category row. Remarks
                // whose RemarksCategoryId has no matching category row add nothing, because the
                // join is an inner join.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT DISTINCT c.Id, c.Name, c.Operator, c.ControlField, c.FarmId
                    FROM @tableIds t
                        INNER JOIN PO.Remark r
                            ON r.DomainId = t.DomainId AND r.Id = t.Id
                        INNER JOIN PO.RemarksCategory c
		                    ON c.DomainId = c.DomainId AND c.Id = r.RemarksCategoryId"))
                {
                    // Categories are found only through the requested remark ids; there is no
                    // visibility branch as there is for remarks.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, remarkIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Categories are grouped by their own FarmId column, not by the
                                // farm of the remark that referenced them.
                                Guid farmId = dataReader.GetGuidValue("FarmId");
                                // CreateEntityRemarksCategory also resolves the ControlField error
                                // id for each row.
                                MobileRemarksCategory mobileRemarksCategory = CreateEntityRemarksCategory(dataReader);

                                if (!result.Value.ContainsKey(farmId))
                                {
                                    result.Value.Add(farmId, new List<MobileRemarksCategory>());
                                }

                                result.Value[farmId].Add(mobileRemarksCategory);
                            }
                        }
                    }
                }

                // Completes the session after reading.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Déterminer la liste des verrats centre de mise à la reproduction
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="farmIds">Liste des ids d'exploitations concernées</param>
        /// <param name="boarIds">Liste des ids d'élevages correspondant aux verrats</param>
        /// <param name="coveringAgeMin">Age minimum de monte</param>
        /// <param name="onlyUse">Pour savoir si on veut charger uniquement les verrats utilisés ou non</param>
        /// <param name="today">date du jour</param>
        /// <returns>Liste des verrats par exploitation</returns>
        public static BusinessResult<Dictionary<Guid, List<MobileBoarFull>>> LoadMobileCenterAIBoars(int domainId, List<Guid> farmIds, List<Guid> boarIds, int coveringAgeMin, bool onlyUse, DateTime today)
        {
            // The dictionary is keyed by the boar's FarmId, and every range built here is flagged
            // as AI center.
            BusinessResult<Dictionary<Guid, List<MobileBoarFull>>> result = new BusinessResult<Dictionary<Guid, List<MobileBoarFull>>>();
            result.Value = new Dictionary<Guid, List<MobileBoarFull>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The first part returns the requested boars that have a PO.BoarAI row. A boar
                // with several BoarAI rows yields one row per production period.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT b.Id, b.AdditionalNo, b.Name, b.BreedId, b.BirthDate, b.FarmId
                        , a.StartProductionDate, a.EndProductionDate
                    FROM @boarIds t
                        INNER JOIN PO.Breeder b
                            ON b.DomainId = t.DomainId AND b.Id = t.Id
                        INNER JOIN PO.BoarAI a
		                    ON a.DomainId = b.DomainId AND a.BreederId = b.Id "))
                {
                    // Without onlyUse, the AI boars of the given farms that are still usable are
                    // added. These are boars with no end date and younger than 10 years on today,
                    // or boars whose production ended within the last 12 months. For example, a
                    // boar born 9 years ago with no end date is kept, and one whose production
                    // ended 13 months ago is not.
                    if (!onlyUse)
                    {
                        cmd.CommandText += @" UNION
                            SELECT b.Id, b.AdditionalNo, b.Name, b.BreedId, b.BirthDate, b.FarmId
                                , a.StartProductionDate, a.EndProductionDate
                            FROM @farmIds f
                                INNER JOIN PO.Breeder b
                                    ON b.DomainId = f.DomainId AND b.FarmId = f.Id
                                INNER JOIN PO.BoarAI a
		                            ON a.DomainId = b.DomainId AND a.BreederId = b.Id 
                            WHERE (a.EndProductionDate IS NULL AND DateAdd(year, 10, b.BirthDate) > Convert(date, @today))
                                OR (a.EndProductionDate IS NOT NULL AND a.EndProductionDate >= DateAdd(month, -12, Convert(date, @today)))";
                    }

                    // Ajouter les ids des verrats en paramètres de la requête
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, boarIds, "boarIds"));
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "farmIds"));
                    // In SQL, today is converted to a date, so its time of day does not affect the
                    // age or end-date filters.
                    cmd.SetParam("today", today);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {                             
                                // FarmId is the grouping key, so boars of the same farm share one
                                // list.
                                Guid farmId = dataReader.GetGuidValue("FarmId");

                                MobileBoarFull mobileBoarFull = new MobileBoarFull();
                                mobileBoarFull.Boar.Id = dataReader.GetGuidValue("Id");
                                mobileBoarFull.Boar.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                mobileBoarFull.Boar.Name = dataReader.GetStringValue("Name");
                                mobileBoarFull.Boar.BreedId = dataReader.GetNullableValue<Guid>("BreedId");

                                // BoarId repeats the breeder Id so that the range can be linked
                                // back to its boar.
                                mobileBoarFull.ProductionRange.AiCenter = true;
                                mobileBoarFull.ProductionRange.BoarId = dataReader.GetGuidValue("Id");

                                DateTime dateOfBirth = dataReader.GetValue<DateTime>("BirthDate");
                                // DateTime.MinValue is passed as the fallback for
                                // StartProductionDate. Whenever that fallback is used, the
                                // covering-age date below is the later one and is chosen.
                                DateTime startProductionDate = dataReader.GetValue<DateTime>("StartProductionDate", DateTime.MinValue);
                                // The production start is the later of two dates: birth plus
                                // coveringAgeMin days, and StartProductionDate. For example, with
                                // coveringAgeMin 240 and StartProductionDate 200 days after birth,
                                // the start is birth + 240 days. With StartProductionDate 300 days
                                // after birth, the start is that date. On equal dates both
                                // branches give the same value.
                                if (dateOfBirth.AddDays(coveringAgeMin).IsGreaterThan(startProductionDate))
                                {
                                    mobileBoarFull.ProductionRange.ProductionStartDate = dateOfBirth.AddDays(coveringAgeMin);
                                }
                                else
                                {
                                    mobileBoarFull.ProductionRange.ProductionStartDate = startProductionDate;
                                }

                                // Without onlyUse, a boar with no end date that is more than 10
                                // years old on today gets birth + 10 years as its end. This can
                                // only happen for rows from @boarIds, since the farm part of the
                                // query already excludes such boars. With onlyUse, an open-ended
                                // boar keeps a null end whatever its age.
                                DateTime? endProductionDate = dataReader.GetNullableValue<DateTime>("EndProductionDate");
                                if (!onlyUse && !endProductionDate.HasValue && dateOfBirth.AddYears(10).IsLessThan(today))
                                {
                                    mobileBoarFull.ProductionRange.ProductionEndDate = dateOfBirth.AddYears(10);
                                }
                                else if (endProductionDate.HasValue)
                                {
                                    // A recorded end date is pushed back by
                                    // Constants.BoarAIFreshDayInterval days before it becomes the
                                    // production end.
                                    mobileBoarFull.ProductionRange.ProductionEndDate =
                                        endProductionDate.Value.AddDays(Constants.BoarAIFreshDayInterval);
                                }

                                // FreezingEndDate is set to one year after the production end, and
                                // stays unset when the range has no end.
                                if (mobileBoarFull.ProductionRange.ProductionEndDate.HasValue)
                                {
                                    mobileBoarFull.ProductionRange.FreezingEndDate =
                                        mobileBoarFull.ProductionRange.ProductionEndDate.Value.AddYears(1);
                                }
                                                            
                                if (!result.Value.ContainsKey(farmId))
                                {
                                    result.Value.Add(farmId, new List<MobileBoarFull>());
                                }
                                // Rows are appended in reader order, so a boar with several AI
                                // periods appears once per period in its farm's list.
                                result.Value[farmId].Add(mobileBoarFull);
                            }
                        }
                    }
                }

                // Completes the session after reading.
                session.Complete();
            }
            
            return result;
        }

        /// <summary>
        /// Déterminer la liste des verrats de l'exploitations
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="productionUnitIds">Liste des ids d'unités de production concernées</param>
        /// <param name="boarIds">Liste des ids d'élevages correspondant aux verrats</param>
        /// <param name="coveringAgeMin">Age minimum de monte</param>
        /// <param name="onlyUse">Pour savoir si on veut charger uniquement les verrats utilisés ou non</param>
        /// <returns>Liste des verrats par unité de production</returns>
        public static BusinessResult<Dictionary<Guid, List<MobileBoarFull>>> LoadMobileFarmBoars(int domainId, List<Guid> productionUnitIds, List<Guid> boarIds, int coveringAgeMin, bool onlyUse)
        {
            // Unlike the other loaders, this dictionary is keyed by production unit id, not by
            // farm.
            BusinessResult<Dictionary<Guid, List<MobileBoarFull>>> result = new BusinessResult<Dictionary<Guid, List<MobileBoarFull>>>();
            result.Value = new Dictionary<Guid, List<MobileBoarFull>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The first part returns each livestock stay of the requested boars, joined to the
                // ProductionUnitBreeder row for the same unit. A boar with stays in two units,
                // ended or not, yields one row per stay.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT b.Id, b.AdditionalNo, b.Name, b.BreedId, b.BirthDate, b.FarmId
                        , p.RegisterNo, p.EarTagNo
                        , l.ProductionUnitId, l.EntryDate, l.OutputDate
                    FROM @boarIds t
                        INNER JOIN PO.Breeder b
                            ON b.DomainId = t.DomainId AND b.Id = t.Id
                        INNER JOIN PO.Livestock l
		                    ON l.DomainId = b.DomainId AND l.BreederId = b.Id
                        INNER JOIN PO.ProductionUnitBreeder p
		                    ON p.DomainId = b.DomainId AND p.BreederId = b.Id AND p.ProductionUnitId = l.ProductionUnitId "))
                {
                    // Without onlyUse, every boar currently present in the given units is added. A
                    // null OutputDate means the animal has not left. Only breeders whose Sex
                    // matches the stored value of Sex.Male are kept.
                    if (!onlyUse)
                    {
                        // The Sex value is placed as a quoted SQL literal built from the enum, not
                        // from caller input. The InvariantCulture format call has only the single
                        // {0} placeholder.
                        cmd.CommandText +=
                            string.Format(CultureInfo.InvariantCulture, @" UNION
                            SELECT b.Id, b.AdditionalNo, b.Name, b.BreedId, b.BirthDate, b.FarmId
                                , p.RegisterNo, p.EarTagNo
                                , l.ProductionUnitId, l.EntryDate, l.OutputDate
                            FROM @productionUnitIds pu
                                INNER JOIN PO.Livestock l
		                            ON l.DomainId = pu.DomainId AND l.ProductionUnitId = pu.Id
                                INNER JOIN PO.Breeder b
                                    ON b.DomainId = l.DomainId AND b.Id = l.BreederId
                                INNER JOIN PO.ProductionUnitBreeder p
		                            ON p.DomainId = l.DomainId AND p.BreederId = l.BreederId AND p.ProductionUnitId = l.ProductionUnitId
                            WHERE b.Sex = '{0}'
                                AND l.OutputDate IS NULL", EnumHelper.GetDataValue(Sex.Male));
                    }

                    // Ajouter les ids des verrats en paramètres de la requête
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, boarIds, "boarIds"));
                    // Both table parameters are added once the full command text is known.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "productionUnitIds"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // A failed result skips reading and returns the empty dictionary.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // The grouping key is the production unit of the stay, so one boar
                                // can appear under several units. The selected FarmId column is
                                // not read in this loop.
                                Guid productionUnitId = dataReader.GetGuidValue("ProductionUnitId");
                                MobileBoarFull mobileBoarFull = new MobileBoarFull();
                                mobileBoarFull.Boar.ProductionUnitId = productionUnitId;
                                mobileBoarFull.Boar.Id = dataReader.GetGuidValue("Id");
                                mobileBoarFull.Boar.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                mobileBoarFull.Boar.Name = dataReader.GetStringValue("Name");
                                // EarTagNo and RegisterNo come from ProductionUnitBreeder, so they
                                // are the values recorded for this boar in this unit.
                                mobileBoarFull.Boar.EarTagNo = dataReader.GetStringValue("EarTagNo");
                                mobileBoarFull.Boar.BreedId = dataReader.GetNullableValue<Guid>("BreedId");

                                mobileBoarFull.ProductionRange.ProductionUnitId = productionUnitId;
                                mobileBoarFull.ProductionRange.RegisterNo = dataReader.GetStringValue("RegisterNo");
                                // AiCenter false separates farm ranges from the ranges built by
                                // LoadMobileCenterAIBoars.
                                mobileBoarFull.ProductionRange.AiCenter = false;
                                mobileBoarFull.ProductionRange.BoarId = dataReader.GetGuidValue("Id");


                                DateTime dateOfBirth = dataReader.GetValue<DateTime>("BirthDate");
                                DateTime entryDate = dataReader.GetValue<DateTime>("EntryDate");
                                // The start is the later of two dates: birth plus coveringAgeMin
                                // days, and the entry date into the unit. For example, with entry
                                // 100 days after birth and coveringAgeMin 210, the start is birth
                                // + 210 days. With entry 300 days after birth, the start is the
                                // entry date.
                                if (dateOfBirth.AddDays(coveringAgeMin).IsGreaterThan(entryDate))
                                {
                                    mobileBoarFull.ProductionRange.ProductionStartDate = dateOfBirth.AddDays(coveringAgeMin);
                                }
                                else
                                {
                                    mobileBoarFull.ProductionRange.ProductionStartDate = entryDate;
                                }

                                // The end is the OutputDate of the stay, which stays null while
                                // the boar is still in the unit. No 10-year cap, fresh-day
                                // interval or FreezingEndDate is applied here.
                                mobileBoarFull.ProductionRange.ProductionEndDate = dataReader.GetNullableValue<DateTime>("OutputDate");

                                // A unit's list is created on its first stay row.
                                if (!result.Value.ContainsKey(productionUnitId))
                                {
                                    result.Value.Add(productionUnitId, new List<MobileBoarFull>());
                                }
                                result.Value[productionUnitId].Add(mobileBoarFull);
                            }
                        }
                    }
                }
                // Completes the session after the reader and command are disposed.
                session.Complete();
            }

            return result;
        }

        #endregion
        #endregion

        
    }
}

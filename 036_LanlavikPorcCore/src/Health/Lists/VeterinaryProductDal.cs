/*
 * Reads veterinary products in two forms and writes one of them. Catalogue entries are held per
 * repository and are only read here. Farm products are held per domain and farm and are loaded,
 * inserted, updated and deleted. Most operations open a PODataAccessSession over their
 * BusinessResult, run SQL, map rows through CreateRepositoryEntity or CreateEntity, then ask
 * RepositoryDal for the links between products and catalogue concepts, merging that call's result
 * into their own. Most later steps are guarded by IsSuccess, so an error recorded earlier stops
 * the chain. Writes call session.Complete only when every step succeeded; loads call it
 * unconditionally.
 */
using Lanlavik.Data;
using static Lanlavik.Porc.Core.BusinessErrorKindsCore;
using Lanlavik.Porc.Core.Common.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Linq.Expressions;
using Lanlavik.Porc.Common;
using Lanlavik.Data.SqlClient;
using Lanlavik;

namespace Lanlavik.Porc.Core.Health.Lists
{
	/// <summary>
	/// Static data-access class with no fields, so each call stands alone and opens its own
	/// session.
	/// </summary>
	internal static class VeterinaryProductDal
    {
        #region Veterinaires Référentiels

        /// <summary>
        /// Loads every catalogue product of one repository, sorted by Name, with unit-factor and
        /// administration-route labels resolved in the requested language and country. It then
        /// attaches each product's links with a single batched RepositoryDal.LoadRepositoryLinks
        /// call. An unknown repository gives an empty list rather than an error.
        /// </summary>
        internal static BusinessResult<List<RepositoryVeterinaryProduct>> LoadRepositoryVeterinaryProducts(Guid repositoryId, string language, string country)
        {
            BusinessResult<List<RepositoryVeterinaryProduct>> businessResult = new BusinessResult<List<RepositoryVeterinaryProduct>>();
            // Value is filled before the query so callers get an empty list, not null, when the
            // repository has no products.
            businessResult.Value = new List<RepositoryVeterinaryProduct>();

            using (PODataAccessSession session = new PODataAccessSession(businessResult))
            {
                // Each label first tries the requested language and country and falls back through
                // ISNULL to the repository's own LanguageId and CountryId, so a resource missing
                // in the requested language still shows the repository default. The LEFT OUTER
                // JOINs keep products that have no unit factor, route or mapping, leaving those
                // columns NULL. The IsImportDefault = 1 filters keep only the default mapping from
                // a catalogue concept to its project value.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT vp.RepositoryId, vp.Id, vp.Code, vp.ShortName, vp.Name, vp.LongName, vp.Comment
                        , vp.StartUseDate, vp.EndUseDate, vp.WithdrawalPeriod, vp.ChineWithdrawalPeriod, vp.MarketingAuthorizationNo, vp.DoseLevel
                        , ISNULL(IW.GetResourceString(rhuf.ResourceId, @language, @country), IW.GetResourceString(rhuf.ResourceId, r.LanguageId, r.CountryId)) AS HealthUnitFactorName
                        , ISNULL(IW.GetResourceString(rar.ResourceId, @language, @country), IW.GetResourceString(rar.ResourceId, r.LanguageId, r.CountryId)) AS AdministrationRouteName
                        , vp.Duration, vp.MedicationInterval, vp.TherapeuticClassId, vp.InstructionLink
                        , rhufl.HealthUnitId AS ProjectHealthUnitId, rhufl.UnitFactorId AS ProjectUnitFactorId
                        , rhuftc.ProjectConceptId As ProjectTherapeuticClassId, rhufar.ProjectConceptId As ProjectAdministrationRouteId
                    FROM PO.Repository r 
                        INNER JOIN PO.RepositoryVeterinaryProduct vp ON vp.RepositoryId = r.Id
                        LEFT OUTER JOIN PO.RepositoryHealthUnitFactor rhuf ON rhuf.RepositoryId = vp.RepositoryId AND rhuf.Id = vp.HealthUnitFactorId
                        LEFT OUTER JOIN PO.RepositoryAdministrationRoute rar ON rar.RepositoryId = vp.RepositoryId AND rar.Id = vp.AdministrationRouteId
                        LEFT OUTER JOIN PO.RepositoryHealthUnitFactorLink rhufl ON rhufl.RepositoryId = vp.RepositoryId    -- Unité et son diviseur
		                    AND rhufl.RepositoryHealthUnitFactorId = vp.HealthUnitFactorId AND rhufl.IsImportDefault = 1
	                    LEFT OUTER JOIN PO.RepositoryProjectConceptLink rhuftc ON rhuftc.RepositoryId = vp.RepositoryId    -- Classe thérapeutique
		                    AND rhuftc.RepositoryConceptId = vp.TherapeuticClassId AND rhuftc.IsImportDefault = 1
	                    LEFT OUTER JOIN PO.RepositoryProjectConceptLink rhufar ON rhufar.RepositoryId = vp.RepositoryId    -- Voie d'administration
		                    AND rhufar.RepositoryConceptId = vp.AdministrationRouteId AND rhufar.IsImportDefault = 1
                    WHERE r.Id = @repositoryId 
                    ORDER BY Name "))
                {
                    // Parameter names must match @repositoryId, @language and @country in the
                    // query text.
                    command.SetParam("repositoryId", repositoryId);
                    command.SetParam("language", language);
                    command.SetParam("country", country);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // The command runs inside a session built on businessResult, so rows are
                        // read only when no error has been recorded for this result.
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Rows are appended in query order, so the list comes back sorted
                                // by Name.
                                businessResult.Value.Add(CreateRepositoryEntity(dataReader));
                            }
                        }
                    }
                }

                // Links are loaded only when the product query succeeded; an empty product list
                // still makes the call, with no keys.
                if (businessResult.IsSuccess)
                {
                    // All product keys go in one call, so links are fetched in one round trip
                    // instead of one per product; the returned collection is indexed by product
                    // key.
                    var innerLinksResult = RepositoryDal.LoadRepositoryLinks(businessResult.Value.Select(rb => rb.Key).ToList());
                    // Merging carries any error from the link load into the returned result, so
                    // the caller sees a failure even though the product list is already filled.
                    businessResult.Merge(innerLinksResult);
                    if (innerLinksResult.IsSuccess)
                    {
                        foreach (var repositoryVeterinaryProduct in businessResult.Value)
                        {
                            // InnerLinks is replaced only after a successful link load; after a
                            // failed one each product keeps whatever CreateRepositoryEntity left.
                            repositoryVeterinaryProduct.InnerLinks = innerLinksResult.Value[repositoryVeterinaryProduct.Key];
                        }
                    }
                }

                // Complete is reached whether or not the steps succeeded; any errors stay in
                // businessResult for the caller.
                session.Complete();
            }

            return businessResult;
        }

        /// <summary>
        /// Loads one catalogue product by repository and id, with the same label fallback and
        /// mapping joins as the list load, and attaches its links. Unlike the farm-side single
        /// load, a missing row is reported as a VeterinaryProductIdNotFound error.
        /// </summary>
        internal static BusinessResult<RepositoryVeterinaryProduct> LoadRepositoryVeterinaryProduct(RepositoryConceptEntityKey repositoryVeterinaryProductKey, string language, string country)
        {
            BusinessResult<RepositoryVeterinaryProduct> businessResult = new BusinessResult<RepositoryVeterinaryProduct>();

            using (PODataAccessSession session = new PODataAccessSession(businessResult))
            {
                // Duration and MedicationInterval appear twice in the select list; both copies
                // hold the same values, so whichever one the reader picks by name gives the same
                // result.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT vp.RepositoryId, vp.Id, vp.Code, vp.ShortName, vp.Name, vp.LongName, vp.Comment
                        , vp.StartUseDate, vp.EndUseDate, vp.WithdrawalPeriod, vp.ChineWithdrawalPeriod, vp.MarketingAuthorizationNo, vp.DoseLevel, vp.Duration, vp.MedicationInterval
                        , ISNULL(IW.GetResourceString(rhuf.ResourceId, @language, @country), IW.GetResourceString(rhuf.ResourceId, r.LanguageId, r.CountryId)) AS HealthUnitFactorName
                        , ISNULL(IW.GetResourceString(rar.ResourceId, @language, @country), IW.GetResourceString(rar.ResourceId, r.LanguageId, r.CountryId)) AS AdministrationRouteName
                        , vp.Duration, vp.MedicationInterval, vp.TherapeuticClassId, vp.InstructionLink
                        , rhufl.HealthUnitId AS ProjectHealthUnitId, rhufl.UnitFactorId AS ProjectUnitFactorId
                        , rhuftc.ProjectConceptId As ProjectTherapeuticClassId, rhufar.ProjectConceptId As ProjectAdministrationRouteId
                    FROM PO.Repository r 
                        INNER JOIN PO.RepositoryVeterinaryProduct vp ON vp.RepositoryId = r.Id
                        LEFT OUTER JOIN PO.RepositoryHealthUnitFactor rhuf ON rhuf.RepositoryId = vp.RepositoryId AND rhuf.Id = vp.HealthUnitFactorId
                        LEFT OUTER JOIN PO.RepositoryAdministrationRoute rar ON rar.RepositoryId = vp.RepositoryId AND rar.Id = vp.AdministrationRouteId
                        LEFT OUTER JOIN PO.RepositoryHealthUnitFactorLink rhufl  ON rhufl.RepositoryId = vp.RepositoryId  -- Unité et son diviseur
		                    AND rhufl.RepositoryHealthUnitFactorId = vp.HealthUnitFactorId AND rhufl.IsImportDefault = 1
	                    LEFT OUTER JOIN PO.RepositoryProjectConceptLink rhuftc ON rhuftc.RepositoryId = vp.RepositoryId   -- Classe thérapeutique
		                    AND rhuftc.RepositoryConceptId = vp.TherapeuticClassId AND rhuftc.IsImportDefault = 1
	                    LEFT OUTER JOIN PO.RepositoryProjectConceptLink rhufar ON rhufar.RepositoryId = vp.RepositoryId   -- Voie d'administration
		                    AND rhufar.RepositoryConceptId = vp.AdministrationRouteId AND rhufar.IsImportDefault = 1
                    WHERE vp.RepositoryId = @repositoryId 
	                    AND vp.Id = @id "))
                {
                    // The two parts of the composite key feed @repositoryId and @id; both are
                    // needed because an id is matched within its repository.
                    command.SetParam("repositoryId", repositoryVeterinaryProductKey.RepositoryId);
                    command.SetParam("id", repositoryVeterinaryProductKey.Id);
                    command.SetParam("language", language);
                    command.SetParam("country", country);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        //Récupération de l'élément
                        if (dataReader.Read())
                        {
                            // Only the first row is read; the error branch covers the no-row case.
                            businessResult.Value = CreateRepositoryEntity(dataReader);
                        }
                        else
                        {
                            // The error carries a kind and a resource key, and Value stays null,
                            // so the IsSuccess check below skips the link load.
                            businessResult.AddError(BusinessErrorKindsCore.Health.VeterinaryProductIdNotFound, "Core.Health.Inputs.Errors.RepositoryVeterinaryProductKeyNotFound");
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // The single key is wrapped in a list so the batched link loader can be
                    // reused.
                    var innerLinksResult = RepositoryDal.LoadRepositoryLinks(new List<RepositoryConceptEntityKey> { businessResult.Value.Key });
                    businessResult.Merge(innerLinksResult);
                    if (innerLinksResult.IsSuccess)
                    {
                        // The link entry is looked up by the same key that was sent.
                        businessResult.Value.InnerLinks = innerLinksResult.Value[businessResult.Value.Key];
                    }
                }

                session.Complete();
            }
            return businessResult;
        }

        /// <summary>
        /// Maps one row of either catalogue query to a RepositoryVeterinaryProduct, so both queries
        /// must supply every column read here. SMALLINT columns are read as short and widened to
        /// int?, keeping NULL as null; a Duration of 7 becomes 7. A NULL TherapeuticClassId becomes
        /// Guid.Empty inside a key that still carries the repository id, so that key object is
        /// never null. ProjectAdministrationRouteId and ProjectTherapeuticClassId are read as
        /// strings.
        /// </summary>
        private static RepositoryVeterinaryProduct CreateRepositoryEntity(DataAccessReaderResult dataReader)
        {
            return new RepositoryVeterinaryProduct()
            {
                Key = new RepositoryConceptEntityKey
                {
                    Id = dataReader.GetGuidValue("Id"),
                    RepositoryId = dataReader.GetGuidValue("RepositoryId"),
                },
                Code = dataReader.GetStringValue("Code"),
                Name = dataReader.GetStringValue("Name"),
                ShortName = dataReader.GetStringValue("ShortName"),
                LongName = dataReader.GetStringValue("LongName"),
                Comment = dataReader.GetStringValue("Comment"),
                StartUseDate = dataReader.GetNullableValue<DateTime>("StartUseDate"),
                EndUseDate = dataReader.GetNullableValue<DateTime>("EndUseDate"),
                WithdrawalPeriod = dataReader.GetValue<int>("WithdrawalPeriod"),
                ChineWithdrawalPeriod = dataReader.GetNullableValue<int>("ChineWithdrawalPeriod"),
                MarketingAuthorizationNo = dataReader.GetStringValue("MarketingAuthorizationNo"),
                DoseLevel = dataReader.GetNullableValue<decimal>("DoseLevel"),
                HealthUnitFactorName = dataReader.GetStringValue("HealthUnitFactorName"),
                AdministrationRouteName = dataReader.GetStringValue("AdministrationRouteName"),
                Duration = dataReader.GetNullableValue<short>("Duration") == null ? null : (int?)dataReader.GetNullableValue<short>("Duration"),
                MedicationInterval = dataReader.GetNullableValue<short>("MedicationInterval") == null ? null : (int?)dataReader.GetNullableValue<short>("MedicationInterval"),
                TherapeuticClassId = new RepositoryConceptEntityKey { RepositoryId = dataReader.GetGuidValue("RepositoryId"), Id = dataReader.GetValue<Guid>("TherapeuticClassId", Guid.Empty) },
                ProjectAdministrationRouteId = dataReader.GetStringValue("ProjectAdministrationRouteId"),
                ProjectTherapeuticClassId = dataReader.GetStringValue("ProjectTherapeuticClassId"),
                ProjectHealthUnitId = dataReader.GetNullableValue<short>("ProjectHealthUnitId") == null ? null : (int?)dataReader.GetNullableValue<short>("ProjectHealthUnitId"),
                ProjectUnitFactorId = dataReader.GetNullableValue<short>("ProjectUnitFactorId") == null ? null : (int?)(short)dataReader.GetNullableValue<short>("ProjectUnitFactorId"),
                InstructionLink = dataReader.GetStringValue("InstructionLink"),
            };
        }
        #endregion

        #region Veterinaires Elevage

        /// <summary>
        /// Loads all products of one farm in a domain, sorted by Name, with the part flags choosing
        /// extra work. With Instructions set, IsUsed is filled from UsedVeterinaryProducts. With
        /// Items set, catalogue links are attached. With neither flag only the base columns come
        /// back and RepositoryConceptLinks stays the empty instance CreateEntity creates.
        /// </summary>
        internal static BusinessResult<List<VeterinaryProduct>> LoadVeterinaryProducts(int domainId, Guid farmId, VeterinaryProductPart part)
        {
            BusinessResult<List<VeterinaryProduct>> result = new BusinessResult<List<VeterinaryProduct>>();
            result.Value = new List<VeterinaryProduct>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT Id, HealthReasonId, Name, ShortName, Visible, StartUseDate, EndUseDate, WithdrawalPeriod, ChineWithdrawalPeriod
                        , MarketingAuthorizationNo, Comment, DoseLevel, HealthUnitId, UnitFactorId, AdministrationRouteId, Duration
                        , MedicationInterval, TherapeuticClassId
                    FROM PO.VeterinaryProduct 
                    WHERE DomainId = @domainId AND FarmId = @farmId
                    Order By Name"))
                {

                    // Both filters are needed: products belong to a farm within a domain.
                    command.SetParam("domainId", domainId);
                    command.SetParam("farmId", farmId);

                    using (var dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            result.Value.Add(CreateEntity(dataReader));
                        }
                    }
                }

                //INSTRUCTIONS
                if (result.IsSuccess && part.HasFlag(VeterinaryProductPart.Instructions))
                {
                    // One batched check covers every loaded id; a product counts as used when any
                    // treatment or protocol row of the domain references it.
                    var usedResult = UsedVeterinaryProducts(domainId, result.Value.Select(item => item.Id).ToList());
                    result.Merge(usedResult);
                    foreach (var veterinaryProduct in result.Value)
                    {
                        veterinaryProduct.IsUsed = usedResult.Value.Contains(veterinaryProduct.Id);
                    }
                }

                // Produits vétérinaires simples -> type des liens = Id
                if (result.IsSuccess && part.HasFlag(VeterinaryProductPart.Items))
                {
                    // Farm-side links are keyed by the product Id alone, not by a composite key as
                    // on the catalogue side.
                    var innerLinksResult = RepositoryDal.LoadRepositoryConceptLinks(domainId, result.Value.Select(b => b.Id).ToList());
                    result.Merge(innerLinksResult);
                    // This tests the merged result, so a failed link load leaves every product
                    // with its empty link set.
                    if (result.IsSuccess)
                    {
                        foreach (var currentItem in result.Value)
                        {
                            // Products without any link are skipped and keep the empty
                            // RepositoryConceptLinks set by CreateEntity.
                            if (innerLinksResult.Value.ContainsKey(currentItem.Id))
                            {
                                currentItem.RepositoryConceptLinks = innerLinksResult.Value[currentItem.Id];
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Chargement des ProduitVeterinaires
        /// </summary>
        internal static BusinessResult<List<VeterinaryProduct>> LoadVeterinaryProducts(int domainId, List<Guid> ids)
        {
            // Loads the given products of a domain regardless of farm, always with links. Ids that
            // match no row are dropped without an error, and rows come back in no defined order
            // because the query has no ORDER BY.
            BusinessResult<List<VeterinaryProduct>> result = new BusinessResult<List<VeterinaryProduct>>();
            result.Value = new List<VeterinaryProduct>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The table-valued @tableIds, built from domainId and ids, is joined on both
                // DomainId and Id, and the WHERE clause repeats the domain filter.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT v.Id, v.HealthReasonId, v.Name, v.ShortName, v.Visible, v.StartUseDate, v.EndUseDate, v.WithdrawalPeriod, v.ChineWithdrawalPeriod
                        , v.MarketingAuthorizationNo, v.Comment, v.DoseLevel, v.HealthUnitId, v.UnitFactorId, v.AdministrationRouteId, v.Duration
                        , v.MedicationInterval, v.TherapeuticClassId
                    FROM @tableIds t
                        INNER JOIN PO.VeterinaryProduct v
                            ON v.DomainId = t.DomainId AND v.Id = t.Id
                    WHERE v.DomainId = @domainId "))
                {
                    command.SetParam("domainId", domainId);
                    // The helper builds the structured parameter from domainId and the list; its
                    // name must match @tableIds in the query text.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));

                    using (var dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateEntity(dataReader));
                            }
                        }
                    }
                }

                // Produits vétérinaires simples -> type des liens = Id
                if (result.IsSuccess)
                {
                    // Same batched link load as the farm list; an empty result still makes the
                    // call, with an empty id list.
                    var innerLinksResult = RepositoryDal.LoadRepositoryConceptLinks(domainId, result.Value.Select(b => b.Id).ToList());
                    result.Merge(innerLinksResult);
                    if (result.IsSuccess)
                    {
                        foreach (var currentItem in result.Value)
                        {
                            if (innerLinksResult.Value.ContainsKey(currentItem.Id))
                            {
                                // Only products that have links get their empty set replaced.
                                currentItem.RepositoryConceptLinks = innerLinksResult.Value[currentItem.Id];
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Loads one farm-side product with its links, then sets IsUsed. A missing id is not an
        /// error: the result succeeds with a null Value. The usage check runs after this session is
        /// disposed, in a session of its own.
        /// </summary>
        public static BusinessResult<VeterinaryProduct> LoadVeterinaryProduct(int domainId, Guid id)
        {
            BusinessResult<VeterinaryProduct> result = new BusinessResult<VeterinaryProduct>();
            // The product is kept apart from result.Value so that Value is set only at the end,
            // once every step has succeeded.
            VeterinaryProduct item = null;

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT Id, HealthReasonId, Name, ShortName, Visible, StartUseDate, EndUseDate, WithdrawalPeriod, ChineWithdrawalPeriod
                        , MarketingAuthorizationNo, Comment, DoseLevel, HealthUnitId, UnitFactorId, AdministrationRouteId, Duration
                        , MedicationInterval, TherapeuticClassId
                    FROM PO.VeterinaryProduct
                    WHERE DomainId = @domainId 
                            AND Id = @id "))
                {

                    command.SetParam("domainId", domainId);
                    command.SetParam("id", id);

                    using (var dataReader = command.ExecuteReader())
                    {
                        // When no row comes back item stays null and no error is added.
                        if (dataReader.Read())
                        {
                            item = CreateEntity(dataReader);
                        }
                    }
                }

                // Link loading is skipped for a missing row, since there is nothing to attach
                // links to.
                if (result.IsSuccess && item != null)
                {
                    // Produits vétérinaires simples -> type des liens = Id
                    var innerLinksResult = RepositoryDal.LoadRepositoryConceptLinks(domainId, new List<Guid>() { id });
                    result.Merge(innerLinksResult);
                    if (result.IsSuccess)
                    {
                        if (innerLinksResult.Value.ContainsKey(id))
                        {
                            item.RepositoryConceptLinks = innerLinksResult.Value[id];
                        }
                    }
                }

                session.Complete();
            }

            // If the usage check fails, its error is merged and IsUsed is set to false instead of
            // reading the list the check did not fill.
            if (item != null)
            {
                var usedResult = UsedVeterinaryProducts(domainId, new List<Guid>() { item.Id });
                result.Merge(usedResult);
                item.IsUsed = usedResult.IsSuccess && usedResult.Value.Contains(item.Id);
            }

            // An error from the links or the usage check leaves Value null even though the row was
            // read.
            if (result.IsSuccess)
            {
                result.Value = item;
            }

            return result;
        }

        /// <summary>
        /// Maps one farm-side row to a VeterinaryProduct. HealthUnitId is read as a plain short,
        /// while UnitFactorId, Duration and MedicationInterval are nullable SMALLINT values widened
        /// to int?. AdministrationRouteId and TherapeuticClassId are read as strings.
        /// RepositoryConceptLinks starts as a fresh empty instance so the loaders can leave it
        /// untouched when a product has no links.
        /// </summary>
        private static VeterinaryProduct CreateEntity(DataAccessReaderResult dataReader)
        {
             return new VeterinaryProduct()
            {
                Id = dataReader.GetGuidValue("Id"),
                HealthReasonId = dataReader.GetNullableValue<Guid>("HealthReasonId"),
                Name = dataReader.GetStringValue("Name"),
                ShortName = dataReader.GetStringValue("ShortName"),
                Visible = dataReader.GetValue<bool>("Visible"),
                StartUseDate = dataReader.GetNullableValue<DateTime>("StartUseDate"),
                EndUseDate = dataReader.GetNullableValue<DateTime>("EndUseDate"),
                WithdrawalPeriod = dataReader.GetValue<int>("WithdrawalPeriod"),
                ChineWithdrawalPeriod = dataReader.GetNullableValue<int>("ChineWithdrawalPeriod"),
                MarketingAuthorizationNo = dataReader.GetStringValue("MarketingAuthorizationNo"),                
                Comment = dataReader.GetStringValue("Comment"),
                DoseLevel = dataReader.GetNullableValue<decimal>("DoseLevel"),
                
                HealthUnitId = dataReader.GetValue<short>("HealthUnitId"),
                UnitFactorId = (int?)dataReader.GetNullableValue<short>("UnitFactorId"),
                AdministrationRouteId = dataReader.GetStringValue("AdministrationRouteId"),
                Duration = (int?)dataReader.GetNullableValue<short>("Duration"),
                MedicationInterval = (int?)dataReader.GetNullableValue<short>("MedicationInterval"),                
                TherapeuticClassId = dataReader.GetStringValue("TherapeuticClassId"),
                RepositoryConceptLinks = new RepositoryConceptLinks(),
            };
        }

        /// <summary>
        /// Inserts a batch of products for one farm with a single INSERT … SELECT from a
        /// table-valued parameter, then saves each product's catalogue links. The insert and all
        /// link saves share one session, and Complete is called only when every one of them
        /// succeeded.
        /// </summary>
        public static BusinessResult AddVeterinaryProducts(int domainId, Guid farmId, List<VeterinaryProduct> veterinaryProducts)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    INSERT INTO PO.VeterinaryProduct(Id, DomainId, FarmId, HealthReasonId, Name, ShortName, StartUseDate, EndUseDate
                        , WithdrawalPeriod, ChineWithdrawalPeriod, MarketingAuthorizationNo, Comment, DoseLevel, HealthUnitId
                        , UnitFactorId, AdministrationRouteId, Duration, MedicationInterval, TherapeuticClassId, Visible)
                        SELECT  t.id, t.domainId, t.farmId, t.healthReasonId, t.name, t.shortName, t.startUseDate, t.endUseDate
                        , t.withdrawalPeriod, t.chineWithdrawalPeriod, t.marketingAuthorizationNo, t.comment, t.doseLevel, t.healthUnitId
                        , t.unitFactorId, t.administrationRouteId, t.duration, t.medicationInterval, t.therapeuticClassId, t.visible
                        FROM @tableVeterinaryProducts t "))
                {
                    // The whole list travels as one structured parameter, so one statement inserts
                    // every row; DomainId and FarmId in each row come from the arguments, not from
                    // the products.
                    command.Parameters.Add(CreateVeterinaryProductSqlParameter(domainId, farmId, veterinaryProducts, "tableVeterinaryProducts"));
                    command.ExecuteNonQuery();
                }

                // Produits vétérinaires simples
                foreach (VeterinaryProduct item in veterinaryProducts)
                {
                    // Once the insert or a link save fails, IsSuccess turns false and no further
                    // saves are tried.
                    if (result.IsSuccess)
                    {
                        result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, item.Id, item.RepositoryConceptLinks));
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
        /// Builds the structured SqlParameter of type [PO].[TypeTableVeterinaryProduct], holding
        /// one SqlDataRecord per product. The metadata order fixes the ordinal used by each Set
        /// call below, so a column added or moved here must be matched in every index and in the
        /// table type. Columns are named so the INSERT can select them by name. Fields whose value
        /// is absent are left unset in the record.
        /// </summary>
        private static SqlParameter CreateVeterinaryProductSqlParameter(int domainId, Guid farmId, List<VeterinaryProduct> veterinaryProducts, string parameterName)
        {
            string paramNameNew = parameterName;
            // A name without a leading @ gets one: "tableVeterinaryProducts" becomes
            // "@tableVeterinaryProducts", while "@x" is kept as is.
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                paramNameNew = "@" + parameterName;
            }

            // Structured marks a table-valued parameter, and TypeName names the SQL table type its
            // rows must fit.
            SqlParameter sqlParameter = new SqlParameter(paramNameNew, SqlDbType.Structured);
            sqlParameter.Direction = ParameterDirection.Input;
            sqlParameter.TypeName = "[PO].[TypeTableVeterinaryProduct]";

            // Create an SqlDataRecord list to hold the veterinary product data
            List<Microsoft.SqlServer.Server.SqlDataRecord> lstSqlDataRecords = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

            //// Create the metadata for the columns
            Microsoft.SqlServer.Server.SqlMetaData[] columnsMd = {
                new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                new Microsoft.SqlServer.Server.SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
                new Microsoft.SqlServer.Server.SqlMetaData("HealthReasonId", SqlDbType.UniqueIdentifier),
                new Microsoft.SqlServer.Server.SqlMetaData("Name", SqlDbType.NVarChar, 200),
                new Microsoft.SqlServer.Server.SqlMetaData("ShortName", SqlDbType.NVarChar, 10),
                new Microsoft.SqlServer.Server.SqlMetaData("Visible", SqlDbType.Bit),
                new Microsoft.SqlServer.Server.SqlMetaData("StartUseDate", SqlDbType.Date),
                new Microsoft.SqlServer.Server.SqlMetaData("EndUseDate",SqlDbType.Date),
                new Microsoft.SqlServer.Server.SqlMetaData("WithdrawalPeriod", SqlDbType.Int),
                new Microsoft.SqlServer.Server.SqlMetaData("ChineWithdrawalPeriod", SqlDbType.Int),
                new Microsoft.SqlServer.Server.SqlMetaData("MarketingAuthorizationNo", SqlDbType.NVarChar, 30),
                new Microsoft.SqlServer.Server.SqlMetaData("Comment",SqlDbType.NVarChar,200),
                new Microsoft.SqlServer.Server.SqlMetaData("DoseLevel",SqlDbType.Decimal, 19, 4),
                new Microsoft.SqlServer.Server.SqlMetaData("HealthUnitId", SqlDbType.SmallInt),
                new Microsoft.SqlServer.Server.SqlMetaData("UnitFactorId", SqlDbType.SmallInt),
                new Microsoft.SqlServer.Server.SqlMetaData("AdministrationRouteId",SqlDbType.NVarChar,1),
                new Microsoft.SqlServer.Server.SqlMetaData("Duration", SqlDbType.SmallInt),
                new Microsoft.SqlServer.Server.SqlMetaData("MedicationInterval", SqlDbType.SmallInt),
                new Microsoft.SqlServer.Server.SqlMetaData("TherapeuticClassId",SqlDbType.NVarChar,1),
            };

            foreach (VeterinaryProduct value in veterinaryProducts)
            {
                // Every record shares the same metadata array, so all rows have the same twenty
                // columns.
                Microsoft.SqlServer.Server.SqlDataRecord record = new Microsoft.SqlServer.Server.SqlDataRecord(columnsMd);
                // DomainId, Id and FarmId are always set, and DomainId and FarmId are identical
                // for every row of one call.
                record.SetInt32(0, domainId);
                record.SetGuid(1, value.Id);
                record.SetGuid(2, farmId);
                // HealthReasonId is written only when GuidHelper.IsNullOrEmpty returns false;
                // otherwise the column is left unset.
                if(!GuidHelper.IsNullOrEmpty(value.HealthReasonId))
                {
                    record.SetGuid(3, value.HealthReasonId.Value);
                }
                // Strings for which IsNullOrEmpty holds are left unset here and in the other
                // string columns.
                if (!value.Name.IsNullOrEmpty())
                {
                    record.SetString(4, value.Name);
                }
                if (!value.ShortName.IsNullOrEmpty())
                {
                    record.SetString(5, value.ShortName);
                }
                // Visible is a plain bool and is always written.
                record.SetBoolean(6, value.Visible);
                if (value.StartUseDate.HasValue)
                {
                    record.SetDateTime(7, value.StartUseDate.Value);
                }
                if (value.EndUseDate.HasValue)
                {
                    record.SetDateTime(8, value.EndUseDate.Value);
                }
                if (value.WithdrawalPeriod.HasValue)
                {
                    record.SetInt32(9, value.WithdrawalPeriod.Value);
                }
                if (value.ChineWithdrawalPeriod.HasValue)
                {
                    record.SetInt32(10, value.ChineWithdrawalPeriod.Value);
                }
                if (!value.MarketingAuthorizationNo.IsNullOrEmpty())
                {
                    record.SetString(11, value.MarketingAuthorizationNo);
                }
                if (!value.Comment.IsNullOrEmpty())
                {
                    record.SetString(12, value.Comment);
                }
                if (value.DoseLevel.HasValue)
                {
                    record.SetDecimal(13, value.DoseLevel.Value);
                }
                // The int-typed ids and counts are narrowed to short for the SmallInt columns, so
                // their values must lie between -32768 and 32767.
                if (value.HealthUnitId.HasValue)
                {
                    record.SetInt16(14, (short)value.HealthUnitId.Value);
                }
                if (value.UnitFactorId.HasValue)
                {
                    record.SetInt16(15, (short)value.UnitFactorId.Value);
                }
                if (!value.AdministrationRouteId.IsNullOrEmpty())
                {
                    record.SetString(16, value.AdministrationRouteId);
                }
                if (value.Duration.HasValue)
                {
                    record.SetInt16(17, (short)value.Duration.Value);
                }
                if (value.MedicationInterval.HasValue)
                {
                    record.SetInt16(18, (short)value.MedicationInterval.Value);
                }
                if (!value.TherapeuticClassId.IsNullOrEmpty())
                {
                    record.SetString(19, value.TherapeuticClassId);
                }

                lstSqlDataRecords.Add(record);
            }

            // The records are attached only after every product has been converted.
            sqlParameter.Value = lstSqlDataRecords;

            return sqlParameter;
        }

        /// <summary>
        /// Overwrites every column of one product matched by domain and Id, then saves its
        /// catalogue links in the same session; Complete is called only when both succeed. No
        /// column keeps its stored value, so the caller must pass a fully filled product. FarmId is
        /// not part of the update, and an Id that matches no row raises no error here.
        /// </summary>
        public static BusinessResult UpdateVeterinaryProduct(int domainId, VeterinaryProduct veterinaryProduct)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    UPDATE PO.VeterinaryProduct
                    SET HealthReasonId = @healthReasonId, Name = @name, ShortName = @shortName, StartUseDate = @startUseDate, EndUseDate = @endUseDate
                        , WithdrawalPeriod = @withdrawalPeriod, ChineWithdrawalPeriod = @chineWithdrawalPeriod, MarketingAuthorizationNo = @marketingAuthorizationNo
                        , Comment = @comment, DoseLevel = @doseLevel, HealthUnitId = @healthUnitId, UnitFactorId = @unitFactorId
                        , AdministrationRouteId = @administrationRouteId, Duration = @duration, MedicationInterval = @medicationInterval
                        , TherapeuticClassId = @therapeuticClassId, Visible = @visible
                    WHERE DomainId = @domainId AND Id = @id "))
                {
                    command.SetParam("id", veterinaryProduct.Id);
                    command.SetParam("domainId", domainId);
                    command.SetParam("healthReasonId", veterinaryProduct.HealthReasonId);
                    command.SetParam("name", veterinaryProduct.Name);
                    command.SetParam("shortName", veterinaryProduct.ShortName);
                    command.SetParam("startUseDate", veterinaryProduct.StartUseDate);
                    command.SetParam("endUseDate", veterinaryProduct.EndUseDate);
                    command.SetParam("withdrawalPeriod", veterinaryProduct.WithdrawalPeriod);
                    command.SetParam("chineWithdrawalPeriod", veterinaryProduct.ChineWithdrawalPeriod);
                    command.SetParam("marketingAuthorizationNo", veterinaryProduct.MarketingAuthorizationNo);
                    command.SetParam("comment", veterinaryProduct.Comment);
                    command.SetParam("doseLevel", veterinaryProduct.DoseLevel);
                    command.SetParam("healthUnitId", veterinaryProduct.HealthUnitId);
                    command.SetParam("unitFactorId", veterinaryProduct.UnitFactorId);
                    command.SetParam("administrationRouteId", veterinaryProduct.AdministrationRouteId);
                    command.SetParam("duration", veterinaryProduct.Duration);
                    command.SetParam("medicationInterval", veterinaryProduct.MedicationInterval);
                    command.SetParam("therapeuticClassId", veterinaryProduct.TherapeuticClassId);
                    command.SetParam("visible", veterinaryProduct.Visible);

                    command.ExecuteNonQuery();
                }

                //Produits vétérinaires simples
                if (result.IsSuccess)
                {
                    // Links are saved only when the UPDATE recorded no error.
                    result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, veterinaryProduct.Id, veterinaryProduct.RepositoryConceptLinks));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes those of the given products that nothing references and returns the ids it kept
        /// because they are in use. With ids A, B and C where only B appears in a treatment, A and
        /// C are deleted and the result holds B. When every id is in use, no delete session is
        /// opened and all ids come back.
        /// </summary>
        public static BusinessResult<List<Guid>> DeleteVeterinaryProducts(int domainId, List<Guid> ids)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            List<Guid> notDeletable = new List<Guid>();

            // The usage check runs in its own session before the delete session opens.
            var usedProducts = UsedVeterinaryProducts(domainId, ids);
            result.Merge(usedProducts);
            if (result.IsSuccess)
            {
                // notDeletable becomes the very list returned by the check, so clearing it below
                // also clears that list.
                notDeletable = usedProducts.Value;
            }

            if (result.IsSuccess)
            {
                // Except also drops repeated ids from the input, so each id is deleted once.
                List<Guid> toDelete = ids.Except(notDeletable).ToList();

                if (toDelete.Count > 0)
                {
                    using (PODataAccessSession session = new PODataAccessSession(result))
                    {
                        // Concept links are removed first in the same session, and the product
                        // rows are deleted only if that succeeded.
                        result.Merge(RepositoryDal.DeleteRepositoryConceptLinks(domainId, toDelete));

                        if (result.IsSuccess)
                        {
                            using (DataAccessCommand command = session.CreateSqlCommand(@"
                                DELETE vt
                                FROM PO.VeterinaryProduct vt
                                    INNER JOIN @tableIds t ON vt.Id = t.Id AND vt.DomainId = t.DomainId "))
                            {
                                // The generic id table carries domainId with each id, and the
                                // DELETE joins on both.
                                command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, toDelete, "tableIds"));
                                command.ExecuteNonQuery();
                            }
                        }

                        if (result.IsSuccess)
                        {
                            session.Complete();
                        }
                        else
                        {
                            // After a failure the returned list is emptied, so the caller receives
                            // only the errors.
                            notDeletable.Clear();
                        }
                    }
                }
            }
            // Value is set on every path: the in-use ids on success, an empty list after a delete
            // failure, and the initial empty list when the usage check failed.
            result.Value = notDeletable;
            return result;
        }

        private static BusinessResult<List<Guid>> UsedVeterinaryProducts(int domainId, List<Guid> ids)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT DISTINCT t.Id AS VeterinaryProductId
                    FROM @tableIds t
                    WHERE  EXISTS ( SELECT 1 FROM PO.BreederHealthTreatment bht WHERE t.DomainId = bht.DomainId AND t.Id = bht.VeterinaryProductId)
                        OR EXISTS ( SELECT 1 FROM PO.PigletHealthTreatment pht WHERE t.DomainId = pht.DomainId AND t.Id = pht.VeterinaryProductId) 
                        OR EXISTS (SELECT 1 FROM PO.HealthProtocolVeterinaryProduct hpvp WHERE t.DomainId = hpvp.DomainId AND t.Id = hpvp.VeterinaryProductId) "))
                {
                    command.SetParam("domainId", domainId);
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));

                    using (var dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            result.Value.Add(dataReader.GetGuidValue("VeterinaryProductId"));
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    result.Value = null;
                }

                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Deletes every product of the given farms in a domain, together with their catalogue
        /// links, in one two-statement batch. The link DELETE must run first because it finds links
        /// by joining through PO.VeterinaryProduct; once the products were gone it would match
        /// nothing. Complete is called only when the batch recorded no error.
        /// </summary>
        public static BusinessResult<List<Guid>> DeleteVeterinaryProductsFarms(int domainId, List<Guid> farmIds)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    -- Suppression des liens référentiels
                    DELETE rcl 
                    FROM PO.RepositoryConceptLink rcl
                        INNER JOIN PO.VeterinaryProduct vt ON rcl.DomainId = vt.DomainId AND rcl.ConceptId = vt.Id
                        INNER JOIN @tableIds t ON vt.DomainId = t.DomainId AND vt.FarmId = t.Id

                    -- Suppression des produits vétérinaires
                    DELETE vt
                    FROM PO.VeterinaryProduct vt
                        INNER JOIN @tableIds t ON vt.DomainId = t.DomainId AND vt.FarmId = t.Id "))
                {
                    // Farm ids travel in the generic id table, so t.Id holds a FarmId and is
                    // joined to vt.FarmId, not to vt.Id.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Maps each given farm-side product id to the Code of the catalogue product it is linked
        /// to in one repository. Products with no link into that repository are absent from the
        /// dictionary. A null or empty id sequence returns an empty dictionary without touching the
        /// database.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, string>> LoadVeterinaryProductRepositoryLinks(int domainId, Guid repositoryId, IEnumerable<Guid> veterinaryProductIds)
        {
            BusinessResult<Dictionary<Guid, string>> result = new BusinessResult<Dictionary<Guid, string>>();
            result.Value = new Dictionary<Guid, string>();

            if (!veterinaryProductIds.IsNullOrEmpty())
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT l.ConceptId, v.Code
                        FROM @tableIds t
	                        INNER JOIN PO.RepositoryConceptLink l 
                                ON t.DomainId = l.DomainId 
                                AND t.Id = l.ConceptId
                            INNER JOIN PO.RepositoryVeterinaryProduct v 
                                ON l.RepositoryId = v.RepositoryId 
                                AND l.RepositoryConceptId = v.Id
                        WHERE l.DomainId = @domainId AND l.RepositoryId = @repositoryId "))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("repositoryId", repositoryId);
                        // Only links to the given catalogue are returned.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, repositoryId, veterinaryProductIds, "tableIds"));

                        using (var dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // Dictionary.Add throws ArgumentException on a repeated
                                    // ConceptId, so this code relies on each product having at
                                    // most one link into the repository.
                                    result.Value.Add(dataReader.GetGuidValue("ConceptId"), dataReader.GetStringValue("Code"));
                                }
                            }
                        }
                    }

                    // Complete is reached even when the read failed; errors stay in result for the
                    // caller.
                    session.Complete();
                }
            }

            return result;
        }
        #endregion
    }
}

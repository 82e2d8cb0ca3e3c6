/*
 * Loads, validates, adds, updates and deletes farm rows in the PO.Farm table, each within a
 * PODataAccessSession that is bound to a BusinessResult. The load methods build Farm objects from
 * reader rows through CreateEntity. The list-returning loads also fetch each farm's postal address
 * and production units in separate batch calls, then attach them to the farms. AddFarm and
 * UpdateFarm run ValidateFarm before they write, and then remove empty farm groups. DeleteFarms
 * first splits the requested ids into farms still referenced by breeding events and unused ones.
 * It deletes only the unused farms, in dependency order: dependent data, then farm rows, then
 * addresses, then optionally empty groups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Breeding.Lists;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Failures are reported through a BusinessResult whose IsSuccess is checked before most later
    /// steps, so once one step fails, the remaining queries and merges that follow it are skipped
    /// and the result carries the error back.
    /// </summary>
    internal static class FarmDal
    {
        #region Load

        /// <summary>
        /// Loads the domain's farms, optionally narrowed to one farm group and/or one farm, sorted
        /// by name. It then attaches postal addresses and production units through two more batch
        /// loads. On any failure the returned list is emptied rather than left partly filled.
        /// </summary>
        public static BusinessResult<List<Farm>> LoadFarms(int domainId, Guid? farmGroupId, Guid? farmId)
        {
            BusinessResult<List<Farm>> result = new BusinessResult<List<Farm>>();
            List<Farm> farms = new List<Farm>();
            // Maps each farm id to its postal address id, so that all addresses can be fetched in
            // one call after the reader is closed, instead of one query per farm.
            Dictionary<Guid, Guid> dicFarmIdsPostalAdressIds = new Dictionary<Guid, Guid>();

            using (var session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT Id, FarmGroupId, PostalAddressId, PersonInCharge, 
                            Name, CompanyNumber, MemberNumber, Activity,
                            Tel, Mobile, Fax, EMail, WebSite, Comment, Active
                        FROM PO.Farm
                            WHERE DomainId = @domainId "))
                    {
                        cmd.SetParam("domainId", domainId);

                        // Each filter is appended only when a value is given, and each clause ends
                        // with a space so the next piece joins cleanly. With only farmGroupId set,
                        // the text ends in "WHERE DomainId = @domainId AND FarmGroupId =
                        // @farmGroupId  ORDER BY Name". With neither set, every farm of the domain
                        // is returned.
                        if (!farmGroupId.IsNullOrEmpty())
                        {
                            cmd.CommandText += "AND FarmGroupId = @farmGroupId ";
                            cmd.SetParam("farmGroupId", farmGroupId);
                        }

                        if (!farmId.IsNullOrEmpty())
                        {
                            cmd.CommandText += "AND Id = @farmId ";
                            cmd.SetParam("farmId", farmId);
                        }

                        // The ORDER BY has to be appended after every optional AND clause, because
                        // a clause added after it would produce invalid SQL.
                        cmd.CommandText += " ORDER BY Name";

                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            // The loop also checks IsSuccess, so reading stops at the first row
                            // for which building the entity recorded a failure.
                            while (dataReader.Read() && result.IsSuccess)
                            {
                                Farm farm = CreateEntity(dataReader);

                                if (result.IsSuccess)
                                {
                                    farms.Add(farm);

                                    // CreateEntity does not read PostalAddressId. Only farms with
                                    // a non-null address id get a dictionary entry, so farms
                                    // without an address are left out of the batch address load.
                                    Guid? postalAddressId = dataReader.GetNullableValue<Guid>("PostalAddressId");
                                    if (postalAddressId.HasValue)
                                    {
                                        dicFarmIdsPostalAdressIds.Add(farm.Id, dataReader.GetGuidValue("PostalAddressId"));
                                    }
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }

            // When no farm has an address id, this whole block is skipped, and no farm's Address
            // is assigned by this method.
            if (result.IsSuccess && dicFarmIdsPostalAdressIds != null && dicFarmIdsPostalAdressIds.Count > 0)
            {
                BusinessResult<Dictionary<Guid, PostalAddress>> addresses = PostalAddressDal.LoadPostalAddresses(domainId, dicFarmIdsPostalAdressIds.Values.ToList());
                result.Merge(addresses);

                if (result.IsSuccess)
                {
                    foreach (Farm farm in farms)
                    {
                        // A farm that has no address id, or whose address did not come back from
                        // the batch load, gets an empty PostalAddress. After this loop every farm
                        // therefore has a non-null Address.
                        if (dicFarmIdsPostalAdressIds.ContainsKey(farm.Id) && addresses.Value.ContainsKey(dicFarmIdsPostalAdressIds[farm.Id]))
                        {
                            farm.Address = addresses.Value[dicFarmIdsPostalAdressIds[farm.Id]];
                        }
                        else
                        {
                            farm.Address = new PostalAddress();
                        }
                    }
                }
            }

            if (result.IsSuccess)
            {
                // The id list follows the order of the farm list. It is passed on even when no
                // farm was found, in which case it is empty.
                List<Guid> farmIds = farms.Select(farm => farm.Id).ToList();
                // The result of this load is merged into result, and the units are only assigned
                // when it succeeded.
                var productionUnits = ProductionUnitDal.LoadProductionUnits(domainId, farmIds, ProductionUnitPart.Farm);
                result.Merge(productionUnits);

                if (result.IsSuccess)
                foreach (Farm farm in farms)
                {
                    // Farms without production units get an empty list, so after a successful load
                    // ProductionUnits is non-null for every farm in the list.
                    if (productionUnits.Value.ContainsKey(farm.Id))
                    {
                        farm.ProductionUnits = productionUnits.Value[farm.Id];
                    }
                    else
                    {
                        farm.ProductionUnits = new List<ProductionUnit>();
                    }
                }
            }

            // A failure at any stage (the query, the addresses or the production units) empties
            // the list, so callers never receive farms that are only partly populated.
            if (!result.IsSuccess)
            {
                farms.Clear();
            }

            result.Value = farms;
            return result;
        }

        /// <summary>
        /// Loads farms by an explicit id list, filling only the columns read by CreateEntity.
        /// Unlike the other LoadFarms, it does not attach addresses or production units. Ids with
        /// no matching farm in the domain are simply absent from the result.
        /// </summary>
        public static BusinessResult<List<Farm>> LoadFarms(int domainId, List<Guid> farmIds)
        {
            BusinessResult<List<Farm>> result = new BusinessResult<List<Farm>>();
            result.Value = new List<Farm>();

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT f.Id, f.FarmGroupId, f.PostalAddressId, f.PersonInCharge, 
                            f.Name, f.CompanyNumber, f.MemberNumber, f.Activity,
                            f.Tel, f.Mobile, f.Fax, f.EMail, f.WebSite, f.Comment, f.Active
                        FROM @tableIds t 
                            INNER JOIN PO.Farm f ON f.DomainId = t.DomainId AND f.Id = t.Id
                        WHERE f.DomainId = @domainId "))
                {
                    cmd.SetParam("domainId", domainId);
                    // The ids are sent as a table-valued parameter that carries the domain id, and
                    // the INNER JOIN keeps only farms that match both the id and the domain. The
                    // query has no ORDER BY, so the row order is whatever the database returns.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // IsSuccess is checked once, before reading starts. If ExecuteReader
                        // recorded a failure, no rows are read and the list is cleared below.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateEntity(dataReader));
                            }
                        }
                    }
                }

                session.Complete();
            }

            if (!result.IsSuccess)
            {
                result.Value.Clear();
            }

            return result;
        }

        /// <summary>
        /// Resolves site numbers to the ids of the farms that own them, going from site to
        /// production unit to farm. A site number that matches no site, or a site with no
        /// production unit, contributes nothing.
        /// </summary>
        public static BusinessResult<List<Guid>> LoadFarmsSiteNumbers(int domainId, List<string> siteNumbers)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (var session = new PODataAccessSession(result))
            {
                // GROUP BY f.Id collapses duplicates. If two of the given sites belong to
                // production units of the same farm, that farm's id is returned only once.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT f.Id
                    FROM @tableSiteNumbers t
                    INNER JOIN PO.Site s
                        ON t.DomainId = s.DomainId AND t.Value = s.Number
                    INNER JOIN PO.ProductionUnit p
                        ON s.DomainId = p.DomainId AND s.Id = p.SiteId
                    INNER JOIN PO.Farm f
                        ON p.DomainId = f.DomainId AND p.FarmId = f.Id
                        Group By f.Id"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, siteNumbers, "tableSiteNumbers"));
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

                // The session is completed only when the read succeeded. On failure, the result
                // carries the error and whatever ids were read before it.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when some farm in the given group, other than farmId, has at least one row
        /// in PO.Third. The farm passed in is excluded, so its own thirds never make the answer
        /// true.
        /// </summary>
        public static BusinessResult<bool> ExistOtherFarmWithThirds(int domainId, Guid? farmGroupId, Guid farmId)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            result.Value = false;

            using (var session = new PODataAccessSession(result))
            {
                // TOP 1 is enough, because only the existence of a row matters and not which farm
                // or how many thirds there are.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT TOP 1 f.Id
                        FROM PO.Farm f 
                            INNER JOIN PO.Third t ON f.Id = t.FarmId AND f.DomainId = t.DomainId
                        WHERE f.DomainId = @domainId AND f.FarmGroupId = @farmGroupId AND f.Id != @farmId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmGroupId", farmGroupId);
                    cmd.SetParam("farmId", farmId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            result.Value = true;
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Loads only farms that have at least one row in PO.Third, filtered by the group and farm
        /// held in poContext. Addresses and production units are attached the same way as in
        /// LoadFarms.
        /// </summary>
        public static BusinessResult<List<Farm>> LoadFarmsWithThirds(int domainId, POContext poContext)
        {
            BusinessResult<List<Farm>> result = new BusinessResult<List<Farm>>();
            List<Farm> farms = new List<Farm>();
            Dictionary<Guid, Guid> dicFarmIdsPostalAdressIds = new Dictionary<Guid, Guid>();

            using (var session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // The join yields one row per third, so a farm with three thirds would appear
                    // three times. DISTINCT reduces that to one row per farm.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT DISTINCT f.Id, f.FarmGroupId, f.PostalAddressId, f.PersonInCharge, 
                            f.Name, f.CompanyNumber, f.MemberNumber, f.Activity,
                            f.Tel, f.Mobile, f.Fax, f.EMail, f.WebSite, f.Comment, f.Active
                        FROM PO.Farm f 
                            INNER JOIN PO.Third t ON f.Id=t.FarmId AND f.DomainId = t.DomainId
                        WHERE f.DomainId = @domainId "))
                    {
                        cmd.SetParam("domainId", domainId);

                        // The filters come from poContext rather than from parameters, and they
                        // are appended only when set. With neither set, every domain farm that has
                        // thirds is returned.
                        if (!poContext.FarmGroupId.IsNullOrEmpty())
                        {
                            cmd.CommandText += "AND f.FarmGroupId = @farmGroupId ";
                            cmd.SetParam("farmGroupId", poContext.FarmGroupId);
                        }

                        if (!poContext.FarmId.IsNullOrEmpty())
                        {
                            cmd.CommandText += "AND f.Id = @farmId ";
                            cmd.SetParam("farmId", poContext.FarmId);
                        }

                        // This query has no ORDER BY, so the farms come back in no guaranteed
                        // order, unlike LoadFarms, which sorts by name.
                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            while (dataReader.Read() && result.IsSuccess)
                            {
                                Farm farm = CreateEntity(dataReader);

                                if (result.IsSuccess)
                                {
                                    farms.Add(farm);

                                    Guid? postalAddressId = dataReader.GetNullableValue<Guid>("PostalAddressId");
                                    if (postalAddressId.HasValue)
                                    {
                                        dicFarmIdsPostalAdressIds.Add(farm.Id, dataReader.GetGuidValue("PostalAddressId"));
                                    }
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }

            if (result.IsSuccess && dicFarmIdsPostalAdressIds != null && dicFarmIdsPostalAdressIds.Count > 0)
            {
                BusinessResult<Dictionary<Guid, PostalAddress>> addresses = PostalAddressDal.LoadPostalAddresses(domainId, dicFarmIdsPostalAdressIds.Values.ToList());
                result.Merge(addresses);

                if (result.IsSuccess)
                {
                    foreach (Farm farm in farms)
                    {
                        if (dicFarmIdsPostalAdressIds.ContainsKey(farm.Id) && addresses.Value.ContainsKey(dicFarmIdsPostalAdressIds[farm.Id]))
                        {
                            farm.Address = addresses.Value[dicFarmIdsPostalAdressIds[farm.Id]];
                        }
                        else
                        {
                            farm.Address = new PostalAddress();
                        }
                    }
                }
            }

            if (result.IsSuccess)
            {
                List<Guid> farmIds = farms.Select(farm => farm.Id).ToList();
                // The production units are requested with ProductionUnitPart.None here, where
                // LoadFarms passes ProductionUnitPart.Farm.
                var productionUnits = ProductionUnitDal.LoadProductionUnits(domainId, farmIds, ProductionUnitPart.None);
                result.Merge(productionUnits);

                if (result.IsSuccess)
                foreach (Farm farm in farms)
                {
                    if (productionUnits.Value.ContainsKey(farm.Id))
                    {
                        farm.ProductionUnits = productionUnits.Value[farm.Id];
                    }
                    else
                    {
                        farm.ProductionUnits = new List<ProductionUnit>();
                    }
                }
            }

            if (!result.IsSuccess)
            {
                farms.Clear();
            }

            result.Value = farms;
            return result;
        }

        #endregion

        #region Delete

        /// <summary>
        /// Deletes the farms among ids that no breeding event references, and returns the ids that
        /// were kept because they are in use. Dependent data is removed before the farm rows
        /// themselves.
        /// </summary>
        public static BusinessResult<List<Guid>> DeleteFarms(int domainId, List<Guid> ids, bool individualContext, bool deleteFarmGroup)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();

            // The in-use check runs before the session is opened. Its ids are the ones the caller
            // gets back.
            BusinessResult<List<Guid>> usedIds = UsedFarms(domainId, ids);
            result.Merge(usedIds);

            if (result.IsSuccess)
            {
                // Except also removes duplicates. For example, with ids {A, B, A, C} and used ids
                // {B}, unUsedIds is {A, C}: only A and C are deleted, and {B} is returned.
                List<Guid> unUsedIds = ids.Except(usedIds.Value).ToList();

                // When every farm is in use, nothing is deleted and no session is opened. The used
                // ids are still returned.
                if (unUsedIds.Count > 0 && result.IsSuccess)
                {
                    using (var session = new PODataAccessSession(result))
                    {
                        List<Guid> addressIds = new List<Guid>();

                        if (result.IsSuccess)
                        {
                            // Load addresses
                            var existingAddressIds = GetAddressIds(domainId, unUsedIds);
                            result.Merge(existingAddressIds);
                            addressIds = existingAddressIds.Value;
                        }

                        if (result.IsSuccess)
                        {
                            // Delete breeders farms
                            result.Merge(BreederDAL.DeleteBreedersFarms(domainId, unUsedIds));
                        }

                        if (result.IsSuccess)
                        {
                            // Delete production units of farms
                            result.Merge(ProductionUnitDal.DeleteProductionUnitsOfFarms(domainId, unUsedIds, individualContext));
                        }

                        if (result.IsSuccess)
                        {
                            // Delete default values
                            result.Merge(DefaultValueDal.DeleteFromFarms(domainId, unUsedIds));
                        }

                        if (result.IsSuccess)
                        {
                            // Delete breeds of farms
                            result.Merge(BreedDal.DeleteBreedsOfFarms(domainId, unUsedIds));
                        }

                        if (result.IsSuccess)
                        {
                            // Delete covering types of farms
                            result.Merge(CoveringTypeDal.DeleteCoveringTypesOfFarms(domainId, unUsedIds));
                        }

                        if (result.IsSuccess)
                        {
                            // Delete culling causes of farms
                            result.Merge(CullingCauseDal.DeleteCullingCausesOfFarms(domainId, unUsedIds));
                        }

                        if (result.IsSuccess)
                        {
                            // Delete culling causes families of farms
                            result.Merge(CullingCauseFamilyDal.DeleteCullingCauseFamiliesOfFarms(domainId, unUsedIds));
                        }

                        if (result.IsSuccess)
                        {
                            result.Merge(PigletMortalityDal.DeletePigletMortalitiesFarms(domainId, unUsedIds));
                        }

                        if (result.IsSuccess)
                        {
                            result.Merge(VeterinaryProductDal.DeleteVeterinaryProductsFarms(domainId, unUsedIds));
                        }

                        if (result.IsSuccess)
                        {
                            result.Merge(HealthReasonDal.DeleteHealthReasonsFarms(domainId, unUsedIds));
                        }

                        if (result.IsSuccess)
                        {
                            // Delete thirds
                            result.Merge(ThirdDAL.DeleteThirdsOfFarms(domainId, unUsedIds));
                        }

                        if (result.IsSuccess)
                        {
                            // Delete report parameters
                            result.Merge(ReportDal.DeleteReportParameters(domainId, SaveLevel.Farm, unUsedIds));
                        }

                        if (result.IsSuccess)
                        {
                            // Delete preferences
                            result.Merge(PreferenceDal.DeletePreferenceValues(domainId, SaveLevel.Farm, unUsedIds));
                        }

                        if (result.IsSuccess)
                        {
                            // Delete partnership activation and detail
                            result.Merge(PartnershipDal.DeleteFarmsPartnershipActivation(domainId, unUsedIds));
                        }

                        // Remarks and remark categories are loaded and deleted one farm at a time,
                        // because their load calls take a single farm id.
                        foreach (Guid id in unUsedIds)
                        {
                            if (result.IsSuccess)
                            {
                                // Delete remarks 
                                BusinessResult<List<Remark>> remarks = RemarkDal.LoadRemarks(domainId, id);
                                result.Merge(remarks);

                                if (result.IsSuccess && !remarks.Value.IsNullOrEmpty())
                                {
                                    result.Merge(RemarkDal.DeleteRemarks(domainId,
                                        null,
                                        remarks.Value.Select(item => item.Id).ToList()));
                                }
                            }

                            if (result.IsSuccess)
                            {
                                // Delete remarks categories
                                BusinessResult<List<RemarksCategory>> remarksCategories = RemarksCategoryDal.LoadRemarksCategories(domainId, id);
                                result.Merge(remarksCategories);

                                if (result.IsSuccess && !remarksCategories.Value.IsNullOrEmpty())
                                {
                                    RemarksCategoryDal.DeleteRemarksCategories(domainId,
                                        remarksCategories.Value.Select(item => item.Id).ToList());
                                }
                            }
                        }

                        if (result.IsSuccess)
                        {
                            // Delete the farms
                            using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                                    DELETE f 
                                    FROM PO.Farm f
                                        INNER JOIN @tableIds t ON f.Id = t.Id AND f.DomainId = t.DomainId "))
                            {
                                cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, unUsedIds, "tableIds"));
                                cmd.ExecuteNonQuery();
                            }
                        }

                        // Addresses are deleted only after the farm rows that point to them are
                        // gone. When no deleted farm had an address, the call is skipped.
                        if (result.IsSuccess && addressIds != null && addressIds.Count > 0)
                        {
                            // Delete addresses
                            result.Merge(PostalAddressDal.DeletePostalAddresses(domainId, addressIds));
                        }

                        // Empty farm groups are removed only when the caller asks for it through
                        // deleteFarmGroup.
                        if (result.IsSuccess & deleteFarmGroup)
                        {
                            // Delete farm groups
                            result.Merge(FarmGroupDal.DeleteEmptyGroups(domainId));
                        }

                        // The session is completed only if every step succeeded, so it is not
                        // marked complete after a partial deletion.
                        if (result.IsSuccess)
                        {
                            session.Complete();
                        }
                    }
                }
            }

            // If the call failed, usedIds.Value is cleared, so callers cannot tell which farms
            // were in use. If UsedFarms itself failed, Value is null and is returned as it is.
            if (!result.IsSuccess && usedIds.Value != null)
            {
                usedIds.Value.Clear();
            }

            // The returned list is the set of farms left in place because they are in use, not the
            // farms that were deleted.
            result.Value = usedIds.Value;
            return result;
        }

        /// <summary>
        /// Returns the ids from the input that own at least one production unit referenced by a
        /// breeding event. These are the farms that DeleteFarms must keep.
        /// </summary>
        public static BusinessResult<List<Guid>> UsedFarms(int domainId, List<Guid> ids)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();

            result.Value = new List<Guid>();
            using (var session = new PODataAccessSession(result))
            {
                // The query returns one row per qualifying production unit, so a farm with two
                // such units appears twice. DeleteFarms tolerates this, because Except ignores
                // duplicates.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT t.Id
                        FROM @tableIds t
                            INNER JOIN PO.ProductionUnit p ON p.DomainId = t.DomainId AND p.FarmId = t.Id
                        WHERE Exists(SELECT 1 FROM PO.BreedingEvent e WHERE e.DomainId = p.DomainId AND e.ProductionUnitId = p.Id)"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));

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

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            // On failure Value becomes null, not an empty list. Callers have to check IsSuccess
            // before they use it.
            if (!result.IsSuccess)
            {
                result.Value = null;
            }

            return result;
        }
        #endregion

        #region Add

        /// <summary>
        /// Validates the farm, then inserts its address (when present) and the farm row in one
        /// session, then removes any empty farm groups. The validation errors are the errors
        /// returned.
        /// </summary>
        public static BusinessResult AddFarm(int domainId, Farm farm)
        {
            BusinessResult result = ValidateFarm(domainId, farm);

            if (result.IsSuccess)
            {
                using (var session = new PODataAccessSession(result))
                {
                    // The address row is inserted before the farm row, because the farm's
                    // PostalAddressId refers to it.
                    if (result.IsSuccess && farm.Address != null)
                    {
                        // Add the address
                        result.Merge(PostalAddressDal.AddPostalAddress(domainId, farm.Address));
                    }

                    if (result.IsSuccess)
                    {
                        using (DataAccessCommand cmd = session.CreateSqlCommand(@"   
                            INSERT INTO PO.Farm(Id, DomainId, FarmGroupId, PostalAddressId, PersonInCharge, Name, CompanyNumber, 
                                MemberNumber, Activity, Active, Tel, Mobile, Fax, EMail, WebSite, Comment)
                            VALUES(@id, @domainId, @farmGroupId, @postalAddressId, @personInCharge, @name, @companyNumber, 
                                @memberNumber, @activity, @active, @tel, @mobile, @fax, @email, @webSite, @comment) "))
                        {
                            cmd.SetParam("id", farm.Id);
                            cmd.SetParam("domainId", domainId);
                            cmd.SetParam("farmGroupId", farm.FarmGroupId);
                            // A farm without an Address is stored with a null PostalAddressId.
                            // Otherwise the id is read from farm.Address after AddPostalAddress
                            // has run.
                            Guid? postalAddressId = null;
                            if (farm.Address != null)
                            {
                                postalAddressId = farm.Address.Id;
                            }
                            cmd.SetParam("postalAddressId", postalAddressId);
                            cmd.SetParam("personInCharge", farm.PersonInCharge);
                            cmd.SetParam("name", farm.Name);
                            cmd.SetParam("companyNumber", farm.CompanyNumber);
                            cmd.SetParam("memberNumber", farm.MemberNumber);

                            // The enum is stored as its numeric value. CreateEntity converts it
                            // back with GetValueOfEnum<FarmActivity>, so the two conversions have
                            // to stay in step.
                            cmd.SetParam("activity", EnumHelper.GetNumericValue(farm.Activity));
                            cmd.SetParam("active", farm.IsActive);

                            cmd.SetParam("tel", farm.Tel);
                            cmd.SetParam("mobile", farm.Mobile);
                            cmd.SetParam("fax", farm.Fax);
                            cmd.SetParam("email", farm.EMail);
                            cmd.SetParam("webSite", farm.WebSite);
                            cmd.SetParam("comment", farm.Comment);

                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Adding a farm can move it into a group, so groups that have no farms left
                    // are removed in the same session.
                    if (result.IsSuccess)
                    {
                        result.Merge(FarmGroupDal.DeleteEmptyGroups(domainId));
                    }


                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return result;
        }

        #endregion

        #region Update

        /// <summary>
        /// Validates the farm, updates its address row and farm columns, removes emptied groups,
        /// and deactivates the farm's production units when the farm is set inactive.
        /// </summary>
        public static BusinessResult UpdateFarm(int domainId, Farm farm)
        {
            BusinessResult result = ValidateFarm(domainId, farm);

            if (result.IsSuccess)
            {
                using (var session = new PODataAccessSession(result))
                {
                    // A farm whose Address is null keeps its stored address untouched. This method
                    // never clears or relinks the address.
                    if (result.IsSuccess && farm.Address != null)
                    {
                        result.Merge(PostalAddressDal.UpdatePostalAddress(domainId, farm.Address));
                    }

                    if (result.IsSuccess)
                    {
                        // PostalAddressId is not in the SET list. The address is changed only
                        // through its own row, never by relinking the farm.
                        using (DataAccessCommand cmd = session.CreateSqlCommand(@"  
                            UPDATE PO.Farm
                            SET  FarmGroupId     = @farmGroupId,
                                PersonInCharge  = @personInCharge,
                                Name            = @name,
                                CompanyNumber   = @companyNumber,
                                MemberNumber    = @memberNumber,
                                Activity        = @activity,
                                Active          = @active,
                                Tel             = @tel,
                                Mobile          = @mobile,
                                Fax             = @fax,
                                EMail           = @email,
                                WebSite         = @webSite,
                                Comment         = @comment
                            WHERE Id = @id 
                                AND DomainId = @domainId "))
                        {
                            cmd.SetParam("domainId", domainId);
                            cmd.SetParam("id", farm.Id);

                            cmd.SetParam("farmGroupId", farm.FarmGroupId);
                            cmd.SetParam("personInCharge", farm.PersonInCharge);
                            cmd.SetParam("name", farm.Name);

                            cmd.SetParam("companyNumber", farm.CompanyNumber);
                            cmd.SetParam("memberNumber", farm.MemberNumber);
                            
                            cmd.SetParam("activity", EnumHelper.GetNumericValue(farm.Activity));
                            cmd.SetParam("active", farm.IsActive);
                            
                            cmd.SetParam("tel", farm.Tel);
                            cmd.SetParam("mobile", farm.Mobile);
                            cmd.SetParam("fax", farm.Fax);
                            cmd.SetParam("email", farm.EMail);
                            cmd.SetParam("webSite", farm.WebSite);
                            cmd.SetParam("comment", farm.Comment);

                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Changing FarmGroupId can leave the previous group with no farms, so empty
                    // groups are removed after the update.
                    if (result.IsSuccess)
                    {
                        result.Merge(FarmGroupDal.DeleteEmptyGroups(domainId));
                    }

                    // Deactivation cascades only one way: setting a farm inactive deactivates its
                    // production units, but setting it active again does not reactivate them.
                    if (result.IsSuccess && !farm.IsActive)
                    {
                        result.Merge(ProductionUnitDal.DesactivateProductionUnits(domainId, farm.Id));
                    }

                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return result;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the non-null postal address ids of the given farms, for DeleteFarms to delete
        /// once the farm rows are gone. On failure the list is emptied.
        /// </summary>
        private static BusinessResult<List<Guid>> GetAddressIds(int domainId, List<Guid> farmIds)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            List<Guid> addressIds = new List<Guid>();

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT f.PostalAddressId
                        FROM PO.Farm f
                            INNER JOIN @tableIds t ON f.Id = t.Id AND f.DomainId = t.DomainId
                        WHERE f.PostalAddressId IS NOT NULL"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                addressIds.Add(dataReader.GetGuidValue("PostalAddressId"));
                            }
                        }
                    }
                }

                session.Complete();
            }

            if (!result.IsSuccess)
            {
                addressIds.Clear();
            }

            result.Value = addressIds;
            return result;
        }

        /// <summary>
        /// Maps one reader row to a Farm by column name, so every SELECT that feeds it has to
        /// return all of these columns. PostalAddressId is read separately by the callers that need
        /// it.
        /// </summary>
        private static Farm CreateEntity(DataAccessReaderResult dataReader)
        {
            return new Farm
            {
                Id = dataReader.GetGuidValue("Id"),
                FarmGroupId = dataReader.GetGuidValue("FarmGroupId"),
                PersonInCharge = dataReader.GetStringValue("PersonInCharge"),
                Name = dataReader.GetStringValue("Name"),
                CompanyNumber = dataReader.GetStringValue("CompanyNumber"),
                MemberNumber = dataReader.GetStringValue("MemberNumber"),
                Activity = EnumHelper.GetValueOfEnum<FarmActivity>(dataReader.GetValue<int>("Activity")),
                IsActive = dataReader.GetValue<bool>("Active"),
                Tel = dataReader.GetStringValue("Tel"),
                Mobile = dataReader.GetStringValue("Mobile"),
                Fax = dataReader.GetStringValue("Fax"),
                EMail = dataReader.GetStringValue("EMail"),
                WebSite = dataReader.GetStringValue("WebSite"),
                Comment = dataReader.GetStringValue("Comment")
            };
        }

        /// <summary>
        /// Checks that no other farm in the domain has the same name and, when CompanyNumber is
        /// non-empty, the same company number. Both checks leave out the farm's own id. Renaming
        /// farm X to a name that X already has passes, while a new farm that takes X's name fails.
        /// </summary>
        public static BusinessResult ValidateFarm(int domainId, Farm farm)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT TOP(1) 1
                        FROM PO.Farm
                        WHERE DomainId = @domainId 
                            AND Id != @id 
                            AND Name = @name "))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("id", farm.Id);
                        cmd.SetParam("name", farm.Name);

                        // ExecuteScalar yields a non-null CommandResult only when a row matched,
                        // which means another farm already uses this name.
                        if (cmd.ExecuteScalar().CommandResult != null)
                        {
                            result.AddError(() => farm.Name,
                                            BusinessErrorKindsCore.FarmExist,
                                            "//Core.Company.Errors.FarmExist",
                                            farm.Name);
                        }
                    }
                }

                // The company number check runs only when the name check passed and a number is
                // given. An empty or null company number is never compared, so many farms may have
                // none.
                if(result.IsSuccess && !string.IsNullOrEmpty(farm.CompanyNumber))
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT TOP(1) 1
                    FROM PO.Farm
                    WHERE DomainId = @domainId 
                        AND Id != @id 
                        AND CompanyNumber = @companyNumber "))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("id", farm.Id);
                        cmd.SetParam("companyNumber", farm.CompanyNumber);

                        if (cmd.ExecuteScalar().CommandResult != null)
                        {
                            result.AddError(() => farm.CompanyNumber,
                                            BusinessErrorKindsCore.FarmExist,
                                            "Core.Company.Errors.FarmCompanyNumberExist",
                                            farm.CompanyNumber);
                        }
                    }
                }


                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Sets each given farm's Active flag from its production units. A farm with at least one
        /// active unit becomes active, and a farm with none becomes inactive.
        /// </summary>
        public static BusinessResult UpdateActiveFarm(int domainId, List<Guid> farmIds)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // The LEFT JOIN only matches units with Active = 1, and isnull turns a missing
                    // match into 0. A farm with units that are active and inactive gets 1, and a
                    // farm with only inactive units or no units at all gets 0.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        UPDATE f
                        SET f.Active = isnull(pu.Active,0)
                        FROM PO.Farm f
                            INNER JOIN @tableIds t ON f.Id = t.Id AND f.DomainId = t.DomainId
                            LEFT OUTER JOIN PO.ProductionUnit pu ON f.Id = pu.FarmId AND f.DomainId = pu.DomainId AND pu.Active = 1 "))
                    {
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));
                        cmd.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
        #endregion
    }
}

/*
 * Reads and writes production units in PO.ProductionUnit, joining PO.Site on reads to get the site
 * number. It keeps related sites, postal addresses, delegations, localizations, portfolios and the
 * farm's active flag in step with the units. Most operations run inside a PODataAccessSession tied
 * to a BusinessResult, chain their steps only while IsSuccess holds, and merge the results of
 * other Dal classes into that one result. Loaders share one column list that CreateEntity maps,
 * then optionally attach addresses in a second batched query. Add and update validate first, and
 * deletion removes only units not referenced by animal career, breeding event or artificial
 * weaning rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Administration.Delegations;
using Lanlavik.Porc.Core.Breeding.NursingRobots;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.Resources;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Classe de gestion de la table ProductionUnit
    /// </summary>
    internal static class ProductionUnitDal
    {
        /// <summary>
        /// Returns the units of the given farms grouped by FarmId. A farm without units gets no key
        /// at all, so callers must check with ContainsKey or TryGetValue. With the Address flag
        /// set, addresses are loaded afterwards in one batch. On any failure the dictionary is
        /// returned empty rather than partly filled.
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, List<ProductionUnit>>> LoadProductionUnits(int domainId, List<Guid> farmIds,
            ProductionUnitPart productionUnitPart)
        {
            var businessResult = new BusinessResult<Dictionary<Guid, List<ProductionUnit>>>();
            var productionUnits = new Dictionary<Guid, List<ProductionUnit>>();
            // Maps each unit id to its PostalAddressId. It is filled only for rows whose address
            // column is not null, and it drives both the batched address query and the later
            // assignment.
            var dicProductionUnitAddressId = new Dictionary<Guid, Guid>();            

            using (var dabSession = new PODataAccessSession(businessResult))
            {
                // The @tableIds table parameter holds one (DomainId, Id) row per farm id. The
                // inner join to PO.Site drops any unit whose site row is missing in the same
                // domain.
                using (var cmd = dabSession.CreateSqlCommand(
                    @"
                    SELECT pu.Id, pu.FarmId, pu.SiteId, s.Number, pu.PostalAddressId, pu.Name, pu.CompanyNumber, pu.LivestockNumber,
                        pu.Activity, pu.Type, pu.Specialization, pu.Main, pu.Active, pu.Tel, pu.Mobile, pu.Fax, pu.EMail
                    FROM @tableIds t 
                        INNER JOIN PO.ProductionUnit pu ON pu.DomainId = t.DomainId AND pu.FarmId = t.Id
                        INNER JOIN PO.Site s on pu.DomainId = s.DomainId AND pu.SiteId = s.Id"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));
                    using (var dr = cmd.ExecuteReader())
                    {
                        // The loop also stops as soon as the result is flagged as failed, leaving
                        // the remaining rows unread.
                        while (businessResult.IsSuccess && dr.Read())
                        {
                            Guid farmId = dr.GetGuidValue("FarmId");
                            // The first row seen for a farm creates its list, and later rows of
                            // the same farm append to it.
                            if (!productionUnits.ContainsKey(farmId))
                            {
                                productionUnits.Add(farmId, new List<ProductionUnit>());
                            }
                            ProductionUnit productionUnit = CreateEntity(dr);
                            productionUnits[farmId].Add(productionUnit);
                            // Units without an address are left out of the map, so no address
                            // lookup is made for them.
                            if (dr.GetNullableValue<Guid>("PostalAddressId").HasValue)
                            {
                                dicProductionUnitAddressId.Add(productionUnit.Id, dr.GetGuidValue("PostalAddressId"));
                            }
                        }
                    }
                }

                // Complete is called here whether or not reading succeeded; failure is handled
                // below by clearing the dictionary.
                dabSession.Complete();
            }

            // The address step runs only if the read succeeded, the caller asked for addresses and
            // at least one unit has an address id. Otherwise Address is left as CreateEntity and
            // the ProductionUnit constructor set it.
            if (businessResult.IsSuccess
                && productionUnitPart.HasFlag(ProductionUnitPart.Address)
                && dicProductionUnitAddressId != null && dicProductionUnitAddressId.Count > 0)
            {
                // One call loads all addresses. Its Value is keyed by postal address id, which is
                // why the unit-to-address map is needed to link them back to units.
                var businessResultPA = PostalAddressDal.LoadPostalAddresses(domainId, dicProductionUnitAddressId.Values.ToList());
                businessResult.Merge(businessResultPA);
                if (businessResult.IsSuccess)
                {
                    foreach (var productionUnitList in productionUnits.Values)
                    {
                        foreach (var productionUnit in productionUnitList)
                        {
                            // Example: unit U with address id A gets the loaded address when A
                            // came back. A unit with no address id, or whose A was not returned,
                            // gets a new empty PostalAddress, so Address is never null after this
                            // step.
                            if (dicProductionUnitAddressId.ContainsKey(productionUnit.Id)
                                && businessResultPA.Value.ContainsKey(dicProductionUnitAddressId[productionUnit.Id]))
                            {
                                productionUnit.Address = businessResultPA.Value[dicProductionUnitAddressId[productionUnit.Id]];
                            }
                            else
                            {
                                productionUnit.Address = new PostalAddress();

                            }
                        }
                    }
                }
            }

            // Clearing on failure means callers never see a partly loaded set, even if rows were
            // read before the error.
            if (!businessResult.IsSuccess)
            {
                productionUnits.Clear();
            }

            businessResult.Value = productionUnits;
            return businessResult;
        }

        /// <summary>
        /// Same flow as LoadProductionUnits, but filtered by the site's Number in one domain and
        /// returning a flat list. Several units sharing one site all come back. The list is empty
        /// when no site matches or on failure.
        /// </summary>
        internal static BusinessResult<List<ProductionUnit>> LoadProductionUnitsFromSiteNumber(int domainId,
            string siteNumber, ProductionUnitPart productionUnitPart)
        {
            var businessResult = new BusinessResult<List<ProductionUnit>>();
            businessResult.Value = new List<ProductionUnit>();
            var dicProductionUnitAddressId = new Dictionary<Guid, Guid>();

            using (var dabSession = new PODataAccessSession(businessResult))
            {
                // The filter is on s.Number and s.DomainId, so the site number is matched as
                // stored, under the column's collation.
                using (var cmd = dabSession.CreateSqlCommand(
                    @"
                    SELECT pu.Id, pu.FarmId, pu.SiteId, s.Number, pu.PostalAddressId, pu.Name, pu.CompanyNumber, pu.LivestockNumber,
                        pu.Activity, pu.Type, pu.Specialization, pu.Main, pu.Active, pu.Tel, pu.Mobile, pu.Fax, pu.EMail
                    FROM PO.ProductionUnit pu 
                        INNER JOIN PO.Site s on pu.DomainId = s.DomainId AND pu.SiteId = s.Id
                    WHERE s.DomainId = @domainId AND s.Number = @siteNumber "))
                {
                    // The site number is bound as a named parameter, not concatenated into the SQL
                    // text.
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("siteNumber", siteNumber);
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (businessResult.IsSuccess && dr.Read())
                        {
                            ProductionUnit productionUnit = CreateEntity(dr);
                            businessResult.Value.Add(productionUnit);
                            if (dr.GetNullableValue<Guid>("PostalAddressId").HasValue)
                            {
                                dicProductionUnitAddressId.Add(productionUnit.Id, dr.GetGuidValue("PostalAddressId"));
                            }
                        }
                    }
                }

                dabSession.Complete();
            }

            if (businessResult.IsSuccess
                && productionUnitPart.HasFlag(ProductionUnitPart.Address)
                && !dicProductionUnitAddressId.IsNullOrEmpty())
            {
                var businessResultPA = PostalAddressDal.LoadPostalAddresses(domainId, dicProductionUnitAddressId.Values.ToList());
                businessResult.Merge(businessResultPA);
                if (businessResult.IsSuccess)
                {
                    // Each unit either gets its loaded address or a new empty PostalAddress, as in
                    // LoadProductionUnits.
                    foreach (var productionUnit in businessResult.Value)
                    {
                        if (dicProductionUnitAddressId.ContainsKey(productionUnit.Id)
                            && businessResultPA.Value.ContainsKey(dicProductionUnitAddressId[productionUnit.Id]))
                        {
                            productionUnit.Address = businessResultPA.Value[dicProductionUnitAddressId[productionUnit.Id]];
                        }
                        else
                        {
                            productionUnit.Address = new PostalAddress();

                        }
                    }
                }

            }

            // On failure the same list instance is emptied, so the returned Value is an empty
            // list, not null.
            if (!businessResult.IsSuccess)
            {
                businessResult.Value.Clear();
            }


            return businessResult;
        }

        /// <summary>
        /// Loads units by their own ids. Ids with no matching row in the domain are silently left
        /// out. With no ORDER BY, the result order is whatever SQL Server returns, not the order of
        /// productionUnitIds.
        /// </summary>
        internal static BusinessResult<List<ProductionUnit>> LoadProductionUnitsFromIds(int domainId, 
            List<Guid> productionUnitIds, ProductionUnitPart productionUnitPart)
        {
            var businessResult = new BusinessResult<List<ProductionUnit>>();
            businessResult.Value = new List<ProductionUnit>();
            var dicProductionUnitAddressId = new Dictionary<Guid, Guid>();

            using (var dabSession = new PODataAccessSession(businessResult))
            {
                using (var cmd = dabSession.CreateSqlCommand(
                    @"
                    SELECT pu.Id, pu.FarmId, pu.SiteId, s.Number, pu.PostalAddressId, pu.Name, pu.CompanyNumber, pu.LivestockNumber,
                        pu.Activity, pu.Type, pu.Specialization, pu.Main, pu.Active, pu.Tel, pu.Mobile, pu.Fax, pu.EMail
                    FROM @tableIds t 
                        INNER JOIN PO.ProductionUnit pu ON pu.DomainId = t.DomainId AND pu.Id = t.Id
                        INNER JOIN PO.Site s on pu.DomainId = s.DomainId AND pu.SiteId = s.Id"))
                {
                    // Here @tableIds carries production unit ids, joined on pu.Id rather than on
                    // pu.FarmId.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (businessResult.IsSuccess && dr.Read())
                        {
                            ProductionUnit productionUnit = CreateEntity(dr);
                            businessResult.Value.Add(productionUnit);
                            if (dr.GetNullableValue<Guid>("PostalAddressId").HasValue)
                            {
                                dicProductionUnitAddressId.Add(productionUnit.Id, dr.GetGuidValue("PostalAddressId"));
                            }
                        }
                    }
                }

                dabSession.Complete();
            }

            // Addresses are attached as in the other loaders: the loaded address when found,
            // otherwise an empty PostalAddress.
            if (businessResult.IsSuccess
                && productionUnitPart.HasFlag(ProductionUnitPart.Address)
                && dicProductionUnitAddressId != null && dicProductionUnitAddressId.Count > 0)
            {
                var businessResultPA = PostalAddressDal.LoadPostalAddresses(domainId, dicProductionUnitAddressId.Values.ToList());
                businessResult.Merge(businessResultPA);
                if (businessResult.IsSuccess)
                {
                    foreach (var productionUnit in businessResult.Value)
                    {
                        if (dicProductionUnitAddressId.ContainsKey(productionUnit.Id)
                            && businessResultPA.Value.ContainsKey(dicProductionUnitAddressId[productionUnit.Id]))
                        {
                            productionUnit.Address = businessResultPA.Value[dicProductionUnitAddressId[productionUnit.Id]];
                        }
                        else
                        {
                            productionUnit.Address = new PostalAddress();

                        }
                    }
                }
            }

            // Failure empties the list so the caller gets no partial result.
            if (!businessResult.IsSuccess)
            {
                businessResult.Value.Clear();
            }

            return businessResult;
        }

        /// <summary>
        /// Loads one unit by id, with its address when requested. Value is null when no row matches
        /// or when any step fails.
        /// </summary>
        internal static BusinessResult<ProductionUnit> LoadProductionUnit(int domainId, Guid productionUnitId,
            ProductionUnitPart productionUnitPart)
        {
            var businessResult = new BusinessResult<ProductionUnit>();
            // Stays Guid.Empty when no row is found, which makes the address step below skip
            // itself.
            var productionUnitAddressId = Guid.Empty;
            ProductionUnit productionUnit = null;

            using (var dabSession = new PODataAccessSession(businessResult))
            {
                using (var cmd = dabSession.CreateSqlCommand(
                    @"
                        SELECT pu.Id, pu.FarmId, pu.SiteId, s.Number, pu.PostalAddressId, pu.Name, pu.CompanyNumber, pu.LivestockNumber,
                            pu.Activity, pu.Type, pu.Specialization, pu.Main, pu.Active, pu.Tel, pu.Mobile, pu.Fax, pu.EMail
                        FROM PO.ProductionUnit pu
                            INNER JOIN PO.Site s on pu.DomainId = s.DomainId AND pu.SiteId = s.Id
                        WHERE pu.DomainId = @domainId AND pu.Id = @id "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("id", productionUnitId);
                    using (var dr = cmd.ExecuteReader())
                    {
                        // At most one row is expected for the domain and id, so only the first row
                        // is read.
                        if (businessResult.IsSuccess && dr.Read())
                        {
                            productionUnit = CreateEntity(dr);
                            // The address id is read without a null check; the IsNullOrEmpty test
                            // before the address load keeps an empty id from being queried.
                            productionUnitAddressId = dr.GetGuidValue("PostalAddressId");                            
                        }
                    }
                }

                dabSession.Complete();
            }

            // When no row was found the address id is still Guid.Empty, so this block never runs
            // with a null productionUnit.
            if (businessResult.IsSuccess
                && productionUnitPart.HasFlag(ProductionUnitPart.Address)
                && !productionUnitAddressId.IsNullOrEmpty())
            {
                var businessResultPA = PostalAddressDal.LoadPostalAddresses(domainId, new List<Guid>{productionUnitAddressId});
                businessResult.Merge(businessResultPA);
                if (businessResult.IsSuccess)
                {
                    // A missing address record yields a new empty PostalAddress instead of leaving
                    // Address as CreateEntity set it.
                    if (businessResultPA.Value.ContainsKey(productionUnitAddressId))
                    {
                        productionUnit.Address = businessResultPA.Value[productionUnitAddressId];                           
                    }
                    else
                    {
                        productionUnit.Address = new PostalAddress();                            
                    }
                }
            }

            // Any failure, including one from the address load, discards the unit.
            if (!businessResult.IsSuccess)
            {
                productionUnit = null;
            }

            businessResult.Value = productionUnit;
            return businessResult;
        }

        /// <summary>
        /// Inserts a new unit and what it depends on inside one session: its postal address, its
        /// site, the unit row, a delegation item, localizations, the farm's active flag and, for
        /// Breeding licences, a preference. Validation runs first in its own session. Each later
        /// step runs only while every earlier one succeeded, and the session is completed only at
        /// the end.
        /// </summary>
        internal static BusinessResult AddProductionUnit(int domainId, ProductionUnit productionUnit, InstalledLicenceBase licence)
        {
            var businessResult = ValidateProductionUnit(domainId, productionUnit);
            if (businessResult.IsSuccess)
            {
                using (var dabSession = new PODataAccessSession(businessResult))
                {
                    // The address is inserted first because the unit row stores
                    // productionUnit.Address.Id as its PostalAddressId, so the caller must set
                    // Address.
                    businessResult.Merge(PostalAddressDal.AddPostalAddress(domainId, productionUnit.Address));
                    if (businessResult.IsSuccess)
                    {
                        // The site is handled before the unit row that references SiteId. The
                        // licence's country is turned into the CountryCode used for the site.
                        var businessResultSite = ManageSite(domainId, productionUnit, POCountryHelper.GetCountryCode(licence.Country));
                        businessResult.Merge(businessResultSite);
                    }

                    if (businessResult.IsSuccess)
                    {
                        using (var cmd = dabSession.CreateSqlCommand(
                            @"
                            INSERT INTO PO.ProductionUnit(Id, DomainId, FarmId, SiteId, PostalAddressId, Name, CompanyNumber, 
                                LivestockNumber, Activity, Type, Specialization, Main, Active, Tel, Mobile, Fax, EMail)
                            VALUES(@id, @domainId, @farmId, @siteId, @postalAddressId, @name, @companyNumber, @livestockNumber,
                                @activity, @type, @specialization, @main, @active, @tel, @mobile, @fax, @email) "))
                        {
                            cmd.SetParam("id", productionUnit.Id);
                            cmd.SetParam("domainId", domainId);
                            cmd.SetParam("farmId", productionUnit.FarmId);
                            cmd.SetParam("siteId", productionUnit.SiteId);
                            cmd.SetParam("postalAddressId", productionUnit.Address.Id);
                            cmd.SetParam("name", productionUnit.Name);
                            cmd.SetParam("companyNumber", productionUnit.CompanyNumber);
                            cmd.SetParam("livestockNumber", productionUnit.LivestockNumber);

                            // Activities is a list but the column holds flags, so each of the
                            // three known values found in the list is OR-ed in and any other value
                            // is ignored. Example: [Breeder, SeedStock] is stored as Breeder |
                            // SeedStock, and an empty list stays Undefined. CreateEntity reverses
                            // this.
                            ProductionUnitActivity activity = ProductionUnitActivity.Undefined;
                            if (productionUnit.Activities.Contains(ProductionUnitActivity.Breeder))
                            {
                                activity |= ProductionUnitActivity.Breeder;
                            }
                            if (productionUnit.Activities.Contains(ProductionUnitActivity.Finisher))
                            {
                                activity |= ProductionUnitActivity.Finisher;
                            }
                            if (productionUnit.Activities.Contains(ProductionUnitActivity.SeedStock))
                            {
                                activity |= ProductionUnitActivity.SeedStock;
                            }
                            cmd.SetParam("activity", activity);

                            // The null branch casts to int? so the null is passed with the same
                            // type as the numeric value in the other branch.
                            if (productionUnit.Specialization.HasValue)
                            {
                                cmd.SetParam("specialization", productionUnit.Specialization.GetNumericValue());                                
                            }
                            else
                            {
                                cmd.SetParam("specialization", (int?)null);                                
                            }
                            // The enum's numeric value is stored; CreateEntity maps it back with
                            // GetValueOfEnum.
                            cmd.SetParam("type", productionUnit.ProductionUnitType.GetNumericValue());
                            cmd.SetParam("main", productionUnit.IsMain);
                            cmd.SetParam("active", productionUnit.IsActive);
                            cmd.SetParam("tel", productionUnit.Tel);
                            cmd.SetParam("mobile", productionUnit.Mobile);
                            cmd.SetParam("fax", productionUnit.Fax);
                            cmd.SetParam("email", productionUnit.EMail);
                            cmd.ExecuteNonQuery();
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        // The farm's group decides whether a delegation item is created: only for
                        // an Administration group and only for an active unit. A farm with no
                        // group gives a null Value and skips this.
                        var farmGroupResult = FarmGroupDal.LoadFarmGroupFromFarm(domainId, productionUnit.FarmId);
                        businessResult.Merge(farmGroupResult);
                        if (businessResult.IsSuccess
                            && farmGroupResult.Value != null
                            && farmGroupResult.Value.FarmGroupType == FarmGroupType.Administration 
                            && productionUnit.IsActive)
                        {
                            businessResult.Merge(Lanlavik.Porc.Core.Administration.Delegations.DelegationDal.AddDelegationItem(domainId, farmGroupResult.Value.Id, productionUnit.Id));
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        // Localizations are initialized for the new unit id after its row has been
                        // inserted.
                        businessResult.Merge(LocalizationDal.InitializeLocalizations(domainId, productionUnit.Id));
                    }

                    if (businessResult.IsSuccess)
                    {
                        businessResult.Merge(FarmDal.UpdateActiveFarm(domainId, new List<Guid> { productionUnit.FarmId }));
                    }

                    // With a Breeding licence, the IndicatorLaboAlpha preference is saved as true
                    // at production-unit level for this unit.
                    if (businessResult.IsSuccess && LicenseHelper.HasLicenseModule(licence, LicenseModule.Breeding))
                    {
                        businessResult.Merge(
                            PreferenceDal.SavePreferenceValue<bool>(domainId, Preference.IndicatorLaboAlpha,
                                null, SaveLevel.PO_ProductionUnit, productionUnit.Id, true));
                    }

                    // If any step failed, Complete is not called and the session is left
                    // uncompleted.
                    if (businessResult.IsSuccess)
                    {
                        dabSession.Complete();
                    }
                }
            }
            return businessResult;
        }
 
        /// <summary>
        /// Makes sure the unit's SiteId points to a site carrying the unit's data. A missing site
        /// is created from the unit. An existing site is overwritten with the unit's data only when
        /// no other unit uses it, so a shared site keeps its own values.
        /// </summary>
        private static BusinessResult ManageSite(int domainId, ProductionUnit productionUnit, CountryCode country)
        {
            BusinessResult businessResult = new BusinessResult();
            var businessResultSite = SiteDal.LoadSite(domainId, productionUnit.SiteId);
            businessResult.Merge(businessResultSite);
            // For a new site, Number comes from the unit's SiteNumber, and the address is a deep
            // copy with a fresh id, so the site and the unit each have their own address id.
            if (businessResultSite.IsSuccess && businessResultSite.Value == null)
            {
                businessResultSite.Value = new Site();
                businessResultSite.Value.Id = productionUnit.SiteId;
                businessResultSite.Value.Number = productionUnit.SiteNumber;
                businessResultSite.Value.Name = productionUnit.Name;
                businessResultSite.Value.Activities = productionUnit.Activities;
                businessResultSite.Value.Specialization = productionUnit.Specialization;
                businessResultSite.Value.Address = productionUnit.Address.DeepCopy();
                businessResultSite.Value.Address.Id = Guid.NewGuid();
                businessResultSite.Value.Tel = productionUnit.Tel;
                businessResultSite.Value.Fax = productionUnit.Fax;
                businessResultSite.Value.Mobile = productionUnit.Mobile;
                businessResultSite.Value.EMail = productionUnit.EMail;
                businessResult.Merge(SiteDal.AddSite(domainId, businessResultSite.Value, country));
            }
            else if (businessResultSite.IsSuccess && businessResultSite.Value != null)
            {
                // Counts the uses of the site, excluding this unit. Only a successful call
                // returning zero lets this unit overwrite the site. Example: a site also used by
                // one other unit returns 1 and is left untouched.
                var businessResultNumberOfUse = SiteDal.CalculateNumberOfSiteUse(domainId, productionUnit.SiteId, productionUnit.Id);
                if (businessResultNumberOfUse.IsSuccess
                     && businessResultNumberOfUse.Value == 0)
                {
                    businessResultSite.Value.Name = productionUnit.Name;
                    businessResultSite.Value.Activities = productionUnit.Activities;
                    businessResultSite.Value.Specialization = productionUnit.Specialization;
                    PostalAddress postalAddress = productionUnit.Address.DeepCopy();
                    // The copy keeps the site's existing address id, so the site's address
                    // identity does not switch to the unit's.
                    postalAddress.Id = businessResultSite.Value.Address.Id;
                    businessResultSite.Value.Address = postalAddress;
                    businessResultSite.Value.Tel = productionUnit.Tel;
                    businessResultSite.Value.Fax = productionUnit.Fax;
                    businessResultSite.Value.Mobile = productionUnit.Mobile;
                    businessResultSite.Value.EMail = productionUnit.EMail;
                    businessResult.Merge(SiteDal.UpdateSite(domainId, businessResultSite.Value, country));
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Checks two rules for a unit within its farm, excluding the unit itself by Id so that
        /// updating a unit never conflicts with its own row. No other unit may have the same Name,
        /// and if this unit is Main, no other unit may be Main. The main check runs only when the
        /// name check passed. Errors are returned on the result, and nothing is written.
        /// </summary>
        internal static BusinessResult ValidateProductionUnit(int domainId, ProductionUnit productionUnit)
        {
            var businessResult = new BusinessResult();

            using (var dabSession = new PODataAccessSession(businessResult))
            {
                using (var cmd = dabSession.CreateSqlCommand(
                    @"
                        SELECT TOP(1) 1
                        FROM PO.ProductionUnit
                        WHERE DomainId = @domainId 
                            AND FarmId = @farmId 
                            AND Id !=  @id 
                            AND Name = @name "))
                {
                    cmd.SetParam("id", productionUnit.Id);
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", productionUnit.FarmId);
                    cmd.SetParam("name", productionUnit.Name);
                    // A non-null scalar means another unit of the farm already has this name; the
                    // comparison follows the column's SQL collation.
                    if (cmd.ExecuteScalar().CommandResult != null)
                    {
                        // The error is attached to the Name property and carries the name as its
                        // message argument.
                        businessResult.AddError<string>(() => productionUnit.Name, BusinessErrorKindsCore.ProductionUnitExist,
                            "//Core.Company.Errors.ProductionUnitExist", productionUnit.Name);
                    }
                }

                // Example: if unit A at site number 12 is already Main, saving unit B with IsMain
                // true adds ProductionUnitOnlyOneMain with 12 as its argument.
                if (businessResult.IsSuccess && productionUnit.IsMain)
                {
                    using (var cmd = dabSession.CreateSqlCommand(
                        @"
                        SELECT TOP(1) s.Number
                        FROM PO.ProductionUnit p
                        INNER JOIN PO.Site s ON p.DomainId = s.DomainId AND p.SiteId = s.Id
                        WHERE p.DomainId = @domainId 
                            AND p.FarmId = @farmId 
                            AND p.Id !=  @id 
                            AND p.Main = 1 "))
                    {
                        cmd.SetParam("id", productionUnit.Id);
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("farmId", productionUnit.FarmId);
                        // No matching row gives a null result, which IsNullOrEmpty treats as no
                        // conflict.
                        string siteNumber = (string)cmd.ExecuteScalar().CommandResult;
                        if (!string.IsNullOrEmpty(siteNumber))
                        {
                            businessResult.AddError<bool>(() => productionUnit.IsMain, BusinessErrorKindsCore.ProductionUnitOnlyOneMain,
                                "//Core.Company.Errors.ProductionUnitOnlyOneMain", siteNumber);
                        }
                    }
                }

                dabSession.Complete();
            }
            return businessResult;
        }

        /// <summary>
        /// Updates a unit and the data tied to it in one session. This covers its address, its site
        /// (created, updated or replaced), portfolios and delegation items in farmGroupId according
        /// to IsActive, the unit row, and the farm's active flag. FarmId and PostalAddressId are
        /// not changed by the UPDATE.
        /// </summary>
        internal static BusinessResult UpdateProductionUnit(int domainId, Guid farmGroupId, ProductionUnit productionUnit,
            bool individualContext, CountryCode country)
        {
            var businessResult = ValidateProductionUnit(domainId, productionUnit);
            if (businessResult.IsSuccess)
            {
                using (var dabSession = new PODataAccessSession(businessResult))
                {
                    Guid deactivatedSiteId = Guid.Empty;
                    // A null Address skips the address update; the unit row's PostalAddressId is
                    // never changed here.
                    if (businessResult.IsSuccess && productionUnit.Address != null)
                    {
                        businessResult.Merge(PostalAddressDal.UpdatePostalAddress(domainId, productionUnit.Address));
                    }

                    // In individual context, the site currently stored for the unit is read before
                    // anything changes. If it differs from the new SiteId, it is remembered so it
                    // can be deleted once the unit no longer points to it.
                    if (businessResult.IsSuccess && individualContext)
                    {
                        var businessResultSiteIds = GetSiteIds(domainId, new List<Guid> { productionUnit.Id });
                        businessResult.Merge(businessResultSiteIds);
                        if (businessResult.IsSuccess 
                            && businessResultSiteIds.Value != null 
                            && businessResultSiteIds.Value.Count == 1
                            && !businessResultSiteIds.Value[0].IsEqual(productionUnit.SiteId))
                        {
                            deactivatedSiteId = businessResultSiteIds.Value[0];
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        var businessResultSite = ManageSite(domainId, productionUnit, country);
                        businessResult.Merge(businessResultSite);
                    }

                    // An inactive unit loses its portfolios.
                    if (businessResult.IsSuccess && !productionUnit.IsActive)
                    {
                        businessResult.Merge(PortFolioDal.DeleteProductionUnitsPortFolios(domainId,
                            new List<Guid> { productionUnit.Id }));
                    }

                    if (businessResult.IsSuccess)
                    {
                        // The delegation items of farmGroupId are compared with the unit's new
                        // state. An active unit missing from them is added, an inactive unit
                        // present in them is removed, and otherwise nothing changes.
                        var businessResultProductionUnitId = DelegationDal.LoadPortFolioDelegation(domainId,farmGroupId);

                        businessResult.Merge(businessResultProductionUnitId);
                        if (businessResult.IsSuccess)
                        {
                            if ((productionUnit.IsActive
                                && !businessResultProductionUnitId.Value.Any(item => item.ProductionUnitId.IsEqual(productionUnit.Id))))
                            {
                                businessResult.Merge(Lanlavik.Porc.Core.Administration.Delegations.DelegationDal.AddDelegationItem(domainId, farmGroupId, productionUnit.Id));
                            } 
                            else if (!productionUnit.IsActive
                                && businessResultProductionUnitId.Value.Any(item => item.ProductionUnitId.IsEqual(productionUnit.Id)))
                            {
							    businessResult.Merge(DelegationDal.DeleteDelegationItems(domainId, new List<Guid> { productionUnit.Id }));
                            }
                        }
                    }

                    // The row update comes after site handling, so SiteId already refers to a site
                    // created or updated by ManageSite.
                    if (businessResult.IsSuccess)
                    {
                        using (var cmd = dabSession.CreateSqlCommand(
                            @"
                            UPDATE PO.ProductionUnit
                            SET  SiteId         = @siteId,
                                Name            = @name,
                                CompanyNumber   = @companyNumber,
                                LivestockNumber = @livestockNumber,
                                Activity        = @activity,
                                Type            = @type,
                                Specialization  = @specialization,
                                Main            = @main,
                                Active          = @active,
                                Tel             = @tel,
                                Mobile          = @mobile,
                                Fax             = @fax,
                                EMail           = @email
                            WHERE DomainId = @domainId 
                                AND Id = @id "))
                        {
                            cmd.SetParam("id", productionUnit.Id);
                            cmd.SetParam("domainId", domainId);
                            cmd.SetParam("siteId", productionUnit.SiteId);
                            cmd.SetParam("name", productionUnit.Name);
                            cmd.SetParam("companyNumber", productionUnit.CompanyNumber);
                            cmd.SetParam("livestockNumber", productionUnit.LivestockNumber);

                            // Folds the Activities list into flags the same way as on insert.
                            ProductionUnitActivity activity = ProductionUnitActivity.Undefined;
                            if (productionUnit.Activities.Contains(ProductionUnitActivity.Breeder))
                            {
                                activity |= ProductionUnitActivity.Breeder;
                            }
                            if (productionUnit.Activities.Contains(ProductionUnitActivity.Finisher))
                            {
                                activity |= ProductionUnitActivity.Finisher;
                            }
                            if (productionUnit.Activities.Contains(ProductionUnitActivity.SeedStock))
                            {
                                activity |= ProductionUnitActivity.SeedStock;
                            }
                            cmd.SetParam("activity", activity);

                            cmd.SetParam("type", productionUnit.ProductionUnitType.GetNumericValue());
                            if (productionUnit.Specialization.HasValue)
                            {
                                cmd.SetParam("specialization", productionUnit.Specialization.GetNumericValue());
                            }
                            else
                            {
                                cmd.SetParam("specialization", (int?)null);                                
                            }
                            cmd.SetParam("main", productionUnit.IsMain);
                            cmd.SetParam("active", productionUnit.IsActive);
                            cmd.SetParam("tel", productionUnit.Tel);
                            cmd.SetParam("mobile", productionUnit.Mobile);
                            cmd.SetParam("fax", productionUnit.Fax);
                            cmd.SetParam("email", productionUnit.EMail);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // The old site is deleted only after the unit row has been moved to its new
                    // site.
                    if (businessResult.IsSuccess && !deactivatedSiteId.IsNullOrEmpty())
                    {
                        var businessResultSite = SiteDal.DeleteSites(domainId, new List<Guid> { deactivatedSiteId });
                        businessResult.Merge(businessResultSite);
                    }
                    if (businessResult.IsSuccess)
                    {
                        businessResult.Merge(FarmDal.UpdateActiveFarm(domainId, new List<Guid> { productionUnit.FarmId }));
                    }
                    // Complete is skipped on any failure.
                    if (businessResult.IsSuccess)
                    {
                        dabSession.Complete();
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Returns the ids from the input that are referenced by at least one AnimalCareerInit,
        /// BreedingEvent or ArtificialWeaning row in the same domain. DeleteProductionUnits keeps
        /// these units. Example: for ids [A, B] where only B has a breeding event, Value is [B].
        /// Unknown ids are simply absent.
        /// </summary>
        public static BusinessResult<List<Guid>> UsedProductionUnits(int domainId, List<Guid> ids)
        {
            var businessResult = new BusinessResult<List<Guid>>();
            var usedProductionUnitIds = new List<Guid>();

            using (var dabSession = new PODataAccessSession(businessResult))
            {
                using (var cmd = dabSession.CreateSqlCommand(
                    @"
                        SELECT distinct t.Id
                        FROM @tableIds t 
                        WHERE
                            Exists(SELECT 1 FROM PO.AnimalCareerInit a WHERE a.DomainId = t.DomainId AND a.ProductionUnitId = t.Id)
                            OR Exists(SELECT 1 FROM PO.BreedingEvent e WHERE e.DomainId = t.DomainId AND e.ProductionUnitId = t.Id)
                            OR Exists(SELECT 1 FROM PO.ArtificialWeaning w WHERE w.DomainId = t.DomainId AND w.ProductionUnitId = t.Id)"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));
                    using (var dr = cmd.ExecuteReader())
                    {
                        // Success is checked once before reading, and all rows are then read.
                        if (businessResult.IsSuccess)
                        {
                            while (dr.Read())
                            {
                                usedProductionUnitIds.Add(dr.GetGuidValue("Id"));
                            }                            
                        }
                    }
                }

                dabSession.Complete();
            }

            // Failure returns an empty list.
            if (!businessResult.IsSuccess)
            {
                usedProductionUnitIds.Clear();
            }

            businessResult.Value = usedProductionUnitIds;
            return businessResult;
        }

        /// <summary>
        /// Deletes the given units that are not in use and returns in Value the ids kept because
        /// they are in use. Example: ids [A, B, C] with B used deletes A and C and returns [B].
        /// Everything that refers to the deleted units is removed first, then the unit rows, then
        /// their addresses and, in individual context, their sites.
        /// </summary>
        public static BusinessResult<List<Guid>> DeleteProductionUnits(int domainId, List<Guid> ids, 
            bool individualContext)
        {
            // The used-ids result is reused as this method's own result, which is how the kept ids
            // reach the caller.
            var businessResult = UsedProductionUnits(domainId, ids);
            if (businessResult.IsSuccess)
            {
                // Except yields distinct ids, so duplicates in ids are dropped here too. If every
                // id is used, nothing is deleted and the result is still a success.
                var unUsedProductionUnitList = ids.Except(businessResult.Value).ToList();
                if (unUsedProductionUnitList.Count > 0)
                {
                    // Address, farm and site ids are read before any deletion, since they come
                    // from the unit rows about to be deleted.
                    var businessResultAddressIds = GetAddressIds(domainId, unUsedProductionUnitList);
                    BusinessResult<List<Guid>> businessResultSiteIds = null;
                    List<Guid> farmIds = new List<Guid>();
                    if (businessResult.IsSuccess)
                    {
                        var businessResultFarmIds = GetFarmIds(domainId, unUsedProductionUnitList);
                        businessResult.Merge(businessResultFarmIds);
                        if (businessResult.IsSuccess)
                        {
                            // Holds the distinct farm ids of the deleted units, used at the end to
                            // update each farm once.
                            farmIds = businessResultFarmIds.Value.Values.Distinct().ToList();
                        }
                    }

                    if (businessResult.IsSuccess && individualContext)
                    {
                        // Site ids are collected, and sites deleted, only in individual context.
                        businessResultSiteIds = GetSiteIds(domainId, unUsedProductionUnitList);
                        businessResult.Merge(businessResultSiteIds);
                    }
                    if (businessResult.IsSuccess)
                    {
                        // Dependent data is deleted in this order before the unit rows, and each
                        // step is skipped once a previous one has failed.
                        using (var dabSession = new PODataAccessSession(businessResult))
                        {
                            if (businessResult.IsSuccess)
                            {
                                businessResult.Merge(Lanlavik.Porc.Common.DefaultValues.DefaultValueDal.DeleteFromProductionUnits(domainId, unUsedProductionUnitList));
                            }
                            if (businessResult.IsSuccess)
                            {
                                businessResult.Merge(PortFolioDal.DeleteProductionUnitsPortFolios(domainId,
                                    unUsedProductionUnitList));
                            }
                            if (businessResult.IsSuccess)
                            {
                                businessResult.Merge(DelegationDal.DeleteDelegationItems(domainId,
                                    unUsedProductionUnitList));
                            }
                            if (businessResult.IsSuccess)
                            {
                                businessResult.Merge(SowsGroupDal.DeleteSowsGroups(domainId, unUsedProductionUnitList));
                            }
                            if (businessResult.IsSuccess)
                            {
                                businessResult.Merge(BatchDal.DeleteBatchSchedules(domainId, unUsedProductionUnitList));
                            }
                            if (businessResult.IsSuccess)
                            {
                                businessResult.Merge(ReportDal.DeleteReportParameters(domainId, SaveLevel.PO_ProductionUnit, unUsedProductionUnitList));
                            }
                            if (businessResult.IsSuccess)
                            {
                                businessResult.Merge(PreferenceDal.DeletePreferenceValues(domainId, SaveLevel.PO_ProductionUnit, unUsedProductionUnitList));
                            }
                            if (businessResult.IsSuccess)
                            {
                                businessResult.Merge(PartnershipDal.DeleteProductionUnitsPartnershipActivation(domainId, unUsedProductionUnitList));                           
                            }
                            if (businessResult.IsSuccess)
                            {
                                businessResult.Merge(NursingRobotDal.DeleteNursingRobots(domainId, unUsedProductionUnitList));
                            }
                            if (businessResult.IsSuccess)
                            {
                                businessResult.Merge(LocalizationDal.DeleteLocalizations(domainId, unUsedProductionUnitList));
                            }
                            if (businessResult.IsSuccess)
                            {
                                businessResult.Merge(DeleteTempHerdDelivery(domainId, unUsedProductionUnitList));
                            }

                            if (businessResult.IsSuccess)
                            {
                                businessResult.Merge(CrossBreedDal.DeleteCrossBreedsOfProductionUnitIds(domainId, unUsedProductionUnitList));
                            }

                            if (businessResult.IsSuccess)
                            {
                                businessResult.Merge(HealthProtocolDal.DeleteHealthProtocolsOfProductionUnits(domainId, unUsedProductionUnitList));
                            }

                            if (businessResult.IsSuccess)
                            {
                                // The unit rows are deleted only after every dependent delete has
                                // succeeded.
                                using (var cmd = dabSession.CreateSqlCommand(
                                    @"
									DELETE pu
									FROM @tableIds t 
										INNER JOIN PO.ProductionUnit pu ON pu.DomainId = t.DomainId AND pu.Id = t.Id"))
                                {
                                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, unUsedProductionUnitList, "tableIds"));
                                    cmd.ExecuteNonQuery();
                                }
                            }

                            // Addresses are deleted after the units that referenced them.
                            if (businessResult.IsSuccess
                                && businessResultAddressIds.Value != null && businessResultAddressIds.Value.Count > 0)
                            {
                                businessResult.Merge(PostalAddressDal.DeletePostalAddresses(domainId, businessResultAddressIds.Value));
                            }
                            // businessResultSiteIds is always set when this runs, because reaching
                            // here with success in individual context means the GetSiteIds step
                            // above ran.
                            if (businessResult.IsSuccess && individualContext)
                            {
                                var businessResultSites = SiteDal.DeleteSites(domainId, businessResultSiteIds.Value);
                                businessResult.Merge(businessResultSites);
                            }
                            if (businessResult.IsSuccess)
                            {
                                businessResult.Merge(FarmDal.UpdateActiveFarm(domainId, farmIds));
                            }
                            if (businessResult.IsSuccess)
                            {
                                dabSession.Complete();
                            }
                        }
                    }
                }
            }
            // On failure Value is emptied, so the caller gets no list of in-use ids.
            if (!businessResult.IsSuccess)
            {
                businessResult.Value.Clear();
            }
            return businessResult;
        }

        /// <summary>
        /// Removes, in one batch, the Delivery, TempHerd and TempHerdGenealogy rows of the given
        /// units in the domain. Complete is called only if the result is still a success.
        /// </summary>
        internal static BusinessResult DeleteTempHerdDelivery(int domainId, List<Guid> productionUnitIds)
        {
            var businessResult = new BusinessResult();

            using (var dabSession = new PODataAccessSession(businessResult))
            {
                using (var cmd = dabSession.CreateSqlCommand(
                    @"
                        DELETE d
                        FROM @tableIds t
                        INNER JOIN PO.Delivery d ON t.DomainId = d.DomainId AND t.Id = d.ProductionUnitId

                        DELETE th
                        FROM @tableIds t
                        INNER JOIN PO.TempHerd th ON t.DomainId = th.DomainId AND t.Id = th.ProductionUnitId

                        DELETE tg
                        FROM @tableIds t
                        INNER JOIN PO.TempHerdGenealogy tg ON t.DomainId = tg.DomainId AND t.Id = tg.ProductionUnitId"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                    cmd.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    dabSession.Complete();
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Returns the SiteId of each found unit, one per unit, without removing duplicates: two
        /// units on the same site yield that site id twice. Ids with no unit are left out.
        /// </summary>
        private static BusinessResult<List<Guid>> GetSiteIds(int domainId, List<Guid> productionUnitIds)
        {
            var businessResult = new BusinessResult<List<Guid>>();
            var siteIds = new List<Guid>();

            using (var dabSession = new PODataAccessSession(businessResult))
            {
                using (var cmd = dabSession.CreateSqlCommand(
                    @"
                        SELECT pu.SiteId
                        FROM @tableIds t 
                            INNER JOIN PO.ProductionUnit pu ON pu.DomainId = t.DomainId AND pu.Id = t.Id "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dr.Read())
                            {
                                siteIds.Add(dr.GetGuidValue("SiteId"));
                            }
                        }
                    }
                }

                dabSession.Complete();
            }

            if (!businessResult.IsSuccess)
            {
                siteIds.Clear();
            }

            businessResult.Value = siteIds;
            return businessResult;
        }

        /// <summary>
        /// Deletes every unit of the given farms through DeleteProductionUnits. If any unit was in
        /// use, a ProductionUnitUse error is added, so the whole call fails and its outer session
        /// is not completed. When no units are found it succeeds without opening a session.
        /// </summary>
        public static BusinessResult DeleteProductionUnitsOfFarms(int domainId, List<Guid> farmIds,
            bool individualContext)
        {
            var businessResult = new BusinessResult();
            var businessResultPUIds = GetProductionUnitIds(domainId, farmIds);
            businessResult.Merge(businessResultPUIds);
            if (businessResult.IsSuccess && businessResultPUIds.Value.Count > 0)
            {
                using (var dabSession = new PODataAccessSession(businessResult))
                {
                    // DeleteProductionUnits opens its own session inside this one. A non-empty
                    // Value lists the units it kept because they are in use.
                    var businessResultDeleteProductionUnits = DeleteProductionUnits(domainId, businessResultPUIds.Value, individualContext);
                    if (businessResultDeleteProductionUnits.IsSuccess
                        && businessResultDeleteProductionUnits.Value != null
                        && businessResultDeleteProductionUnits.Value.Count > 0)
                    {
                        businessResultDeleteProductionUnits.AddError(BusinessErrorKindsCore.ProductionUnitUse,
                            "//Core.Company.Errors.ProductionUnitUse");
                    }
                    businessResult.Merge(businessResultDeleteProductionUnits);

                    if (businessResultDeleteProductionUnits.IsSuccess)
                    {
                        dabSession.Complete();
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Collects the non-null PostalAddressId of each given unit; DeleteProductionUnits uses
        /// them to remove addresses after the units.
        /// </summary>
        private static BusinessResult<List<Guid>> GetAddressIds(int domainId, List<Guid> productionUnitIds)
        {
            var businessResult = new BusinessResult<List<Guid>>();
            var productionUnitAddressIds = new List<Guid>();

            using (var dabSession = new PODataAccessSession(businessResult))
            {
                using (var cmd = dabSession.CreateSqlCommand(
                    @"
                        SELECT pu.PostalAddressId
                        FROM @tableIds t 
                            INNER JOIN PO.ProductionUnit pu ON pu.DomainId = t.DomainId AND pu.Id = t.Id
                        WHERE pu.PostalAddressId IS NOT NULL"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dr.Read())
                            {
                                productionUnitAddressIds.Add(dr.GetGuidValue("PostalAddressId"));
                            }                            
                        }
                    }
                }

                dabSession.Complete();
            }

            if (!businessResult.IsSuccess)
            {
                productionUnitAddressIds.Clear();
            }

            businessResult.Value = productionUnitAddressIds;
            return businessResult;
        }

        /// <summary>
        /// Maps each found unit id to its FarmId; ids with no unit are absent.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, Guid>> GetFarmIds(int domainId, List<Guid> productionUnitIds)
        {
            var businessResult = new BusinessResult<Dictionary<Guid, Guid>>();

            businessResult.Value = new Dictionary<Guid, Guid>();

            using (var dabSession = new PODataAccessSession(businessResult))
            {
                if (businessResult.IsSuccess)
                {
                    using (var cmd = dabSession.CreateSqlCommand(
                        @"
                        SELECT pu.Id, pu.FarmId
                        FROM @tableIds t 
                            INNER JOIN PO.ProductionUnit pu ON pu.DomainId = t.DomainId AND pu.Id = t.Id"))
                    {
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                        using (var dr = cmd.ExecuteReader())
                        {
                            if (businessResult.IsSuccess)
                            {
                                while (dr.Read())
                                {
                                    var productionUnitId = dr.GetGuidValue("Id");
                                    var farmId = dr.GetGuidValue("FarmId");
                                    if (!businessResult.Value.ContainsKey(productionUnitId))
                                    {
                                        // The ContainsKey step keeps Dictionary.Add from throwing
                                        // on a repeated id, and the indexer then sets the farm id.
                                        businessResult.Value.Add(productionUnitId, Guid.Empty);
                                    }
                                    businessResult.Value[productionUnitId] = farmId;
                                }
                            }
                        }
                    }
                } 

                dabSession.Complete();
            }

            if (!businessResult.IsSuccess)
            {
                businessResult.Value.Clear();
            }

            return businessResult;
        }

        /// <summary>
        /// Builds a ProductionUnit from one row of the shared SELECT column list. Every query
        /// passed here must return those columns, including Number from PO.Site, which becomes
        /// SiteNumber. PostalAddressId is not mapped here; the loaders handle addresses.
        /// </summary>
        private static ProductionUnit CreateEntity(DataAccessReaderResult dataReader)
        {            
            ProductionUnit productionUnit = new ProductionUnit();
            productionUnit.Id = dataReader.GetGuidValue("Id");
            productionUnit.SiteId = dataReader.GetGuidValue("SiteId");
            productionUnit.FarmId = dataReader.GetGuidValue("FarmId");
            productionUnit.SiteNumber = dataReader.GetStringValue("Number");
            productionUnit.Name = dataReader.GetStringValue("Name");
            productionUnit.CompanyNumber = dataReader.GetStringValue("CompanyNumber");
            productionUnit.LivestockNumber = dataReader.GetStringValue("LivestockNumber");
            productionUnit.ProductionUnitType = dataReader.GetValue<int>("Type").GetValueOfEnum<ProductionUnitType>();
            // The flags column is expanded into the Activities list in a fixed order. Example: a
            // stored Breeder | Finisher gives [Breeder, Finisher], and Undefined gives an empty
            // list.
            ProductionUnitActivity activity = dataReader.GetValue<ProductionUnitActivity>("Activity");
            if ((activity & ProductionUnitActivity.Breeder) == ProductionUnitActivity.Breeder)
            {
                productionUnit.Activities.Add(ProductionUnitActivity.Breeder);
            }
            if ((activity & ProductionUnitActivity.Finisher) == ProductionUnitActivity.Finisher)
            {
                productionUnit.Activities.Add(ProductionUnitActivity.Finisher);
            }
            if ((activity & ProductionUnitActivity.SeedStock) == ProductionUnitActivity.SeedStock)
            {
                productionUnit.Activities.Add(ProductionUnitActivity.SeedStock);
            }
            // A null Specialization column leaves Specialization null.
            int? specialization = dataReader.GetNullableValue<int>("Specialization");
            if (specialization.HasValue)
            {
                productionUnit.Specialization = specialization.Value.GetValueOfEnum<ProductionUnitSpecialization>();
            }
            else
            {
                productionUnit.Specialization = null;
            }

            productionUnit.IsMain = dataReader.GetValue<bool>("Main");
            productionUnit.IsActive = dataReader.GetValue<bool>("Active");
            productionUnit.Tel = dataReader.GetStringValue("Tel");
            productionUnit.Mobile = dataReader.GetStringValue("Mobile");
            productionUnit.Fax = dataReader.GetStringValue("Fax");
            productionUnit.EMail = dataReader.GetStringValue("EMail");
            return productionUnit;
        }

        /// <summary>
        /// Deactivates every unit of one farm. Their portfolios and delegation items are deleted,
        /// then Active is set to 0 for all units of the farm. A farm with no units is left
        /// untouched, and Complete is called only on success.
        /// </summary>
        internal static BusinessResult DesactivateProductionUnits(int domainId, Guid farmId)
        {
            var businessResult = new BusinessResult();
            var businessResultProductionUnitIds = GetProductionUnitIds(domainId, new List<Guid> { farmId });
            businessResult.Merge(businessResultProductionUnitIds);
            if (businessResult.IsSuccess && businessResultProductionUnitIds.Value.Count > 0)
            {
                using (var dabSession = new PODataAccessSession(businessResult))
                {
                    if (businessResult.IsSuccess)
                    {
                        businessResult.Merge(PortFolioDal.DeleteProductionUnitsPortFolios(domainId,
                            businessResultProductionUnitIds.Value));
                    }
                    if (businessResult.IsSuccess)
                    {
                        businessResult.Merge(DelegationDal.DeleteDelegationItems(domainId, businessResultProductionUnitIds.Value));
                    }
                    // The UPDATE selects units by FarmId, the same set whose ids were read above.
                    using (var cmd = dabSession.CreateSqlCommand(
                        @"
                        UPDATE PO.ProductionUnit
                        SET Active = 0
                        WHERE DomainId = @domainId 
                            AND FarmId = @farmId "))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("farmId", farmId);
                        cmd.ExecuteNonQuery();
                    }
                    if (businessResult.IsSuccess)
                    {
                        dabSession.Complete();
                    }
                }
            }            

            return businessResult;
        }

        public static BusinessResult<List<Guid>> GetProductionUnitIds(int domainId, List<Guid> farmIds)
        {
            var businessResult = new BusinessResult<List<Guid>>();
            var productionUnitIds = new List<Guid>();

            using (var dabSession = new PODataAccessSession(businessResult))
            {
                if (businessResult.IsSuccess)
                {
                    using (var cmd = dabSession.CreateSqlCommand(
                        @"
                        SELECT distinct pu.Id
                        FROM @tableIds t
                            INNER JOIN PO.ProductionUnit pu ON pu.DomainId = t.DomainId AND pu.FarmId = t.Id"))
                    {
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));
                        using (var dr = cmd.ExecuteReader())
                        {
                            if (businessResult.IsSuccess)
                            {
                                while (dr.Read())
                                {
                                    productionUnitIds.Add(dr.GetGuidValue("Id"));
                                }
                            }
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    dabSession.Complete();
                }
            }

            businessResult.Value = productionUnitIds;
            return businessResult;
        }


        /// <summary>
        /// Returns, per production unit, the latest LastEventDateInUP and
        /// LastWeaningDateInUPWithoutPartial found in PO.LiveStock. The ids in farmIds are matched
        /// against l.ProductionUnitId, so the keys are production unit ids, and units with no
        /// livestock row get no entry. Either date is null when all its values are null, since SQL
        /// MAX ignores nulls.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, ProductionUnitLastEventDates>> LoadLastEventDates(int domainId, List<Guid> farmIds)
        {
            var businessResult = new BusinessResult<Dictionary<Guid, ProductionUnitLastEventDates>>();

            businessResult.Value = new Dictionary<Guid, ProductionUnitLastEventDates>();

            using (var dabSession = new PODataAccessSession(businessResult))
            {
                using (var cmd = dabSession.CreateSqlCommand(
                    @"
                    SELECT t.Id, max(l.LastEventDateInUP) as ObservationDateMax, max(l.LastWeaningDateInUPWithoutPartial) as MaxWeaningDate
                    FROM @tableIds t 
                        INNER JOIN PO.LiveStock l ON t.DomainId = l.DomainId AND t.Id = l.ProductionUnitId
					Group By t.Id"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            Guid productionUnitId = dr.GetGuidValue("Id");
                            if (!businessResult.Value.ContainsKey(productionUnitId))
                            {
                                businessResult.Value.Add(productionUnitId, new ProductionUnitLastEventDates());
                            }
                            // GROUP BY t.Id gives one row per id, so each entry is written once,
                            // and this assignment replaces the placeholder added just above.
                            businessResult.Value[productionUnitId] = new ProductionUnitLastEventDates()
                            {
                                ObservationDateMax = dr.GetNullableValue<DateTime>("ObservationDateMax"),
                                LastWeaningDate= dr.GetNullableValue<DateTime>("MaxWeaningDate")
                            };
                        }
                    }
                }

                dabSession.Complete();
            }
            return businessResult;
        }       

        /// <summary>
        /// Reworks breeding transfers between units being removed (productionUnitDeleted) and units
        /// kept (productionUnitKepted), all in one SQL batch. Example: a sow covered on day 3 and
        /// day 10 in deleted unit D is transferred to kept unit K, and its entry parity equals the
        /// parity of both coverings. Only the day-10 covering is then linked and moved to K.
        /// </summary>
        public static BusinessResult UpdateProductionUnitTransfer(int domainId, List<Guid> productionUnitDeleted, List<Guid> productionUnitKepted)
        {
            var businessResult = new BusinessResult();

            using (var dabSession = new PODataAccessSession(businessResult))
            {
                // For each transfer whose output is in a deleted unit and whose entry is in a kept
                // unit, @covering keeps the breeder's latest covering date in the source unit with
                // the entry's parity. Those coverings, matched by breeder, source unit and that
                // date, are first linked to the entry in PO.BreedingCoveringBeforeEntry and only
                // then moved to the entry unit as FutureCovering. The link must come first because
                // the move changes ProductionUnitId, which the link query matches on. Transfers
                // the other way get their output marked Gap, and transfers into kept units get
                // their entry marked Actual.
                using (var cmd = dabSession.CreateSqlCommand(
                    @"
					-- Ajout des saillies avant entrée dans la table PO.BreedingCoveringBeforeEntry
					DECLARE @covering AS Table (DomainId int,
	                                            boProductionUnitId uniqueidentifier,
	                                            OutputId uniqueidentifier,
                                                BreederId uniqueidentifier,
                                                OutputDate date,
                                                beProductionUnitId uniqueidentifier,
                                                EntryId uniqueidentifier,
                                                CoveringDate date );

                    INSERT INTO @covering
					SELECT bo.DomainId, bo.ProductionUnitId AS boProductionUnitId, bo.Id As OutputId, bo.BreederId, bo.EventDate As OutputDate
						 , be.ProductionUnitId AS beProductionUnitId, be.Id AS EntryId, Max(bc.EventDate) AS CoveringDate
					FROM PO.BreedingTransfer t
						INNER JOIN PO.BreedingEvent bo ON bo.DomainId = t.DomainId AND bo.id = t.BreedingEventOutputId
                        INNER JOIN @tableDeleted td ON td.DomainId = bo.DomainId AND td.Id = bo.ProductionUnitId 
                        INNER JOIN PO.BreedingEvent be ON be.DomainId = t.DomainId AND be.id = t.BreedingEventEntryId
                        INNER JOIN @tableKepted tk ON tk.DomainId = be.DomainId AND tk.Id = be.ProductionUnitId
						INNER JOIN PO.BreedingEvent bc ON bc.DomainId = bo.DomainId AND bc.ProductionUnitId = bo.ProductionUnitId AND bc.BreederId = bo.BreederId 
                    WHERE bc.Parity = be.Parity AND bc.Kind = '{1}'
					GROUP BY bo.DomainId, bo.ProductionUnitId, bo.Id, bo.BreederId, bo.EventDate, be.ProductionUnitId, be.Id

					INSERT INTO PO.BreedingCoveringBeforeEntry(DomainId,BreedingEventEntryId,BreedingEventCoveringId)
					SELECT bc.DomainId, c.EntryId, bc.Id
					FROM PO.BreedingEvent bc
						INNER JOIN @covering c ON c.DomainId = bc.DomainId AND c.boProductionUnitId = bc.ProductionUnitId AND c.BreederId = bc.BreederId 
                    WHERE c.CoveringDate = bc.EventDate AND bc.Kind = '{1}';

					-- Transformation des saillies avant transfert en saillie avant entrée sur l'unité de production d'entrée
					UPDATE bc SET bc.ProductionUnitId = c.beProductionUnitId, bc.Nature = '{0}'
					FROM PO.BreedingEvent bc
					INNER JOIN @covering c ON c.DomainId = bc.DomainId AND c.boProductionUnitId = bc.ProductionUnitId AND c.BreederId = bc.BreederId 
                    WHERE c.CoveringDate = bc.EventDate AND bc.Kind = '{1}';

					-- Mise à jour des sorties 
					UPDATE bo SET bo.Nature = '{3}'
					FROM PO.BreedingTransfer bt
						INNER JOIN PO.BreedingEvent be ON be.DomainId = bt.DomainId AND be.Id = bt.BreedingEventEntryId
						INNER JOIN @tableDeleted td ON td.DomainId = be.DomainId AND td.Id = be.ProductionUnitId 
						INNER JOIN PO.BreedingEvent bo ON bo.DomainId = bt.DomainId AND bo.Id = bt.BreedingEventOutputId
						INNER JOIN @tableKepted tk ON tk.DomainId = bo.DomainId AND tk.Id = bo.ProductionUnitId ;

					-- Mise à jour des entrées
					UPDATE be SET be.Nature = '{4}'
					FROM PO.BreedingTransfer bt
						INNER JOIN PO.BreedingEvent be ON be.DomainId = bt.DomainId AND be.Id = bt.BreedingEventEntryId
						INNER JOIN @tableKepted tk ON tk.DomainId = be.DomainId AND tk.Id = be.ProductionUnitId
						INNER JOIN PO.BreedingEvent bo ON bo.DomainId = bt.DomainId AND bo.Id = bt.BreedingEventOutputId
						INNER JOIN @tableDeleted td ON td.DomainId = bo.DomainId AND td.Id = bo.ProductionUnitId ",
                        BreedingEventNature.FutureCovering.GetDataValue(), BreedingEventKind.Covering.GetDataValue(), BreedingEventKind.Transfer.GetDataValue(),
                        BreedingEventNature.Gap.GetDataValue(), BreedingEventNature.Actual.GetDataValue()))
                {
                    cmd.SetParam("domainId", domainId);
                    // tableKepted and tableDeleted each carry (DomainId, Id) rows for the kept and
                    // removed units. The placeholders {0}, {1}, {3} and {4} in the text are filled
                    // with the data values of FutureCovering, Covering, Gap and Actual.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitKepted, "tableKepted"));
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitDeleted, "tableDeleted"));
                    cmd.ExecuteNonQuery();
                }

                // Complete is called only on success.
                if (businessResult.IsSuccess)
                {
                    dabSession.Complete();
                }
            }
            return businessResult;
        }
    }
}

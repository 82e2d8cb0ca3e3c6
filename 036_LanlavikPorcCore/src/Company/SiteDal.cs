/*
 * Reads and writes the production sites of a domain, together with their postal addresses, their
 * history of former numbers and whether production units use them. Each method opens a
 * PODataAccessSession bound to its BusinessResult, runs parameterized SQL and gates later steps on
 * IsSuccess; the loaders reset their value (cleared list, null or 0) when the result fails.
 * LoadSites runs three steps: it fetches all history numbers, then the site rows, then every
 * referenced address in one batch through PostalAddressDal. Writes validate first (the number
 * rule, then uniqueness within the domain) and save the address before the site row; UpdateSite
 * also appends history numbers, and DeleteSites skips sites that production units still reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Company
{
	/// <summary>
	/// Data access for Sites
	/// </summary>
	internal static class SiteDal
	{
		/// <summary>
		/// Load all sites of a domain
		/// </summary>
		/// <param name="domainId"></param>
		/// <returns></returns>
		internal static BusinessResult<List<Site>> LoadSites(int domainId)
		{
			BusinessResult<List<Site>> res = new BusinessResult<List<Site>>();
			res.Value = new List<Site>();

			// Maps each site Id to its PostalAddressId so that the addresses can be fetched in one
			// batch after the site query, instead of one query per site. Sites whose
			// PostalAddressId is NULL get no entry.
			Dictionary<Guid, Guid> siteToAddress = new Dictionary<Guid, Guid>();

			// History numbers are loaded before the session below is opened. If this fails, the
			// merge makes res fail, and the whole site query is skipped.
			BusinessResult<Dictionary<Guid, List<HistoSiteNumber>>> histoSiteNumbers = LoadHistoSiteNumbers(domainId);
			res.Merge(histoSiteNumbers);

			if (res.IsSuccess)
			{
				using (PODataAccessSession session = new PODataAccessSession(res))
				{
					// main query
					if (res.IsSuccess)
					{
						// The OUTER APPLY yields IsUsed = 1 when at least one production unit of
						// the same domain points to the site, and NULL otherwise. CreateEntity
						// turns that into a bool. Rows are ordered by site Number.
						using (DataAccessCommand cmd = session.CreateSqlCommand(@"
							SELECT Id, Number, PostalAddressId, Tel, Mobile, Fax, EMail, Name, Activity, Specialization, Used.IsUsed
							FROM PO.Site s 
								OUTER APPLY (
									SELECT Top(1) 1 as IsUsed
									FROM PO.ProductionUnit p
									WHERE p.DomainId = s.DomainId AND p.SiteId = s.Id) as Used
							WHERE s.DomainId = @domainId
							ORDER BY s.Number "))
						{
							cmd.SetParam("domainId", domainId);

							// then read
							using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
							{
								while (dataReader.Read() && res.IsSuccess)
								{
									Site site = CreateEntity(dataReader);

									// A site with no history rows gets an empty list rather than
									// null, so callers can enumerate HistoNumbers without a null
									// check.
									if (histoSiteNumbers.Value.ContainsKey(site.Id))
									{
										site.HistoNumbers = histoSiteNumbers.Value[site.Id];
									}
									else
									{
										site.HistoNumbers = new List<HistoSiteNumber>();
									}

									if (res.IsSuccess)
									{
										res.Value.Add(site);

										// save link to PostalAddress
										if (dataReader.GetNullableValue<Guid>("PostalAddressId").HasValue)
											siteToAddress.Add(site.Id, dataReader.GetGuidValue("PostalAddressId"));
									}
								}
							}
						}
					}

					session.Complete();
				}
			}

			// load of postal addresses
			if (res.IsSuccess && siteToAddress != null && siteToAddress.Count > 0)
			{
				BusinessResult<Dictionary<Guid, PostalAddress>> postalAddressResResult = PostalAddressDal.LoadPostalAddresses(domainId, siteToAddress.Values.ToList());
				res.Merge(postalAddressResResult);

				if (res.IsSuccess)
				{
					foreach (Site site in res.Value)
					{
						// A site is given a new empty PostalAddress when it had no
						// PostalAddressId, or when the batch did not return its address.
						if (siteToAddress.ContainsKey(site.Id) && postalAddressResResult.Value.ContainsKey(siteToAddress[site.Id]))
							site.Address = postalAddressResResult.Value[siteToAddress[site.Id]];
						else
							site.Address = new PostalAddress();
					}
				}
			}

			// On any failure the caller gets an empty list, never a partial one.
			if (!res.IsSuccess)
				res.Value.Clear();

			return res;
		}
		
		/// <summary>
		/// Load a Site
		/// </summary>
		/// <param name="domainId">domainId support of the Sites</param>
		/// <param name="id">Id of the Site</param>
		/// <returns></returns>
		internal static BusinessResult<Site> LoadSite(int domainId, Guid id)
		{
			BusinessResult<Site> res = new BusinessResult<Site>();

			// Result value
			Site resSite = null;
			Guid addressId = Guid.Empty;
			using (PODataAccessSession session = new PODataAccessSession(res))
			{
				// main query
				if (res.IsSuccess)
				{
					// This is the same projection as in LoadSites, filtered to one Id. Unlike
					// LoadSites, HistoNumbers is not filled here.
					using (DataAccessCommand cmd = session.CreateSqlCommand(@"
							SELECT Id, Number, PostalAddressId, Tel, Mobile, Fax, EMail, Name, Activity, Specialization, Used.IsUsed
							FROM PO.Site s 
								OUTER APPLY (
									SELECT Top(1) 1 as IsUsed
									FROM PO.ProductionUnit p
									WHERE p.DomainId = s.DomainId AND p.SiteId = s.Id) as Used
							WHERE s.DomainId = @domainId 
								AND Id = @id "))
					{
						cmd.SetParam("domainId", domainId);
						cmd.SetParam("id", id);

						// then read
						using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
						{
							// When no row matches, resSite stays null. The address step is then
							// skipped, and Value is null even though res may still be a success.
							if (res.IsSuccess && dataReader.Read())
							{
								resSite = CreateEntity(dataReader);
								// save link to PostalAddress
								addressId = dataReader.GetGuidValue("PostalAddressId");
							}
						}
					}
				}

				session.Complete();
			}

			// load of postal addresses
			if (res.IsSuccess && resSite != null)
			{
				// When the site has no address link, it gets an empty PostalAddress instead of a
				// database call.
				if (GuidHelper.IsNullOrEmpty(addressId))
				{
					resSite.Address = new PostalAddress();
				}
				else
				{
					BusinessResult<PostalAddress> postalAddressResResult = PostalAddressDal.LoadPostalAddress(domainId, addressId);
					// Value is assigned before the merge. If the merge makes res fail, the check
					// below discards the whole site anyway.
					resSite.Address = postalAddressResResult.Value;
					res.Merge(postalAddressResResult);
				}
			}

			if (!res.IsSuccess)
				resSite = null;

			// Result
			res.Value = resSite;
			return res;
		}

		/// <summary>
		/// Load the histo site number.
		/// </summary>
		/// <param name="domainId">The domain id.</param>
		/// <returns>List of <see cref="HistoSiteNumber"/>.</returns>
		private static BusinessResult<Dictionary<Guid, List<HistoSiteNumber>>> LoadHistoSiteNumbers(int domainId)
		{
			BusinessResult<Dictionary<Guid, List<HistoSiteNumber>>> res = new BusinessResult<Dictionary<Guid, List<HistoSiteNumber>>>();
			Dictionary<Guid, List<HistoSiteNumber>> entities = new Dictionary<Guid, List<HistoSiteNumber>>();

			using (PODataAccessSession session = new PODataAccessSession(res))
			{
				if (res.IsSuccess)
				{
					// The ORDER BY SiteId is required by the grouping loop below. Without it, one
					// site's rows could arrive in separate runs, and entities.Add would throw on
					// the repeated key.
					using (DataAccessCommand cmd = session.CreateSqlCommand(@"
						SELECT SiteId, Number, EndUseDate
						FROM PO.HistoSiteNumber
						WHERE DomainId = @domainId
						ORDER BY SiteId "))
					{
						cmd.SetParam("domainId", domainId);

						using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
						{
							List<HistoSiteNumber> histoSiteNumberList = null;
							Guid currentSiteId = Guid.Empty;
							while (dataReader.Read() && res.IsSuccess)
							{
								Guid siteId = dataReader.GetGuidValue("SiteId");
								// Rows come ordered by SiteId, so a new list starts each time
								// SiteId changes from the previous row and all rows of one site
								// go into the same list.
								if (!siteId.IsEqual(currentSiteId))
								{
									histoSiteNumberList = new List<HistoSiteNumber>();
									entities.Add(siteId, histoSiteNumberList);
									currentSiteId = siteId;
								}

								HistoSiteNumber entity = new HistoSiteNumber();
								entity.Number = dataReader.GetStringValue("Number");
								entity.EndUseDate = dataReader.GetValue<DateTime>("EndUseDate");
								histoSiteNumberList.Add(entity);
							}
						}
					}
				}
			}

			// The dictionary is emptied on failure, so LoadSites never attaches a partial history.
			if (!res.IsSuccess)
				entities.Clear();

			res.Value = entities;
			return res;
		}

		/// <summary>
		/// Create a Site entity
		/// </summary>
		private static Site CreateEntity(DataAccessReaderResult dataReader)
		{
			Site st = new Site();
			st.Id = dataReader.GetGuidValue("Id");
			st.Number = dataReader.GetStringValue("Number");
			st.Tel = dataReader.GetStringValue("Tel");
			st.Mobile = dataReader.GetStringValue("Mobile");
			st.Fax = dataReader.GetStringValue("Fax");
			st.EMail = dataReader.GetStringValue("EMail");
			st.Name = dataReader.GetStringValue("Name");

			// Activity is stored as a combination of flags. A NULL column becomes the enum's
			// default value. Each flag is tested separately and appended in the order Semination,
			// Production, Landing; for example, a stored value with Semination and Landing set
			// gives Activities = [Semination, Landing].
			ProductionUnitActivity activity = dataReader.GetNullableValue<ProductionUnitActivity>("Activity").GetValueOrDefault();
			if ((activity & ProductionUnitActivity.Semination) == ProductionUnitActivity.Semination)
				st.Activities.Add(ProductionUnitActivity.Semination);

			if ((activity & ProductionUnitActivity.Production) == ProductionUnitActivity.Production)
				st.Activities.Add(ProductionUnitActivity.Production);

			if ((activity & ProductionUnitActivity.Landing) == ProductionUnitActivity.Landing)
				st.Activities.Add(ProductionUnitActivity.Landing);

			// Specialization is stored as an int and converted back to the enum. A NULL column
			// leaves the property null instead of picking a default member.
			int? intSpec = dataReader.GetNullableValue<int>("Specialization");
			if (intSpec.HasValue)
			{
				st.Specialization = EnumHelper.GetValueOfEnum<ProductionUnitSpecialization>(intSpec.Value);
			}
			else
			{
				st.Specialization = null;
			}

			// IsUsed comes from the OUTER APPLY column: it is true exactly when the column holds a
			// value, whatever that value is.
			st.IsUsed = dataReader.GetNullableValue<int>("IsUsed").HasValue;

			return st;
		}

		/// <summary>
		/// Load the Ids of Sites on several production units
		/// </summary>
		/// <param name="domainId">domainId support of the Sites</param>
		/// <param name="ids">id of the PU</param>
		/// <returns></returns>
		public static BusinessResult<List<Guid>> UsedSites(int domainId, List<Guid> ids)
		{
			// Returns the subset of the given site ids that at least one production unit
			// references. The ids are sent as a table-valued parameter paired with domainId, and
			// DISTINCT gives each id at most once, however many units use it.
			BusinessResult<List<Guid>> res = new BusinessResult<List<Guid>>();

			List<Guid> resSiteIds = new List<Guid>();

			using (PODataAccessSession session = new PODataAccessSession(res))
			{
				// main query
				if (res.IsSuccess)
				{
					using (DataAccessCommand cmd = session.CreateSqlCommand(@"
						SELECT distinct pu.SiteId
						FROM PO.ProductionUnit pu
							INNER JOIN @tableIds t ON pu.SiteId = t.Id AND pu.DomainId = t.DomainId "))
					{
						cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));
						// then read
						using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
						{
							if (res.IsSuccess)
							{
								while (dataReader.Read() && res.IsSuccess)
								{
									resSiteIds.Add(dataReader.GetGuidValue("SiteId"));
								}
							}
						}
					}
				}

				session.Complete();
			}

			if (!res.IsSuccess)
				resSiteIds.Clear();

			res.Value = resSiteIds;
			return res;
		}

		/// <summary>
		/// calculate the number of use of a site
		/// </summary>
		/// <param name="domainId">The domain id.</param>
		/// <param name="siteId">The site id.</param>
		/// <param name="productionUnitId">The id of the production unit to exclude.</param>
		/// <returns></returns>
		public static BusinessResult<int> CalculateNumberOfSiteUse(int domainId, Guid siteId, Guid? productionUnitId)
		{
			BusinessResult<int> res = new BusinessResult<int>();

			using (PODataAccessSession session = new PODataAccessSession(res))
			{
				// main query
				if (res.IsSuccess)
				{
					// Counts the production units of the domain on the site. When productionUnitId
					// is null, the SQL null test makes the count include every unit; otherwise
					// that one unit is left out. For example, with units A and B on the site and A
					// excluded, the result is 1.
					using (DataAccessCommand cmd = session.CreateSqlCommand(@"
						SELECT Count(*) as NbUsed
						FROM PO.ProductionUnit
						WHERE DomainId = @domainId 
                            AND SiteId = @siteId
                            AND (@productionUnitId IS NULL OR Id != @productionUnitId) "))
					{
						cmd.SetParam("domainId", domainId);
						cmd.SetParam("siteId", siteId);
                        cmd.SetParam("productionUnitId", productionUnitId);
						// then read
						using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
						{
							if (res.IsSuccess && dataReader.Read())
							{
								res.Value = dataReader.GetValue<int>("NbUsed");
							}
						}
					}
				}

				session.Complete();
			}

			// On failure, 0 is returned rather than a partial or stale count.
			if (!res.IsSuccess)
				res.Value = 0;

			return res;
		}

		/// <summary>
		/// Delete several Sites
		/// </summary>
		public static BusinessResult<List<Guid>> DeleteSites(int domainId, List<Guid> ids)
		{
			// res starts as the UsedSites result, so its Value is the list of ids that are still
			// in use. That list is what the method returns: the sites that were not deleted. On
			// failure it is cleared.
			BusinessResult<List<Guid>> res = UsedSites(domainId, ids);
			if (res.IsSuccess)
			{
				// Remove sites that are used
				List<Guid> siteIds = ids.Except(res.Value).ToList();
				// Except also removes duplicates from ids. If every requested site is in use,
				// nothing is deleted and res stays successful.
				if (siteIds.Count > 0)
				{
					// Get adress id before delete sites
					BusinessResult<List<Guid>> addresses = GetAddressIds(domainId, siteIds);
					res.Merge(addresses);
					if (res.IsSuccess)
					{
						using (PODataAccessSession session = new PODataAccessSession(res))
						{
							// delete HistoSiteNumber
							if (res.IsSuccess)
							{
								// History rows are deleted first because they reference the site.
								// The site rows go next, and the addresses last, since each site
								// row points to its address.
								using (DataAccessCommand cmd = session.CreateSqlCommand(@"
								DELETE h
								FROM PO.HistoSiteNumber h
									INNER JOIN @tableIds t ON h.SiteId = t.Id AND h.DomainId = t.DomainId "))
								{
									cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, siteIds, "tableIds"));
									cmd.ExecuteNonQuery();
								}
							}

							// delete sites
							if (res.IsSuccess)
							{
								using (DataAccessCommand cmd = session.CreateSqlCommand(@"
									DELETE s
									FROM PO.Site s
										INNER JOIN @tableIds t ON s.Id = t.Id AND s.DomainId = t.DomainId "))
								{
									cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, siteIds, "tableIds"));
									cmd.ExecuteNonQuery();
								}
							}

							// delete addresses
							if (res.IsSuccess && addresses.Value != null && addresses.Value.Count > 0)
							{
								// Only addresses that were actually linked to the deleted sites
								// are removed. The call is skipped when none of those sites had an
								// address.
								res.Merge(PostalAddressDal.DeletePostalAddresses(domainId, addresses.Value));
							}

							// Complete is reached only if every delete step succeeded.
							if (res.IsSuccess)
								session.Complete();
						}
					}
				}
			}

			if (!res.IsSuccess)
				res.Value.Clear();

			return res;
		}

		/// <summary>
		/// Get Addess Ids from site Ids
		/// </summary>
		/// <param name="domainId">domainId</param>
		/// <param name="productionUnitIds">list of site ids</param>
		/// <returns>list of ids of address</returns>
		private static BusinessResult<List<Guid>> GetAddressIds(int domainId, List<Guid> productionUnitIds)
		{
			BusinessResult<List<Guid>> res = new BusinessResult<List<Guid>>();

			List<Guid> addressIds = new List<Guid>();

			using (PODataAccessSession session = new PODataAccessSession(res))
			{
				// The given ids are matched against Site.Id within the domain. Sites without an
				// address are filtered out in SQL, so the list holds no NULL entries.
				using (DataAccessCommand cmd = session.CreateSqlCommand(@"
						SELECT s.PostalAddressId
						FROM PO.Site s
							INNER JOIN @tableIds t ON s.Id = t.Id AND s.DomainId = t.DomainId
                        WHERE s.PostalAddressId IS NOT NULL"))
				{
					cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						if (res.IsSuccess)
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

			if (!res.IsSuccess)
				addressIds.Clear();

			res.Value = addressIds;
			return res;
		}

		/// <summary>
		/// Validate a Site object
		/// </summary>
		internal static BusinessResult ValidateSite(int domainId, Site site, Resources.CountryCode country)
		{
			BusinessResult trRes = new BusinessResult();

			// 1. check during Rule or Entity
			trRes.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => site.Number, CompanyRule.CheckSiteNumber(site.Number, country)));

			// 2. check during data access
			if (trRes.IsSuccess)
			{
				using (PODataAccessSession session = new PODataAccessSession(trRes))
				{
					if (trRes.IsSuccess)
					{
						// Looks for another site in the same domain with the same number. The Id
						// != @id term excludes the site itself, so an update that keeps its own
						// number passes.
						using (DataAccessCommand cmd = session.CreateSqlCommand(@"
						SELECT TOP(1) 1
						FROM PO.SITE
						WHERE DomainId = @domainId AND Id !=  @id AND Number = @number "))
						{
							cmd.SetParam("id", site.Id);
							cmd.SetParam("domainId", domainId);
							cmd.SetParam("number", site.Number);

							if (cmd.ExecuteScalar().CommandResult != null)
							{
								// The duplicate number is passed as the message argument, and the
								// error is bound to the Number property.
								trRes.AddError(() => site.Number, BusinessErrorKindsCore.SiteExist, "//Core.Company.Errors.SiteExist", new object[] { site.Number });
							}
						}
					}
					session.Complete();
				}
			}

			return trRes;
		}
		
		/// <summary>
		/// Add a site
		/// </summary>
		internal static BusinessResult AddSite(int domainId, Site site, Resources.CountryCode country)
		{
			BusinessResult res = ValidateSite(domainId, site, country);

			if (res.IsSuccess)
			{
				using (PODataAccessSession session = new PODataAccessSession(res))
				{
					if (res.IsSuccess)
					{
						// save address
						res.Merge(PostalAddressDal.AddPostalAddress(domainId, site.Address));
					}

					// save site
					if (res.IsSuccess)
					{
						using (DataAccessCommand cmd = session.CreateSqlCommand(@"
							INSERT INTO PO.Site(Id, DomainId, Number, PostalAddressId, Tel, Mobile, Fax, EMail, Name, Activity, Specialization) 
							VALUES(@id, @domainId, @number, @addressId, @tel, @mobile, @fax, @email, @name, @activity, @specialization) "))
						{

							cmd.SetParam("id", site.Id);
							cmd.SetParam("domainId", domainId);
							cmd.SetParam("number", site.Number);
							cmd.SetParam("addressId", site.Address.Id);
							cmd.SetParam("tel", site.Tel);
							cmd.SetParam("mobile", site.Mobile);
							cmd.SetParam("fax", site.Fax);
							cmd.SetParam("email", site.EMail);
							cmd.SetParam("name", site.Name);
							if (site.Specialization.HasValue)
							{
								cmd.SetParam("specialization", EnumHelper.GetNumericValue(site.Specialization));
							}
							else
							{
								cmd.SetParam("specialization", default(int?));
							}

							// This folds the Activities list back into flags, the inverse of
							// CreateEntity. For example, [Production, Landing] becomes Production
							// | Landing; an empty list stays None.
							ProductionUnitActivity activity = ProductionUnitActivity.None;
							if (site.Activities.Contains(ProductionUnitActivity.Semination))
								activity |= ProductionUnitActivity.Semination;

							if (site.Activities.Contains(ProductionUnitActivity.Production))
								activity |= ProductionUnitActivity.Production;

							if (site.Activities.Contains(ProductionUnitActivity.Landing))
								activity |= ProductionUnitActivity.Landing;

							cmd.SetParam("Activity", activity);

							cmd.ExecuteNonQuery();
						}
					}
					
					if (res.IsSuccess)
						session.Complete();
				}
			}

			return res;
		}
		
		/// <summary>
		/// Update a site
		/// </summary>
		internal static BusinessResult UpdateSite(int domainId, Site site, Resources.CountryCode country)
		{
			BusinessResult res = ValidateSite(domainId, site, country);

            // validate number
            if (res.IsSuccess)
            {
                // Load previous site
                BusinessResult<Site> loadSite = LoadSite(domainId, site.Id);
                res.Merge(loadSite);
                if (loadSite.IsSuccess && loadSite.Value != null && loadSite.Value.Number != site.Number)
                {
                    // check NumberOfUse 
                    BusinessResult<int> nbOfUse = CalculateNumberOfSiteUse(domainId, site.Id, null);
                    res.Merge(nbOfUse);
                    if (nbOfUse.IsSuccess && nbOfUse.Value > 1)
                    {
                        // error 
                        res.AddError(() => site.Number, BusinessErrorKindsCore.SiteNumberUnmodifiable, "//Core.Company.Errors.SiteNumberUnmodifiable", new object[] { site.Number });
                    }
                }
            }

			if (res.IsSuccess)
			{
				using (PODataAccessSession session = new PODataAccessSession(res))
				{
					// update PostalAddress
					if (res.IsSuccess)
					{
						// The address row is updated in place through site.Address.
						// PostalAddressId is not part of the UPDATE below, so the site keeps its
						// existing address link.
						res.Merge(PostalAddressDal.UpdatePostalAddress(domainId, site.Address));
					}

					// update Site
					if (res.IsSuccess)
					{
						using (DataAccessCommand cmd = session.CreateSqlCommand(@"
							UPDATE PO.Site
							SET Number          = @number,
								Tel             = @tel,
								Mobile          = @mobile,
								Fax             = @fax,
								EMail           = @email,
								Name            = @name,
								Activity        = @activity,      
								Specialization  = @specialization
							WHERE DomainId = @domainId AND Id = @id"))
						{

							cmd.SetParam("id", site.Id);
							cmd.SetParam("domainId", domainId);
							cmd.SetParam("number", site.Number);
							cmd.SetParam("tel", site.Tel);
							cmd.SetParam("mobile", site.Mobile);
							cmd.SetParam("fax", site.Fax);
							cmd.SetParam("email", site.EMail);
							cmd.SetParam("name", site.Name);

							ProductionUnitActivity activity = ProductionUnitActivity.None;
							if (site.Activities.Contains(ProductionUnitActivity.Semination))
								activity |= ProductionUnitActivity.Semination;

							if (site.Activities.Contains(ProductionUnitActivity.Production))
								activity |= ProductionUnitActivity.Production;

							if (site.Activities.Contains(ProductionUnitActivity.Landing))
								activity |= ProductionUnitActivity.Landing;

							cmd.SetParam("activity", activity);

							if (site.Specialization.HasValue)
							{
								cmd.SetParam("specialization", EnumHelper.GetNumericValue(site.Specialization));
							}
							else
							{
								cmd.SetParam("specialization", default(int?));
							}

							cmd.ExecuteNonQuery();
						}
					}

                    // save HistoNumbers
                    if (res.IsSuccess && site.HistoNumbers != null)
                    {
                        res.Merge(SaveHistoSiteNumbers(domainId, site.Id, site.HistoNumbers));
                    }

					if (res.IsSuccess)
						session.Complete();
				}
			}

			return res;
		}

        /// <summary>
        /// Save the site's histo number.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="siteId">The site id.</param>
        /// <param name="histos">List of <see cref="HistoSiteNumber"/>.</param>
        /// <returns><see cref="BusinessResult" />.</returns>
        private static BusinessResult SaveHistoSiteNumbers(int domainId, Guid siteId, List<HistoSiteNumber> histos)
        {
            BusinessResult res = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(res))
            {
                if (res.IsSuccess)
                {
                    // Each entry is keyed by site and EndUseDate. An entry whose date already
                    // exists is skipped, even if its Number differs, so existing history rows are
                    // never overwritten.
                    foreach (HistoSiteNumber histo in histos)
                    {
                        // Find if number already exists
                        bool exists = false;
                        using (DataAccessCommand cmd = session.CreateSqlCommand(@"
							SELECT TOP(1) 1
							FROM PO.HistoSiteNumber
							WHERE DomainId = @domainId 
								AND SiteId = @siteId 
								AND EndUseDate = @endUseDate "))
                        {
                            cmd.SetParam("siteId", siteId);
                            cmd.SetParam("domainId", domainId);
                            cmd.SetParam("endUseDate", histo.EndUseDate);
                            exists = cmd.ExecuteScalar().CommandResult != null;
                        }

                        // Insert number
                        if (!exists && res.IsSuccess)
                        {
                            using (DataAccessCommand cmd = session.CreateSqlCommand(@"
						INSERT INTO PO.HistoSiteNumber(DomainId, SiteId, EndUseDate, Number)
						VALUES(@domainId, @siteId, @endUseDate, @number) "))
                            {
                                cmd.SetParam("siteId", siteId);
                                cmd.SetParam("domainId", domainId);
                                cmd.SetParam("endUseDate", histo.EndUseDate);
                                cmd.SetParam("number", histo.Number);

                                cmd.ExecuteNonQuery();
                            }
                        }

                        // The first failing entry stops the loop, so the entries after it are not
                        // processed.
                        if (!res.IsSuccess)
                            break;
                    }
                }

                session.Complete();
            }

            return res;
        }

		/// <summary>
		/// Load Site Ids
		/// </summary>
		internal static BusinessResult<List<Guid>> LoadSiteIds(int domainId, Guid farmGroupId)
		{
			BusinessResult<List<Guid>> res = new BusinessResult<List<Guid>>();
			res.Value = new List<Guid>();

			using (PODataAccessSession session = new PODataAccessSession(res))
			{
				// Returns each site that carries at least one production unit whose farm belongs
				// to the given farm group, with each site listed once. Sites of the group's farms
				// that have no production unit do not appear.
				using (DataAccessCommand cmd = session.CreateSqlCommand(@"
					SELECT DISTINCT p.SiteId
					FROM PO.ProductionUnit p 
						INNER JOIN PO.Farm f ON p.DomainId = f.DomainId AND p.FarmId = f.Id
					WHERE f.DomainId = @domainId AND f.FarmGroupId = @farmGroupId "))
				{
					cmd.SetParam("domainId", domainId);
					cmd.SetParam("farmGroupId", farmGroupId);
					// then read
					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						while (dataReader.Read() && res.IsSuccess)
						{
							res.Value.Add(dataReader.GetGuidValue("SiteId"));
						}
					}
				}

				// On success the session is completed; on failure the list is emptied instead, so
				// no partial set of ids is returned.
				if (res.IsSuccess)
				{
					session.Complete();
				}
				else
					res.Value.Clear();
			}

			return res;
		}
	}
}

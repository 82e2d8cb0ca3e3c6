/*
 * Reads and writes, for one domain, which production units a user may reach under a given profile.
 * LoadPortFolio resolves one user's portfolio by choosing between the full set from
 * LoadAllAvailableProductionUnitIds and the explicit rows kept in PO.PortFolio. LoadPortFolios
 * builds one PortFolio per user/profile row of a farm group through CreateEntity, then attaches
 * the explicit rows loaded in bulk by LoadProductionUnitsPortFolios. UpdatePortFolio rewrites the
 * access flag and replaces the explicit rows by deleting them and then inserting the new set. Each
 * database method opens its own PODataAccessSession bound to its BusinessResult and checks
 * IsSuccess between steps, and callers merge nested results into their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Administration
{
	/// <summary>
	/// Data Access Layer PortFolio.
	/// </summary>
	internal static class PortFolioDal
	{
		/// <summary>
		/// Load PortFolio from DB.
		/// </summary>
		/// <param name="domainId">Domain Id</param>
		/// <param name="userId">User Id</param>
		/// <param name="profileId">Profile Id</param>
		/// <returns>Business Result include: PortFolio</returns>
		public static BusinessResult<PortFolio> LoadPortFolio(int domainId, Guid userId, Guid profileId)
		{
			BusinessResult<PortFolio> result = new BusinessResult<PortFolio>();
			PortFolio portFolio = new PortFolio();
			// Seeded with the requested pair so that the administrator path, which never replaces
			// UserProfile, still returns the caller's userId and profileId.
			portFolio.UserProfile = new POUserProfile{UserId = userId, ProfileId = profileId};
			
			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				// The user is loaded with POUserPart.None because only IsAdmin and FarmGroupId are
				// read from it; a null Value skips every branch and leaves ProductionUnitIds
				// unset.
				BusinessResult<POUser> userResult = POUserDal.LoadUser(domainId, userId, POUserPart.None);
				if (result.IsSuccess && userResult.Value != null)
				{
					// Si Administrator, accès à toutes les unités de production
					if (userResult.Value.IsAdmin)
					{
						// On force la récupération de tous les PU
						portFolio.UserProfile.AccessAllProductionUnit = true;
						// The unit set depends on the user's farm group: with no farm group it is
						// the whole domain except cooperative groups, otherwise only that group's
						// farms.
						BusinessResult<List<Guid>> allProductionUnitsResult = LoadAllAvailableProductionUnitIds(domainId, userResult.Value.FarmGroupId);
						result.Merge(allProductionUnitsResult);

						if (result.IsSuccess)
						{
							portFolio.ProductionUnitIds = allProductionUnitsResult.Value;
						}
					}
					else
					{
						// Check Integrity Profil
						BusinessResult<List<POUserProfile>> userProfilesResult = POProfileDal.LoadUserProfiles(domainId, userId);
						result.Merge(userProfilesResult);

						if (result.IsSuccess && userProfilesResult.Value != null)
						{
							// The requested profile must be one of the user's own profiles; this
							// lookup is the integrity check that stops a non-admin from loading a
							// profile not assigned to them.
							POUserProfile userProfile = userProfilesResult.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.ProfileId, profileId));
							
							if (userProfile != null)
							{
								// The stored profile replaces the seeded one so that
								// AccessAllProductionUnit reflects the database flag and not the
								// default.
								portFolio.UserProfile = userProfile;
								if (userProfile.AccessAllProductionUnit)
								{
									BusinessResult<List<Guid>> allProductionUnitsResult = LoadAllAvailableProductionUnitIds(domainId, userResult.Value.FarmGroupId);
									result.Merge(allProductionUnitsResult);

									if (result.IsSuccess)
									{
										portFolio.ProductionUnitIds = allProductionUnitsResult.Value;
									}
								}
								else
								{
									// With partial access, only the units explicitly written to
									// PO.PortFolio for this user and profile are returned, as
									// written by UpdatePortFolio.
									BusinessResult<List<Guid>> productionUnitResult = LoadProductionUnitsPortFolio(domainId, userId, profileId);
									result.Merge(productionUnitResult);

									if (result.IsSuccess)
									{
										portFolio.ProductionUnitIds = productionUnitResult.Value;
									}
								}
							}
							else
							{
								// An unknown profile is reported as an error, so the check at the
								// end returns a null Value instead of a portfolio with no units.
								result.AddError(BusinessErrorKindsCore.PortFolioUnknown, "//Core.Administration.Errors.UserProfileUnknown");
							}
						}
					}
				}
				session.Complete();
			}

			// Any error from the user load, profile load or unit load ends here, so callers get
			// either a complete portfolio or null, never a partial one.
			if (!result.IsSuccess)
			{
				portFolio = null;
			}

			result.Value = portFolio;

			return result;
		}

		/// <summary>
		/// Load All Available ProductionUnit.
		/// </summary>
		/// <param name="domainId">Domain Id</param>
		/// <param name="farmGroupId">Farm Group Id</param>
		/// <returns>Business Result include: List of Id of ProductionUnit</returns>
		public static BusinessResult<List<Guid>> LoadAllAvailableProductionUnitIds(int domainId, Guid? farmGroupId)
		{
			// Unlike the other loaders, this method returns an empty list rather than null on
			// failure, because the list is cleared and not replaced.
			BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
			List<Guid> productionUnitIds = new List<Guid>();
			
			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				// Cas User administrateur : récupère toutes les ProductionUnit
				if (GuidHelper.IsNullOrEmpty(farmGroupId))
				{
					using (DataAccessCommand command = session.CreateSqlCommand(
						@"
						SELECT p.Id
						FROM PO.ProductionUnit p
							INNER JOIN PO.Farm f ON p.DomainId = f.DomainId AND f.Id = p.FarmId
							INNER JOIN PO.FarmGroup g ON g.DomainId = f.DomainId AND g.Id = f.FarmGroupId
						WHERE p.DomainId = @domainId
							AND p.Active = 1
							AND g.Type != @farmGroupType"))
					{
						command.SetParam("domainId", domainId);
						// The farm group type is sent as its numeric enum value, so units
						// belonging to cooperative farm groups are excluded from the administrator
						// set.
						command.SetParam("farmGroupType", EnumHelper.GetNumericValue(FarmGroupType.Cooperative));
						
						using (DataAccessReaderResult dataReader = command.ExecuteReader())
						{
							if (result.IsSuccess)
							{
								while (dataReader.Read())
								{
									productionUnitIds.Add(dataReader.GetGuidValue("Id"));
								}
							}
						}
					}

					// Pour les unités animateurs (regroupement), on récupère les unités des delegations
					if (result.IsSuccess)
					{
						// Delegated units are appended after the first query's results without
						// de-duplication, so a unit returned by both queries appears twice in the
						// list.
						using (DataAccessCommand command = session.CreateSqlCommand(
							@"
							SELECT d.ProductionUnitId
							FROM PO.PortFolioDelegation d
							WHERE d.DomainId = @domainId
								AND d.Input = 1"))
						{
							command.SetParam("domainId", domainId);

							using (DataAccessReaderResult dataReader = command.ExecuteReader())
							{
								if (result.IsSuccess)
								{
									while (dataReader.Read())
									{
										productionUnitIds.Add(dataReader.GetGuidValue("ProductionUnitId"));
									}
								}
							}
						}
					}
				}
				// Cas User "normal" : récupère les ProductionUnit de son organisme
				else
				{
					// A plain inner join on Farm is enough here, because only the farm's
					// FarmGroupId is compared; inactive units are excluded as in the administrator
					// query.
					using (DataAccessCommand command = session.CreateSqlCommand(
						@"
						SELECT p.Id
						FROM PO.ProductionUnit p
							INNER JOIN PO.Farm f ON p.DomainId = f.DomainId AND f.Id = p.FarmId
						WHERE p.DomainId = @domainId
							AND p.Active = 1
							AND f.FarmGroupId= @farmGroupId"))
					{
						command.SetParam("domainId", domainId);
						command.SetParam("farmGroupId", farmGroupId);

						using (DataAccessReaderResult dataReader = command.ExecuteReader())
						{
							if (result.IsSuccess)
							{
								while (dataReader.Read())
								{
									productionUnitIds.Add(dataReader.GetGuidValue("Id"));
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
			
			if (!result.IsSuccess)
			{
				// Clearing the list instead of discarding it means a failed load still yields a
				// usable empty list.
				productionUnitIds.Clear();
			}

			result.Value = productionUnitIds;

			return result;
		}

		/// <summary>
		/// Load All PortFolios.
		/// </summary>
		/// <param name="domainId">Domain Id</param>
		/// <param name="poContext">POContext</param>
		/// <returns>Business Result include : List of PortFolio</returns>
		/// <remarks>Obligation de charger le tout en fin de requête, sinon erreur de requête sous jacente : attente lecture non terminé...</remarks>
		public static BusinessResult<List<PortFolio>> LoadPortFolios(int domainId, POContext poContext)
		{
			BusinessResult<List<PortFolio>> result = new BusinessResult<List<PortFolio>>();
			// The list stays null until the query is built, so a session that fails before the
			// query makes the final assignment return null.
			List<PortFolio> portFolios = null;

			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					using (DataAccessCommand command = session.CreateSqlCommand(
						@"
						SELECT U.DomainId, U.Id, U.IsAdmin, UP.ProfileId, UP.AccessAllProductionUnit, FG.IntegratedProfileId
						FROM PO.UserProject U
							LEFT JOIN PO.FarmGroup FG ON FG.DomainId = U.DomainId AND FG.Id = U.FarmGroupId
							LEFT JOIN PO.UserProfile UP ON UP.DomainId = U.DomainId AND UP.UserProjectId = U.Id 
						WHERE U.DomainId = @domainId 
							AND ((U.FarmGroupId IS NULL AND @farmGroupId IS NULL) OR U.FarmGroupId = @farmGroupId) "))
					{
						command.SetParam("domainId", domainId);
						command.SetParam("farmGroupId", poContext.FarmGroupId);
						
						// The entities must all be read into memory before
						// LoadProductionUnitsPortFolios runs, because that call opens another
						// reader, which the remark above says fails while this one is still being
						// read.
						portFolios = new List<PortFolio>();

						using (DataAccessReaderResult dataReader = command.ExecuteReader())
						{
							if (result.IsSuccess)
							{
								while (dataReader.Read())
								{
									// The left joins produce one row per user and profile, or a
									// single row with null profile columns for a user without any
									// profile. For example, a user with two profiles yields two
									// PortFolio entries.
									portFolios.Add(CreateEntity(dataReader));
								}
							}
						}
					}
				}

				// Récupère les ProductionUnit par Utilisateur
				if (result.IsSuccess)
				{
					// All explicit rows of the domain are loaded in one query and matched in
					// memory, rather than queried user by user.
					BusinessResult<Dictionary<POUserProfile, List<Guid>>> portFolioUnitsResult = LoadProductionUnitsPortFolios(domainId);
					result.Merge(portFolioUnitsResult);

					// If the load failed, Value is null, so the loop runs only when the merged
					// result is still a success.
					if (result.IsSuccess)
					foreach (POUserProfile userProfile in portFolioUnitsResult.Value.Keys)
					{
						foreach (PortFolio portFolio in portFolios)
						{
							// Entries without a ProfileId, for users that have no profile, are
							// skipped and keep whatever ProductionUnitIds PortFolio starts with.
							if (portFolio.UserProfile.ProfileId.HasValue
							    && GuidHelper.IsEqual(portFolio.UserProfile.UserId, userProfile.UserId)
							    && GuidHelper.IsEqual(portFolio.UserProfile.ProfileId, userProfile.ProfileId))
							{
								// Every matching entry receives the same list instance from the
								// dictionary, so entries that match the same key share one list.
								portFolio.ProductionUnitIds = portFolioUnitsResult.Value[userProfile];
								
								if (result.HasViolations())
								{
									break;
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

			if (!result.IsSuccess)
			{
				portFolios = null;
			}

			result.Value = portFolios;

			return result;
		}

		/// <summary>
		/// Update PortFolio.
		/// </summary>
		/// <param name="domainId">Domain Id</param>
		/// <param name="portFolio">PortFolio</param>
		/// <returns>Business Result</returns>
		public static BusinessResult UpdatePortFolio(int domainId, PortFolio portFolio)
		{
			BusinessResult result = new BusinessResult(); 
			
			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				// 1 : Mise à jour du type (All OU Partial) des ProductionUnits accessibles à l'utilisateur
				if (result.IsSuccess)
				{
					// Step one stores the All or Partial flag on the user's profile row; no row is
					// added if none matches the three keys.
					using (DataAccessCommand command = session.CreateSqlCommand(
						@"
						UPDATE PO.UserProfile
						SET AccessAllProductionUnit = @accessAllProductionUnit
						WHERE DomainId = @domainId 
							AND UserProjectId = @userId
							AND ProfileId = @profileId "))
					{
						command.SetParam("domainId", domainId);
						command.SetParam("userId", portFolio.UserProfile.UserId);
						command.SetParam("profileId", portFolio.UserProfile.ProfileId);
						command.SetParam("accessAllProductionUnit", portFolio.UserProfile.AccessAllProductionUnit);
						
						command.ExecuteNonQuery();
					}
				}
				// 2 : Mise à jour des ProductionUnits accessibles à l'utilisateur
				if (result.IsSuccess)
				{
					// Suppression de touts les PortFolios de l'utilisateur
					result.Merge(DeleteProductionUnitsPortFolio(domainId, portFolio.UserProfile.UserId, portFolio.UserProfile.ProfileId.GetValueOrDefault()));
					// Ajout des PortFolios ProductionUnitIds sélectionnés
					if (result.IsSuccess && !portFolio.UserProfile.AccessAllProductionUnit)
					{
						// Explicit rows are inserted only for partial access. With
						// AccessAllProductionUnit true, the delete above leaves no rows, and
						// LoadPortFolio then computes the full set on each load.
						result.Merge(AddProductionUnitsPortFolio(domainId, portFolio));
					}
				}
				
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}

			return result;
		}

		#region Data Private Methods
		/// <summary>
		/// Load All Productions Units Porfolios.
		/// </summary>
		/// <param name="domainId">Domain Id</param>
		/// <returns>Business Result include: Dictionary of POUSerProfile / List of ProductionUnitId</returns>
		private static BusinessResult<Dictionary<POUserProfile, List<Guid>>> LoadProductionUnitsPortFolios(int domainId)
		{
			BusinessResult <Dictionary<POUserProfile, List<Guid>>> result = new BusinessResult<Dictionary<POUserProfile, List<Guid>>>();
			Dictionary<POUserProfile, List<Guid>> productionUnits = new Dictionary<POUserProfile, List<Guid>>();
			// The current key starts empty and is replaced whenever a row's user or profile
			// differs from the previous row's.
			POUserProfile userProfile = new POUserProfile();
			Guid userId = Guid.Empty;
			Guid profileId = Guid.Empty;

			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					using (DataAccessCommand command = session.CreateSqlCommand(
						@"
						SELECT UserProjectId, ProfileId, ProductionUnitId
						FROM PO.PortFolio
						WHERE DomainId = @domainId 
						ORDER BY UserProjectId, ProfileId "))
					{
						command.SetParam("domainId", domainId);

						using (DataAccessReaderResult dataReader = command.ExecuteReader())
						{
							if (result.IsSuccess)
							{
								while (dataReader.Read())
								{
									userId = dataReader.GetValue<Guid>("UserProjectId");
									profileId = dataReader.GetValue<Guid>("ProfileId");

									// The ORDER BY groups each user/profile pair into consecutive
									// rows, so those rows reuse one key instance and fill one
									// list. For example, rows (U1,P1,A), (U1,P1,B), (U1,P2,C) give
									// the keys U1/P1 with A and B, and U1/P2 with C.
									if (!GuidHelper.IsEqual(userProfile.UserId, userId) || !GuidHelper.IsEqual(userProfile.ProfileId, profileId))
									{
										userProfile = new POUserProfile{UserId = userId, ProfileId = profileId};									
									}
									// The first row of a new pair creates that pair's list before
									// its unit is added.
									if (!productionUnits.ContainsKey(userProfile))
									{
										productionUnits.Add(userProfile, new List<Guid>());
									}
									productionUnits[userProfile].Add(dataReader.GetValue<Guid>("ProductionUnitId"));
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

			if (!result.IsSuccess)
			{
				// A failed read discards any partially filled dictionary.
				productionUnits = null;
			}

			result.Value = productionUnits;

			return result;
		}
		
		/// <summary>
		/// Load ProductionUnit Portfolio.
		/// </summary>
		/// <param name="domainId">Domain Id</param>
		/// <param name="userId">User Id</param>
		/// <param name="profileId">Profile Id</param>
		/// <returns>Business Result include: List of ProductionUnitId</returns>
		private static BusinessResult<List<Guid>> LoadProductionUnitsPortFolio(int domainId, Guid userId, Guid profileId)
		{
			BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
			List<Guid> productionUnits = new List<Guid>();

			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					using (DataAccessCommand command = session.CreateSqlCommand(
						@"
						SELECT ProductionUnitId
						FROM PO.PortFolio
						WHERE DomainId = @domainId
							AND UserProjectId = @userId 
							AND ProfileId = @profileId "))
					{
						command.SetParam("domainId", domainId);
						command.SetParam("userId", userId);
						command.SetParam("profileId", profileId);

						using (DataAccessReaderResult dataReader = command.ExecuteReader())
						{
							if (result.IsSuccess)
							{
								while (dataReader.Read())
								{
									productionUnits.Add(dataReader.GetValue<Guid>("ProductionUnitId"));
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
			
			if (!result.IsSuccess)
			{
				// A failed read discards any partial list, so LoadPortFolio's merged failure
				// leaves its portfolio null.
				productionUnits = null;
			}

			result.Value = productionUnits;

			return result;
		}
		
		/// <summary>
		/// Add ProductionUnit PortFolio (Insert).
		/// </summary>
		/// <param name="domainId">Domain Id</param>
		/// <param name="portFolio">PortFolio</param>
		/// <returns>Business Result</returns>
		private static BusinessResult AddProductionUnitsPortFolio(int domainId, PortFolio portFolio)
		{
			BusinessResult result = new BusinessResult();

			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					using (DataAccessCommand command = session.CreateSqlCommand(
						@"
						INSERT INTO PO.PortFolio(DomainId, UserProjectId, ProfileId, ProductionUnitId)
						SELECT @domainId, @userId, @profileId, t.Id
						FROM @tableIds t "))
					{
						command.SetParam("domainId", domainId);
						command.SetParam("userId", portFolio.UserProfile.UserId);
						command.SetParam("profileId", portFolio.UserProfile.ProfileId);
						// The unit ids travel as a table-valued parameter, so a single INSERT ...
						// SELECT writes one PortFolio row per id, and an empty list inserts
						// nothing.
						command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, portFolio.ProductionUnitIds, "tableIds"));

						command.ExecuteNonQuery();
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
		/// Delete PortFolio.
		/// </summary>
		/// <param name="domainId">Domain Id</param>
		/// <param name="userId">User Id</param>
		/// <param name="profileId">Profile Id</param>
		/// <returns>Business Result</returns>
		public static BusinessResult DeleteProductionUnitsPortFolio(int domainId, Guid userId, Guid profileId)
		{
			BusinessResult result = new BusinessResult(); 
			
			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					using (DataAccessCommand command = session.CreateSqlCommand(
						@"
						DELETE FROM PO.PortFolio 
						WHERE DomainId = @domainId
							AND UserProjectId = @userId
							AND ProfileId = @profileId "))
					{
						command.SetParam("domainId", domainId);
						command.SetParam("userId", userId);
						command.SetParam("profileId", profileId);
						
						// Every unit row of the pair is removed, whatever units it held, so
						// UpdatePortFolio can then insert the new set.
						command.ExecuteNonQuery();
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
		/// Delete ProductionUnits PortFolios.
		/// </summary>
		/// <param name="domainId">Domain Id</param>
		/// <param name="productionUnitIds">List of productionUnitId</param>
		/// <returns>Business Result</returns>
		public static BusinessResult DeleteProductionUnitsPortFolios(int domainId, List<Guid> productionUnitIds)
		{
			BusinessResult result = new BusinessResult(); 
			
			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					using (DataAccessCommand command = session.CreateSqlCommand(
						@"
						DELETE FROM PO.PortFolio 
						WHERE DomainId = @domainId 
							AND ProductionUnitId IN (SELECT Id FROM @tableIds) "))
					{
						command.SetParam("domainId", domainId);
						// The same table-valued parameter helper sends the ids, so rows of every
						// user and profile that reference any listed unit are removed in one
						// statement.
						command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
						
						command.ExecuteNonQuery();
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
		/// Create Entity.
		/// </summary>
		/// <param name="dataReader">Data Reader</param>
		/// <returns>PortFolio</returns>
		private static PortFolio CreateEntity(DataAccessReaderResult dataReader)
		{
			PortFolio item = new PortFolio();

			// The reader's Id column is the UserProject id, taken from the query in
			// LoadPortFolios.
			item.UserProfile.UserId = dataReader.GetValue<Guid>("Id");

			if (dataReader.GetValue<bool>("IsAdmin"))
			{
				Guid? integratedProfileId = dataReader.GetNullableValue<Guid>("IntegratedProfileId");
				// For administrators the profile comes from the farm group's integrated profile,
				// falling back to the administrator profile when the group has none or the user
				// has no group; access is always forced to all units.
				item.UserProfile.ProfileId = integratedProfileId == null ? POFunctionHelper.AdministratorProfileId : integratedProfileId;
				item.UserProfile.AccessAllProductionUnit = true;
			}
			else
			{
				item.UserProfile.ProfileId = dataReader.GetNullableValue<Guid>("ProfileId");
				// A missing UserProfile row from the left join gives a null ProfileId and a null
				// flag, which becomes false, so such a user is treated as having partial access.
				item.UserProfile.AccessAllProductionUnit = dataReader.GetNullableValue<bool>("AccessAllProductionUnit").GetValueOrDefault();
			}

			return item;
		}
		#endregion 
	}
}

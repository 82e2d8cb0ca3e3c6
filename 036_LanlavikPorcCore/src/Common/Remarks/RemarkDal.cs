/*
 * Reads and writes farm remarks, their list choices and the values stored for them on breeding
 * events, breeders or tattooings, and also reads repository remarks, all through hand-written SQL
 * run in a PODataAccessSession. Each method opens its own session bound to a BusinessResult,
 * merges the results of the helpers it calls, checks IsSuccess before every further step and calls
 * Complete; write methods call it only once every step has succeeded. The concept kind picks the
 * value table and key column that are spliced into the SQL text, through GetRemarkValueTable and
 * GetRemarkValueConceptIdField, and Event and Piglets share one table. Lists of ids and rows go to
 * the server as table-valued parameters built from SqlDataRecord lists. Stored values are replaced
 * rather than patched: UpdateRemarkValues validates the new set, deletes a concept's values and
 * inserts the new ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using Microsoft.SqlServer.Server;
using Lanlavik.Data;
using LanlavikDataAccess = Lanlavik.Data.SqlClient;
using LanlavikData = Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Common.Remarks
{
	/// <summary>
	/// Remark part of repository managed in database without Dal
	/// </summary>
	internal static class RemarkDal
	{
		#region GetRemarkValueTable, GetRemarkValueConceptIdField

		/// <summary>
		/// Get RemarkValue table name by concept kind
		/// </summary>
		/// <param name="conceptKind">RemarkConceptKind</param>
		/// <returns>Table name</returns>
		public static string GetRemarkValueTable(RemarkConceptKind conceptKind)
		{
			// Any kind other than the three handled leaves the result empty. Callers splice this
			// name straight into SQL text, so they rely on getting one of these kinds.
			string result = string.Empty;
			switch (conceptKind)
			{
				// Event and Piglets share one value table and so get the same name. Queries that
				// must tell them apart filter on PO.Remark.ConceptKind instead, as
				// LoadRemarkValues and the concept-id overload of DeleteRemarkValues do.
				case RemarkConceptKind.Event:
				case RemarkConceptKind.Piglets:
					result = "PO.BreedingEventRemarkValue";
					break;
				case RemarkConceptKind.Breeder:
					result = "PO.BreederRemarkValue";
					break;
				case RemarkConceptKind.Tattooing:
					result = "PO.TattooingRemarkValue";
					break;
			}

			return result;
		}

		/// <summary>
		/// Get Remark value concept Id field name by concept kind
		/// </summary>
		/// <param name="conceptKind">RemarkConceptKind</param>
		/// <returns>Concept Id column name</returns>
		public static string GetRemarkValueConceptIdField(RemarkConceptKind conceptKind)
		{
			// Matches GetRemarkValueTable case for case: the column named here is the key of the
			// table named there. For example, Breeder gives PO.BreederRemarkValue keyed by
			// BreederId. Other kinds give an empty name.
			string result = string.Empty;
			switch (conceptKind)
			{
				case RemarkConceptKind.Event:
				case RemarkConceptKind.Piglets:
					result = "BreedingEventId";
					break;
				case RemarkConceptKind.Breeder:
					result = "BreederId";
					break;
				case RemarkConceptKind.Tattooing:
					result = "TattooingId";
					break;
			}

			return result;
		}
		#endregion

		#region Remark

		/// <summary>
		/// Load only remark data
		/// </summary>
		/// <param name="domainId">domainId</param>
		/// <param name="farmId">farmId</param>
		/// <returns>List or remark loaded</returns>
		public static LanlavikData.BusinessResult<List<Remark>> LoadRemarks(int domainId, Guid farmId)
		{
			var result = new LanlavikData.BusinessResult<List<Remark>>();
			// remarks is assigned to result.Value only at the very end, after a failure has
			// cleared it, so a failed load returns an empty list and never a partial one.
			var remarks = new List<Remark>();
			using (var access = new PODataAccessSession(result))
			{
				// Loads every remark of the farm, sorted by code. The SELECT has no IsUsed column,
				// which is why CreateEntity is called with loadIsUsed false below.
				using (var dataCommand = access.CreateSqlCommand(@"
						SELECT r.Id, r.FarmId, r.RemarksCategoryId, r.Code, r.Name, r.Kind, r.ConceptKind, r.SubConceptKind
							, r.FormatText, r.MinValue, r.MaxValue, r.IsPreviewed, r.PreviewOrder, r.Visible, r.Alert
						FROM PO.Remark r
						WHERE r.DomainId = @domainId
							AND r.FarmId = @farmId
						ORDER BY r.Code "))
				{
					dataCommand.SetParam("domainId", domainId);
					dataCommand.SetParam("farmId", farmId);

					using (var dataReader = dataCommand.ExecuteReader())
					{
						// Rows are read only if the result still reports success after the command
						// has run, and the loop stops as soon as it no longer does.
						if (result.IsSuccess)
						{
							while (dataReader.Read() && result.IsSuccess)
							{
								remarks.Add(CreateEntity(dataReader, false));
							}
						}
					}
				}

				// Created empty so the test below has an object to inspect when the list query is
				// skipped. Its Value is tested with IsNullOrEmpty to cover that case.
				var remarkLists = new LanlavikData.BusinessResult<Dictionary<Guid, List<RemarkListValue>>>();
				if (result.IsSuccess)
				{
					// One query fetches the choices of every remark of the farm, grouped by remark
					// id, rather than one query per remark.
					remarkLists = LoadRemarksListValues(domainId, farmId);
					result.Merge(remarkLists);
				}

				if (result.IsSuccess && !remarkLists.Value.IsNullOrEmpty())
				{
					foreach (var remark in remarks)
					{
						// Only List remarks take choices. Choices stored for a remark of another
						// kind are ignored, and a List remark with no stored choices keeps the
						// RemarkListValues it was constructed with.
						if (remark.Kind == RemarkKind.List && remarkLists.Value.ContainsKey(remark.Id))
						{
							remark.RemarkListValues = remarkLists.Value[remark.Id];
						}
					}
				}

				if (!result.IsSuccess)
				{
					remarks.Clear();
				}

				// Complete is called whether or not the load succeeded. On failure, the cleared
				// list is what gets returned.
				access.Complete();
			}

			result.Value = remarks;

			return result;
		}

		/// <summary>
		/// Load remarks specified
		/// </summary>
		/// <param name="domainId">domainId</param>
		/// <param name="remarkIds">remark ids</param>
		/// <returns>List or remark loaded</returns>
		public static LanlavikData.BusinessResult<List<Remark>> LoadRemarks(int domainId, IEnumerable<Guid> remarkIds)
		{
			var result = new LanlavikData.BusinessResult<List<Remark>>();
			var remarks = new List<Remark>();
			using (var access = new PODataAccessSession(result))
			{
				// Same shape as the farm overload, but the remarks are picked by joining PO.Remark
				// to a table parameter of ids built for the domain. No farm filter applies, and no
				// order is stated for the rows.
				using (var dataCommand = access.CreateSqlCommand(@"
						SELECT r.Id, r.FarmId, r.RemarksCategoryId, r.Code, r.Name, r.Kind, r.ConceptKind, r.SubConceptKind
							, r.FormatText, r.MinValue, r.MaxValue, r.IsPreviewed, r.PreviewOrder, r.Visible, r.Alert
						FROM @table t
                            INNER JOIN PO.Remark r
                                ON r.DomainId = r.DomainId AND r.Id = t.Id"))
				{
					dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, remarkIds, "table"));
					using (var dataReader = dataCommand.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read() && result.IsSuccess)
							{
								remarks.Add(CreateEntity(dataReader, false));
							}
						}
					}
				}

				var remarkLists = new LanlavikData.BusinessResult<Dictionary<Guid, List<RemarkListValue>>>();
				if (result.IsSuccess)
				{
					// The choices are fetched with the same id set, so only choices of the
					// requested remarks are loaded.
					remarkLists = LoadRemarksListValues(domainId, remarkIds);
					result.Merge(remarkLists);
				}

				if (result.IsSuccess && !remarkLists.Value.IsNullOrEmpty())
				{
					foreach (var remark in remarks)
					{
						if (remark.Kind == RemarkKind.List && remarkLists.Value.ContainsKey(remark.Id))
						{
							remark.RemarkListValues = remarkLists.Value[remark.Id];
						}
					}
				}

				if (!result.IsSuccess)
				{
					remarks.Clear();
				}

				access.Complete();
			}

			result.Value = remarks;

			return result;
		}

		/// <summary>
		/// Load remarks specified
		/// </summary>
		/// <param name="keys">remark keys</param>
		/// <returns>List or remark loaded</returns>
		public static LanlavikData.BusinessResult<List<Remark>> LoadRemarks(List<ConceptKey> keys)
		{
			var result = new LanlavikData.BusinessResult<List<Remark>>();
			// Unlike the other overloads, Value is created up front and rows are added to it
			// directly. There is no list-choice or repository step and no clearing on failure.
			result.Value = new List<Remark>();
			using (var access = new PODataAccessSession(result))
			{
				using (var dataCommand = access.CreateSqlCommand(@"
						SELECT r.Id, r.FarmId, r.RemarksCategoryId, r.Code, r.Name, r.Kind, r.ConceptKind, r.SubConceptKind
							, r.FormatText, r.MinValue, r.MaxValue, r.IsPreviewed, r.PreviewOrder, r.Visible, r.Alert
						FROM @table t
                            INNER JOIN PO.Remark r
                                ON r.DomainId = r.DomainId AND r.Id = t.Id"))
				{
					// No domainId is passed here; the table parameter is built from the ConceptKey
					// list alone.
					dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(keys, "table"));
					using (var dataReader = dataCommand.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								result.Value.Add(CreateEntity(dataReader, false));
							}
						}
					}
				}

				access.Complete();
			}

			return result;
		}

		/// <summary>
		/// Load remarks only (without listValues and repositoryConceptLink)
		/// </summary>
		/// <param name="domainId">domainId</param>
		/// <param name="farmId">farmId</param>
		/// <param name="conceptKind">Remark concept kind</param>
		/// <param name="remarksCategoryId">Remarks category id</param>
		/// <param name="part">Load part</param>
		/// <returns>Business Result with List of Remarks</returns>
		public static LanlavikData.BusinessResult<List<Remark>> LoadRemarks(int domainId, Guid farmId, RemarkConceptKind conceptKind, Guid? remarksCategoryId = null, RemarkPart part = RemarkPart.None)
		{
			var result = new LanlavikData.BusinessResult<List<Remark>>();
			var remarks = new List<Remark>();
			using (var access = new PODataAccessSession(result))
			{
				// The kind's value table is spliced into an OUTER APPLY that yields 1 when at
				// least one stored value uses the remark and NULL otherwise; CreateEntity turns
				// this into IsUsedAsInput. A null remarksCategoryId makes the category test true,
				// so every category is returned. For example, kind Breeder puts
				// PO.BreederRemarkValue in place of {0}.
				using (var dataCommand = access.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, @"
						SELECT r.Id, r.FarmId, r.RemarksCategoryId, r.Code, r.Name, r.Kind, r.ConceptKind, r.SubConceptKind
							, r.FormatText, r.MinValue, r.MaxValue, r.IsPreviewed, r.PreviewOrder, r.Visible, r.Alert, Used.IsUsed
						FROM PO.Remark r
							OUTER APPLY (
								SELECT top(1) 1 as IsUsed
								FROM {0} rv
								WHERE rv.DomainId = r.DomainId AND rv.RemarkId = r.Id) as Used
						WHERE r.DomainId = @domainId
							AND r.ConceptKind = @remarkConceptKind
							AND r.FarmId = @farmId
							AND (@remarksCategoryId IS NULL OR r.RemarksCategoryId = @remarksCategoryId)
						ORDER BY r.Code, r.Name ", GetRemarkValueTable(conceptKind))))
				{
					dataCommand.SetParam("domainId", domainId);
					// Enum values reach the database through EnumHelper.GetDataValue, the mapping
					// that CreateEntity reverses with GetValueOfEnum.
					dataCommand.SetParam("remarkConceptKind", LanlavikData.EnumHelper.GetDataValue<RemarkConceptKind>(conceptKind));
					dataCommand.SetParam("farmId", farmId);
					dataCommand.SetParam("remarksCategoryId", remarksCategoryId);
					using (var dataReader = dataCommand.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read() && result.IsSuccess)
							{
								// loadIsUsed is true here because this SELECT includes the IsUsed
								// column.
								remarks.Add(CreateEntity(dataReader, true));
							}
						}
					}
				}

				var remarkListValues = new LanlavikData.BusinessResult<Dictionary<Guid, List<RemarkListValue>>>();
				if (result.IsSuccess)
				{
					// This overload narrows the choices to the farm and concept kind, and also
					// flags each choice that a stored value points at.
					remarkListValues = LoadRemarksListValues(domainId, farmId, conceptKind);
					result.Merge(remarkListValues);
				}

				if (result.IsSuccess && remarkListValues.Value != null && !remarkListValues.Value.IsEmpty())
				{
					foreach (var remark in remarks)
					{
						if (!result.IsSuccess)
						{
							break;
						}

						if (remark.Kind == RemarkKind.List && remarkListValues.Value.ContainsKey(remark.Id))
						{
							remark.RemarkListValues = remarkListValues.Value[remark.Id];
						}
					}
				}

				// For breeder remarks, finds out whether the stored values belong to sows, boars
				// or both. Only remarks already known to be used are sent, so an unused remark
				// keeps the sow and boar flags it was created with.
				if (result.IsSuccess && conceptKind == RemarkConceptKind.Breeder)
				{
                    var remarkWithIsUsed = remarks.Where(item => item.IsUsedAsInput);
                    if (!remarkWithIsUsed.IsNullOrEmpty())
                    {
					    // Grouped by remark, MAX over each CASE gives 1 when any linked breeder
					    // has that sex. For example, a remark stored on two sows and one boar
					    // yields IsUsedSow 1 and IsUsedBoar 1, and one stored only on sows yields
					    // 1 and 0.
					    using (var dataCommand = access.CreateSqlCommand(@"
						SELECT rv.RemarkId, Max(Case When b.Sex = 'F' Then 1 Else 0 End) as IsUsedSow, Max(Case When b.Sex = 'M' Then 1 Else 0 End) as IsUsedBoar
						FROM @tableIds t
                            INNER JOIN PO.BreederRemarkValue rv ON t.DomainId = rv.DomainId AND t.Id = rv.RemarkId
                            INNER JOIN PO.Breeder b ON rv.DomainId = b.DomainId AND rv.BreederId = b.Id
						WHERE rv.DomainId = @domainId 
                        GROUP BY rv.RemarkId "))
						{
							dataCommand.SetParam("domainId", domainId);
							dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, (remarkWithIsUsed.Select(item => item.Id)).ToList(), "tableIds"));
							var remarkId = Guid.Empty;
							Remark aRemark = null;
							using (var dataReader = dataCommand.ExecuteReader())
							{
								while (dataReader.Read() && result.IsSuccess)
								{
									remarkId = dataReader.GetGuidValue("RemarkId");
									// Each row is matched back to its loaded remark by a linear
									// search. A row whose remark is not in the list is skipped.
									aRemark = remarks.FirstOrDefault(item => remarkId.IsEqual(item.Id));
									if (aRemark != null)
									{
                                        aRemark.IsUsedAsInputBySow = dataReader.GetValue<int>("IsUsedSow") == 1;
                                        aRemark.IsUsedAsInputByBoar = dataReader.GetValue<int>("IsUsedBoar") == 1;
									}
								}
							}
						}
                    }
				}

				// Same sow and boar split as the breeder block, but over tattooing values, using
				// the Sex column of PO.Tattooing.
				if (result.IsSuccess && conceptKind == RemarkConceptKind.Tattooing)
				{
                    var remarkWithIsUsed = remarks.Where(item => item.IsUsedAsInput);
                    if (!remarkWithIsUsed.IsNullOrEmpty())
                    {
					    using (var dataCommand = access.CreateSqlCommand(@"
						SELECT rv.RemarkId, Max(Case When b.Sex = 'F' Then 1 Else 0 End) as IsUsedSow, Max(Case When b.Sex = 'M' Then 1 Else 0 End) as IsUsedBoar
						FROM @tableIds t
                            INNER JOIN PO.TattooingRemarkValue rv ON t.DomainId = rv.DomainId AND t.Id = rv.RemarkId
                            INNER JOIN PO.Tattooing b ON rv.DomainId = b.DomainId AND rv.TattooingId = b.Id
						WHERE rv.DomainId = @domainId 
                        GROUP BY rv.RemarkId "))
						{
							dataCommand.SetParam("domainId", domainId);
							dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, (remarkWithIsUsed.Select(item => item.Id)).ToList(), "tableIds"));
							var remarkId = Guid.Empty;
							Remark aRemark = null;
							using (var dataReader = dataCommand.ExecuteReader())
							{
								while (dataReader.Read() && result.IsSuccess)
								{
									remarkId = dataReader.GetGuidValue("RemarkId");
									aRemark = remarks.FirstOrDefault(item => remarkId.IsEqual(item.Id));
									if (aRemark != null)
									{
                                        aRemark.IsUsedAsInputBySow = dataReader.GetValue<int>("IsUsedSow") == 1;
                                        aRemark.IsUsedAsInputByBoar = dataReader.GetValue<int>("IsUsedBoar") == 1;
									}
								}
							}
						}
                    }
				}

				// Repository links are loaded only when the caller includes RemarkPart.Repository.
				// Otherwise each remark keeps the empty RepositoryConceptLinks that CreateEntity
				// set.
				if (result.IsSuccess && part.HasFlag(RemarkPart.Repository))
				{
					var repositoryLinks = RepositoryDal.LoadRepositoryConceptLinks(domainId, remarks.Select(r => r.Id).ToList());
					result.Merge(repositoryLinks);
					if (result.IsSuccess)
					{
						foreach (var remark in remarks)
						{
							if (repositoryLinks.Value.ContainsKey(remark.Id))
							{
								remark.RepositoryConceptLinks = repositoryLinks.Value[remark.Id];
							}
						}
					}
				}

				// Any failure along the way empties the list, so callers never get remarks that
				// were only partly filled in.
				if (!result.IsSuccess)
				{
					remarks.Clear();
				}

				access.Complete();
			}

			result.Value = remarks;

			return result;
		}

		/// <summary>
		/// Load remark only (without listValues and repositoryConceptLink)
		/// </summary>
		/// <param name="domainId">domainId</param>
		/// <param name="farmId">farmId</param>
		/// <param name="conceptKind">Remark concept kind</param>
		/// <param name="id">Remark Id</param>
		/// <returns>Business Result with remark</returns>
		public static LanlavikData.BusinessResult<Remark> LoadRemark(int domainId, Guid farmId, RemarkConceptKind conceptKind, Guid id)
		{
			var result = new LanlavikData.BusinessResult<Remark>();
			// Starts as a blank remark so the later steps can read Kind and IsUsedAsInput without
			// a null check. It is replaced by the loaded row, or by null if anything fails.
			var remark = new Remark();
			using (var access = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					// The same query as the list overload, IsUsed apply included, narrowed to one
					// remark id within the domain, farm and concept kind.
					using (var dataCommand = access.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, @"
						SELECT r.Id, r.FarmId, r.RemarksCategoryId, r.Code, r.Name, r.Kind, r.ConceptKind, r.SubConceptKind
							, r.FormatText, r.MinValue, r.MaxValue, r.IsPreviewed, r.PreviewOrder, r.Visible, r.Alert, Used.IsUsed
						FROM PO.Remark r
						OUTER APPLY (
							SELECT top(1) 1 as IsUsed
							FROM {0} rv
							WHERE rv.DomainId = r.DomainId AND rv.RemarkId = r.Id) as Used
						WHERE r.DomainId = @domainId
							AND r.ConceptKind = @remarkConceptKind
							AND r.FarmId = @farmId
							AND r.Id = @remarkId ", GetRemarkValueTable(conceptKind))))
					{
						dataCommand.SetParam("domainId", domainId);
						dataCommand.SetParam("remarkConceptKind", LanlavikData.EnumHelper.GetDataValue<RemarkConceptKind>(conceptKind));
						dataCommand.SetParam("farmId", farmId);
						dataCommand.SetParam("remarkId", id);
						using (var dataReader = dataCommand.ExecuteReader())
						{
							if (result.IsSuccess)
							{
								if (dataReader.Read())
								{
									remark = CreateEntity(dataReader, true);
								}
								else
								{
									// No row means the id does not match this domain, farm and
									// kind. The error skips every later step, and the method
									// returns null.
									result.AddError(BusinessErrorKindsCore.RemarkUnknown, "Errors.UnknownElement");
								}
							}
						}
					}
				}

				// Runs only when the remark has stored values. It is limited to one remark id, so
				// at most one grouped row comes back.
				if (result.IsSuccess && conceptKind == RemarkConceptKind.Breeder && remark.IsUsedAsInput)
				{
					using (var dataCommand = access.CreateSqlCommand(@"
						SELECT rv.RemarkId, Max(Case When b.Sex = 'F' Then 1 Else 0 End) as IsUsedSow, Max(Case When b.Sex = 'M' Then 1 Else 0 End) as IsUsedBoar
						FROM PO.BreederRemarkValue rv
                            INNER JOIN PO.Breeder b ON rv.DomainId = b.DomainId AND rv.BreederId = b.Id
						WHERE rv.DomainId = @DomainId AND rv.RemarkId = @remarkId
                        GROUP BY rv.RemarkId "))
					{
						dataCommand.SetParam("domainId", domainId);
						dataCommand.SetParam("remarkId", id);
						using (var dataReader = dataCommand.ExecuteReader())
						{
							if (dataReader.Read())
							{
                                remark.IsUsedAsInputBySow = dataReader.GetValue<int>("IsUsedSow") == 1;
                                remark.IsUsedAsInputByBoar = dataReader.GetValue<int>("IsUsedBoar") == 1;
							}
						}
					}
				}

				if (result.IsSuccess && conceptKind == RemarkConceptKind.Tattooing && remark.IsUsedAsInput)
				{
					using (var dataCommand = access.CreateSqlCommand(@"
						SELECT rv.RemarkId
                            , Max(Case When t.Sex = 'F' Then 1 Else 0 End) as IsUsedSow
                            , Max(Case When t.Sex = 'M' Then 1 Else 0 End) as IsUsedBoar
						FROM PO.TattooingRemarkValue rv
                            INNER JOIN PO.Tattooing t ON rv.DomainId = t.DomainId AND rv.TattooingId = t.Id
						WHERE rv.DomainId = @DomainId 
                            AND rv.RemarkId = @remarkId
                        GROUP BY rv.RemarkId "))
					{
						dataCommand.SetParam("domainId", domainId);
						dataCommand.SetParam("remarkId", id);
						using (var dataReader = dataCommand.ExecuteReader())
						{
							if (dataReader.Read())
							{
                                remark.IsUsedAsInputBySow = dataReader.GetValue<int>("IsUsedSow") == 1;
                                remark.IsUsedAsInputByBoar = dataReader.GetValue<int>("IsUsedBoar") == 1;
							}
						}
					}
				}

				if (result.IsSuccess && remark.Kind == RemarkKind.List)
				{
					// Passing the remark id narrows the query to this remark, so the dictionary
					// holds at most this one key. When it is empty, RemarkListValues is left as
					// the Remark constructor set it.
					var remarkListValues = LoadRemarksListValues(domainId, farmId, conceptKind, id);
					result.Merge(remarkListValues);
					if (result.IsSuccess && remarkListValues.Value != null && !remarkListValues.Value.IsEmpty())
					{
						if (remarkListValues.Value.ContainsKey(id))
						{
							remark.RemarkListValues = remarkListValues.Value[id];
						}
						else
						{
							remark.RemarkListValues = new List<RemarkListValue>();
						}
					}
				}

				if (result.IsSuccess)
				{
					// Unlike LoadRemarks, loading a single remark always fetches its repository
					// links.
					var repositoryLinks = RepositoryDal.LoadRepositoryConceptLinks(domainId, new List<Guid>() { remark.Id });
					result.Merge(repositoryLinks);
					if (result.IsSuccess && repositoryLinks.Value.ContainsKey(remark.Id))
					{
						remark.RepositoryConceptLinks = repositoryLinks.Value[remark.Id];
					}
				}

				if (!result.IsSuccess)
				{
					// A failed load returns null as Value, not the blank remark.
					remark = null;
				}

				access.Complete();
			}

			result.Value = remark;

			return result;
		}

		/// <summary>
		/// Add Remark
		/// </summary>
		/// <param name="domainId">DomainId</param>
		/// <param name="farmId">Remark FarmId</param>
		/// <param name="remark">Remark</param>
		/// <param name="addRemarksCategory">RemarksCategory to Add</param>
		/// <param name="updateRemarksCategory">RemarksCategory to Update</param>
		/// <returns>BusinessResult with Remark added</returns>
		public static LanlavikData.BusinessResult<Remark> AddRemark(int domainId, Guid farmId, Remark remark, RemarksCategory addRemarksCategory, RemarksCategory updateRemarksCategory)
		{
			var result = new LanlavikData.BusinessResult<Remark>();
			using (var access = new PODataAccessSession(result))
			{
				// Category changes are written first, in the same session. A category added here
				// therefore already exists when the remark row that may refer to it through
				// RemarksCategoryId is inserted.
				if (addRemarksCategory != null)
				{
					result.Merge(RemarksCategoryDal.AddRemarksCategory(domainId, farmId, addRemarksCategory));
				}

				if (result.IsSuccess && updateRemarksCategory != null)
				{
					result.Merge(RemarksCategoryDal.UpdateRemarksCategory(domainId, farmId, updateRemarksCategory));
				}

				if (result.IsSuccess)
				{
					// Every column comes from the remark except DomainId and FarmId, which the
					// caller supplies. The remark's Id is used as given; none is generated here.
					using (var dataCommand = access.CreateSqlCommand(@"
							INSERT INTO PO.Remark (DomainId, FarmId, RemarksCategoryId, Id, Code, Name, Kind, ConceptKind, SubConceptKind
								, FormatText, MinValue, MaxValue, IsPreviewed, PreviewOrder, Visible, Alert)
							VALUES (@domainId, @farmId, @remarksCategoryId, @remarkId, @code, @name, @kind, @conceptKind, @subConceptKind
								, @formatText, @minValue, @maxValue, @isPreviewed, @previewOrder, @visible, @alert) "))
					{
						dataCommand.SetParam("domainId", domainId);
						dataCommand.SetParam("farmId", farmId);
						dataCommand.SetParam("remarksCategoryId", remark.RemarksCategoryId);
						dataCommand.SetParam("remarkId", remark.Id);
						dataCommand.SetParam("code", remark.Code);
						dataCommand.SetParam("name", remark.Name);
						dataCommand.SetParam("kind", LanlavikData.EnumHelper.GetDataValue<RemarkKind>(remark.Kind));
						dataCommand.SetParam("conceptKind", LanlavikData.EnumHelper.GetDataValue<RemarkConceptKind>(remark.ConceptKind));
						dataCommand.SetParam("subConceptKind", LanlavikData.EnumHelper.GetDataValue<RemarkSubConceptKind>(remark.SubConceptKind));
						dataCommand.SetParam("formatText", remark.FormatText);
						dataCommand.SetParam("minValue", remark.MinValue);
						dataCommand.SetParam("maxValue", remark.MaxValue);
						dataCommand.SetParam("isPreviewed", remark.IsPreviewed);
						dataCommand.SetParam("previewOrder", remark.PreviewOrder);
						dataCommand.SetParam("visible", remark.Visible);
						// A missing Alert is sent as null. Otherwise the enum is mapped with
						// GetDataValue, like the other enum columns.
						dataCommand.SetParam("alert", remark.Alert.HasValue ? LanlavikData.EnumHelper.GetDataValue<RemarkAlert?>(remark.Alert) : null);
						dataCommand.ExecuteNonQuery();
					}
				}

				// List choices are inserted in one statement once the remark row exists.
				if (result.IsSuccess && remark.Kind == RemarkKind.List)
				{
					result.Merge(AddRemarkListValues(domainId, remark));
				}

				if (result.IsSuccess)
				{
					// The remark's links, even an empty set, are saved through the dictionary
					// overload, keyed by the remark id.
					var repositoryLinks = new Dictionary<Guid, RepositoryConceptLinks>();
					repositoryLinks.Add(remark.Id, remark.RepositoryConceptLinks);
					result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, repositoryLinks));
				}

				if (result.IsSuccess)
				{
					// Value is set and Complete is called only when every step succeeded. On
					// failure, Value keeps its default.
					result.Value = remark;
					access.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Add Remark List Values
		/// </summary>
		/// <param name="domainId">DomainId</param>
		/// <param name="remark">Remark</param>
		/// <returns>BusinessResult with Remark added</returns>
		private static LanlavikData.BusinessResult AddRemarkListValues(int domainId, Remark remark)
		{
			var result = new LanlavikData.BusinessResult();
			using (var access = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					// Copies every row of the table parameter. Domain and remark id are written
					// into each record by CreateRemarkListValueTableParameter, so the SQL takes
					// them from the table.
					using (var dataCommand = access.CreateSqlCommand(@" 
						INSERT INTO PO.RemarkListValue (DomainId, Id, RemarkId, Value, Sort, Visible)
							SELECT t.DomainId, t.Id, t.RemarkId, t.value, t.sort, t.visible
							FROM @typeTableRemarkListValue t "))
					{
						dataCommand.Parameters.Add(CreateRemarkListValueTableParameter(domainId, remark.Id, remark.RemarkListValues, "@typeTableRemarkListValue"));
						dataCommand.ExecuteNonQuery();
					}
				}

				if (result.IsSuccess)
				{
					access.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Update Remark
		/// </summary>
		/// <param name="domainId">DomainId</param>
		/// <param name="farmId">Remark FarmId</param>
		/// <param name="remark">Remark</param>
		/// <param name="addRemarksCategory">RemarksCategory to Add</param>
		/// <param name="updateRemarksCategory">RemarksCategory to Update</param>
		/// <returns>BusinessResult with Remark updated</returns>
		public static LanlavikData.BusinessResult<Remark> UpdateRemark(int domainId, Guid farmId, Remark remark, RemarksCategory addRemarksCategory, RemarksCategory updateRemarksCategory)
		{
			var result = new LanlavikData.BusinessResult<Remark>();
			using (var access = new PODataAccessSession(result))
			{
				// As in AddRemark, category changes are written before the remark row is updated.
				if (addRemarksCategory != null)
				{
					result.Merge(RemarksCategoryDal.AddRemarksCategory(domainId, farmId, addRemarksCategory));
				}

				if (result.IsSuccess && updateRemarksCategory != null)
				{
					result.Merge(RemarksCategoryDal.UpdateRemarksCategory(domainId, farmId, updateRemarksCategory));
				}

				if (result.IsSuccess)
				{
					// Updates every column, kind and concept kind included, matching on domain and
					// id only. FarmId is neither tested nor changed.
					using (var dataCommand = access.CreateSqlCommand(@"
							UPDATE PO.Remark
							SET RemarksCategoryId = @remarksCategoryId
								, Code = @code
								, Name = @name
								, Kind = @kind
								, ConceptKind = @conceptKind
								, SubConceptKind = @subConceptKind
								, FormatText = @formatText
								, MinValue = @minValue
								, MaxValue = @maxValue
								, IsPreviewed = @isPreviewed
								, PreviewOrder = @previewOrder
								, Visible = @visible
                                , Alert = @alert
							WHERE DomainId = @domainId 
								AND Id = @remarkId "))
					{
						dataCommand.SetParam("domainId", domainId);
						dataCommand.SetParam("remarksCategoryId", remark.RemarksCategoryId);
						dataCommand.SetParam("remarkId", remark.Id);
						dataCommand.SetParam("code", remark.Code);
						dataCommand.SetParam("name", remark.Name);
						dataCommand.SetParam("kind", LanlavikData.EnumHelper.GetDataValue<RemarkKind>(remark.Kind));
						dataCommand.SetParam("conceptKind", LanlavikData.EnumHelper.GetDataValue<RemarkConceptKind>(remark.ConceptKind));
						dataCommand.SetParam("subConceptKind", LanlavikData.EnumHelper.GetDataValue<RemarkSubConceptKind>(remark.SubConceptKind));
						dataCommand.SetParam("formatText", remark.FormatText);
						dataCommand.SetParam("minValue", remark.MinValue);
						dataCommand.SetParam("maxValue", remark.MaxValue);
						dataCommand.SetParam("isPreviewed", remark.IsPreviewed);
						dataCommand.SetParam("previewOrder", remark.PreviewOrder);
						dataCommand.SetParam("visible", remark.Visible);
						dataCommand.SetParam("alert", remark.Alert.HasValue ? LanlavikData.EnumHelper.GetDataValue<RemarkAlert?>(remark.Alert) : null);
						dataCommand.ExecuteNonQuery();
					}
				}

				if (result.IsSuccess && remark.Kind != RemarkKind.List)
				{
					// Delete RemarkListValues if type is not RemarkKind.List
					result.Merge(DeleteRemarksListValues(domainId, new List<Guid>() { remark.Id }));
				}

				if (result.IsSuccess && remark.Kind == RemarkKind.List)
				{
					// The stored state is reloaded through LoadRemark so the old choices can be
					// compared with remark.RemarkListValues. A reload error, such as a remark
					// unknown for this farm and kind, stops the update.
					var resultLoad = LoadRemark(domainId, farmId, remark.ConceptKind, remark.Id);
					result.Merge(resultLoad);
					if (result.IsSuccess && !resultLoad.Value.RemarkListValues.IsEmpty())
					{
						foreach (var remarkListValue in resultLoad.Value.RemarkListValues)
						{
							// Each stored choice whose id is missing from the incoming list counts
							// as removed. For example, stored A, B, C against incoming A, C marks
							// only B.
							if (remark.RemarkListValues.Find(item => item.Id.IsEqual(remarkListValue.Id)) == null)
							{
								// Stored values that point at a list choice being removed are
								// deleted first. Passing a list choice id makes the range test in
								// DeleteRemarkValues true, so every value of that choice is
								// removed. The returned result is not merged.
								DeleteRemarkValues(domainId, remark.ConceptKind, remark.Id, remarkListValue.Id, string.Empty, null, null);
							}
						}
					}

					// The MERGE then brings the choice rows in line with the incoming list.
					result.Merge(UpdateRemarkListValues(domainId, remark));
				}

				// Runs on every Numeric update. Values outside the current bounds are removed, and
				// the rest are rounded when FormatText is set, even if neither bound changed.
				if (result.IsSuccess && remark.Kind == RemarkKind.Numeric)
				{
					// Manage specifities of Number :
					// Round value to the nb Decimals specifities
					// MinValue + MaxValue check
					result.Merge(DeleteRemarkValues(domainId, remark.ConceptKind, remark.Id, null, remark.FormatText, remark.MinValue, remark.MaxValue));
				}

				// Links are saved only when the remark carries at least one; a null or empty set
				// skips the call. AddRemark, by contrast, always calls the save.
				if (result.IsSuccess && remark.RepositoryConceptLinks != null && !remark.RepositoryConceptLinks.Links.IsNullOrEmpty())
				{
					result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, remark.Id, remark.RepositoryConceptLinks));
				}

				if (result.IsSuccess)
				{
					result.Value = remark;
					access.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Update Remark List Values
		/// </summary>
		/// <param name="domainId">DomainId</param>
		/// <param name="remark">Remark</param>
		/// <returns>BusinessResult with Remark added</returns>
		private static LanlavikData.BusinessResult UpdateRemarkListValues(int domainId, Remark remark)
		{
			var result = new LanlavikData.BusinessResult();
			using (var access = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					// Choices are matched on Id within the domain. Matched rows take the new
					// value, sort and visibility, new ids are inserted under this remark, and
					// stored rows absent from the source are deleted. The RemarkId test on the
					// delete branch limits deletion to this remark's choices; without it, every
					// choice of every other remark in the domain would also be unmatched and
					// deleted.
					using (var dataCommand = access.CreateSqlCommand(@"
						MERGE PO.RemarkListValue AS target
						USING (SELECT Id, Value, Sort, Visible FROM @typeTableRemarkListValue) AS source (Id, Value, Sort, Visible)
							ON target.Id = source.Id and target.DomainId = @domainId
						WHEN MATCHED THEN 
							UPDATE SET target.Value = source.Value, target.Sort = source.Sort, target.Visible = source.Visible
						WHEN NOT MATCHED BY target THEN
							INSERT (Id, DomainId, RemarkId, Value, Sort, Visible)
							VALUES (source.Id, @domainId, @remarkId, source.Value, source.Sort, source.Visible)
						WHEN NOT MATCHED BY source and RemarkId = @remarkId and DomainId = @domainId THEN
							DELETE;"))
					{

						// An empty incoming list gives a null, row-less source, so the MERGE
						// deletes every choice of the remark.
						dataCommand.Parameters.Add(CreateRemarkListValueTableParameter(domainId, remark.Id, remark.RemarkListValues, "@typeTableRemarkListValue"));
						dataCommand.SetParam("domainId", domainId);
						dataCommand.SetParam("remarkId", remark.Id);
						dataCommand.ExecuteNonQuery();
					}
				}

				if (result.IsSuccess)
				{
					access.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Create remark list values table parameter
		/// </summary>
		/// <param name="domainId">domain id</param>
		/// <param name="remarkId">remark id</param>
		/// <param name="remarkListValues">remarkListValues</param>
		/// <param name="parameterName">parameter name</param>
		/// <returns>SqlParameter</returns>
		public static SqlParameter CreateRemarkListValueTableParameter(int domainId, Guid remarkId, List<RemarkListValue> remarkListValues, string parameterName)
		{
			// Builds the value of a structured parameter of type [PO].[TypeTableRemarkListValue].
			// Records are filled by ordinal, so the SqlMetaData order must match that table type's
			// columns.
			var result = new SqlParameter(parameterName, SqlDbType.Structured);
			result.Direction = ParameterDirection.Input;
			result.TypeName = "[PO].[TypeTableRemarkListValue]";
			if (remarkListValues != null && !remarkListValues.IsEmpty())
			{
				SqlDataRecord record;
				var data = new List<SqlDataRecord>();
				// Ordinals run from 0 for DomainId to 5 for Visible; Value is declared as VarChar
				// of 100.
				var metaData = new SqlMetaData[]
				{
						new SqlMetaData("DomainId", SqlDbType.Int)
					, new SqlMetaData("Id", SqlDbType.UniqueIdentifier)
					, new SqlMetaData("RemarkId", SqlDbType.UniqueIdentifier)
					, new SqlMetaData("Value", SqlDbType.VarChar, 100L)
					, new SqlMetaData("Sort", SqlDbType.Int)
					, new SqlMetaData("Visible", SqlDbType.Bit)
				};

				foreach (var remarkListValue in remarkListValues)
				{
					record = new SqlDataRecord(metaData);
					record.SetInt32(0, domainId);
					record.SetGuid(1, remarkListValue.Id);
					// Every record gets the remark id passed in, so all rows belong to that one
					// remark whatever the choice objects hold.
					record.SetGuid(2, remarkId);
					record.SetString(3, remarkListValue.Value);
					record.SetInt32(4, remarkListValue.Sort);
					record.SetBoolean(5, remarkListValue.Visible);
					data.Add(record);
				}

				result.Value = data;
			}
			else
			{
				// SqlClient rejects an empty enumeration of SqlDataRecord as a table-valued
				// parameter; a null value is how a table with no rows is sent.
				result.Value = null;
			}

			return result;
		}

		/// <summary>
		/// Delete Remarks
		/// </summary>
		/// <param name="domainId">DomainId</param> 
		/// <param name="conceptKind">RemarkConceptKind</param>
		/// <param name="remarkIds">RemarkIds to delete</param>
		/// <returns>BusinessResult with removed Remarks</returns>
		public static LanlavikData.BusinessResult<List<Guid>> DeleteRemarks(int domainId, RemarkConceptKind? conceptKind, List<Guid> remarkIds)
		{
			var result = new LanlavikData.BusinessResult<List<Guid>>();
			var removedRemarkIds = new List<Guid>();
			using (var access = new PODataAccessSession(result))
			{
				// Stored values are deleted only when a concept kind is given, because the kind
				// selects the value table. With no kind, no value table is touched.
				if (result.IsSuccess && conceptKind.HasValue)
				{
					result.Merge(DeleteRemarksValues(domainId, conceptKind.Value, remarkIds));
				}

				// Dependent rows go first: values, then list choices, then repository links, and
				// only after that the remark rows themselves.
				if (result.IsSuccess)
				{
					result.Merge(DeleteRemarksListValues(domainId, remarkIds));
				}

				if (result.IsSuccess)
				{
					result.Merge(RepositoryDal.DeleteRepositoryConceptLinks(domainId, remarkIds));
				}

				if (result.IsSuccess)
				{
					// Deletes the remark rows whose domain and id match the table parameter built
					// from remarkIds for this domain.
					using (var dataCommand = access.CreateSqlCommand(@"
						DELETE r
						FROM PO.Remark r
							INNER JOIN @tableIds t ON r.DomainId = t.DomainId AND r.Id = t.Id "))
					{
						dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, remarkIds, "tableIds"));
						dataCommand.ExecuteNonQuery();
					}
				}

				if (result.IsSuccess)
				{
					access.Complete();
				}
				else
				{
					removedRemarkIds.Clear();
				}
			}

			result.Value = removedRemarkIds;

			return result;
		}

		/// <summary>
		/// Delete Remark values
		/// </summary>
		/// <param name="domainId">DomainId</param>
		/// <param name="conceptKind">RemarkConceptKind</param>
		/// <param name="remarkIds">RemarkIds to delete</param>
		/// <returns>BusinessResult</returns>
		private static LanlavikData.BusinessResult DeleteRemarksValues(int domainId, RemarkConceptKind conceptKind, List<Guid> remarkIds)
		{
			var result = new LanlavikData.BusinessResult();
			using (var access = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					// Removes every stored value of the listed remarks from the kind's value
					// table, whichever concept holds it.
					using (var dataCommand = access.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, @"
						DELETE rv
						FROM {0} rv
							INNER JOIN @tableIds t ON rv.DomainId = t.DomainId AND rv.RemarkId = t.Id ", GetRemarkValueTable(conceptKind))))
					{
						dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, remarkIds, "tableIds"));
						dataCommand.ExecuteNonQuery();
					}
				}

				if (result.IsSuccess)
				{
					access.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Delete Remark List Values
		/// </summary>
		/// <param name="domainId">DomainId</param>
		/// <param name="remarkIds">RemarkIds to delete</param>
		/// <returns>BusinessResult</returns>
		private static LanlavikData.BusinessResult DeleteRemarksListValues(int domainId, List<Guid> remarkIds)
		{
			var result = new LanlavikData.BusinessResult();
			using (var access = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					// Removes all list choices of the listed remarks. Used when remarks are
					// deleted and when a remark is no longer of kind List.
					using (var dataCommand = access.CreateSqlCommand(@"  
						DELETE rv 
						FROM PO.RemarkListValue rv
							INNER JOIN @tableIds t ON rv.DomainId = t.DomainId AND rv.RemarkId = t.Id "))
					{
						dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, remarkIds, "tableIds"));
						dataCommand.ExecuteNonQuery();
					}
				}

				if (result.IsSuccess)
				{
					access.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Check remark unique code and name in concepts RemarkConceptKinds for the same Frame
		/// </summary>
		/// <param name="domainId">domainId</param>
		/// <param name="farmId">farmId</param>
		/// <param name="remark">remark</param>
		/// <returns>BusinessResult</returns>
		public static LanlavikData.BusinessResult<Guid?> CheckRemarkUniqueCodeName(int domainId, Guid farmId, Remark remark)
		{
			var result = new LanlavikData.BusinessResult<Guid?>();
			var remarks = new List<Remark>();
			Remark aRemark = null;
			using (var access = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					// Looks for other remarks of the same farm and concept kind whose code or name
					// equals the candidate's. Id != @id leaves the remark itself out, so an update
					// that keeps its own code passes.
					using (var dataCommand = access.CreateSqlCommand(@"
						SELECT Id, Code, Name
						FROM PO.Remark 
						WHERE DomainId = @domainId 
							AND FarmId = @farmId
							AND (ConceptKind = @conceptKind1 
								OR (@conceptKind2 IS NOT NULL AND ConceptKind = @conceptKind2))
							AND Id != @id 
							AND (Code = @code OR Name = @name) "))
					{
						dataCommand.SetParam("domainId", domainId);
						dataCommand.SetParam("farmId", farmId);
						dataCommand.SetParam("conceptKind1", LanlavikData.EnumHelper.GetDataValue<RemarkConceptKind>(remark.ConceptKind));
						string otherConceptKind = null;
						// Event and Piglets are checked as one group: an Event remark clashes with
						// a Piglets remark of the same code or name, and the reverse. Other kinds
						// leave conceptKind2 null, which switches off the OR branch.
						switch (remark.ConceptKind)
						{
							case RemarkConceptKind.Event:
								otherConceptKind = LanlavikData.EnumHelper.GetDataValue<RemarkConceptKind>(RemarkConceptKind.Piglets);
								break;
							case RemarkConceptKind.Piglets:
								otherConceptKind = LanlavikData.EnumHelper.GetDataValue<RemarkConceptKind>(RemarkConceptKind.Event);
								break;
						}

						dataCommand.SetParam("id", remark.Id);
						dataCommand.SetParam("code", remark.Code);
						dataCommand.SetParam("name", remark.Name);
						dataCommand.SetParam("conceptKind2", otherConceptKind);
						using (var dataReader = dataCommand.ExecuteReader())
						{
							if (result.IsSuccess)
							{
								while (dataReader.Read())
								{
									if (result.IsSuccess)
									{
										aRemark = new Remark();
										aRemark.Id = dataReader.GetGuidValue("Id");
										aRemark.Code = dataReader.GetStringValue("Code");
										aRemark.Name = dataReader.GetStringValue("Name");
										remarks.Add(aRemark);
										// Value ends up holding the id of the last clashing row
										// read, or stays null when there is none.
										result.Value = aRemark.Id;
									}
								}
							}
						}
					}
				}

				access.Complete();
			}

			if (result.IsSuccess)
			{
				// The SQL matches code OR name, so each row is tested again to pick the error. A
				// row sharing only the code adds only RemarkCodeAlreadyUsed, and a row sharing
				// both adds both errors. Two clashing rows add their errors twice.
				foreach (var item in remarks)
				{
					if (POStringHelper.AreEqual(item.Code, remark.Code))
					{
						result.AddError(() => remark.Code, BusinessErrorKindsCore.RemarkCodeAlreadyUsed, "Core.Common.Errors.RemarkCodeExists", remark.Code);
					}

					if (POStringHelper.AreEqual(item.Name, remark.Name))
					{
						result.AddError(() => remark.Name, BusinessErrorKindsCore.RemarkNameAlreadyUsed, "Core.Common.Errors.RemarkNameExists", remark.Name);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Create Remark entity from the current row of the DataAccessReaderResult
		/// </summary>
		/// <param name="dataReader">DataAccessReaderResult</param>
		/// <param name="loadIsUsed">Load IsUsedAsInput value or not (load from to db)</param>
		/// <returns>Remark created from row</returns>
		private static Remark CreateEntity(LanlavikDataAccess.DataAccessReaderResult dataReader, bool loadIsUsed)
		{
			var entity = new Remark();
			// Columns are read by name, so every SELECT that feeds this method must list them all,
			// and must include IsUsed when loadIsUsed is true.
			entity.Id = dataReader.GetGuidValue("Id");
			entity.RemarksCategoryId = dataReader.GetNullableValue<Guid>("RemarksCategoryId");
			entity.Code = dataReader.GetStringValue("Code");
			entity.Name = dataReader.GetStringValue("Name");
			entity.Kind = LanlavikData.EnumHelper.GetValueOfEnum<RemarkKind>(dataReader.GetStringValue("Kind"));
			entity.ConceptKind = LanlavikData.EnumHelper.GetValueOfEnum<RemarkConceptKind>(dataReader.GetStringValue("ConceptKind"));
			entity.SubConceptKind = LanlavikData.EnumHelper.GetValueOfEnum<RemarkSubConceptKind>(dataReader.GetStringValue("SubConceptKind"));
			entity.FormatText = dataReader.GetStringValue("FormatText");
			entity.MinValue = dataReader.GetNullableValue<decimal>("MinValue");
			entity.MaxValue = dataReader.GetNullableValue<decimal>("MaxValue");
			entity.IsPreviewed = dataReader.GetValue<bool>("IsPreviewed");
			entity.PreviewOrder = dataReader.GetNullableValue<int>("PreviewOrder");
			entity.Visible = dataReader.GetValue<bool>("Visible");
			// The sow and boar flags come from SubConceptKind alone. Sow sets only IsUsedForSow,
			// Boar only IsUsedForBoar, SowOrBoar both, and any other value neither.
			entity.IsUsedForSow = entity.SubConceptKind == RemarkSubConceptKind.Sow || entity.SubConceptKind == RemarkSubConceptKind.SowOrBoar ? true : false;
			entity.IsUsedForBoar = entity.SubConceptKind == RemarkSubConceptKind.Boar || entity.SubConceptKind == RemarkSubConceptKind.SowOrBoar ? true : false;
			if (loadIsUsed)
			{
				// The OUTER APPLY yields 1 or NULL, so a non-null IsUsed means at least one stored
				// value exists.
				entity.IsUsedAsInput = dataReader.GetNullableValue<int>("IsUsed") == null ? false : true;
			}

			// An empty or null Alert string leaves entity.Alert unset instead of being mapped.
			string stringAlert = dataReader.GetStringValue("Alert");
			if (!string.IsNullOrEmpty(stringAlert))
			{
				entity.Alert = LanlavikData.EnumHelper.GetValueOfEnum<RemarkAlert>(stringAlert);
			}

			// Each entity starts with an empty link set, so callers that skip the repository step
			// still get a non-null RepositoryConceptLinks.
			entity.RepositoryConceptLinks = new RepositoryConceptLinks();

			return entity;
		}
		#endregion

		#region RemarkListValue

		/// <summary>
		/// Load Remark List Values
		/// </summary>
		/// <param name="domainId">DomainId</param>
		/// <param name="farmId">FarmId</param>
		/// <param name="conceptKind">RemarkConceptKind</param>
		/// <param name="remarkId">Id</param>
		/// <returns>BusinessResult with Remark List Value loaded</returns>
		private static LanlavikData.BusinessResult<Dictionary<Guid, List<RemarkListValue>>> LoadRemarksListValues(int domainId, Guid farmId, RemarkConceptKind conceptKind, Guid? remarkId = null)
		{
			var result = new LanlavikData.BusinessResult<Dictionary<Guid, List<RemarkListValue>>>();
			var remarkListValues = new Dictionary<Guid, List<RemarkListValue>>();
			RemarkListValue remarkListValue;
			using (var access = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					// Joins choices to their remark in order to filter on farm and concept kind.
					// An OUTER APPLY on the kind's value table flags each choice that a stored
					// value points at through RemarkListValueId. The optional remarkId narrows the
					// result to one remark.
					using (var dataCommand = access.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, @"
						SELECT rlv.Id, rlv.RemarkId, rlv.Value, rlv.Sort, rlv.Visible, Used.IsUsed
							FROM PO.RemarkListValue rlv
								INNER JOIN PO.Remark r ON rlv.DomainId = r.DomainId AND rlv.RemarkId = r.Id
							OUTER APPLY (
								SELECT top(1) 1 as IsUsed
								FROM {0} rv
								WHERE rv.DomainId = r.DomainId AND rv.RemarkId = r.Id AND rlv.Id = rv.RemarkListValueId) as Used
							WHERE rlv.DomainId = @domainId
							AND r.FarmId = @farmId
							AND r.ConceptKind = @conceptKind
								AND (@remarkId IS NULL Or rlv.RemarkId = @remarkId)
						ORDER BY rlv.RemarkId, rlv.Sort ", GetRemarkValueTable(conceptKind))))
					{
						dataCommand.SetParam("domainId", domainId);
						dataCommand.SetParam("farmId", farmId);
						dataCommand.SetParam("remarkId", remarkId);
						dataCommand.SetParam("conceptKind", LanlavikData.EnumHelper.GetDataValue<RemarkConceptKind>(conceptKind));
						using (var dataReader = dataCommand.ExecuteReader())
						{
							// Rows arrive sorted by RemarkId and then Sort, and the loop groups
							// consecutive rows. When the remark id changes, the finished list is
							// stored under the previous id and a new list is started. For example,
							// rows A1, A2, B1 store A → [A1, A2] when B1 is read, and B → [B1]
							// after the loop. Rows out of order would repeat a key and make Add
							// throw.
							var previousRemarkId = Guid.Empty;
							var remarkIdLine = Guid.Empty;
							var remarkListLine = new List<RemarkListValue>();
							if (result.IsSuccess)
							{
								while (dataReader.Read())
								{
									remarkIdLine = dataReader.GetGuidValue("RemarkId");
									remarkListValue = new RemarkListValue();
									remarkListValue.Id = dataReader.GetGuidValue("Id");
									remarkListValue.Value = dataReader.GetStringValue("Value");
									remarkListValue.Sort = dataReader.GetValue<int>("Sort");
									remarkListValue.Visible = dataReader.GetValue<bool>("Visible");
									remarkListValue.IsUsedAsInput = dataReader.GetNullableValue<int>("IsUsed") == null ? false : true;
									if (!previousRemarkId.IsNullOrEmpty() && !previousRemarkId.IsEqual(remarkIdLine))
									{
										remarkListValues.Add(previousRemarkId, remarkListLine);
										remarkListLine = new List<RemarkListValue>();
									}

									remarkListLine.Add(remarkListValue);
									previousRemarkId = remarkIdLine;
								}
							}

							// The last group is never stored inside the loop, so it is added here
							// under the last remark id read.
							if (!remarkListLine.IsEmpty())
							{
								remarkListValues.Add(remarkIdLine, remarkListLine);
							}
						}
					}
				}

				if (!result.IsSuccess)
				{
					// A failure empties the dictionary; Complete is still called and the empty
					// dictionary is returned.
					remarkListValues.Clear();
				}

				access.Complete();
			}

			result.Value = remarkListValues;

			return result;
		}

		/// <summary>
		/// Load Remark List Values
		/// </summary>
		/// <param name="domainId">DomainId</param>
		/// <param name="farmId">FarmId</param>
		/// <returns>BusinessResult with Remark List Values loaded</returns>
		internal static LanlavikData.BusinessResult<Dictionary<Guid, List<RemarkListValue>>> LoadRemarksListValues(int domainId, Guid farmId)
		{
			var result = new LanlavikData.BusinessResult<Dictionary<Guid, List<RemarkListValue>>>();
			result.Value = new Dictionary<Guid, List<RemarkListValue>>();
			RemarkListValue remarkListValue;
			using (var access = new PODataAccessSession(result))
			{
				// Loads the choices of every remark in the farm, whatever its concept kind,
				// without the IsUsed flag. They are sorted so each remark's list is in Sort order.
				using (var dataCommand = access.CreateSqlCommand(@"
						SELECT rlv.Id, rlv.RemarkId, rlv.Value, rlv.Sort, rlv.Visible
						FROM PO.RemarkListValue rlv
							INNER JOIN PO.Remark r 
                                ON rlv.DomainId = r.DomainId 
                                    AND rlv.RemarkId = r.Id
						WHERE r.DomainId = @domainId
							AND r.FarmId = @farmId
						ORDER BY rlv.RemarkId, rlv.Sort "))
				{
					dataCommand.SetParam("domainId", domainId);
					dataCommand.SetParam("farmId", farmId);
					using (var dataReader = dataCommand.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								var remarkIdLine = dataReader.GetGuidValue("RemarkId");
								remarkListValue = new RemarkListValue();
								remarkListValue.Id = dataReader.GetGuidValue("Id");
								remarkListValue.Value = dataReader.GetStringValue("Value");
								remarkListValue.Sort = dataReader.GetValue<int>("Sort");
								remarkListValue.Visible = dataReader.GetValue<bool>("Visible");
								// Groups rows by key lookup rather than by runs, so the ORDER BY
								// decides only the order inside each list, not whether grouping
								// works.
								if (!result.Value.ContainsKey(remarkIdLine))
								{
									result.Value.Add(remarkIdLine, new List<RemarkListValue>());
								}

								result.Value[remarkIdLine].Add(remarkListValue);
							}
						}
					}
				}

				if (!result.IsSuccess)
				{
					result.Value.Clear();
				}

				access.Complete();
			}

			return result;
		}

		/// <summary>
		/// Load Remark List Values
		/// </summary>
		/// <param name="domainId">DomainId</param>
		/// <param name="remarkIds">RemarkIds to get</param>
		/// <returns>BusinessResult with Remark List Values loaded</returns>
		internal static LanlavikData.BusinessResult<Dictionary<Guid, List<RemarkListValue>>> LoadRemarksListValues(int domainId, IEnumerable<Guid> remarkIds)
		{
			var result = new LanlavikData.BusinessResult<Dictionary<Guid, List<RemarkListValue>>>();
			result.Value = new Dictionary<Guid, List<RemarkListValue>>();
			RemarkListValue remarkListValue;
			using (var access = new PODataAccessSession(result))
			{
				// Same grouping as the farm overload, with the remarks chosen through a table
				// parameter of ids for the domain.
				using (var dataCommand = access.CreateSqlCommand(@"
						SELECT rlv.Id, rlv.RemarkId, rlv.Value, rlv.Sort, rlv.Visible
						FROM @table t
                            INNER JOIN PO.RemarkListValue rlv
                                ON rlv.DomainId = t.DomainId 
                                    AND rlv.RemarkId = t.Id
						ORDER BY rlv.RemarkId, rlv.Sort "))
				{
					dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, remarkIds, "table"));
					using (var dataReader = dataCommand.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								var remarkIdLine = dataReader.GetGuidValue("RemarkId");
								remarkListValue = new RemarkListValue();
								remarkListValue.Id = dataReader.GetGuidValue("Id");
								remarkListValue.Value = dataReader.GetStringValue("Value");
								remarkListValue.Sort = dataReader.GetValue<int>("Sort");
								remarkListValue.Visible = dataReader.GetValue<bool>("Visible");
								if (!result.Value.ContainsKey(remarkIdLine))
								{
									result.Value.Add(remarkIdLine, new List<RemarkListValue>());
								}

								result.Value[remarkIdLine].Add(remarkListValue);
							}
						}
					}
				}

				if (!result.IsSuccess)
				{
					result.Value.Clear();
				}

				access.Complete();
			}

			return result;
		}

		/// <summary>
		/// Load Remark List Values
		/// </summary>
		/// <param name="keys">Remark Keys</param>
		/// <returns>BusinessResult with Remark List Values loaded</returns>
		internal static LanlavikData.BusinessResult<Dictionary<Guid, List<RemarkListValue>>> LoadRemarksListValues(List<ConceptKey> keys)
		{
			var result = new LanlavikData.BusinessResult<Dictionary<Guid, List<RemarkListValue>>>();
			result.Value = new Dictionary<Guid, List<RemarkListValue>>();
			using (var access = new PODataAccessSession(result))
			{
				// This query has no ORDER BY, so choices within a remark come back in no stated
				// order rather than by Sort.
				using (var dataCommand = access.CreateSqlCommand(@"
						SELECT rlv.Id, rlv.RemarkId, rlv.Value, rlv.Sort, rlv.Visible
						FROM @table t
                            INNER JOIN PO.RemarkListValue rlv
                                ON rlv.DomainId = t.DomainId 
                                    AND rlv.RemarkId = t.Id "))
				{
					dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(keys, "table"));
					using (var dataReader = dataCommand.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								var remarkIdLine = dataReader.GetGuidValue("RemarkId");
								var remarkListValue = new RemarkListValue();
								remarkListValue.Id = dataReader.GetGuidValue("Id");
								remarkListValue.Value = dataReader.GetStringValue("Value");
								remarkListValue.Sort = dataReader.GetValue<int>("Sort");
								remarkListValue.Visible = dataReader.GetValue<bool>("Visible");
								if (!result.Value.ContainsKey(remarkIdLine))
								{
									result.Value.Add(remarkIdLine, new List<RemarkListValue>());
								}

								result.Value[remarkIdLine].Add(remarkListValue);
							}
						}
					}
				}

				if (!result.IsSuccess)
				{
					result.Value.Clear();
				}

				access.Complete();
			}

			return result;
		}

		#endregion
		#region RemarkValue

		/// <summary>
		/// Delete Remark values
		/// </summary>
		/// <param name="domainId">DomainId</param>
		/// <param name="conceptKind">RemarkConceptKind</param>
		/// <param name="remarkId">RemarkId</param>
		/// <param name="remarkListValueId">RemarkListValueId</param>
		/// <param name="formatText">Code</param>
		/// <param name="minValue">MinValue</param>
		/// <param name="maxValue">MaxValue</param>
		/// <returns>BusinessResult</returns>
		private static LanlavikData.BusinessResult DeleteRemarkValues(int domainId, RemarkConceptKind conceptKind, Guid remarkId, Guid? remarkListValueId, string formatText, decimal? minValue, decimal? maxValue)
		{
			var result = new LanlavikData.BusinessResult();

			// With a format, both bounds are passed through FormatTextHelper before use. Without
			// one, they are used as given and the rounding step does not run.
			if (!string.IsNullOrEmpty(formatText))
			{
				minValue = FormatTextHelper.FormatMinValue(formatText, minValue);
				maxValue = FormatTextHelper.FormatMaxValue(formatText, maxValue);
			}

			using (var access = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					// The WHERE works in two modes. With a choice id, the first test keeps only
					// that choice's values and the second test is true, so all of them are
					// deleted. Without one, the first test is true and a value is deleted only
					// when it is below a non-null minimum or above a non-null maximum. For
					// example, bounds 1 and 10 delete 0.5 and 12 and keep 5, and with both bounds
					// null nothing is deleted.
					using (var dataCommand = access.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, @"
						DELETE FROM {0}
						WHERE DomainId = @domainId
							AND RemarkId = @remarkId 
							AND (@remarkListValueId IS NULL OR RemarkListValueId = @remarkListValueId) 
							AND (@remarkListValueId IS NOT NULL OR (@minValue IS NOT NULL AND NumericValue < @minValue)
								OR (@maxValue IS NOT NULL AND NumericValue > @maxValue)) ", GetRemarkValueTable(conceptKind))))
					{
						dataCommand.SetParam("domainId", domainId);
						dataCommand.SetParam("remarkId", remarkId);
						dataCommand.SetParam("remarkListValueId", remarkListValueId);
						dataCommand.SetParam("minValue", minValue);
						dataCommand.SetParam("maxValue", maxValue);
						dataCommand.ExecuteNonQuery();
					}
				}

				if (result.IsSuccess && !string.IsNullOrEmpty(formatText))
				{
					// The decimal count read from the format is spliced into the SQL text as an
					// invariant-culture integer. For example, two decimals give
					// Round(NumericValue, 2 ), which turns 3.456 into 3.46. Every value of the
					// remark left after the delete is rounded.
					var decimalNumber = FormatTextHelper.NbDecimalInFormat(formatText).ToString(CultureInfo.InvariantCulture);
					using (var dataCommand = access.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, @"
						UPDATE {0}
						SET NumericValue = Round(NumericValue, {1} )
						WHERE DomainId = @domainId AND RemarkId = @remarkId ", GetRemarkValueTable(conceptKind), decimalNumber)))
					{
						dataCommand.SetParam("domainId", domainId);
						dataCommand.SetParam("remarkId", remarkId);
						dataCommand.SetParam("remarkListValueId", remarkListValueId);
						dataCommand.SetParam("minValue", minValue);
						dataCommand.SetParam("maxValue", maxValue);
						dataCommand.ExecuteNonQuery();
					}
				}

				if (result.IsSuccess)
				{
					access.Complete();
				}
			}

			return result;
		}

		#endregion

		#region RepositoryRemark

		/// <summary>
		/// Load repository remarks by repository Id and filtered on language + country
		/// </summary>
		/// <param name="repositoryId">Id of the repository containing the required remarks</param>
		/// <param name="language">language code used to filter the repository remarks</param>
		/// <param name="country">country code used to filter the repository remarks</param>
		/// <returns>The repository remarks loaded for the specified repository</returns>
		public static LanlavikData.BusinessResult<List<RepositoryRemark>> LoadRepositoryRemarks(Guid repositoryId, string language, string country)
		{
			var result = new LanlavikData.BusinessResult<List<RepositoryRemark>>();
			var list = new List<RepositoryRemark>();
			// An empty repository id adds an error before any session is opened, and the method
			// returns an empty list.
			if (repositoryId.IsNullOrEmpty())
			{
				result.AddError(BusinessErrorKindsCore.RepositoryRemarkNull, "Core.Common.Errors.RepositoryRemarkNull");
			}

			if (result.IsSuccess)
			{
				using (var access = new PODataAccessSession(result))
				{
					if (result.IsSuccess)
					{
						// Reads every remark of one repository, ordered by code. The name is the
						// resource text in the requested language and country, falling back
						// through ISNULL to the text in the repository's own language and country.
						using (var dataCommand = access.CreateSqlCommand(@"
							SELECT rr.Id, rr.RepositoryId, rr.RepositoryRemarksCategoryId, rr.Code
                                , ISNULL(IW.GetResourceString(rr.NameResourceId, @language, @country), IW.GetResourceString(rr.NameResourceId, r.LanguageId, r.CountryId)) as Name
                                , rr.Kind, rr.ConceptKind, rr.SubConceptKind, rr.FormatText, rr.MinValue, rr.MaxValue
							FROM PO.RepositoryRemark rr
	                            INNER JOIN PO.Repository r 
    		                        ON r.Id = rr.RepositoryId
							WHERE r.Id = @repositoryId 
							ORDER BY rr.Code"))
						{
							dataCommand.SetParam("repositoryId", repositoryId);
							dataCommand.SetParam("language", language);
							dataCommand.SetParam("country", country);
							using (var dataReader = dataCommand.ExecuteReader())
							{
								if (result.IsSuccess)
								{
									while (dataReader.Read() && result.IsSuccess)
									{
										var remark = CreateRepositoryEntity(dataReader);
										if (result.IsSuccess)
										{
											list.Add(remark);
										}
									}
								}
							}
						}
					}

					if (result.IsSuccess)
					{
						// List choices and links are loaded for all remarks at once, using the
						// keys of the rows just read.
						var keys = list.Select(rr => rr.Key).ToList();
						var remarkListValueResult = LoadRepositoryRemarkListValues(keys, language, country);
						result.Merge(remarkListValueResult);
						if (result.IsSuccess)
						{
							var linksResult = RepositoryDal.LoadRepositoryLinks(keys);
							result.Merge(linksResult);
							if (result.IsSuccess)
							{
								foreach (var remark in list)
								{
									// The choice lookup finds every key because
									// LoadRepositoryRemarkListValues adds an empty list for each
									// key it was given.
									remark.RemarkListValues = remarkListValueResult.Value[remark.Key];
									remark.InnerLinks = linksResult.Value[remark.Key];
								}
							}
						}
					}

					if (!result.IsSuccess)
					{
						list.Clear();
					}

					access.Complete();
				}
			}

			result.Value = list;

			return result;
		}

		/// <summary>
		/// Load repository remark list values
		/// </summary>
		/// <param name="repositoryConceptEntityKeys">Ids of the repository remarks for which values are required</param>
		/// <param name="language">language code used to filter the repository remarks</param>
		/// <param name="country">country code used to filter the repository remarks</param>
		/// <returns>The repository remark list values</returns>
		private static LanlavikData.BusinessResult<Dictionary<RepositoryConceptEntityKey, List<RepositoryRemarkListValue>>> LoadRepositoryRemarkListValues(List<RepositoryConceptEntityKey> repositoryConceptEntityKeys, string language, string country)
		{
			var result = new LanlavikData.BusinessResult<Dictionary<RepositoryConceptEntityKey, List<RepositoryRemarkListValue>>>();
			var list = new Dictionary<RepositoryConceptEntityKey, List<RepositoryRemarkListValue>>();
			using (var access = new PODataAccessSession(result))
			{
				// Fetches the choices for the given repository remark keys, joining on both
				// repository id and remark id. It uses the same language fallback as the remark
				// names and sorts by repository, remark and Sort.
				using (var dataCommand = access.CreateSqlCommand(@"
						SELECT rrl.RepositoryId, rrl.RepositoryRemarkId, rrl.Id
                            , ISNULL(IW.GetResourceString(rrl.ValueResourceId, @language, @country), IW.GetResourceString(rrl.ValueResourceId, r.LanguageId, r.CountryId)) as Value
                            , rrl.Sort
						FROM PO.RepositoryRemarkListValue rrl
                            INNER JOIN @tableIds t
						        ON rrl.RepositoryId = t.RepositoryId 
							    AND rrl.RepositoryRemarkId = t.Id
	                        INNER JOIN PO.Repository r 
    		                    ON r.Id = rrl.RepositoryId
						ORDER BY rrl.RepositoryId, rrl.RepositoryRemarkId, rrl.Sort "))
				{
					dataCommand.Parameters.Add(RepositoryDal.CreateTableIdSqlParameter(repositoryConceptEntityKeys, "tableIds"));
					dataCommand.SetParam("language", language);
					dataCommand.SetParam("country", country);
					using (var dataReader = dataCommand.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								// The dictionary key pairs the RepositoryId and remark Id read
								// from the row, the same pair the caller uses in
								// RepositoryRemark.Key.
								RepositoryConceptEntityKey key = default(RepositoryConceptEntityKey);
								key.RepositoryId = dataReader.GetGuidValue("RepositoryId");
								key.Id = dataReader.GetGuidValue("RepositoryRemarkId");
								var remarkListValue = new RepositoryRemarkListValue();
								remarkListValue.Id = dataReader.GetGuidValue("Id");
								remarkListValue.RemarkKey = key;
								remarkListValue.Value = dataReader.GetStringValue("Value");
								remarkListValue.Sort = dataReader.GetValue<int>("Sort");
								if (!list.ContainsKey(key))
								{
									list.Add(key, new List<RepositoryRemarkListValue>());
								}

								list[key].Add(remarkListValue);
							}
						}
					}
				}

				if (result.IsSuccess)
				{
					// Every requested key gets at least an empty list. For example, keys K1 and K2
					// with choices only for K1 give K2 → an empty list.
					foreach (var key in repositoryConceptEntityKeys)
					{
						if (!list.ContainsKey(key))
						{
							list.Add(key, new List<RepositoryRemarkListValue>());
						}
					}
				}

				if (!result.IsSuccess)
				{
					list.Clear();
				}

				access.Complete();
			}

			result.Value = list;

			return result;
		}

		/// <summary>
		/// Create a remark entity from the current row of a data reader
		/// </summary>
		/// <param name="dataReader">the data reader</param>
		/// <returns>a remark loaded in memory from database</returns>
		private static RepositoryRemark CreateRepositoryEntity(LanlavikDataAccess.DataAccessReaderResult dataReader)
		{
			var result = new RepositoryRemark()
			{
				Key = new RepositoryConceptEntityKey()
				{
					Id = dataReader.GetGuidValue("Id"),
					RepositoryId = dataReader.GetGuidValue("RepositoryId")
				}
			};
			// A remark whose category column is null, or empty by IsNullOrEmpty, gets a null
			// RemarksCategoryKey. Otherwise the key pairs the category id with the row's
			// repository id.
			var remarksCategoryId = dataReader.GetNullableValue<Guid>("RepositoryRemarksCategoryId");
			if (remarksCategoryId.IsNullOrEmpty())
			{
				result.RemarksCategoryKey = null;
			}
			else
			{
				result.RemarksCategoryKey = new RepositoryConceptEntityKey()
				{
					Id = remarksCategoryId.Value,
					RepositoryId = dataReader.GetGuidValue("RepositoryId")
				};
			}

			result.Code = dataReader.GetStringValue("Code");
			result.Name = dataReader.GetStringValue("Name");
			result.Kind = LanlavikData.EnumHelper.GetValueOfEnum<RemarkKind>(dataReader.GetStringValue("Kind"));
			result.ConceptKind = LanlavikData.EnumHelper.GetValueOfEnum<RemarkConceptKind>(dataReader.GetStringValue("ConceptKind"));
			result.SubConceptKind = LanlavikData.EnumHelper.GetValueOfEnum<RemarkSubConceptKind>(dataReader.GetStringValue("SubConceptKind"));
			result.FormatText = dataReader.GetStringValue("FormatText");
			result.MinValue = dataReader.GetNullableValue<decimal>("MinValue");
			result.MaxValue = dataReader.GetNullableValue<decimal>("MaxValue");
			// Same sow and boar mapping from SubConceptKind as CreateEntity.
			result.IsUsedForSow = result.SubConceptKind == RemarkSubConceptKind.Sow || result.SubConceptKind == RemarkSubConceptKind.SowOrBoar;
			result.IsUsedForBoar = result.SubConceptKind == RemarkSubConceptKind.Boar || result.SubConceptKind == RemarkSubConceptKind.SowOrBoar;

			return result;
		}
		#endregion

		#region RepositoryConceptLinks

		/// <summary>
		/// Load RepositoryConceptLinks
		/// </summary>
		/// <param name="domainId">DomainId</param>
		/// <param name="farmId">FarmId</param>
		/// <param name="repositoryConceptEntityKey">RepositoryConceptEntityKey</param>
		/// <returns>BusinessResult with repositoryConceptLinksId</returns>
		internal static LanlavikData.BusinessResult<Guid?> LoadRepositoryConceptLinks(int domainId, Guid farmId, RepositoryConceptEntityKey repositoryConceptEntityKey)
		{
			var result = new LanlavikData.BusinessResult<Guid?>() { Value = null };
			using (var access = new PODataAccessSession(result))
			{
				using (var dataCommand = access.CreateSqlCommand(string.Empty))
				{
					// Finds the farm remark linked to one repository remark in this domain and
					// farm. Only the first row is read, and its ConceptId is returned; Value stays
					// null when no link exists.
					dataCommand.CommandText += @"
                        SELECT TOP 1 rcl.ConceptId, rcl.IsLocked
                        FROM PO.Remark r
                            INNER JOIN PO.RepositoryConceptLink rcl 
                                ON rcl.DomainId = r.DomainId AND rcl.ConceptId = r.Id 
                                AND rcl.RepositoryId = @repositoryId AND rcl.RepositoryConceptId = @repositoryConceptId
                        WHERE r.DomainId = @domainId 
                          AND r.FarmId = @farmId
                        ORDER BY rcl.RepositoryId ";

					dataCommand.SetParam("domainId", domainId);
					dataCommand.SetParam("farmId", farmId);
					dataCommand.SetParam("repositoryId", repositoryConceptEntityKey.RepositoryId);
					dataCommand.SetParam("repositoryConceptId", repositoryConceptEntityKey.Id);
					using (var dataReader = dataCommand.ExecuteReader())
					{
						if (dataReader.Read())
						{
							result.Value = dataReader.GetGuidValue("ConceptId");
						}
					}
				}

				if (!result.IsSuccess)
				{
					// On failure the value is reset to null, so a failed lookup reads the same as
					// finding no link.
					result.Value = null;
				}

				access.Complete();
			}

			return result;
		}
		#endregion

		#region RemarkValue

		/// <summary>
		/// Load remarks values for conceptIds list
		/// </summary>
		/// <param name="domainId">domain id</param>
		/// <param name="conceptKind">concept kind</param>
		/// <param name="subConceptKind">sub concept kind</param>
		/// <param name="conceptIds">Ids of the breeders, or other concept, for which remarks values are required</param>
		/// <returns>The remarks values list for each concept id (beeders, ...)</returns>
		public static LanlavikData.BusinessResult<Dictionary<Guid, RemarkValues>> LoadRemarkValues(int domainId, RemarkConceptKind conceptKind, RemarkSubConceptKind subConceptKind, List<Guid> conceptIds)
		{
			var result = new LanlavikData.BusinessResult<Dictionary<Guid, RemarkValues>>();
			result.Value = new Dictionary<Guid, RemarkValues>();
			using (var access = new PODataAccessSession(result))
			{
				// Joins remarks to the kind's value table and to the table parameter of concept
				// ids, with the key column taken from GetRemarkValueConceptIdField. For example,
				// kind Breeder reads PO.BreederRemarkValue and joins rv.BreederId to the ids.
				using (var dataCommand = access.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, @" 
						SELECT t.Id AS ConceptId
                                , r.Id, r.Kind
                                , rv.BoolValue, rv.TextValue, rv.RemarkListValueId, rv.NumericValue, rv.DateValue, rv.TimeValue
						FROM PO.Remark r 
                                INNER JOIN {0} rv 
                                    ON r.DomainId = rv.DomainId AND r.Id = rv.RemarkId
                                INNER JOIN @tableIds t 
                                    ON rv.DomainId = t.DomainId AND rv.{1} = t.Id
                            WHERE r.DomainId = @domainId 
                                AND r.ConceptKind = @conceptKind ",
					   GetRemarkValueTable(conceptKind),
					   GetRemarkValueConceptIdField(conceptKind)))
				)
				{
					// Adds a SubConceptKind filter for every kind except Breeder and Tattooing;
					// for Event it is added only when a sub kind other than None is given. For
					// example, Event with None returns all event remarks, Event with Sow only the
					// Sow ones, and Piglets is always filtered. The appended text relies on the
					// trailing space at the end of the base SQL.
					if (conceptKind != RemarkConceptKind.Breeder
						&& conceptKind != RemarkConceptKind.Tattooing
						&& (conceptKind != RemarkConceptKind.Event || subConceptKind != RemarkSubConceptKind.None))
					{
						dataCommand.CommandText += "AND r.SubConceptKind = @subConceptKind ";
					}

					dataCommand.SetParam("domainId", domainId);
					dataCommand.SetParam("conceptKind", LanlavikData.EnumHelper.GetDataValue<RemarkConceptKind>(conceptKind));
					dataCommand.SetParam("subConceptKind", LanlavikData.EnumHelper.GetDataValue<RemarkSubConceptKind>(subConceptKind));
					dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, conceptIds, "tableIds"));
					using (var dataReader = dataCommand.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								var conceptId = dataReader.GetGuidValue("ConceptId");
								var value = new RemarkValue();
								value.RemarkId = dataReader.GetGuidValue("Id");
								value.ValueKind = LanlavikData.EnumHelper.GetValueOfEnum<RemarkKind>(dataReader.GetStringValue("Kind"));
								// Each kind reads its own column. A null Boolean becomes Unknown,
								// and a List row with a null choice id leaves Value unset. Simple
								// reads no column: the row's presence means true, which matches
								// CreateRemarkValueTableParameter writing Simple values with only
								// their ids.
								switch (value.ValueKind)
								{
									case RemarkKind.Boolean:
										var valueBoolean = dataReader.GetNullableValue<bool>("BoolValue");
										value.Value = valueBoolean.HasValue ? (valueBoolean.Value ? RemarkBooleanListValue.Yes : RemarkBooleanListValue.No) : RemarkBooleanListValue.Unknown;
										break;
									case RemarkKind.Date:
										value.Value = dataReader.GetNullableValue<DateTime>("DateValue");
										break;
									case RemarkKind.List:
										var valueId = dataReader.GetNullableValue<Guid>("RemarkListValueId");
										if (valueId.HasValue)
										{
											value.Value = valueId.Value;
										}

										break;
									case RemarkKind.Numeric:
										value.Value = dataReader.GetNullableValue<decimal>("NumericValue");
										break;
									case RemarkKind.Hour:
										value.Value = dataReader.GetNullableValue<decimal>("TimeValue");
										break;
									case RemarkKind.Text:
										value.Value = dataReader.GetStringValue("TextValue");
										break;
									case RemarkKind.Simple:
										value.Value = true;
										break;
								}

								if (!result.Value.ContainsKey(conceptId))
								{
									result.Value.Add(conceptId, new RemarkValues { ConceptKind = conceptKind, SubConceptKind = subConceptKind });
								}

								result.Value[conceptId].Values.Add(value);
							}
						}
					}
				}

				if (result.IsSuccess)
				{
					// Every requested concept id gets an entry, even one with no stored values, so
					// callers can index the result by any id they passed.
					foreach (var conceptId in conceptIds)
					{
						if (!result.Value.ContainsKey(conceptId))
						{
							result.Value.Add(conceptId, new RemarkValues { ConceptKind = conceptKind, SubConceptKind = subConceptKind });
						}
					}
				}

				if (!result.IsSuccess)
				{
					result.Value.Clear();
				}

				access.Complete();
			}

			return result;
		}

		/// <summary>
		/// Check remark values to save
		/// </summary>
		/// <param name="domainId">DomainId</param>
		/// <param name="farmId">FarmID</param>
		/// <param name="conceptKind">RemarkConceptKind</param>
		/// <param name="remarkValuesToSave">List or Remark Values to save</param>
		/// <returns>BusinessResult</returns>
		private static LanlavikData.BusinessResult CheckRemarkValues(int domainId, Guid farmId, RemarkConceptKind conceptKind, List<RemarkValuesToSave> remarkValuesToSave)
		{
			var result = new LanlavikData.BusinessResult();
			// Returns success without touching the database when there is nothing to check or
			// every concept's value list is empty.
			if (remarkValuesToSave == null || remarkValuesToSave.IsEmpty())
			{
				return result;
			}

			if (remarkValuesToSave.Where(rvts => !rvts.RemarkValues.Values.IsEmpty()).IsEmpty())
			{
				return result;
			}

			// All remarks of the kind for the farm, and their categories, are loaded once and
			// reused for every concept.
			var loadedRemark = LoadRemarks(domainId, farmId, conceptKind, null, RemarkPart.None);
			result.Merge(loadedRemark);
			if (result.IsSuccess)
			{
				var loadedCategories = RemarksCategoryDal.LoadRemarksCategories(domainId, farmId, conceptKind, RemarksCategoryPart.None);
				result.Merge(loadedCategories);
				if (result.IsSuccess)
				{
					foreach (var rvts in remarkValuesToSave)
					{
						foreach (var remarkValue in rvts.RemarkValues.Values)
						{
							var remark = loadedRemark.Value.FirstOrDefault(r => r.Id.IsEqual(remarkValue.RemarkId));
							// Each value is checked against its remark definition by
							// RemarkValueRule. A value whose remark id is not among the loaded
							// remarks is passed with a null remark.
							var checkResult = RemarkValueRule.CheckRemarkValue(remarkValue, remark);
							result.Merge(checkResult);
							if (result.IsSuccess && remarkValue.Value != null && remarkValue.ValueKind == RemarkKind.Numeric)
							{
								// A Numeric value that passes is replaced on the RemarkValue with
								// the result of UpdateValueWithFormatText for the remark's format.
								remarkValue.Value = FormatTextHelper.UpdateValueWithFormatText(Convert.ToDecimal(remarkValue.Value, CultureInfo.CurrentCulture), remark.FormatText);
							}
						}

						if (result.IsSuccess && loadedCategories.Value != null && !loadedCategories.Value.IsEmpty())
						{
							// Category totals are checked only for visible categories of the
							// concept's sub kind that have both an Operator and a ControlField.
							// The check runs only when the concept has at least one non-null value
							// in the category and a limit for that control field.
							foreach (var category in loadedCategories.Value.Where(rc => rc.SubConceptKind == rvts.RemarkValues.SubConceptKind && rc.Visible && rc.Operator.HasValue && rc.ControlField.HasValue))
							{
								var categoryRemarkIds = loadedRemark.Value.Where(r => r.RemarksCategoryId.IsEqual(category.Id)).Select(r => r.Id);
								var remarkValues = rvts.RemarkValues.Values.Where(rv => categoryRemarkIds.Any(id => id.IsEqual(rv.RemarkId)));
								if (remarkValues.Any(rv => categoryRemarkIds.Any(id => id.IsEqual(rv.RemarkId)) && rv.Value != null))
								{
									if (rvts.CategoryLimits.ContainsKey(category.ControlField.Value))
									{
										// Sums the values of the category's remarks, counting a
										// null as 0. For example, values 3 and 4 on two remarks of
										// the category give 7, which CheckCategoryTotal compares
										// with the limit stored under the category's ControlField.
										decimal valuesSum = rvts.RemarkValues.Values
											.Where(rv => categoryRemarkIds.Any(id => id.IsEqual(rv.RemarkId)))
											.Sum(rv => (decimal?)rv.Value ?? 0);
										var checkCategoryResult = RemarksCategoryRule.CheckCategoryTotal(category, valuesSum, rvts.CategoryLimits[category.ControlField.Value]);
										result.Merge(checkCategoryResult);
									}
								}
							}
						}

						if (!result.IsSuccess)
						{
							// The first failing concept stops the checks of the remaining ones.
							break;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Add remarks values
		/// </summary>
		/// <param name="domainId">DomainId</param>
		/// <param name="farmId">FarmId</param>
		/// <param name="conceptKind">RemarkConceptKind</param>
		/// <param name="conceptRemarkValuesToSave">List of concepts Remark Values to save</param>
		/// <returns>BusinessResult</returns>
		internal static LanlavikData.BusinessResult AddRemarkValues(int domainId, Guid farmId, RemarkConceptKind conceptKind, Dictionary<Guid, RemarkValuesToSave> conceptRemarkValuesToSave)
		{
			var result = new LanlavikData.BusinessResult();
			var validConceptRemarkValues = new Dictionary<Guid, RemarkValuesToSave>();
			foreach (var item in conceptRemarkValuesToSave)
			{
				// Keep only remark values not null
				var remarkValuesToSave = item.Value;
				// Besides nulls, the filter drops values with no remark id, Simple values that are
				// false, Boolean values left Unknown and List values with no choice id, so no row
				// is stored for them. The filtered list replaces RemarkValues.Values on the item
				// itself.
				remarkValuesToSave.RemarkValues.Values = remarkValuesToSave.RemarkValues.Values.Where(remarkValue => remarkValue != null
					&& !remarkValue.RemarkId.IsNullOrEmpty()
					&& remarkValue.Value != null
					&& (remarkValue.ValueKind != RemarkKind.Simple || (bool)remarkValue.Value)
					&& (remarkValue.ValueKind != RemarkKind.Boolean || (RemarkBooleanListValue)remarkValue.Value != RemarkBooleanListValue.Unknown) // Remark CheckBox true, false + undertermined
					&& (remarkValue.ValueKind != RemarkKind.List || (Guid)remarkValue.Value != Guid.Empty)).ToList();

				// Save the concept only if it has at least one remark value
				if (!remarkValuesToSave.RemarkValues.Values.IsEmpty())
				{
					validConceptRemarkValues.Add(item.Key, remarkValuesToSave);
				}
			}

			// If no concept keeps a value, nothing is validated or written.
			if (validConceptRemarkValues.IsEmpty())
			{
				return result;
			}

			using (var access = new PODataAccessSession(result))
			{
				// Validation sees only the filtered values and runs inside the same session as the
				// insert.
				result.Merge(CheckRemarkValues(domainId, farmId, conceptKind, new List<RemarkValuesToSave>(validConceptRemarkValues.Values)));
				if (result.IsSuccess)
				{
					// The kind's table and key column are concatenated into the INSERT, and each
					// record's ConceptId lands in that key column. Existing rows are not removed
					// here; UpdateRemarkValues deletes them first.
					using (var dataCommand = access.CreateSqlCommand(@"   
					INSERT INTO " + GetRemarkValueTable(conceptKind) + @" (DomainId, " + GetRemarkValueConceptIdField(conceptKind) + @", RemarkId, RemarkListValueId, BoolValue, NumericValue, TextValue, DateValue, TimeValue)
					SELECT DomainId, ConceptId, RemarkId, RemarkListValueId, BoolValue, NumericValue, TextValue, DateValue, TimeValue FROM @tableIds "))
					{
						dataCommand.Parameters.Add(CreateRemarkValueTableParameter(domainId, validConceptRemarkValues, "tableIds"));
						dataCommand.ExecuteNonQuery();
					}
				}

				if (result.IsSuccess)
				{
					access.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Create Remark Value table parameter
		/// </summary>
		/// <param name="domainId">DomainId</param>
		/// <param name="conceptRemarkValuesToSave">conceptRemarkValuesToSave</param>
		/// <param name="parameterName">ParameterName</param>
		/// <returns>the parameter</returns>
		private static SqlParameter CreateRemarkValueTableParameter(int domainId, Dictionary<Guid, RemarkValuesToSave> conceptRemarkValuesToSave, string parameterName)
		{
			var result = new SqlParameter(parameterName, SqlDbType.Structured);
			result.Direction = ParameterDirection.Input;
			result.TypeName = "[PO].[TypeTableRemarkValue]";
			if (conceptRemarkValuesToSave != null && !conceptRemarkValuesToSave.IsEmpty())
			{
				SqlDataRecord record;
				var data = new List<SqlDataRecord>();
				// Record fields that are not set stay null, so each row carries its ids plus only
				// the single value column of its kind. The metadata order must match the
				// [PO].[TypeTableRemarkValue] columns, because fields are set by ordinal.
				var metaData = new SqlMetaData[]
				{
						new SqlMetaData("DomainId", SqlDbType.Int)
					, new SqlMetaData("ConceptId", SqlDbType.UniqueIdentifier)
					, new SqlMetaData("RemarkId", SqlDbType.UniqueIdentifier)
					, new SqlMetaData("RemarkListValueId", SqlDbType.UniqueIdentifier)
					, new SqlMetaData("BoolValue", SqlDbType.Bit)
					, new SqlMetaData("NumericValue", SqlDbType.Decimal, 19, 4)
					, new SqlMetaData("TextValue", SqlDbType.VarChar, 100L)
					, new SqlMetaData("DateValue", SqlDbType.Date)
					, new SqlMetaData("TimeValue", SqlDbType.Decimal, 7, 0)
				};

				foreach (var conceptRemarkValues in conceptRemarkValuesToSave)
				{
					foreach (var remarkValue in conceptRemarkValues.Value.RemarkValues.Values)
					{
						record = new SqlDataRecord(metaData);
						record.SetInt32(0, domainId);
						record.SetGuid(1, conceptRemarkValues.Key);
						record.SetGuid(2, remarkValue.RemarkId);
						// Each value fills the column of its kind: Boolean stores true only for
						// Yes, List stores its choice id, Numeric and Hour their decimals, and
						// Text its string. Simple, and any kind not listed, writes only the ids. A
						// Value of a type other than the one its kind implies makes the cast
						// throw.
						switch (remarkValue.ValueKind)
						{
							case RemarkKind.Boolean:
								var valueBoolean = (RemarkBooleanListValue)remarkValue.Value;
								// Unknown has already been filtered out by AddRemarkValues, so No
								// stores false.
								record.SetBoolean(4, valueBoolean == RemarkBooleanListValue.Yes);
								break;
							case RemarkKind.Date:
								var valueDate = (DateTime)remarkValue.Value;
								record.SetDateTime(7, valueDate);
								break;
							case RemarkKind.List:
								var valueId = (Guid)remarkValue.Value;
								record.SetGuid(3, valueId);
								break;
							case RemarkKind.Numeric:
								var valueDecimal = (decimal)remarkValue.Value;
								record.SetDecimal(5, valueDecimal);
								break;
							case RemarkKind.Hour:
								var valueTime = (decimal)remarkValue.Value;
								record.SetDecimal(8, valueTime);
								break;
							case RemarkKind.Text:
								var valueTitle = remarkValue.Value.ToString();
								record.SetString(6, valueTitle);
								break;
							case RemarkKind.Simple:
							default:
								break;
						}

						data.Add(record);
					}
				}

				result.Value = data;
			}
			else
			{
				// As with list choices, a set with no rows is sent as a null value.
				result.Value = null;
			}

			return result;
		}

		/// <summary>
		/// Delete remark value
		/// </summary>
		/// <param name="domainId">domainId</param>
		/// <param name="conceptKind">RemarkConceptKind</param>
		/// <param name="conceptIds">Ids of Remark concepts to delete values for (breeders)</param>
		/// <returns>BusinessResult</returns>
		internal static LanlavikData.BusinessResult DeleteRemarkValues(int domainId, RemarkConceptKind conceptKind, IEnumerable<Guid> conceptIds)
		{
			var result = new LanlavikData.BusinessResult();
			using (var access = new PODataAccessSession(result))
			{
				// Deletes every stored value of the listed concepts, restricted through PO.Remark
				// to remarks of this concept kind. The restriction matters for Event and Piglets,
				// which share PO.BreedingEventRemarkValue: deleting a breeding event's Event
				// values leaves its Piglets values in place.
				using (var dataCommand = access.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, @"
					    DELETE rv 
                        FROM @tableIds t 
					        INNER JOIN {0} rv
                                ON rv.DomainId = t.DomainId 
                                AND rv.{1} = t.Id
					        INNER JOIN PO.Remark r 
                                ON r.DomainId = rv.DomainId
                                AND r.Id = rv.RemarkId
                        WHERE r.DomainId = @domainId 
                            AND r.ConceptKind = @conceptKind",
					GetRemarkValueTable(conceptKind),
					GetRemarkValueConceptIdField(conceptKind))))
				{
					dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, conceptIds, "tableIds"));
					dataCommand.SetParam("conceptKind", LanlavikData.EnumHelper.GetDataValue<RemarkConceptKind>(conceptKind));
					dataCommand.SetParam("domainId", domainId);
					dataCommand.ExecuteNonQuery();
				}

				if (result.IsSuccess)
				{
					access.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Update remarks values
		/// </summary>
		/// <param name="domainId">DomainId</param>
		/// <param name="farmId">FarmId</param>
		/// <param name="conceptKind">RemarkConceptKind</param>
		/// <param name="conceptRemarkValuesToSave">Dictionary of concepts Remark Values to save</param>
		/// <returns>BusinessResult</returns>
		internal static LanlavikData.BusinessResult UpdateRemarkValues(int domainId, Guid farmId, RemarkConceptKind conceptKind, Dictionary<Guid, RemarkValuesToSave> conceptRemarkValuesToSave)
		{
			var result = new LanlavikData.BusinessResult();
			using (var access = new PODataAccessSession(result))
			{
				// Values are validated before anything is deleted, so a rejected set leaves the
				// stored values as they were.
				result.Merge(CheckRemarkValues(domainId, farmId, conceptKind, new List<RemarkValuesToSave>(conceptRemarkValuesToSave.Values)));
				if (result.IsSuccess)
				{
					// The existing values of every concept in the dictionary are deleted before
					// the new set is inserted. A concept whose new values are all filtered out by
					// AddRemarkValues therefore ends up with none stored.
					result.Merge(DeleteRemarkValues(domainId, conceptKind, new List<Guid>(conceptRemarkValuesToSave.Keys)));
				}

				if (result.IsSuccess)
				{
					// AddRemarkValues filters and validates the values again before inserting
					// them.
					result.Merge(AddRemarkValues(domainId, farmId, conceptKind, conceptRemarkValuesToSave));
				}

				if (result.IsSuccess)
				{
					// Complete runs only when validation, the delete and the insert have all
					// succeeded.
					access.Complete();
				}
			}

			return result;
		}
		#endregion
	}
}

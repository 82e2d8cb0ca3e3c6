/*
 * Reads and writes remarks categories in PO.RemarksCategory, along with their links to repository
 * concepts, for a domain and usually one farm. Each method threads one BusinessResult through a
 * PODataAccessSession built on it. It rechecks IsSuccess after each step, so later steps are
 * skipped once an error is recorded, and most loaders then clear their list or null their value.
 * Writes validate first through CheckRemarksCategory, which chains rule, uniqueness, kind-change
 * and repository checks in that order. Rows become objects through CreateEntity and
 * CreateRepositoryEntity, link data comes from RepositoryDal, and an update also pushes the
 * category's new settings onto each of its remarks through RemarkDal.
 */
namespace Lanlavik.Porc.Core.Common.Remarks
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Lanlavik.Data;
	using Lanlavik.Data.SqlClient;
	using Lanlavik.Porc.Common;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Porc.Core.Common.Repositories;


	/// <summary>
	/// Holds no state: every method opens its own session, so one method may call another, as
	/// CheckRemarksCategoryKindChange does with LoadRemarksCategory.
	/// </summary>
	internal static class RemarksCategoryDal
	{

		/// <summary>
		/// Loads every category of one farm in the domain, ordered by Code then Name, without the
		/// usage columns. CreateEntity therefore runs with loadNumbers false, and IsRemarksLink and
		/// IsRemarkUsedAsInput are left unset. Repository links are not loaded, so each entity
		/// keeps the empty RepositoryConceptLinks from CreateEntity.
		/// </summary>
		internal static BusinessResult<List<RemarksCategory>> LoadRemarksCategories(int domainId, Guid farmId)
		{
			var result = new BusinessResult<List<RemarksCategory>>();
			var lst = new List<RemarksCategory>();

			using (var dac = new PODataAccessSession(result))
			{
				using (DataAccessCommand cmde = dac.CreateSqlCommand("" +
					@"
                        SELECT rc.Id, rc.FarmId, rc.Code, rc.Name, rc.Kind, rc.ConceptKind, rc.SubConceptKind, rc.FormatText
                            , rc.IsPreviewed, rc.PreviewOrder, rc.Visible, rc.WithSum, rc.Operator, rc.ControlField
                        FROM PO.RemarksCategory rc
                        WHERE rc.DomainId = @domainId
                            AND rc.FarmId = @farmId
                        ORDER BY rc.Code, rc.Name "))
				{
					cmde.SetParam("domainId", domainId);
					cmde.SetParam("farmId", farmId);

					using (DataAccessReaderResult dataReader = cmde.ExecuteReader())
					{
						// The loop also stops as soon as the result records an error, so reading
						// does not keep appending entities after a failure.
						while (dataReader.Read() && result.IsSuccess)
						{
							lst.Add(CreateEntity(dataReader, loadNumbers: false));
						}
					}

					// On failure the partial list is dropped, so this method never returns a
					// half-filled list alongside an error.
					if (!result.IsSuccess)
					{
						lst.Clear();
					}
				}
				dac.Complete();
			}

			// The list is assigned after the session is disposed; on failure it is empty rather
			// than null.
			result.Value = lst;
			return result;
		}


		/// <summary>
		/// Works like the farm loader above, but is restricted to one concept kind and computes
		/// usage flags in SQL. When part includes RepositoryConceptLink, the repository links for
		/// all loaded categories are fetched in one call and attached by category Id.
		/// </summary>
		internal static BusinessResult<List<RemarksCategory>> LoadRemarksCategories(int domainId, Guid farmId, RemarkConceptKind conceptKind, RemarksCategoryPart part)
		{
			var result = new BusinessResult<List<RemarksCategory>>();
			var lst = new List<RemarksCategory>();

			using (var dac = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					// The {0} placeholder is filled with the table chosen by
					// RemarkDal.GetRemarkValueTable for the concept kind. The outer apply looks
					// for one remark of the category that has a row in that table. Because the
					// inner filter requires NbUsedAsInput IS NOT NULL, NbRemarkLink and
					// NbUsedAsInput come back either both 1 or both NULL. ORDER BY 3, 4 sorts by
					// the third and fourth selected columns, Code and Name.
					using (DataAccessCommand cmde = dac.CreateSqlCommand("" +
						String.Format(
							@"
                        SELECT rc.Id, rc.FarmId, rc.Code, rc.Name, rc.Kind, rc.ConceptKind, rc.SubConceptKind, rc.FormatText
                            , rc.IsPreviewed, rc.PreviewOrder, rc.Visible, rc.WithSum, rc.Operator, rc.ControlField
                            , Used.NbRemarkLink, Used.NbUsedAsInput
                        FROM PO.RemarksCategory rc
                            OUTER APPLY (
                                SELECT TOP(1) 1 as NbRemarkLink, Used1.NbUsedAsInput
                                FROM PO.Remark r	
                                    OUTER APPLY (
                                        SELECT TOP(1) 1 as NbUsedAsInput
                                        FROM {0} rv
                                        WHERE r.DomainId = rv.DomainId AND r.Id = rv.RemarkId) as Used1
                                WHERE rc.DomainId = r.DomainId AND rc.Id = r.RemarksCategoryId
                                  AND Used1.NbUsedAsInput IS NOT NULL) as Used
                        WHERE rc.DomainId = @domainId
                            AND rc.ConceptKind = @remarkConceptKind
                            AND rc.FarmId = @farmId
                        ORDER BY 3, 4 ",
						RemarkDal.GetRemarkValueTable(conceptKind))))
					{
						cmde.SetParam("domainId", domainId);
						// The concept kind is passed as its data value, the same conversion
						// AddRemarksCategory uses when writing the column, so the filter matches
						// stored rows.
						cmde.SetParam("remarkConceptKind", EnumHelper.GetDataValue(conceptKind));
						cmde.SetParam("farmId", farmId);

						using (DataAccessReaderResult dataReader = cmde.ExecuteReader())
						{
							while (dataReader.Read() && result.IsSuccess)
							{
								lst.Add(CreateEntity(dataReader, loadNumbers: true));
							}
						}
					}
				}

				//Chargement des liaisons des ressources si nécessaire
				if (result.IsSuccess && part.HasFlag(RemarksCategoryPart.RepositoryConceptLink))
				{
					//Chargement des liaisons
					var repoliens = RepositoryDal.LoadRepositoryConceptLinks(domainId, lst.Select(rc => rc.Id).ToList());

					// Merging copies any link-loading error into the result; the links are
					// attached only if the result is still successful after the merge.
					result.Merge(repoliens);

					//Stockage des liaisons
					if (result.IsSuccess)
					{
						foreach (var remark in lst)
						{
							// Categories without links keep the empty RepositoryConceptLinks set
							// by CreateEntity instead of getting null.
							if (repoliens.Value.ContainsKey(remark.Id))
							{
								remark.RepositoryConceptLinks = repoliens.Value[remark.Id];
							}
						}
					}
				}

				// Clearing here covers failures from either the query or the link load.
				if (!result.IsSuccess)
				{
					lst.Clear();
				}

				dac.Complete();
			}

			result.Value = lst;
			return result;
		}


		/// <summary>
		/// Loads categories by explicit keys passed as a table-valued parameter, so rows from
		/// several domains and farms can come back in one round trip. There is no ORDER BY, keys
		/// with no matching row are skipped, and the list is not cleared on failure.
		/// </summary>
		internal static BusinessResult<List<RemarksCategory>> LoadRemarksCategories(List<ConceptKey> keys)
		{
			var result = new BusinessResult<List<RemarksCategory>>();
			result.Value = new List<RemarksCategory>();

			using (var dac = new PODataAccessSession(result))
			{
				using (var cmd = dac.CreateSqlCommand(
					@"
                        SELECT rc.Id, rc.FarmId, rc.Code, rc.Name, rc.Kind, rc.ConceptKind, rc.SubConceptKind, rc.FormatText
                            , rc.IsPreviewed, rc.PreviewOrder, rc.Visible, rc.WithSum, rc.Operator, rc.ControlField
						FROM @table t
                            INNER JOIN PO.RemarksCategory rc
                                ON rc.DomainId = t.DomainId AND rc.Id = t.Id"
					)
				)
				{
					// CreateTableIdSqlParameter builds the @table parameter from the key list; the
					// SQL joins on its DomainId and Id columns.
					cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(keys, "table"));

					using (var dataReader = cmd.ExecuteReader())
					{
						// IsSuccess is checked once before reading, not on each row as in the
						// other loaders.
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								result.Value.Add(CreateEntity(dataReader, loadNumbers: false));
							}
						}
					}
				}

				dac.Complete();
			}

			return result;
		}


		/// <summary>
		/// Loads one category by domain and Id, with usage flags and repository links. conceptKind
		/// only selects the remark value table for the usage subquery and is not used as a filter.
		/// When no row matches, the method returns null together with a RemarksCategoryUnknown
		/// error.
		/// </summary>
		internal static BusinessResult<RemarksCategory> LoadRemarksCategory(int domainId, RemarkConceptKind conceptKind, Guid id)
		{
			var result = new BusinessResult<RemarksCategory>();
			var remarksCategory = new RemarksCategory();

			using (var dac = new PODataAccessSession(result))
			{

				if (result.IsSuccess)
				{
					using (DataAccessCommand cmde = dac.CreateSqlCommand("" +
						String.Format(
							@"
                        SELECT rc.Id, rc.FarmId, rc.Code, rc.Name, rc.Kind, rc.ConceptKind, rc.SubConceptKind, rc.FormatText
                            , rc.IsPreviewed, rc.PreviewOrder, rc.Visible, rc.WithSum, rc.Operator, rc.ControlField
                            , Used.NbRemarkLink, Used.NbUsedAsInput
                        FROM PO.RemarksCategory rc
                            OUTER APPLY (
                                SELECT Top(1) 1 as NbRemarkLink, Used1.NbUsedAsInput
                                FROM PO.Remark r	
                                    OUTER APPLY (
                                        SELECT TOP(1) 1 as NbUsedAsInput
                                        FROM {0} rv
                                        WHERE r.DomainId = rv.DomainId AND r.Id = rv.RemarkId) as Used1
                                WHERE rc.DomainId = r.DomainId AND rc.Id = r.RemarksCategoryId
                                    AND Used1.NbUsedAsInput IS NOT NULL) as Used
                        WHERE rc.DomainId = @domainId
                            AND rc.Id = @remarksCategoryId ",
						RemarkDal.GetRemarkValueTable(conceptKind))))
					{
						cmde.SetParam("domainId", domainId);
						cmde.SetParam("remarksCategoryId", id);

						using (DataAccessReaderResult dataReader = cmde.ExecuteReader())
						{
							if (result.IsSuccess)
							{
								// Only the first row is read; no row means the Id is unknown in
								// this domain.
								if (dataReader.Read())
								{
									remarksCategory = CreateEntity(dataReader, loadNumbers: true);
								}
								else
								{
									result.AddError(BusinessErrorKindsCore.RemarksCategoryUnknown, "Errors.UnknownElement");
								}
							}
						}
					}
				}

				if (result.IsSuccess)
				{
					//Chargement des liaisons
					var repoliens = RepositoryDal.LoadRepositoryConceptLinks(domainId, new List<Guid>() { remarksCategory.Id });

					result.Merge(repoliens);

					//Stockage des liaisons
					if (result.IsSuccess && repoliens.Value.ContainsKey(remarksCategory.Id))
					{
						remarksCategory.RepositoryConceptLinks = repoliens.Value[remarksCategory.Id];
					}
				}

				// Any error, including the unknown-Id one, turns the value into null rather than
				// the blank entity created at the start.
				if (!result.IsSuccess)
				{
					remarksCategory = null;
				}

				dac.Complete();
			}

			result.Value = remarksCategory;
			return result;
		}


		/// <summary>
		/// Inserts a new category after validation, then saves its repository links in the same
		/// session; Complete is reached only if both steps succeeded. An empty remark list is
		/// passed to validation, which makes the kind-change check do nothing.
		/// </summary>
		internal static BusinessResult AddRemarksCategory(int domainId, Guid farmId, RemarksCategory remarksCategory)
		{
			// The session is built on the validation result, so a failed check skips both the
			// insert and the link save.
			var result = CheckRemarksCategory(domainId, farmId, remarksCategory, new List<Remark>());

			using (var dac = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					using (DataAccessCommand cmde = dac.CreateSqlCommand("" +
						@"
                        INSERT INTO PO.RemarksCategory (DomainId, FarmId, Id, Code, Name, Kind, ConceptKind, SubConceptKind
                            , FormatText, IsPreviewed, PreviewOrder, Visible, WithSum, Operator, ControlField)
                        VALUES (@domainId, @farmId, @remarksCategoryId, @code, @name, @kind, @conceptKind, @subConceptKind
                            , @formatText, @isPreviewed, @previewOrder, @visible, @withSum, @operator, @controlField) "))
					{
						cmde.SetParam("domainId", domainId);
						cmde.SetParam("farmId", farmId);
						cmde.SetParam("remarksCategoryId", remarksCategory.Id);
						cmde.SetParam("code", remarksCategory.Code);
						cmde.SetParam("name", remarksCategory.Name);
						cmde.SetParam("kind", EnumHelper.GetDataValue(remarksCategory.Kind));
						cmde.SetParam("conceptKind", EnumHelper.GetDataValue(remarksCategory.ConceptKind));
						cmde.SetParam("subConceptKind", EnumHelper.GetDataValue(remarksCategory.SubConceptKind));
						cmde.SetParam("formatText", remarksCategory.FormatText);
						cmde.SetParam("isPreviewed", remarksCategory.IsPreviewed);
						cmde.SetParam("previewOrder", remarksCategory.PreviewOrder);
						cmde.SetParam("visible", remarksCategory.Visible);
						cmde.SetParam("operator", remarksCategory.Operator);
						cmde.SetParam("withSum", remarksCategory.WithSum);
						// ControlField is nullable, so a null is written as a database null
						// instead of being converted.
						cmde.SetParam("controlField", remarksCategory.ControlField == null ? null : EnumHelper.GetDataValue(remarksCategory.ControlField));

						cmde.ExecuteNonQuery();
					}
				}

				//Sauvegarde des liaisons du référentiel
				if (result.IsSuccess && remarksCategory.RepositoryConceptLinks != null && !remarksCategory.RepositoryConceptLinks.Links.IsNullOrEmpty())
				{
					// Links are saved only when the category carries at least one.
					// SaveRepositoryConceptLinks takes a dictionary keyed by concept Id, so a
					// one-entry map is built for this single category.
					var dictionary = new Dictionary<Guid, RepositoryConceptLinks>();
					dictionary.Add(remarksCategory.Id, remarksCategory.RepositoryConceptLinks);

					result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, dictionary));
				}

				if (result.IsSuccess)
				{
					dac.Complete();
				}
			}

			return result;
		}


		/// <summary>
		/// Updates a category and keeps its remarks consistent with it. The method loads the
		/// category's current remarks, validates against them and writes the row. Then, if Kind,
		/// SubConceptKind or IsPreviewed changed, or FormatText changed on a Double kind, it
		/// rewrites every remark. Finally it saves the repository links. Complete is reached only
		/// if every step succeeded.
		/// </summary>
		internal static BusinessResult UpdateRemarksCategory(int domainId, Guid farmId, RemarksCategory remarksCategory)
		{
			var result = new BusinessResult();

			// The remarks are loaded before the update, so they reflect the stored state.
			// remarks.Value[0] then serves as the previous settings, both in validation and in the
			// propagation step below.
			var remarks = RemarkDal.LoadRemarks(domainId, farmId, remarksCategory.ConceptKind, remarksCategory.Id, RemarkPart.None);
			result.Merge(remarks);

			if (result.IsSuccess)
			{
				// The check result replaces result instead of being merged into it; nothing is
				// lost because the result had no errors at this point.
				result = CheckRemarksCategory(domainId, farmId, remarksCategory, remarks.Value);
			}

			if (result.IsSuccess)
			{
				// The session is created only after validation has passed, unlike in
				// AddRemarksCategory, which creates it in every case.
				using (var dac = new PODataAccessSession(result))
				{
					if (result.IsSuccess)
					{
						using (DataAccessCommand cmde = dac.CreateSqlCommand("" +
							@"
                            UPDATE PO.RemarksCategory
                            SET Code = @code
                                , Name = @name
                                , Kind = @kind
                                , ConceptKind = @conceptKind
                                , SubConceptKind = @subConceptKind
                                , FormatText = @formatText
                                , IsPreviewed = @isPreviewed
                                , PreviewOrder = @previewOrder
                                , Visible = @visible
                                , Operator = @operator
                                , WithSum = @withSum
                                , ControlField = @controlField
                            WHERE DomainId = @domainId 
                                AND Id = @remarksCategoryId "))

						{
							cmde.SetParam("domainId", domainId);
							cmde.SetParam("remarksCategoryId", remarksCategory.Id);
							cmde.SetParam("code", remarksCategory.Code);
							cmde.SetParam("name", remarksCategory.Name);
							cmde.SetParam("kind", EnumHelper.GetDataValue(remarksCategory.Kind));
							cmde.SetParam("conceptKind", EnumHelper.GetDataValue(remarksCategory.ConceptKind));
							cmde.SetParam("subConceptKind", EnumHelper.GetDataValue(remarksCategory.SubConceptKind));
							cmde.SetParam("formatText", remarksCategory.FormatText);
							cmde.SetParam("isPreviewed", remarksCategory.IsPreviewed);
							cmde.SetParam("previewOrder", remarksCategory.PreviewOrder);
							cmde.SetParam("visible", remarksCategory.Visible);
							cmde.SetParam("operator", remarksCategory.Operator);
							cmde.SetParam("withSum", remarksCategory.WithSum);
							cmde.SetParam("controlField", remarksCategory.ControlField == null ? null : EnumHelper.GetDataValue(remarksCategory.ControlField));

							cmde.ExecuteNonQuery();
						}
					}

					//Si le type du critère, le FormatText ou le sous-type de concept a été modifié, il faut impacter la valeur de certains critères
					if (result.IsSuccess && remarks != null && remarks.Value.Count > 0)
					{
						// The first remark stands for the previous category state. Example: on a
						// Double category, a FormatText change alone triggers propagation. The
						// same FormatText change on a List category does not trigger it unless
						// another compared field changed too.
						if (remarksCategory.Kind != remarks.Value[0].Kind 
							|| remarksCategory.SubConceptKind != remarks.Value[0].SubConceptKind
							|| (remarksCategory.Kind == RemarkKind.Double && remarksCategory.FormatText != remarks.Value[0].FormatText)
							|| remarksCategory.IsPreviewed != remarks.Value[0].IsPreviewed)
						{
							foreach (Remark remark in remarks.Value)
							{
								// When the category becomes a list, remarks that were not lists
								// are hidden; remarks that were already lists keep their
								// visibility.
								if (remarksCategory.Kind == RemarkKind.List && remark.Kind != RemarkKind.List)
								{
									remark.Visible = false;
								}

								// On retire la liste des valeurs possibles sur le critère s'il n'est pas de type liste
								if (remarksCategory.Kind != RemarkKind.List && remark.Kind == RemarkKind.List)
								{
									remark.RemarkListValues.Clear();
								}

								// Every field is copied whichever one changed, and MinValue and
								// MaxValue are reformatted with the new FormatText through
								// FormatTextHelper.
								remark.IsUsedForSow = remarksCategory.IsUsedForSow;
								remark.IsUsedForBoar = remarksCategory.IsUsedForBoar;
								remark.SubConceptKind = remarksCategory.SubConceptKind;
								remark.Kind = remarksCategory.Kind;
								remark.FormatText = remarksCategory.FormatText;
								remark.IsPreviewed = remarksCategory.IsPreviewed;
								remark.MinValue = FormatTextHelper.UpdateValueWithFormatText(remark.MinValue, remarksCategory.FormatText);
								remark.MaxValue = FormatTextHelper.UpdateValueWithFormatText(remark.MaxValue, remarksCategory.FormatText);

								// Each remark is saved separately, and errors are merged without
								// stopping the loop, so later remarks are still attempted. A
								// failed save then keeps Complete from being reached.
								var resultSave = RemarkDal.UpdateRemark(domainId, farmId, remark, null, null);
								result.Merge(resultSave);

							}
						}
					}

					//Sauvegarde des liaisons du référentiel
					if (result.IsSuccess && remarksCategory.RepositoryConceptLinks != null && !remarksCategory.RepositoryConceptLinks.Links.IsNullOrEmpty())
					{
						// This uses the single-category overload of SaveRepositoryConceptLinks,
						// unlike the dictionary form in AddRemarksCategory.
						result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, remarksCategory.Id, remarksCategory.RepositoryConceptLinks));
					}

					if (result.IsSuccess)
					{
						dac.Complete();
					}

				}
			}

			return result;
		}


		/// <summary>
		/// Controls a remarks category
		/// </summary>
		/// <param name="farmId"></param>
		/// <param name="remarksCategory"></param>
		/// <returns></returns>
		private static BusinessResult CheckRemarksCategory(int domainId, Guid farmId, RemarksCategory remarksCategory, List<Remark> remarks)
		{
			// Each stage runs only if the earlier ones passed: field rules, then the database
			// uniqueness query, then the kind-change test against existing remarks, then
			// repository link consistency. Only the first failing stage reports its errors.
			BusinessResult result = RemarksCategoryRule.CheckRemarksCategory(remarksCategory);

			if (result.IsSuccess)
			{
				result.Merge(CheckRemarksCategoryUniqueCodeName(domainId, farmId, remarksCategory));
			}

			//Si le type du critère a été modifié              
			//alors il faut que le concept soit supprimé
			if (result.IsSuccess)
			{
				result.Merge(CheckRemarksCategoryKindChange(domainId, remarksCategory, remarks));
			}

			//On lit les informations des référentiels auxquels le critère est lié
			//S'il y en a
			if (result.IsSuccess)
			{
				result.Merge(CheckRepositoryRemarksCategory(remarksCategory));
			}


			return result;
		}


		/// <summary>
		/// Checks that a category still matches each repository category it is linked to. For every
		/// link with a Key, the method loads the categories of that link's repository and finds the
		/// one with the same Key. It then applies the strong attribute comparison when the link is
		/// locked and the weak one otherwise. A missing match or an empty load adds no error; each
		/// mismatch adds RemarkRepositoryError6 against the link collection.
		/// </summary>
		private static BusinessResult CheckRepositoryRemarksCategory(RemarksCategory remarksCategory)
		{
			var result = new BusinessResult();
			RepositoryRemarksCategory repo = null;

			//S'il n'y a pas de liaisons avec les référentiels, 
			//ou que la liste des liaisons est vides
			//alors on saute toute l'étape
			if (remarksCategory.RepositoryConceptLinks != null && !remarksCategory.RepositoryConceptLinks.Links.IsNullOrEmpty())
			{
				var categorylinks = remarksCategory.RepositoryConceptLinks.Links.Where(item => item.Key != null);

				if (!categorylinks.IsNullOrEmpty())
				{
					foreach (var repositoryConceptLink in categorylinks)
					{
						//On charge le référentiel
						var rrcs = new RemarksCategoryService().LoadRepositoryRemarksCategories(repositoryConceptLink.RepositoryId);
						result.Merge(rrcs);

						//On cherche la ressource parmi la liste renvoyée
						if (result.IsSuccess && !rrcs.Value.IsNullOrEmpty())
						{
							// repo is reassigned for every link, so it only refers to the current
							// link's match.
							repo = rrcs.Value.FirstOrDefault(item => item.Key == repositoryConceptLink.Key);

							//On vérifie que le caractère vérouillé ou non du critère est le même que la ressource
							if (repo != null)
							{
								//S'il y a un vérouillage fort
								if (repositoryConceptLink.IsLocked)
								{
									if (!RemarksCategoryRule.AreEqualStrongLinkMinimalAttributes(remarksCategory, repo))
									{
										result.AddError(() => categorylinks, BusinessErrorKindsCore.RemarkRepositoryError6,
											"Core.Common.Remarks.RemarksCategoryControl.RemarkRepositoryError6", repo.Name, remarksCategory.Name);
									}
								}
								else //S'il n'y a pas de vérouillage fort, on utilise le vérouillage faible
								{
									if (!RemarksCategoryRule.AreEqualWeakLinkMinimalAttributes(remarksCategory, repo))
									{
										result.AddError(() => categorylinks, BusinessErrorKindsCore.RemarkRepositoryError6,
											"Core.Common.Remarks.RemarksCategoryControl.RemarkRepositoryError6", repo.Name, remarksCategory.Name);
									}

								}
							}
						}

					}
				}
			}

			return result;
		}


		/// <summary>
		/// Vérifie qu'un un critère n'existe pas avec le même code, nom
		/// </summary>
		/// <param name="remarksCategory"></param>
		/// <returns></returns>
		public static BusinessResult CheckRemarksCategoryUniqueCodeName(int domainId, Guid farmId, RemarksCategory remarksCategory)
		{
			// Looks for other categories of the same farm and concept kind that share the Code or
			// the Name. The SQL narrows the rows down to candidates, then POStringHelper.AreEqual
			// decides which field matched so the right error is raised; a single row can raise
			// both errors.
			var result = new BusinessResult();

			List<RemarksCategory> lstRemarksCategory = new List<RemarksCategory>();
			RemarksCategory rc1 = null;

			using (var dac = new PODataAccessSession(result))
			{
				if (result.IsSuccess)
				{
					using (DataAccessCommand cmde = dac.CreateSqlCommand("" +
						@"
                        SELECT Code, Name
                        FROM PO.RemarksCategory 
                        WHERE DomainId = @domainId 
                            AND FarmId = @farmId
                            AND Id != @id 
                            AND (ConceptKind = @conceptKind1 
                                OR (@conceptKind2 IS NOT NULL AND ConceptKind = @conceptKind2))
                            AND (Code = @code OR Name = @name) "))
					{
						cmde.SetParam("domainId", domainId);
						cmde.SetParam("farmid", farmId);
						cmde.SetParam("conceptKind1", EnumHelper.GetDataValue(remarksCategory.ConceptKind));

						//On teste avec le code et le nom de concept opposé (Sow <-> Boar)  
						string conceptKind2 = null;
						// conceptKind2 stays null for every kind except Breeder, and a null
						// @conceptKind2 makes its OR branch false, leaving only the ConceptKind =
						// @conceptKind1 test.
						switch (remarksCategory.ConceptKind)
						{
							case RemarkConceptKind.Breeder:
								conceptKind2 = EnumHelper.GetDataValue(RemarkConceptKind.Breeder);
								break;
						}
						cmde.SetParam("conceptKind2", conceptKind2);

						// Passing the category's own Id excludes its row, so an update that keeps
						// its Code and Name is not reported as a duplicate.
						cmde.SetParam("id", remarksCategory.Id);
						cmde.SetParam("code", remarksCategory.Code);
						cmde.SetParam("name", remarksCategory.Name);

						using (DataAccessReaderResult dataReader = cmde.ExecuteReader())
						{
							while (dataReader.Read())
							{
								// IsSuccess is checked on each row, so rows read after an error
								// are ignored while the reader keeps advancing.
								if (result.IsSuccess)
								{
									rc1 = new RemarksCategory();
									rc1.Code = dataReader.GetStringValue("Code");
									rc1.Name = dataReader.GetStringValue("Name");
									lstRemarksCategory.Add(rc1);
								}
							}
						}
					}
				}
				dac.Complete();
			}

			if (result.IsSuccess)
			{
				//on vérifie si on retrouve le nom ou le code
				foreach (RemarksCategory rc in lstRemarksCategory)
				{
					// Example: an existing row whose Code matches but whose Name differs adds only
					// the code error. A row matching both adds two errors, and several matching
					// rows each add their own.
					if (POStringHelper.AreEqual(rc.Code, remarksCategory.Code))
					{
						result.AddError(() => remarksCategory.Code, BusinessErrorKindsCore.RemarksCategoryCodeAlreadyUsed,
							"//Core.Common.Errors.RemarksCategoryCodeExists", rc.Code);
					}

					if (POStringHelper.AreEqual(rc.Name, remarksCategory.Name))
					{
						result.AddError(() => remarksCategory.Name, BusinessErrorKindsCore.RemarksCategoryNameAlreadyUsed,
							"//Core.Common.Errors.RemarksCategoryNameExists", rc.Name);
					}
				}
			}


			return result;
		}


		/// <summary>
		/// Blocks changes once any existing remark is marked IsUsedAsInput. In that case the Kind
		/// may not change, nor the FormatText of a Double kind. If those pass, Operator and
		/// ControlField must equal the stored values. With an empty remark list, as passed by
		/// AddRemarksCategory, nothing is checked.
		/// </summary>
		private static BusinessResult CheckRemarksCategoryKindChange(int domainId, RemarksCategory remarksCategory, List<Remark> remarks)
		{
			var result = new BusinessResult();

			//Lit les infos de l'ancien critère et regarde si on a changé le kind
			if (result.IsSuccess && remarks.Count > 0)
			{
				// As in UpdateRemarksCategory, remarks[0] stands for the previous category
				// settings.
				var remarksUsedInValues = remarks.Where(remark => remark.IsUsedAsInput);
				if (remarksUsedInValues.Count() > 0)
				{
					if (remarksCategory.Kind != remarks[0].Kind
						|| (remarksCategory.Kind == RemarkKind.Double && remarksCategory.FormatText != remarks[0].FormatText))
					{
						result.AddError(() => remarksCategory.Kind, BusinessErrorKindsCore.RemarksCategoryUnmodifiedData,
							"Core.Common.Errors.RemarksCategoryUnmodifiedData");
					}
					if (result.IsSuccess)
					{
						//Si l'opérateur ou le control field a été modifié alors il faut que le concept n'existe pas déjà dans les mises bas ou saillie.
						var resultOld = LoadRemarksCategory(domainId, remarksCategory.ConceptKind, remarksCategory.Id);
						result.Merge(resultOld);

						if (result.IsSuccess && resultOld.Value != null)
						{

							if (resultOld.Value.Operator != remarksCategory.Operator ||
								   resultOld.Value.ControlField != remarksCategory.ControlField)
							{
								result.AddError(() => remarksCategory.Operator, BusinessErrorKindsCore.RemarksCategoryControlUnmodifiedData,
									"Core.Common.Errors.RemarksCategoryControlUnmodifiedData");
							}
						}
					}
				}
			}
			return result;
		}


		/// <summary>
		/// Supprime les critères de concepts
		/// </summary>
		/// <param name="domainId"></param>
		/// <param name="remarksCategoryIds"></param>
		/// <returns></returns>
		internal static BusinessResult DeleteRemarksCategories(int domainId, List<Guid> remarksCategoryIds)
		{
			// Deletes several categories in one session in three steps: clear the PO.Remark
			// references, delete the category rows, then delete their repository concept links.
			// Clearing references first leaves no remark pointing at a removed category, and the
			// remarks themselves are kept. Ids that match nothing simply affect no rows.
			var result = new BusinessResult();

			using (var dac = new PODataAccessSession(result))
			{
				//On dé-référence les critères de la table PO.Remark s'ils existent
				if (result.IsSuccess)
				{
					using (DataAccessCommand cmde = dac.CreateSqlCommand("" +
						@"
                        UPDATE PO.Remark
                        SET RemarksCategoryId = Null
                        FROM PO.Remark r 
                            INNER JOIN @tableIds t ON r.DomainId = t.DomainId AND r.RemarksCategoryId = t.Id "))
					{
						// The table parameter pairs each Id with the given domainId, matching the
						// join on DomainId and Id.
						cmde.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, remarksCategoryIds, "tableIds"));

						cmde.ExecuteNonQuery();
					}
				}

				//On supprime les critères de la liste grâce à leurs identifiants
				if (result.IsSuccess)
				{
					using (DataAccessCommand cmde = dac.CreateSqlCommand("" +
						@"
                        DELETE PO.RemarksCategory
                        FROM PO.RemarksCategory rc
                            INNER JOIN @tableIds t ON rc.DomainId = t.DomainId AND rc.Id = t.Id "))
					{
						// The same Id list is passed again as a new table parameter for this
						// command.
						cmde.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, remarksCategoryIds, "tableIds"));

						cmde.ExecuteNonQuery();
					}
				}

				//On supprime les liaisons critères -> ressources susceptibles d'exister
				if (result.IsSuccess)
				{
					// Link rows are removed last, and Complete is reached only if all three steps
					// succeeded.
					result.Merge(RepositoryDal.DeleteRepositoryConceptLinks(domainId, remarksCategoryIds));
				}

				if (result.IsSuccess)
				{
					dac.Complete();
				}
			}
			return result;
		}


		/// <summary>
		/// Maps one reader row to a category. Enum columns are read as strings and converted by
		/// EnumHelper, and an empty or null ControlField becomes null. IsUsedForSow and
		/// IsUsedForBoar are derived from SubConceptKind rather than read. Usage flags are read
		/// only when loadNumbers is true, which only the queries that select NbRemarkLink and
		/// NbUsedAsInput pass.
		/// </summary>
		private static RemarksCategory CreateEntity(DataAccessReaderResult dataReader, bool loadNumbers)
		{
			var remarksCategory = new RemarksCategory();

			remarksCategory.Id = dataReader.GetGuidValue("Id");
			remarksCategory.Code = dataReader.GetStringValue("Code");
			remarksCategory.Name = dataReader.GetStringValue("Name");
			remarksCategory.Kind = EnumHelper.GetValueOfEnum<RemarkKind>(dataReader.GetStringValue("Kind"));
			remarksCategory.ConceptKind = EnumHelper.GetValueOfEnum<RemarkConceptKind>(dataReader.GetStringValue("ConceptKind"));
			remarksCategory.SubConceptKind = EnumHelper.GetValueOfEnum<RemarkSubConceptKind>(dataReader.GetStringValue("SubConceptKind"));
			remarksCategory.FormatText = dataReader.GetStringValue("FormatText");
			remarksCategory.IsPreviewed = dataReader.GetValue<Boolean>("IsPreviewed");
			remarksCategory.PreviewOrder = dataReader.GetNullableValue<int>("PreviewOrder");
			remarksCategory.Visible = dataReader.GetValue<Boolean>("Visible");
			remarksCategory.Operator = dataReader.GetNullableValue<CompareOperator>("Operator");
			remarksCategory.WithSum = dataReader.GetNullableValue<Boolean>("WithSum");
			var controlField = dataReader.GetStringValue("ControlField");
			if (controlField.IsNullOrEmpty())
			{
				remarksCategory.ControlField = null;
			}
			else
			{
				remarksCategory.ControlField = EnumHelper.GetValueOfEnum<RemarksCategoryControlField>(controlField);
			}
			// Example: ServiceBoth sets both flags, Service sets only IsUsedForSow, Qualification
			// sets only IsUsedForBoar, and any other sub-kind sets neither.
			remarksCategory.IsUsedForSow = remarksCategory.SubConceptKind == RemarkSubConceptKind.Service || remarksCategory.SubConceptKind == RemarkSubConceptKind.ServiceBoth;
			remarksCategory.IsUsedForBoar = remarksCategory.SubConceptKind == RemarkSubConceptKind.Qualification || remarksCategory.SubConceptKind == RemarkSubConceptKind.ServiceBoth;
			if (loadNumbers)
			{
				// The usage columns are 1 or NULL, so any non-null value means true.
				remarksCategory.IsRemarksLink = dataReader.GetNullableValue<int>("NbRemarkLink") == null ? false : true;
			}

			if (loadNumbers)
			{
				remarksCategory.IsRemarkUsedAsInput = dataReader.GetNullableValue<int>("NbUsedAsInput") == null ? false : true;
			}

			// Every entity starts with an empty, non-null link collection; the loaders that fetch
			// links replace it when links exist.
			remarksCategory.RepositoryConceptLinks = new RepositoryConceptLinks();

			return remarksCategory;
		}



		/// <summary>
		/// Charge les critères du référentiel pour la langue du POISE
		/// </summary>
		/// <returns></returns>
		internal static BusinessResult<List<RepositoryRemarksCategory>> LoadRepositoryRemarksCategories(Guid repositoryId, string language, string country)
		{
			// Loads a repository's categories with names localized to the given language and
			// country, then attaches each category's inner links. An empty repositoryId adds an
			// error and skips the database, so an empty list comes back.
			var result = new BusinessResult<List<RepositoryRemarksCategory>>();
			var lst = new List<RepositoryRemarksCategory>();

			if (GuidHelper.IsNullOrEmpty(repositoryId))
			{
				result.AddError(BusinessErrorKindsCore.RepositoryBreedNull, "\\Core.Common.Errors.RepositoryRemarkNull");
			}

			if (result.IsSuccess)
			{

				using (var dac = new PODataAccessSession(result))
				{
					if (result.IsSuccess)
					{
						// Name falls back to the repository's own LanguageId and CountryId when
						// the requested pair yields null, through ISNULL over two
						// GetResourceString calls.
						using (DataAccessCommand cmde = dac.CreateSqlCommand("" +
							@"
                            SELECT c.Id, c.RepositoryId, c.Code, c.Kind, c.ConceptKind, c.SubConceptKind
                                , ISNULL(IW.GetResourceString(c.NameResourceId, @language, @country), IW.GetResourceString(c.NameResourceId, r.LanguageId, r.CountryId)) as Name
                                , c.FormatText, c.Operator, c.ControlField
                            FROM PO.RepositoryRemarksCategory c
	                            INNER JOIN PO.Repository r 
		                            ON r.Id = c.RepositoryId
                            WHERE r.Id = @repositoryId
                            ORDER BY c.Code"))
						{
							cmde.SetParam("repositoryId", repositoryId);
							cmde.SetParam("language", language);
							cmde.SetParam("country", country);

							using (DataAccessReaderResult dataReader = cmde.ExecuteReader())
							{
								while (dataReader.Read() && result.IsSuccess)
								{
									var entity = CreateRepositoryEntity(dataReader);

									if (result.IsSuccess)
									{
										lst.Add(entity);
									}
								}
							}
						}
					}

					//Récupération des liaisons des éléments de la liste
					if (result.IsSuccess)
					{
						// Links for all loaded keys are fetched in one call, and each category
						// then takes the entry stored under its Key.
						var repositoryLinks = RepositoryDal.LoadRepositoryLinks(lst.Select(rrc => rrc.Key)
							.ToList());

						result.Merge(repositoryLinks);

						// This tests the link result itself, not the merged result, before
						// attaching.
						if (repositoryLinks.IsSuccess)
						{
							foreach (var repositoryRemarksCategory in lst)
							{
								repositoryRemarksCategory.InnerLinks = repositoryLinks.Value[repositoryRemarksCategory.Key];
							}
						}
					}

					if (!result.IsSuccess)
					{
						lst.Clear();
					}
					dac.Complete();
				}
			}

			result.Value = lst;
			return result;
		}


		/// <summary>
		/// Maps a repository category row. The Key combines the row Id with its RepositoryId, and
		/// the sow and boar flags come from SubConceptKind exactly as in CreateEntity. Visible,
		/// WithSum and the preview fields are not in this query and are left unset.
		/// </summary>
		private static RepositoryRemarksCategory CreateRepositoryEntity(DataAccessReaderResult dataReader)
		{
			var category = new RepositoryRemarksCategory();

			category.Key = new RepositoryConceptEntityKey { Id = dataReader.GetGuidValue("Id"), RepositoryId = dataReader.GetGuidValue("RepositoryId") };
			category.Code = dataReader.GetStringValue("Code");
			category.Name = dataReader.GetStringValue("Name");
			category.Kind = EnumHelper.GetValueOfEnum<RemarkKind>(dataReader.GetStringValue("Kind"));
			category.ConceptKind = EnumHelper.GetValueOfEnum<RemarkConceptKind>(dataReader.GetStringValue("ConceptKind"));
			category.SubConceptKind = EnumHelper.GetValueOfEnum<RemarkSubConceptKind>(dataReader.GetStringValue("SubConceptKind"));
			category.FormatText = dataReader.GetStringValue("FormatText");
			category.Operator = dataReader.GetNullableValue<CompareOperator>("Operator");
			var controlField = dataReader.GetStringValue("ControlField");

			if (controlField.IsNullOrEmpty())
			{
				category.ControlField = null;
			}
			else
			{
				category.ControlField = EnumHelper.GetValueOfEnum<RemarksCategoryControlField>(controlField);
			}

			category.IsUsedForSow = category.SubConceptKind == RemarkSubConceptKind.Service || category.SubConceptKind == RemarkSubConceptKind.ServiceBoth;
			category.IsUsedForBoar = category.SubConceptKind == RemarkSubConceptKind.Qualification || category.SubConceptKind == RemarkSubConceptKind.ServiceBoth;

			return category;
		}



		/// <summary>
		/// Cherche les identifiants des ressources liées à un critère
		/// </summary>
		/// <param name="domainId"></param>
		/// <param name="farmId"></param>
		/// <param name="repositoryConceptEntityKey">Clef de la ressource</param>
		/// <returns>
		/// <para>Renvoie null une ligne pas trouvée, mais donc le critère n'est lié à aucune ressource.</para>
		/// </returns>
		internal static BusinessResult<Guid?> LoadRepositoryConceptLinks(int domainId, Guid farmId, RepositoryConceptEntityKey repositoryConceptEntityKey)
		{
			// Finds which category of the farm, if any, is linked to the given repository concept
			// and returns its Id as ConceptId. The value is null when no category of that farm in
			// the domain links to the concept. The link is matched on both RepositoryId and
			// repository concept Id, and only the first row is read.
			var result = new BusinessResult<Guid?>() { Value = null };

			using (var dac = new PODataAccessSession(result))
			{
				// The command is created empty, and its text is appended before the parameters are
				// set.
				using (var cmd = dac.CreateSqlCommand(""))
				{
					cmd.CommandText += @"
                        SELECT TOP 1 rcl.ConceptId, rcl.IsLocked
                        FROM PO.RemarksCategory rc
                            INNER JOIN PO.RepositoryConceptLink rcl 
                                ON rcl.DomainId = rc.DomainId AND rcl.ConceptId = rc.Id 
                                AND rcl.RepositoryId = @repositoryId AND rcl.RepositoryConceptId = @repositoryConceptId
                        WHERE rc.DomainId = @domainId 
                          AND rc.FarmId = @farmId
                        ORDER BY rcl.RepositoryId ";

					cmd.SetParam("domainId", domainId);
					cmd.SetParam("farmId", farmId);
					cmd.SetParam("repositoryId", repositoryConceptEntityKey.RepositoryId);
					cmd.SetParam("repositoryConceptId", repositoryConceptEntityKey.Id);

					using (var dataReader = cmd.ExecuteReader())
					{
						if (dataReader.Read())
						{
							result.Value = dataReader.GetGuidValue("ConceptId");
						}
					}

					// A failure resets Value to null even if a row had already been read.
					if (!result.IsSuccess)
					{
						result.Value = null;
					}
					dac.Complete();
				}

			}

			return result;
		}

	}

}

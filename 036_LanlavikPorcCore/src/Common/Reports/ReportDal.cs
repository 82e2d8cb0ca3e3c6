/*
 * Reads and writes report definitions, report content blobs, report exclusions and saved report
 * parameter sets in the PO tables, each through a PODataAccessSession. Every method creates its
 * own BusinessResult, opens a session bound to that result, and runs one or more SQL commands.
 * After each command the code checks IsSuccess before reading rows or issuing the next command.
 * LoadReports narrows the report list in stages: the WHERE clause, then an app-version and
 * licence-module check in code, then an optional per-report condition query. Parameter sets are
 * stored as DataContractSerializer XML and are read back as the CLR type named by the report's
 * functional theme.
 */
namespace Lanlavik.Porc.Core.Common.Reports
{
    using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Runtime.Serialization;
	using System.Text;
	using System.Xml;
	using Lanlavik.Data;
	using Lanlavik.Data.SqlClient;
	using Lanlavik.Porc.Common;
	using Lanlavik.Porc.Common.Administration;
	using Lanlavik.Resources;
	using Lanlavik.Progiciel.Data.Licence;

	/// <summary>
	/// Stateless static helper, so each call opens and disposes its own session and nothing is
	/// shared between calls.
	/// </summary>
	internal static class ReportDal
	{
        /// <summary>
        /// Joins the requested ids, sent as a GUID table-valued parameter, to PO.ReportContent; ids
        /// with no matching row are simply absent. There is no ORDER BY, so the list order follows
        /// the query plan rather than the order of reportContentIds.
        /// </summary>
        internal static BusinessResult<List<ReportContent>> LoadReportContents(List<Guid> reportContentIds)
        {
			var result = new BusinessResult<List<ReportContent>>();
			result.Value = new List<ReportContent>();

			// The session is built around result; the IsSuccess checks after each command rely on
			// command failures being recorded there.
			using (var session = new PODataAccessSession(result))
			{
				using (var cmd = session.CreateSqlCommand(string.Empty))
				{
                    cmd.CommandText = @"
					    SELECT Id, Name, Data
                        FROM PO.ReportContent rc 
                        INNER JOIN @tableReportContentIds rci ON rci.Value = rc.Id ";

                    var tableReportContentIds = new DataAccessTableParameterGuid("@tableReportContentIds");
                    foreach (var reportContentId in reportContentIds)
                    {
                        tableReportContentIds.AddLine(reportContentId);
                    }
                    cmd.SetParam(tableReportContentIds);

					using (var tableResult = cmd.ExecuteReader())
					{
						// If executing the command failed, the reader is left unread and the list
						// stays empty.
						if (result.IsSuccess)
						{
							while (tableResult.Read())
							{
								var reportContent = new ReportContent();
								reportContent.Id = tableResult.GetGuidValue("Id");
								reportContent.Name = tableResult.GetStringValue("Name");
								reportContent.Data = tableResult["Data"] as byte[];
								result.Value.Add(reportContent);
							}
						}
					}
				}

				// Clears any rows read before a failure so callers never get a partial list
				// together with errors.
				if (!result.IsSuccess)
				{
					result.Value.Clear();
				}

				session.Complete();
			}

			return result;
		}

		/// <summary>
		/// Returns the reports visible to this licence, language, domain and app version. Only
		/// reports whose ConditionQuery returns a non-zero scalar for the given context are kept.
		/// On any failure Value is the empty list created on the next line.
		/// </summary>
		internal static BusinessResult<List<Report>> LoadReports(List<ReportFunctionalThemeId> functionalThemeIds, string versionApp, int domainId, POContext poContext, CultureInfo language, InstalledLicenceBase license)
		{
			var result = new BusinessResult<List<Report>>() { Value = new List<Report>(), };
			var reports = new Dictionary<Guid, Report>();

			using (var session = new PODataAccessSession(result))
			{
				var reportConditions = new Dictionary<Guid, string>();
				using (var cmd = session.CreateSqlCommand(string.Empty))
				{
					cmd.CommandText = @"
					    SELECT r.Id, r.Code, r.Name As ResourceId, r.Setting
                            , r.FunctionalTheme, r.VersionAppMin, r.ConditionQuery, r.LicenseModule
                            , r.HighDocContentId, r.HighPageContentId, r.BodyContentId, r.LowPageContentId, r.LowDocContentId
                            , r.PartnershipId
					    FROM PO.Report r ";

                    // A null or empty theme list adds no join, so reports of every functional
                    // theme are returned.
                    if (!EnumerableHelper.IsNullOrEmpty(functionalThemeIds))
                    {
                        cmd.CommandText += "INNER JOIN @tableFunctionalThemes t ON t.Value = r.FunctionalTheme ";

                        var tableFunctionalThemes = new DataAccessTableParameterInt("@tableFunctionalThemes");
                        foreach (var functionalThemeId in functionalThemeIds)
                        {
                            // The table parameter is int-typed, so each enum is sent as its
                            // numeric value to match the FunctionalTheme column.
                            tableFunctionalThemes.AddLine(EnumHelper.GetNumericValue(functionalThemeId).Value);
                        }
                        cmd.SetParam(tableFunctionalThemes);
                    }

                    // A NULL in any of these columns acts as a wildcard. For example, a report
                    // with CountryId NULL matches every license.Country.
                    cmd.CommandText += @"
                        WHERE (r.CountryId IS NULL OR r.CountryId = @countryId)
                            AND (r.LanguageId IS NULL OR r.LanguageId = @languageId)
                            AND (r.LicenseClientId IS NULL OR r.LicenseClientId = @licenseClientId)
                            AND (r.DomainId IS NULL OR r.DomainId = @domainClientId) ";

					cmd.SetParam("countryId", license.Country);
					cmd.SetParam("languageId", language.TwoLetterISOLanguageName);
					cmd.SetParam("licenseClientId", license.ClientId);
					cmd.SetParam("domainClientId", domainId);

					using (var tableResult = cmd.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (tableResult.Read())
							{
								Version currentAppVersion = null;
								// versionApp is parsed once per row, so an unparsable value adds a
								// violation on the first row and stops the loop. If the query
								// returns no rows, no violation is raised at all.
								if (!Version.TryParse(versionApp, out currentAppVersion))
								{
									result.Violations.Add(BusinessErrorKindsCore.ReportVersionInvalid, BusinessViolationLevel.Error, "Core.Common.Reports.Messages.CurrentAppVersionInvalid", versionApp ?? string.Empty);
									break;
								}

								Version requiredAppVersion = null;
								var requiredAppVersionString = tableResult.GetStringValue("VersionAppMin");
								// One row with an unparsable VersionAppMin, including NULL, stops
								// reading all remaining rows. The result then fails, so the
								// reports already collected are not returned.
								if (!Version.TryParse(requiredAppVersionString, out requiredAppVersion))
								{
									result.Violations.Add(BusinessErrorKindsCore.ReportVersionInvalid, BusinessViolationLevel.Error, "Core.Common.Reports.Messages.MinAppVersionInvalid", requiredAppVersionString ?? string.Empty);
									break;
								}

								// Version compares each component as a number. With app "2.10" and
								// minimum "2.9", 10 >= 9 and the report is kept; a plain string
								// comparison would reject it.
								if (currentAppVersion.CompareTo(requiredAppVersion) >= 0)
								{
									var licenseModule = tableResult.GetStringValue("LicenseModule");
									// An empty LicenseModule means no module is needed. Otherwise
									// one of the licence's modules must have exactly that Code.
									if (licenseModule.IsNullOrEmpty() || license.Modules.Any(module => module.Code == licenseModule))
									{
										var report = new Report();
										report.Id = tableResult.GetGuidValue("Id");
										report.Code = tableResult.GetStringValue("Code");
										// The Name column holds a resource id, which is turned
										// into the localized display string here.
										report.Name = ResourceHelper.GetReferenceResourceString(tableResult.GetStringValue("ResourceId"));
										report.ReportFunctionalThemeId = EnumHelper.GetValueOfEnum<ReportFunctionalThemeId>(tableResult.GetValue<short>("FunctionalTheme"));
                                        report.Setting = (ReportSetting)tableResult.GetValue<int>("Setting");
                                        report.HighDocContentId = tableResult.GetNullableValue<Guid>("HighDocContentId");
                                        report.HighPageContentId = tableResult.GetNullableValue<Guid>("HighPageContentId");
                                        report.BodyContentId = tableResult.GetNullableValue<Guid>("BodyContentId");
                                        report.LowPageContentId = tableResult.GetNullableValue<Guid>("LowPageContentId");
                                        report.LowDocContentId = tableResult.GetNullableValue<Guid>("LowDocContentId");
                                        report.PartnershipId = tableResult.GetNullableValue<Guid>("PartnershipId");
										// Reports are keyed by Id so that the condition stage
										// below can remove them by key.
										reports.Add(report.Id, report);

										var conditionQuery = tableResult.GetStringValue("ConditionQuery");
										if (!conditionQuery.IsNullOrEmpty())
										{
											// Only reports with a non-empty ConditionQuery go
											// through the condition stage; the others stay in the
											// list unconditionally.
											reportConditions.Add(report.Id, conditionQuery);
										}
									}
								}
							}
						}
					}
				}

				// Condition queries run only if the main query and the version checks succeeded.
				if (result.IsSuccess)
				{
					foreach (var reportCondition in reportConditions)
					{
						// The stored condition text is executed as-is. It can reference @domainId,
						// @farmGroupId, @farmId, @productionUnitId and @userId taken from the
						// caller's context.
						using (var cmd = session.CreateSqlCommand(reportCondition.Value))
						{
							cmd.SetParam("domainId", domainId);
							cmd.SetParam("farmGroupId", poContext.FarmGroupId);
							cmd.SetParam("farmId", poContext.FarmId);
							cmd.SetParam("productionUnitId", poContext.ProductionUnitId);
							cmd.SetParam("userId", poContext.UserId);

							using (var scalarResult = cmd.ExecuteScalar())
							{
								// Copies the violations the session recorded for this scalar
								// command into result, so the IsSuccess check below sees them.
								result.Merge(session.BusinessResult);

								// A result of 0 or NULL removes the report; NULL becomes 0 through
								// GetValueOrDefault. Any other value, for example 3, keeps it.
								if (result.IsSuccess && scalarResult.CommandResultAsInt.GetValueOrDefault() == 0)
								{
									reports.Remove(reportCondition.Key);
								}
							}
						}
					}
				}

				if (result.IsSuccess)
				{
					// Order follows the dictionary's enumeration, not any column of the query.
					result.Value = reports.Values.ToList();
				}

				session.Complete();
			}

			return result;
		}

		/// <summary>
		/// Returns the exclusion pairs whose ReportId is in reportIds. ExcludedReportId is not
		/// filtered, so it can name reports outside the input.
		/// </summary>
		internal static BusinessResult<List<ReportExclusion>> GetReportExclusions(IEnumerable<Guid> reportIds)
		{
			var result = new BusinessResult<List<ReportExclusion>>();
			result.Value = new List<ReportExclusion>();

			using (var session = new PODataAccessSession(result))
			{
				using (var cmd = session.CreateSqlCommand(string.Empty))
				{
					cmd.CommandText = @"
					    SELECT re.ReportId, re.ExcludedReportId
                        FROM PO.ReportExclusion re 
                            INNER JOIN @tableIds t 
                                ON t.Value = re.ReportId ";

					// Despite its name, this table parameter carries report ids, joined to
					// re.ReportId.
					var tableFunctionalThemeIds = new DataAccessTableParameterGuid("@tableIds");
					foreach (var reportId in reportIds)
					{
						tableFunctionalThemeIds.AddLine(reportId);
					}
					cmd.SetParam(tableFunctionalThemeIds);

					using (var tableResult = cmd.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (tableResult.Read())
							{
								var reportExclusion = new ReportExclusion();
								reportExclusion.ReportId = tableResult.GetGuidValue("ReportId");
								reportExclusion.ExcludedReportId = tableResult.GetGuidValue("ExcludedReportId");
								result.Value.Add(reportExclusion);
							}
						}
					}
				}

				if (!result.IsSuccess)
				{
					result.Value.Clear();
				}

				session.Complete();
			}

			return result;
		}

		/// <summary>
		/// Builds a map from report id to parameter set in two passes. The first pass reads
		/// parameters saved in PO.ReportParameter for the domain, and optionally for one scope. The
		/// second pass fills in the remaining reports from PO.ReportFactoryParameter by functional
		/// theme. Reports with no non-empty data in either table are absent from the map.
		/// </summary>
		[SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework", MessageId = "Microsoft.SqlServer.Server.SqlMetaData.#ctor(System.String,System.Data.SqlDbType)")]
        internal static BusinessResult<Dictionary<Guid, ReportParameterDetail>> LoadReportParameters(List<Guid> reportIds, int domainId, SaveLevel level, Guid? levelId)
		{
			var result = new BusinessResult<Dictionary<Guid, ReportParameterDetail>>();
            result.Value = new Dictionary<Guid, ReportParameterDetail>();

			using (var session = new PODataAccessSession(result))
			{
				using (var cmd = session.CreateSqlCommand(@"
					SELECT r.Id, r.FunctionalTheme, Data
					FROM @table t
                        INNER JOIN PO.Report r
                            ON r.Id = t.Id
                        INNER JOIN PO.ReportParameter rp
                            ON rp.DomainId = t.DomainId
                            AND rp.ReportId = t.Id "))
				{
                    // With a levelId, the table parameter carries that id in the column the join
                    // reads as t.ProductionUnitId. The switch then adds a join condition that
                    // compares it with the column matching the level.
                    if (levelId != null)
                    {
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, levelId.Value, reportIds, "table"));

                        // ApplyToAll, or any other level, adds no condition, so saved rows of
                        // every scope for the domain and report match.
                        switch (level)
                        {
                            case SaveLevel.Group:
                                cmd.CommandText += "AND rp.FarmGroupId = t.ProductionUnitId ";
                                break;
                            case SaveLevel.Farm:
                                cmd.CommandText += "AND rp.FarmId = t.ProductionUnitId ";
                                break;
                            case SaveLevel.UserOrProductionUnit:
                                cmd.CommandText += "AND rp.ProductionUnitId = t.ProductionUnitId ";
                                break;
                        }
                    }
                    else
                    {
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, reportIds, "table"));
                    }

					using (var tableResult = cmd.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (tableResult.Read())
							{
								var reportId = tableResult.GetGuidValue("Id");
								var functionalThemeId = EnumHelper.GetValueOfEnum<ReportFunctionalThemeId>(tableResult.GetValue<short>("FunctionalTheme"));
								// First throws if the report's theme is not listed in
								// ReportFunctionalThemes.
								var functionalTheme = ReportFunctionalityRule.ReportFunctionalThemes.First(item => item.Id == functionalThemeId);
								var rawData = tableResult.GetStringValue("Data");
								// When several saved rows match one report, for example rows at
								// different scopes, only the first row with non-empty Data is
								// kept.
								if (!String.IsNullOrEmpty(rawData) && !result.Value.ContainsKey(reportId))
								{
									// The theme's ParameterType string is resolved with
									// Type.GetType and names the concrete type the XML is read
									// into.
									result.Value.Add(reportId, ReportDal.DeserializeXmlViewData(Type.GetType(functionalTheme.ParameterType), rawData));
								}
							}
						}
					}
				}

				if (result.IsSuccess)
				{
					// Lazy query over result.Value, so it covers reports with no saved row and
					// reports whose saved Data was empty. result.Value is not changed between
					// IsNullOrEmpty and the foreach, so both enumerations see the same ids.
					var otherReportIds = reportIds.Where(reportId => !result.Value.Keys.Contains(reportId));
					if (!otherReportIds.IsNullOrEmpty())
					{
						using (var cmd2 = session.CreateSqlCommand(@"
					        SELECT r.Id, r.FunctionalTheme, rfp.Data
					        FROM @table t
                                INNER JOIN PO.Report r
                                    ON r.Id = t.Value
                                INNER JOIN PO.ReportFactoryParameter rfp
                                    ON rfp.FunctionalTheme = r.FunctionalTheme "))
						{
							var tableFunctionalThemeIds = new DataAccessTableParameterGuid("table");

							foreach (var otherReportId in otherReportIds)
							{
								tableFunctionalThemeIds.AddLine(otherReportId);
							}
							cmd2.SetParam(tableFunctionalThemeIds);

							using (var tableResult2 = cmd2.ExecuteReader())
							{
								if (result.IsSuccess)
								{
									while (tableResult2.Read())
									{
										var reportId = tableResult2.GetGuidValue("Id");
										var functionalThemeId = EnumHelper.GetValueOfEnum<ReportFunctionalThemeId>(tableResult2.GetValue<short>("FunctionalTheme"));
										var functionalTheme = ReportFunctionalityRule.ReportFunctionalThemes.First(item => item.Id == functionalThemeId);
										var rawData = tableResult2.GetStringValue("Data");
										if (!String.IsNullOrEmpty(rawData))
										{
											// The factory default comes from the report's
											// functional theme, so every report of a theme
											// receives the same defaults.
											result.Value.Add(reportId, ReportDal.DeserializeXmlViewData(Type.GetType(functionalTheme.ParameterType), rawData));
										}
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
		/// Replaces a report's saved parameters: first it deletes the existing rows for the report
		/// and domain, then it inserts one new row. Without levelId the delete is not narrowed by
		/// scope, so it removes the report's rows at every scope in the domain.
		/// </summary>
		internal static BusinessResult SaveReportParameter(ReportParameterDetail reportParameterDetail, Guid reportId, SaveLevel level, int domainId, Guid? levelId)
		{
			var businessResult = new BusinessResult();

			using (var session = new PODataAccessSession((BusinessResult)businessResult))
			{
				#region clean table
				using (var cmd = session.CreateSqlCommand(@"
                    DELETE FROM PO.ReportParameter
					WHERE ReportId = @reportId
                        AND DomainId = @domainId "))
				{
					cmd.SetParam("reportId", reportId);
					cmd.SetParam("domainId", domainId);

                    // For example, level Farm with levelId X appends "AND FarmId = @farmId" with
                    // farmId = X. The base text ends with a space, so the clause attaches cleanly.
                    if (levelId.HasValue)
                    {
                        var whereClause = String.Empty;

                        switch (level)
                        {
                            case SaveLevel.Group:
                                whereClause = "AND FarmGroupId = @farmGroupId";
                                cmd.SetParam("farmGroupId", levelId);
                                break;
                            case SaveLevel.Farm:
                                whereClause = "AND FarmId = @farmId";
                                cmd.SetParam("farmId", levelId);
                                break;
                            case SaveLevel.UserOrProductionUnit:
                                whereClause = "AND ProductionUnitId = @productionUnitId";
                                cmd.SetParam("productionUnitId", levelId);
                                break;
                        }

                        cmd.CommandText += whereClause;
                    }

					cmd.ExecuteNonQuery();
				}
                #endregion

				#region insert data for save
				// The insert is skipped if the delete failed.
				if (businessResult.IsSuccess)
                {
					using (var insertCmd = session.CreateSqlCommand(@"
                    INSERT INTO PO.ReportParameter (ReportId, DomainId, FarmGroupId, FarmId, ProductionUnitId,Data) 
                    VALUES (@reportId, @domainId, @farmGroupId, @farmId, @productionUnitId, @data) "))
                    {
                        insertCmd.SetParam("reportId", reportId);
                        insertCmd.SetParam("domainId", domainId);
                        // Only the column matching the level receives levelId. For ApplyToAll all
                        // three columns are NULL.
                        insertCmd.SetParam("farmGroupId", level == SaveLevel.Group ? levelId : (Guid?)null);
                        insertCmd.SetParam("farmId", level == SaveLevel.Farm ? levelId : (Guid?)null);
                        insertCmd.SetParam("productionUnitId", level == SaveLevel.UserOrProductionUnit ? levelId : (Guid?)null);
                        // Serialized using the runtime type of reportParameterDetail.
                        // LoadReportParameters reads the data back as the theme's ParameterType,
                        // so the two types must agree for the XML to load.
                        insertCmd.SetParam("data", SerializeViewDataToXML(reportParameterDetail.GetType(), reportParameterDetail));
                        insertCmd.ExecuteNonQuery();
                    }
                }
				#endregion

				// Complete is reached only when both the delete and the insert succeeded.
				if (businessResult.IsSuccess)
				{
					session.Complete();
				}
			}

			return businessResult;
		}

		/// <summary>
		/// Deletes saved parameters for the given scope ids within the domain. A level outside the
		/// four cases leaves whereClause empty, so no session is opened and an untouched successful
		/// result is returned.
		/// </summary>
		public static BusinessResult DeleteReportParameters(int domainId, SaveLevel level, List<Guid> levelIds)
		{
			var businessResult = new BusinessResult();
			var whereClause = string.Empty;

			switch (level)
			{
				case SaveLevel.ApplyToAll:
                    whereClause = "rp.DomainId = t.DomainId";
					break;
				case SaveLevel.Group:
                    whereClause = "rp.DomainId = t.DomainId AND rp.FarmGroupId = t.Id";
					break;
				case SaveLevel.Farm:
                    whereClause =  "rp.DomainId = t.DomainId AND rp.FarmId = t.Id";
					break;
				case SaveLevel.UserOrProductionUnit:
                    whereClause= "rp.DomainId = t.DomainId AND rp.ProductionUnitId = t.Id";
					break;
			}

			if (!String.IsNullOrEmpty(whereClause))
			{
				using (var session = new PODataAccessSession((BusinessResult)businessResult))
				{
					// whereClause is one of the fixed strings above and is inserted at {0} as the
					// join condition. For ApplyToAll only DomainId is compared, so every row of
					// the domain matches.
					using (var cmd = session.CreateSqlCommand(@"
                        DELETE rp
                        FROM PO.ReportParameter rp 
                            INNER JOIN @tableIds t 
                                ON {0}", whereClause))
					{
						cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, levelIds, "tableIds"));
						cmd.ExecuteNonQuery();
					}

					if (businessResult.IsSuccess)
					{
						session.Complete();
					}
				}
			}

			return businessResult;
		}

		/// <summary>
		/// Writes the object as DataContractSerializer XML into a string. An XmlWriter over a
		/// StringBuilder declares utf-16 encoding in the XML declaration.
		/// </summary>
		private static string SerializeViewDataToXML(Type parameterType, ReportParameterDetail reportParameterDetail)
		{
			var ser = new DataContractSerializer(parameterType);
			var sb = new StringBuilder();
			using (var xw = XmlWriter.Create(sb))
			{
				ser.WriteObject(xw, reportParameterDetail);
				xw.Flush();
			}
			return sb.ToString();
		}

		private static ReportParameterDetail DeserializeXmlViewData(Type parameterType, string rawData)
		{
			var ser = new DataContractSerializer(parameterType);
			// The string is encoded as UTF-16 (Encoding.Unicode) so the bytes agree with the
			// utf-16 declaration written by SerializeViewDataToXML.
			using (var memoryStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(rawData)))
			{
                // The cast throws if parameterType does not derive from ReportParameterDetail.
                return (ReportParameterDetail)ser.ReadObject(memoryStream);
			}
		}
	}
}

/*
 * Moves mobile synchronisation data between SQL Server and the objects exchanged with the mobile
 * side. It inserts and deletes tattooing remark values, inserts breeding events, coverings and
 * covering boars, and loads the production units that carry a breeding activity. Each database
 * method opens a PODataAccessSession tied to a BusinessResult and sends a table-valued parameter
 * built by a helper, whose SqlMetaData column order must match the named PO table type. Save and
 * delete methods call session.Complete only while the result is still successful. The CreateEntity
 * helpers go the other way, turning data reader rows into objects sent to the mobile.
 */
#region References

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Genetic;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Genetic;

using MobileBreedingEvent = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding.MobileBreedingEvent;
using MobileTattooing = Lanlavik.Porc.Core.Mobility.SendToMobile.Genetic.MobileTattooing;
using MobileTattooingRemarkValue = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Genetic.MobileTattooingRemarkValue;

#endregion // References

namespace Lanlavik.Porc.Core.Mobility
{
	internal static partial class MobileSyncDal
	{
        /// <summary>
        /// Inserts every remark value in one INSERT ... SELECT from a table-valued parameter, so a
        /// single round trip covers the whole batch. An empty sequence produces a null table and
        /// inserts no rows.
        /// </summary>
        internal static BusinessResult AddTattooingRemarkValues(int domainId, IEnumerable<MobileTattooingRemarkValue> remarkValues)
		{
			// Only null is rejected here; an empty sequence is valid and simply inserts nothing.
			if (remarkValues == null)
			{
				throw new ArgumentNullException(nameof(remarkValues));
			}

			BusinessResult businessResult = new BusinessResult();

			// The session reports database errors into businessResult instead of throwing, which
			// is why success is checked after the command rather than by catching.
			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    INSERT INTO PO.TattooingRemarkValue (DomainId, TattooingId, RemarkId, RemarkListValueId, BoolValue, NumericValue, TextValue, DateValue, TimeValue)
                    SELECT t.DomainId, t.TattooingId, t.RemarkId, t.RemarkListValueId, t.BoolValue, t.NumericValue, t.TextValue, t.DateValue, t.TimeValue
                    FROM @table t "))
                    {
                        // Every row gets domainId from the argument, whatever domain the remark
                        // value came from, so the whole batch lands in one domain.
                        command.Parameters.Add(CreateTableTattooingRemarkValueTableParameter(domainId, remarkValues, "table"));
                        command.ExecuteNonQuery();
                    }

				// Completing only on success keeps a failed insert from being committed as a
				// partial batch.
				if (businessResult.IsSuccess)
				{
					session.Complete();
				}
			}

            return businessResult;
		}

		/// <summary>
		/// Removes every remark value of the listed tattooings within the domain, however many each
		/// has. Running it for a set of tattooing ids before AddTattooingRemarkValues replaces
		/// their values rather than appending to them.
		/// </summary>
		internal static BusinessResult DeleteTattooingRemarkValues(int domainId, IEnumerable<Guid> tattooingIds)
		{
			if (tattooingIds == null)
			{
				throw new ArgumentNullException(nameof(tattooingIds));
			}

			BusinessResult businessResult = new BusinessResult();

			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				using (DataAccessCommand command = session.CreateSqlCommand(@"
                    DELETE r
                    FROM PO.TattooingRemarkValue r
                        INNER JOIN @table t
                            ON r.DomainId = t.DomainId AND r.TattooingId = t.Id "))
				{
					// The SQL joins on the DomainId and Id columns of this id table, so each id is
					// matched only inside the given domain.
					command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, tattooingIds, "table"));
					command.ExecuteNonQuery();
				}

				// As in the insert, a failed delete is not completed.
				if (businessResult.IsSuccess)
				{
					session.Complete();
				}
            }

			return businessResult;
		}

        #region Méthodes privées

        /// <summary>
        /// Builds the structured parameter for the remark insert, one SqlDataRecord per remark
        /// value. Typed value columns stay NULL unless the source holds a value.
        /// </summary>
        private static SqlParameter CreateTableTattooingRemarkValueTableParameter(int domainId, IEnumerable<MobileTattooingRemarkValue> remarkValues, string parameterName)
		{
			var sqlParameter = new SqlParameter(parameterName, SqlDbType.Structured);
			sqlParameter.Direction = ParameterDirection.Input;
			// The type name and the SqlMetaData array must match the database table type column
			// for column and in order, because records are filled by ordinal.
			sqlParameter.TypeName = "[PO].[TypeTableTattooingRemarkValue]";

			if (!remarkValues.IsNullOrEmpty())
			{
				List<Microsoft.SqlServer.Server.SqlDataRecord> records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
				// The ordinals used by the setters below come from this array: 0 is DomainId, 3
				// RemarkListValueId, 8 TimeValue; inserting a column here shifts every later
				// index.
				var metaData = new Microsoft.SqlServer.Server.SqlMetaData[]
				{
					new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
					new Microsoft.SqlServer.Server.SqlMetaData("TattooingId", SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("RemarkId", SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("RemarkListValueId", SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("BoolValue", SqlDbType.Bit),
					new Microsoft.SqlServer.Server.SqlMetaData("NumericValue", SqlDbType.Decimal, 19, 4),
					new Microsoft.SqlServer.Server.SqlMetaData("TextValue", SqlDbType.VarChar, 100),
					new Microsoft.SqlServer.Server.SqlMetaData("DateValue", SqlDbType.Date),
					new Microsoft.SqlServer.Server.SqlMetaData("TimeValue", SqlDbType.Decimal, 7, 0)
				};

				// A new SqlDataRecord starts with all fields NULL, so each optional value below is
				// set only when present.
				foreach (MobileTattooingRemarkValue remarkValue in remarkValues)
				{
					var newRow = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
					newRow.SetInt32(0, domainId);
					newRow.SetGuid(1, remarkValue.TattooingId);
					newRow.SetGuid(2, remarkValue.RemarkId);

					// Only a list value id that passes the IsNullOrEmpty check is written;
					// otherwise the column stays NULL.
					if (!remarkValue.RemarkListValueId.IsNullOrEmpty())
					{
						newRow.SetGuid(3, remarkValue.RemarkListValueId.Value);
					}
					if (remarkValue.BoolValue.HasValue)
					{
						newRow.SetBoolean(4, remarkValue.BoolValue.Value);
					}
					if (remarkValue.NumericValue.HasValue)
					{
						newRow.SetDecimal(5, remarkValue.NumericValue.Value);
					}
					// Only null leaves the column NULL; an empty string is stored as an empty
					// string.
					if (remarkValue.TextValue != null)
					{
						newRow.SetString(6, remarkValue.TextValue);
					}
					if (remarkValue.DateValue.HasValue)
					{
						newRow.SetDateTime(7, remarkValue.DateValue.Value);
					}
					// Time arrives as text and is stored as a whole-number decimal of minutes, the
					// reverse of the formatting done in CreateEntityTattooingRemarkValue.
					if (remarkValue.TimeValue != null)
					{
						decimal? minutesTime = StringFormatHelper.ParseTimeText(remarkValue.TimeValue, StringFormatHelper.DefaultTimeFormatText);
						// Text that ParseTimeText cannot turn into minutes returns null, and the
						// column is left NULL instead of failing the row.
						if (minutesTime.HasValue)
						{
							newRow.SetDecimal(8, minutesTime.Value);
						}
					}

					records.Add(newRow);
				}
				// The list is assigned only when it holds rows, because a structured parameter
				// does not accept an empty record enumeration.
				sqlParameter.Value = records;
			}
			else
			{
				// A null value makes the table-valued parameter an empty table, so the INSERT ...
				// SELECT adds no rows.
				sqlParameter.Value = null;
			}

			return sqlParameter;
		}

		/// <summary>
		/// Builds a farrowing table parameter from a map of breeding event id to child breed id,
		/// one row per entry. Besides the ids, it fills only a few count columns with zero.
		/// </summary>
		private static SqlParameter CreateTableTattooingChildBreedsSqlParameter(int domainId, Dictionary<Guid, Guid?> childBreeds, string parameterName)
		{
			string parameterNameText = parameterName;
			// A missing prefix is added, so "table" becomes "@table" while "@table" is kept as is.
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				parameterNameText = "@" + parameterName;
			}

			var sqlParameter = new SqlParameter(parameterNameText, SqlDbType.Structured);
			sqlParameter.Direction = ParameterDirection.Input;
			sqlParameter.TypeName = "[PO].[TypeTableBreedingFarrowing]";

			// An empty or null dictionary gives a null table value, for the same reason as in the
			// remark helper.
			if (!childBreeds.IsNullOrEmpty())
			{
				List<Microsoft.SqlServer.Server.SqlDataRecord> farrowings = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
				var metaData = new Microsoft.SqlServer.Server.SqlMetaData[]
				{
					new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
					new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("ChildBreedId", SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("OperatorThirdId", SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("Liveborn", SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("Stillborn", SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("Mummified", SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("MaleLiveborn", SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("Adopted", SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("Removed", SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("Dead", SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("Kept", SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("LivebornWeight", SqlDbType.Decimal, 19, 4)
				};

				foreach (KeyValuePair<Guid, Guid?> childBreed in childBreeds)
				{
					var newRow = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
					newRow.SetInt32(0, domainId);
					newRow.SetGuid(1, childBreed.Key);

					// A child breed id that fails the IsNullOrEmpty check leaves ChildBreedId
					// NULL, while the breeding event id from the key is always written.
					if (!childBreed.Value.IsNullOrEmpty())
					{
						newRow.SetGuid(2, childBreed.Value.Value);
					}

					// Ordinals 4, 5, 8, 9 and 10 are Liveborn, Stillborn, Adopted, Removed and
					// Dead, set to zero. OperatorThirdId, Mummified, MaleLiveborn, Kept and
					// LivebornWeight remain NULL.
					newRow.SetInt16(4, 0);
					newRow.SetInt16(5, 0);
					newRow.SetInt16(8, 0);
					newRow.SetInt16(9, 0);
					newRow.SetInt16(10, 0);

					farrowings.Add(newRow);
				}
				sqlParameter.Value = farrowings;
			}
			else
			{
				sqlParameter.Value = null;
			}

			return sqlParameter;
		}

		/// <summary>
		/// Builds the tattooing table parameter from tattooings received from the mobile, prefixing
		/// the name with "@" the same way as the farrowing helper.
		/// </summary>
		internal static SqlParameter CreateTableTattooingSqlParameter(int domainId, IEnumerable<Core.Mobility.ReceiveFromMobile.Genetic.MobileTattooing> tattooings, string parameterName)
		{
			string parameterNameText = parameterName;
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				parameterNameText = "@" + parameterName;
			}

			var sqlParameter = new SqlParameter(parameterNameText, SqlDbType.Structured);
			sqlParameter.Direction = ParameterDirection.Input;
			sqlParameter.TypeName = "[PO].[TypeTableTattooing]";

			// Any() is checked before the loop, so a non-null but empty sequence also yields a
			// null table.
			if (tattooings != null && tattooings.Any())
			{
				List<Microsoft.SqlServer.Server.SqlDataRecord> records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
				var metaData = new Microsoft.SqlServer.Server.SqlMetaData[]
				{
					new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
					new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("DeliveryId", SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("TattooingNo", SqlDbType.NVarChar, 20),
					new Microsoft.SqlServer.Server.SqlMetaData("RegisterNo", SqlDbType.NVarChar, 20),
					new Microsoft.SqlServer.Server.SqlMetaData("EarTagNo", SqlDbType.NVarChar, 20),
					new Microsoft.SqlServer.Server.SqlMetaData("SpecificNo", SqlDbType.NVarChar, 20),
					new Microsoft.SqlServer.Server.SqlMetaData("Sex", SqlDbType.Char, 1),
					new Microsoft.SqlServer.Server.SqlMetaData("IsDead", SqlDbType.Bit),
					new Microsoft.SqlServer.Server.SqlMetaData("IsStillBorn", SqlDbType.Bit),
					new Microsoft.SqlServer.Server.SqlMetaData("IsCastrated", SqlDbType.Bit),
					new Microsoft.SqlServer.Server.SqlMetaData("IsRenewal", SqlDbType.Bit),
					new Microsoft.SqlServer.Server.SqlMetaData("IsSold", SqlDbType.Bit),
					new Microsoft.SqlServer.Server.SqlMetaData("PigletMortalityDate", SqlDbType.Date),
					new Microsoft.SqlServer.Server.SqlMetaData("PigletMortalityId", SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("GoodTeatsNumber", SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("BadRightTeatsNumber", SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("BadLeftTeatsNumber", SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("GoodRightTeatsNumber", SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("GoodLeftTeatsNumber", SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("BadTeatsNumber", SqlDbType.SmallInt),
				};

				foreach (Core.Mobility.ReceiveFromMobile.Genetic.MobileTattooing tattooing in tattooings)
				{
					// Tattooings without an Id are skipped entirely. With three items of which one
					// lacks an Id, two records are produced.
					if (tattooing.Id.HasValue)
					{
						var newRow = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
						newRow.SetInt32(0, domainId);
						newRow.SetGuid(1, tattooing.Id.Value);
						newRow.SetGuid(2, tattooing.BreedingEventId);

						// DeliveryId is written only when it passes the IsNullOrEmpty check;
						// RegisterNo, at ordinal 5, is never set here and stays NULL.
						if (!tattooing.DeliveryId.IsNullOrEmpty())
						{
							newRow.SetGuid(3, tattooing.DeliveryId.Value);
						}

						// TattooingNo and Sex are written unconditionally, unlike EarTagNo and
						// SpecificNo, which are set only when not null.
						newRow.SetString(4, tattooing.TattooingNo);
						if (tattooing.EarTagNo != null)
						{
							newRow.SetString(6, tattooing.EarTagNo);
						}
						if (tattooing.SpecificNo != null)
						{
							newRow.SetString(7, tattooing.SpecificNo);
						}

						newRow.SetString(8, tattooing.Sex);
						newRow.SetBoolean(9, tattooing.IsDead.GetValueOrDefault()); // Flag booleen non nullable en base
						newRow.SetBoolean(10, tattooing.IsStillborn.GetValueOrDefault()); // Flag booleen non nullable en base
						newRow.SetBoolean(11, tattooing.IsCastrated.GetValueOrDefault()); // Flag booleen non nullable en base
						newRow.SetBoolean(12, tattooing.IsRenewal.GetValueOrDefault()); // Flag booleen non nullable en base
						newRow.SetBoolean(13, tattooing.IsSold.GetValueOrDefault()); // Flag booleen non nullable en base

						// Mortality date and mortality id are optional and stay NULL when absent.
						if (tattooing.PigletMortalityDate.HasValue)
						{
							newRow.SetDateTime(14, tattooing.PigletMortalityDate.Value);
						}

						if (!tattooing.PigletMortalityId.IsNullOrEmpty())
						{
							newRow.SetGuid(15, tattooing.PigletMortalityId.Value);
						}

						// Teat counts are narrowed with a cast to fit the SmallInt columns, and
						// each is written only when it has a value.
						if (tattooing.GoodTeatsNumber.HasValue)
						{
							newRow.SetInt16(16, (short)tattooing.GoodTeatsNumber.Value);
						}
						if (tattooing.BadRightTeatsNumber.HasValue)
						{
							newRow.SetInt16(17, (short)tattooing.BadRightTeatsNumber.Value);
						}
						if (tattooing.BadLeftTeatsNumber.HasValue)
						{
							newRow.SetInt16(18, (short)tattooing.BadLeftTeatsNumber.Value);
						}
						if (tattooing.GoodRightTeatsNumber.HasValue)
						{
							newRow.SetInt16(19, (short)tattooing.GoodRightTeatsNumber.Value);
						}
						if (tattooing.GoodLeftTeatsNumber.HasValue)
						{
							newRow.SetInt16(20, (short)tattooing.GoodLeftTeatsNumber.Value);
						}
						if (tattooing.BadTeatsNumber.HasValue)
						{
							newRow.SetInt16(21, (short)tattooing.BadTeatsNumber.Value);
						}

						records.Add(newRow);
					}
				}
				// If every tattooing was skipped for lacking an Id, the list is empty, and null is
				// passed instead, since an empty record list is not accepted.
				sqlParameter.Value = records.Count > 0 ? records : null;
			}
			else
			{
				sqlParameter.Value = null;
			}

			return sqlParameter;
		}

		/// <summary>
		/// Maps a reader row to the tattooing object sent to the mobile. The flags are read as
		/// non-nullable booleans, while delivery, mortality and teat columns are read as nullable
		/// values.
		/// </summary>
		private static MobileTattooing CreateEntityTattooing(DataAccessReaderResult dataReader)
		{
			var entity = new MobileTattooing
			{
				Id = dataReader.GetGuidValue("Id"),
				BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
				DeliveryId = dataReader.GetNullableValue<Guid>("DeliveryId"),
				TattooingNo = dataReader.GetStringValue("TattooingNo"),
				EarTagNo = dataReader.GetStringValue("EarTagNo"),
				SpecificNo = dataReader.GetStringValue("SpecificNo"),
				Sex = dataReader.GetStringValue("Sex"),
				IsStillborn = dataReader.GetValue<bool>("IsStillborn"),
				IsCastrated = dataReader.GetValue<bool>("IsCastrated"),
				IsDead = dataReader.GetValue<bool>("IsDead"),
				IsRenewal = dataReader.GetValue<bool>("IsRenewal"),
				IsSold = dataReader.GetValue<bool>("IsSold"),
				PigletMortalityDate = dataReader.GetNullableValue<DateTime>("PigletMortalityDate"),
				PigletMortalityId = dataReader.GetNullableValue<Guid>("PigletMortalityId")
			};

			// Each teat count is read as a nullable short, so a NULL column gives null rather than
			// zero on the mobile side.
			short? goodTeats = dataReader.GetNullableValue<short>("GoodTeatsNumber");
			entity.GoodTeatsNumber = goodTeats;

			short? badTeats = dataReader.GetNullableValue<short>("BadTeatsNumber");
			entity.BadTeatsNumber = badTeats;

			short? goodLeftTeats = dataReader.GetNullableValue<short>("GoodLeftTeatsNumber");
			entity.GoodLeftTeatsNumber = goodLeftTeats;

			short? goodRightTeats = dataReader.GetNullableValue<short>("GoodRightTeatsNumber");
			entity.GoodRightTeatsNumber = goodRightTeats;

			short? badLeftTeats = dataReader.GetNullableValue<short>("BadLeftTeatsNumber");
			entity.BadLeftTeatsNumber = badLeftTeats;

			short? badRightTeats = dataReader.GetNullableValue<short>("BadRightTeatsNumber");
			entity.BadRightTeatsNumber = badRightTeats;

			return entity;
		}

        /// <summary>
        /// Maps a reader row to a remark value sent to the mobile. The typed value columns come
        /// back nullable, so only the ones actually stored are set.
        /// </summary>
        private static SendToMobile.Genetic.MobileTattooingRemarkValue CreateEntityTattooingRemarkValue(DataAccessReaderResult dataReader)
		{
            SendToMobile.Genetic.MobileTattooingRemarkValue remarkValue = new SendToMobile.Genetic.MobileTattooingRemarkValue();
			remarkValue.TattooingId = dataReader.GetGuidValue("TattooingId");
			remarkValue.RemarkId = dataReader.GetGuidValue("RemarkId");

			remarkValue.RemarkListValueId = dataReader.GetNullableValue<Guid>("RemarkListValueId");
			remarkValue.BoolValue = dataReader.GetNullableValue<bool>("BoolValue");
			remarkValue.NumericValue = dataReader.GetNullableValue<decimal>("NumericValue");
			remarkValue.TextValue = dataReader.GetStringValue("TextValue");
			remarkValue.DateValue = dataReader.GetNullableValue<DateTime>("DateValue");
			// TimeValue is stored as minutes and is formatted back to text with the same default
			// time format used when saving. When it is NULL, the object's TimeValue is not
			// assigned at all.
			decimal? tmpTime = dataReader.GetNullableValue<decimal>("TimeValue");
			if (tmpTime.HasValue)
				remarkValue.TimeValue = StringFormatHelper.GetFormatedStringFromMinutes(tmpTime, StringFormatHelper.DefaultTimeFormatText);

			return remarkValue;
        }

		/// <summary>
		/// Maps a reader row to the cross-breed settings sent to the mobile. Breed ids, tattooing
		/// flags, numbering masks and ranges, and teat-test options are copied one to one from
		/// like-named columns.
		/// </summary>
		private static MobileCrossBreed CreateEntityCrossBreed(DataAccessReaderResult dataReader)
		{
			return new MobileCrossBreed()
			{
				ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
				Id = dataReader.GetGuidValue("Id"),
				FatherBreedId = dataReader.GetGuidValue("FatherBreedId"),
				MotherBreedId = dataReader.GetGuidValue("MotherBreedId"),
				ChildBreedId = dataReader.GetGuidValue("ChildBreedId"),
				FemalesTattooing = dataReader.GetValue<bool>("FemalesTattooing"),
				MalesTattooing = dataReader.GetValue<bool>("MalesTattooing"),
				StillbornsTattooing = dataReader.GetValue<bool>("StillbornsTattooing"),
				Visible = dataReader.GetValue<bool>("Visible"),
				CoveringCondition = dataReader.GetStringValue("CoveringCondition"),
				TattooingKind = dataReader.GetStringValue("TattooingKind"),
				TattooingOrder = dataReader.GetStringValue("TattooingOrder"),
				TattooingNewYearIncrement = dataReader.GetValue<bool>("TattooingNewYearIncrement"),
				FirstTattooing = dataReader.GetStringValue("FirstTattooing"),
				LastTattooing = dataReader.GetStringValue("LastTattooing"),
				TattooingMask = dataReader.GetStringValue("TattooingMask"),
				SpecificTattooingKind = dataReader.GetStringValue("SpecificTattooingKind"),
				FirstSpecificNumber = dataReader.GetStringValue("FirstSpecificNumber"),
				LastSpecificNumber = dataReader.GetStringValue("LastSpecificNumber"),
				SpecificNumberMask = dataReader.GetStringValue("SpecificNumberMask"),
				TeatsTest = dataReader.GetValue<bool>("TeatsTest"),
				LeftRightTeatsTest = dataReader.GetValue<bool>("LeftRightTeatsTest"),
				BadGoodTeatsTest = dataReader.GetValue<bool>("BadGoodTeatsTest")
			};
        }

        #endregion

        #region sync

        #region load

        /// <summary>
        /// Returns display information for the requested production units, combining the production
        /// unit, its farm and its site. Only units that are active, belong to an active farm and
        /// have the Breeding activity are kept.
        /// </summary>
        internal static BusinessResult<List<MobileProductionUnitInfo>> LoadProductionUnits(int domainId, string domainName, List<Guid> productionUnitIds)
		{
			BusinessResult<List<MobileProductionUnitInfo>> result = new BusinessResult<List<MobileProductionUnitInfo>>();
			// The list is created up front, so callers get an empty list, not null, when nothing
			// matches or the read fails.
			result.Value = new List<MobileProductionUnitInfo>();

			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				// The inner joins drop ids with no matching production unit, farm or site, and the
				// WHERE clause drops inactive units and farms.
				using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT pu.Id, pu.Name, pu.Activity
                        , s.Number
                        , f.Name as FarmName
                    FROM @table t
                        INNER JOIN PO.ProductionUnit pu ON t.DomainId = pu.DomainId AND t.Id = pu.Id
                        INNER JOIN PO.Farm f ON pu.DomainId = f.DomainId AND pu.FarmId = f.Id
                        INNER JOIN PO.Site s on pu.DomainId = s.DomainId AND pu.SiteId = s.Id
                    WHERE pu.Active = 1 
                        AND f.Active = 1"))
				{
					command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "table"));
					command.SetParam("domainId", domainId);

					using (DataAccessReaderResult dataReader = command.ExecuteReader())
					{
						// Rows are read only while the result is still successful; after a
						// reported error, the list stays empty.
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								// Activity is a flags value, so a unit whose flags include
								// Breeding alongside other activities passes, while one without
								// Breeding is skipped.
								ProductionUnitActivity activity = dataReader.GetValue<ProductionUnitActivity>("Activity");
								if (activity.HasFlag(ProductionUnitActivity.Breeding))
								{
									MobileProductionUnitInfo productionUnitInfo = new MobileProductionUnitInfo();
									productionUnitInfo.ProductionUnitId = dataReader.GetGuidValue("Id");
									// The production unit's own Name column is what fills
									// SiteName; SiteNumber comes from the site row and FarmName
									// from the farm.
									productionUnitInfo.SiteName = dataReader.GetStringValue("Name");
									productionUnitInfo.SiteNumber = dataReader.GetStringValue("Number");
									productionUnitInfo.FarmName = dataReader.GetStringValue("FarmName");
									productionUnitInfo.DomainId = domainId;
									productionUnitInfo.DomainName = domainName;

									result.Value.Add(productionUnitInfo);
								}
							}
						}
					}
				}

				// Unlike the save methods, completion here does not depend on result.IsSuccess.
				session.Complete();
			}

			return result;
		}

		#endregion // load

		#region save

		//#59176 : insert
		public static BusinessResult SaveBreedingEvents(int domainId, IEnumerable<MobileBreedingEvent> breedingEvents)
		{
			// Inserts all breeding events in one statement from a table parameter built by
			// CreateTableBreedingEventsSqlParameter. The domainId argument is passed to that
			// builder, and the SQL reads DomainId from the table.
			BusinessResult importResult = new BusinessResult();

			using (PODataAccessSession session = new PODataAccessSession(importResult))
			{
				using (DataAccessCommand command = session.CreateSqlCommand(
					@"                    
                    INSERT INTO PO.BreedingEvent (DomainId, Id, BatchId, BreederId, ProductionUnitId, EventDate, Kind, Parity, Nature, IsReal, LocalizationId)
                        SELECT DomainId, Id, BatchId, BreederId, ProductionUnitId, EventDate, Kind, Parity, Nature, IsReal, LocalizationId
                        FROM @tableBreedingEvents"))
				{
					// The parameter name given here, without "@", must correspond to
					// @tableBreedingEvents in the SQL text above.
					command.Parameters.Add(CreateTableBreedingEventsSqlParameter(domainId, breedingEvents, "tableBreedingEvents"));
					command.ExecuteNonQuery();
				}

				// Each save method uses its own session, so events, coverings and covering boars
				// are completed separately: a failure in one does not undo an earlier successful
				// call.
				if (importResult.IsSuccess)
				{
					session.Complete();
				}
			}

			return importResult;
		}

		//#59176 : insert
		public static BusinessResult SaveBreedingCoverings(int domainId, IEnumerable<MobileBreedingCovering> breedingCoverings)
		{
			// Inserts breeding coverings, keyed by BreedingEventId, in one INSERT ... SELECT from
			// the table built by CreateTableBreedingCoveringsSqlParameter. Completion follows the
			// same rule of committing only on success.
			BusinessResult importResult = new BusinessResult();

			using (PODataAccessSession session = new PODataAccessSession(importResult))
			{
				using (DataAccessCommand command = session.CreateSqlCommand(
					@"                    
                        INSERT INTO PO.BreedingCovering(DomainId, BreedingEventId, CoveringTypeId, OperatorThirdId, DayMoment, BoarBreedId)
                            SELECT DomainId, BreedingEventId, CoveringTypeId, OperatorThirdId, DayMoment, BoarBreedId
                            FROM @tableBreedingCoverings"))
				{
					command.Parameters.Add(CreateTableBreedingCoveringsSqlParameter(domainId, breedingCoverings, "tableBreedingCoverings"));
					command.ExecuteNonQuery();
				}

				if (importResult.IsSuccess)
				{
					session.Complete();
				}
			}

			return importResult;
		}


		//#59176 : insert
		public static BusinessResult SaveBreedingCoveringBoars(int domainId, IEnumerable<MobileBreedingCoveringBoar> breedingCoveringBoars)
		{
			// Inserts the boars of each covering, with their OrderNo, from the table built by
			// CreateTableBreedingCoveringBoarsSqlParameter. This statement is committed separately
			// from the coverings and events themselves.
			BusinessResult importResult = new BusinessResult();

			using (PODataAccessSession session = new PODataAccessSession(importResult))
			{
				using (DataAccessCommand command = session.CreateSqlCommand(
					@"                    
                        INSERT INTO PO.BreedingCoveringBoar(DomainId, BreedingEventId, BreederId, OrderNo)
                            SELECT DomainId, BreedingEventId, BreederId, OrderNo
                            FROM @tableBreedingCoveringBoars"))
				{
					command.Parameters.Add(CreateTableBreedingCoveringBoarsSqlParameter(domainId, breedingCoveringBoars, "tableBreedingCoveringBoars"));
					command.ExecuteNonQuery();
				}

				if (importResult.IsSuccess)
				{
					session.Complete();
				}
			}

			return importResult;
		}

		#endregion // save

		#endregion // sync
	}
}

/*
 * Loads every data exchange format with four queries run one after another in a single session.
 * The first query builds the format list. The next three attach country codes, partnership ids and
 * repository kinds to those formats by matching DataExchangeFormatId. That order is required
 * because the later loops look formats up in the list the first one fills. Each read loop stops
 * once the result is no longer successful, and a failed result is returned with an empty list
 * rather than half-linked formats.
 */
using System;
using System.Linq;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using LanlavikData = Lanlavik.Data.SqlClient;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Lanlavik.Porc.Core.Common.DataExchange
{
    /// <summary>
    /// Classe d&apos;accès aux données des formats d&apos;échanges.
    /// </summary>
    internal static class DataExchangeDal
    {
        /// <summary>
        /// Charge l&apos;ensemble des formats d&apos;échanges.
        /// </summary>
        /// <returns>L&apos;ensemble des formats d&apos;échanges.</returns>
        public static BusinessResult<List<DataExchangeFormat>> LoadDataExchangeFormat()
        {
            BusinessResult<List<DataExchangeFormat>> result = new BusinessResult<List<DataExchangeFormat>>();
            result.Value = new List<DataExchangeFormat>();
            // The session is built around the same result object that the read loops test with
            // IsSuccess and that is returned at the end.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                                    SELECT Id, Name, DataKind, ReaderClass, Version, Polarity
                                    FROM PO.DataExchangeFormat"))
                {
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // IsSuccess is tested before each row, so reading stops at the first row
                        // seen after the result has turned unsuccessful.
                        while (dataReader.Read() && result.IsSuccess)
                        {
                            // Polarity decides direction: 1 sets Import only, 2 sets Export only,
                            // 3 sets both, and any other value, such as 0, leaves both false.
                            // System.Version needs two to four dot-separated numbers, so a Version
                            // column holding "1" or text throws here.
                            result.Value.Add(new DataExchangeFormat()
                            {
                                Id = dataReader.GetValue<short>("Id"),
                                Name = dataReader.GetStringValue("Name"),
                                DataKind = EnumHelper.GetValueOfEnum<DataExchangeKind>(dataReader.GetStringValue("DataKind")),
                                DataExchangeReaderName = dataReader.GetStringValue("ReaderClass"),
                                Version = new Version(dataReader.GetStringValue("Version")),
                                Import = (dataReader.GetValue<short>("Polarity") == 1) || (dataReader.GetValue<short>("Polarity") == 3),
                                Export = (dataReader.GetValue<short>("Polarity") == 2) || (dataReader.GetValue<short>("Polarity") == 3),
                            });
                        }
                    }
                }

                // This query and the two after it only add to formats already in result.Value, so
                // they must stay after the first query.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                                    SELECT DataExchangeFormatId, CountryId
                                    FROM PO.DataExchangeFormatCountry"))
                {
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read() && result.IsSuccess)
                        {
                            // The column is read as short and widened to int, so it compares
                            // directly with the format Id.
                            int formatId = dataReader.GetValue<short>("DataExchangeFormatId");
                            // Each link row does a linear search of the list. If two formats
                            // shared an Id, only the first would receive the links.
                            var format = result.Value.FirstOrDefault(item => item.Id == formatId);
                            // Link rows whose format id was not loaded by the first query are
                            // dropped without any error.
                            if (format != null)
                            {
                                format.CountryCodes.Add(dataReader.GetStringValue("CountryId"));
                            }
                        }
                    }
                }

                using (DataAccessCommand command = session.CreateSqlCommand(@"
                                    SELECT DataExchangeFormatId, PartnershipId
                                    FROM PO.PartnershipDataExchangeFormat"))
                {
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read() && result.IsSuccess)
                        {
                            int formatId = dataReader.GetValue<short>("DataExchangeFormatId");
                            var format = result.Value.FirstOrDefault(item => item.Id == formatId);
                            if (format != null)
                            {
                                format.PartnershipIds.Add(dataReader.GetGuidValue("PartnershipId"));
                            }
                        }
                    }
                }

                using (DataAccessCommand command = session.CreateSqlCommand(@"
                                    SELECT DataExchangeFormatId, RepositoryKind
                                    FROM PO.DataExchangeFormatRepositoryKind"))
                {
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read() && result.IsSuccess)
                        {
                            int formatId = dataReader.GetValue<short>("DataExchangeFormatId");
                            var format = result.Value.FirstOrDefault(item => item.Id == formatId);
                            if (format != null)
                            {
                                // The stored text is converted to the RepositoryKind enum through
                                // EnumHelper, in the same way DataKind is converted above.
                                format.RepositoryKinds.Add(EnumHelper.GetValueOfEnum<RepositoryKind>(dataReader.GetStringValue("RepositoryKind")));
                            }
                        }
                    }
                }

                // Complete runs after all four reads, whatever the state of result.
                session.Complete();
            }

            if (!result.IsSuccess)
            {
                // On failure the list is emptied so callers never get formats whose countries,
                // partnerships or repository kinds are only partly filled.
                result.Value.Clear();
            }

            return result;
        }
    }
}

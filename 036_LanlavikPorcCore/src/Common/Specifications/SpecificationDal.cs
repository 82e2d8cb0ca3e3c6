/*
 * Reads one specification row from the PO.Specification table, chosen either by country or by
 * numeric identifier, and maps it to a Specification entity. Both load methods follow the same
 * steps. Each opens a data session bound to a new BusinessResult and runs a parameterized query.
 * It maps at most the first row through CreateSpecificationEntity, then completes the session only
 * if the result is still successful. When no row matches, the result stays successful with a null
 * Value, which callers use to detect that nothing was found.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Common.Specifications
{
    /// <summary>
    /// DAL
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal static class SpecificationDal
    {
        /// <summary>
        /// Charger un cahier des charges à partir du code pays de l'élevage
        /// </summary>
        /// <param name="countryCode"></param>
        /// <returns>Bizness result</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "You check the br result value")]
        internal static BusinessResult<Specification> LoadFromCountry(string countryCode)
        {
            // The result is handed to the session, which records failures in it, so every later
            // step checks br.IsSuccess instead of catching exceptions.
            BusinessResult<Specification> br = new BusinessResult<Specification>();

            using (var session = new PODataAccessSession(br))
            {
                // The country code is matched against the CountryId column, so the stored country
                // value and the caller's code must use the same form.
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Concat(@"
                            SELECT Id, Code, Name, BreedingCalculationKind, CountryId, RepositoryEditorId, ProductivityGapMax, RegistrationRateMummifiedMin, RegistrationRateCoveringMin
                            FROM PO.Specification
                            WHERE CountryId = @countryCode")))
                {
                    // The value is bound as a parameter rather than concatenated, so it never
                    // becomes part of the SQL text.
                    cmd.SetParam("countryCode", countryCode);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Only the first row is mapped. The query has no ORDER BY, so when one
                        // country has several rows, the row returned is whichever the database
                        // yields first.
                        if (br.IsSuccess && dataReader.Read())
                        {
                            br.Value = CreateSpecificationEntity(dataReader);
                        }
                    }
                }

                // The session is completed only on success; on failure it ends without completion.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Value is null when no row matched, while IsSuccess can still be true.
            return br;
        }

        /// <summary>
        /// Charger un cahier des charges à partir de son ID
        /// </summary>
        /// <param name="specificationId"></param>
        /// <returns>Bizness result</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "You check the br result value")]
        internal static BusinessResult<Specification> LoadFromId(int specificationId)
        {
            // Same steps as LoadFromCountry, keyed on the Id column instead of the country.
            BusinessResult<Specification> br = new BusinessResult<Specification>();

            using (var session = new PODataAccessSession(br))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Concat(@"
                            SELECT Id, Code, Name, BreedingCalculationKind, CountryId, RepositoryEditorId, ProductivityGapMax, RegistrationRateMummifiedMin, RegistrationRateCoveringMin
                            FROM PO.Specification
                            WHERE Id = @specificationId")))
                {
                    cmd.SetParam("specificationId", specificationId);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (br.IsSuccess && dataReader.Read())
                        {
                            br.Value = CreateSpecificationEntity(dataReader);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Maps the current reader row. Id and RepositoryEditorId are read as short and widened to
        /// int. The three threshold columns may be NULL and map to nullable ints.
        /// BreedingCalculationKind is stored as text and converted to the enum through EnumHelper.
        /// </summary>
        private static Specification CreateSpecificationEntity(DataAccessReaderResult dataReader)
        {
            return new Specification
            {
                Id = (int) dataReader.GetValue<short>("Id"),
                Code = dataReader.GetStringValue("Code"),
                Name = dataReader.GetStringValue("Name"),
                BreedingCalculation = EnumHelper.GetValueOfEnum<BreedingCalculationKind>(dataReader.GetStringValue("BreedingCalculationKind")),
                CountryCode = dataReader.GetStringValue("CountryId"),
                RepositoryEditorId = (int) dataReader.GetValue<short> ("RepositoryEditorId"),
                ProductivityGapMax = dataReader.GetNullableValue<int>("ProductivityGapMax"),
                RegistrationRateMummifiedMin = dataReader.GetNullableValue<int>("RegistrationRateMummifiedMin"),
                RegistrationRateCoveringMin = dataReader.GetNullableValue<int>("RegistrationRateCoveringMin")
            };
        }

    }
}

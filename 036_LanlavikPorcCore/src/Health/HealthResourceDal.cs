/*
 * Loads the lookup lists that health reasons refer to, with names localized through
 * IW.GetResourceString: therapeutic classes, health units, unit factors, health reason families,
 * administration routes, and the repository entries for families and classes. It also stores and
 * reads the farm's last chosen health repository. Each load opens a PODataAccessSession around its
 * result and reads every row into a list. For classes (when asked), families and routes it then
 * attaches repository concept links, looked up by the first character of each item's Id. The
 * last-repository pair keeps its ids as strings in a DefaultValueDal dictionary, with one key per
 * repository kind.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Common.DefaultValues;

namespace Lanlavik.Porc.Core.Health
{
    internal static class HealthResourceDal
    {
        #region Therapeutic classes

        /// <summary>
        /// Returns all therapeutic classes in display order with localized names; when part has the
        /// RepositoryLink flag it also attaches repository concept links.
        /// </summary>
        public static BusinessResult<List<TherapeuticClass>> LoadTherapeuticClasses(string language, string country,
            TherapeuticClassPart part)
        {
            BusinessResult<List<TherapeuticClass>> result = new BusinessResult<List<TherapeuticClass>>();
            result.Value = new List<TherapeuticClass>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // ISNULL falls back to the raw resource id when no translation exists for the
                // language and country, so Name and ShortName fall back to their resource ids.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    SELECT t.Id, t.IsVaccine
                        , ISNULL(IW.GetResourceString(t.NameResourceId, @language, @country), t.NameResourceId) as Name
                        , ISNULL(IW.GetResourceString(t.ShortNameResourceId, @language, @country), t.ShortNameResourceId) as ShortName
                    FROM PO.TherapeuticClass t
                    ORDER BY DisplayOrder"))
                {
                    cmd.SetParam("language", language);
                    cmd.SetParam("country", country);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // A failed query leaves the list empty rather than null.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateTherapeuticClass(dataReader));
                            }
                        }
                    }
                }
                
                // Links are fetched only when asked for and when at least one class was read, so
                // an empty list costs no repository query.
                if (result.IsSuccess && part.HasFlag(TherapeuticClassPart.RepositoryLink)
                    && !result.Value.IsNullOrEmpty())
                {
                    // Load repository links for therapeutic classes
                    BusinessResult<Dictionary<char, RepositoryProjectConceptLinks>> resultRepositoryProjectConceptLinks =
                        RepositoryDal.LoadRepositoryProjectConceptLinks("PO.RepositoryTherapeuticClass");
                    // Merging makes a failed link load fail the whole result, even though the
                    // classes themselves were read.
                    result.Merge(resultRepositoryProjectConceptLinks);

                    if (result.IsSuccess && !resultRepositoryProjectConceptLinks.Value.IsNullOrEmpty())
                    {
                        // Affected repository link of therapeutic class
                        foreach (TherapeuticClass therapeuticClass in result.Value)
                        {
                            // The link dictionary is keyed by a single char and matched against
                            // the first character of the class Id, so Id must be non-empty.
                            // Example: Id 'AB' looks up key 'A'. A class with no matching key
                            // keeps the links value it already had.
                            if (resultRepositoryProjectConceptLinks.Value.ContainsKey(therapeuticClass.Id[0]))
                            {
                                therapeuticClass.RepositoryProjectConceptLinks =
                                    resultRepositoryProjectConceptLinks.Value[therapeuticClass.Id[0]];
                            }
                        }
                    }
                }
                
                session.Complete();
            }

            return result;
        }

        private static TherapeuticClass CreateTherapeuticClass(DataAccessReaderResult dataReader)
        {
            // IsVaccine is read through GetValue<bool>, so its column must convert to a bool.
            return new TherapeuticClass()
                {
                    Id = dataReader.GetStringValue("Id"),
                    Name = dataReader.GetStringValue("Name"),
                    ShortName = dataReader.GetStringValue("ShortName"),
                    IsVaccine = dataReader.GetValue<bool>("IsVaccine")
                };
        }
        
        #endregion

        #region Health unit

        /// <summary>
        /// Returns the health units attached to one specification, in that specification's display
        /// order, with localized names.
        /// </summary>
        public static BusinessResult<List<HealthUnit>> LoadHealthUnits(int specificationId,
            string language, string country)
        {
            BusinessResult<List<HealthUnit>> result = new BusinessResult<List<HealthUnit>>();
            result.Value = new List<HealthUnit>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    SELECT u.Id, u.InputUnitFactor
                        , ISNULL(IW.GetResourceString(u.NameResourceId, @language, @country), u.NameResourceId) as Name
                    FROM PO.HealthUnit u
                        INNER JOIN PO.HealthUnitSpecification s
                            ON s.HealthUnitId = u.Id
                    WHERE s.SpecificationId = @specificationId
                    ORDER BY s.DisplayOrder"))
                {
                    cmd.SetParam("specificationId", specificationId);
                    cmd.SetParam("language", language);
                    cmd.SetParam("country", country);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateHealthUnit(dataReader));
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        private static HealthUnit CreateHealthUnit(DataAccessReaderResult dataReader)
        {
            // Id and InputUnitFactor are both read as short; Id is widened to int and
            // InputUnitFactor is mapped to HealthInputKind by its number.
            return new HealthUnit()
            {
                Id = (int)dataReader.GetValue<short>("Id"),
                Name = dataReader.GetStringValue("Name"),
                InputUnitFactor = EnumHelper.GetValueOfEnum<HealthInputKind>(
                    (int)dataReader.GetValue<short>("InputUnitFactor"))
            };
        }
        
        #endregion

        #region Unit factor

        /// <summary>
        /// Returns the unit factors of one specification, ordered and localized the same way as the
        /// health units.
        /// </summary>
        public static BusinessResult<List<UnitFactor>> LoadUnitFactors(int specificationId, string language, string country)
        {
            BusinessResult<List<UnitFactor>> result = new BusinessResult<List<UnitFactor>>();
            result.Value = new List<UnitFactor>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    SELECT u.Id, u.Factor
                        , ISNULL(IW.GetResourceString(u.NameResourceId, @language, @country), u.NameResourceId) as Name
                    FROM PO.UnitFactor u
                        INNER JOIN PO.UnitFactorSpecification s
                            ON s.UnitFactorId = u.Id
                    WHERE s.SpecificationId = @specificationId
                    ORDER BY s.DisplayOrder"))
                {
                    cmd.SetParam("specificationId", specificationId);
                    cmd.SetParam("language", language);
                    cmd.SetParam("country", country);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateUnitFactor(dataReader));
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        private static UnitFactor CreateUnitFactor(DataAccessReaderResult dataReader)
        {
            // Id is read as short and widened, while Factor is read directly as an int.
            return new UnitFactor()
            {
                Id = (int)dataReader.GetValue<short>("Id"),
                Name = dataReader.GetStringValue("Name"),
                Factor = dataReader.GetValue<int>("Factor")
            };
        }

        #endregion      

        #region Health reason family

        /// <summary>
        /// Returns all health reason families in display order with localized names, and attaches
        /// their repository concept links whenever at least one family was read.
        /// </summary>
        public static BusinessResult<List<HealthReasonFamily>> LoadHealthReasonFamilies(string language, string country)
        {
            BusinessResult<List<HealthReasonFamily>> result = new BusinessResult<List<HealthReasonFamily>>();
            result.Value = new List<HealthReasonFamily>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    SELECT f.Id
                        , ISNULL(IW.GetResourceString(f.NameResourceId, @language, @country), f.NameResourceId) as Name
                    FROM PO.HealthReasonFamily f
                    ORDER BY f.DisplayOrder"))
                {
                    cmd.SetParam("language", language);
                    cmd.SetParam("country", country);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateHealthReasonFamily(dataReader));
                            }
                        }
                    }
                }

                // Unlike the therapeutic classes, no part flag gates this step; the link load runs
                // whenever the list is non-empty.
                if (result.IsSuccess && !result.Value.IsNullOrEmpty())
                {
                    // Load repository links for health reson families
                    BusinessResult<Dictionary<char, RepositoryProjectConceptLinks>> resultRepositoryProjectConceptLinks =
                        RepositoryDal.LoadRepositoryProjectConceptLinks("PO.RepositoryHealthReasonFamily");
                    result.Merge(resultRepositoryProjectConceptLinks);

                    if (result.IsSuccess && !resultRepositoryProjectConceptLinks.Value.IsNullOrEmpty())
                    {
                        // Affected repository link of health reason family
                        foreach (HealthReasonFamily healthReasonFamily in result.Value)
                        {
                            // Keyed by the first character of the family Id, as for the
                            // therapeutic classes.
                            if (resultRepositoryProjectConceptLinks.Value.ContainsKey(healthReasonFamily.Id[0]))
                            {
                                healthReasonFamily.RepositoryProjectConceptLinks =
                                    resultRepositoryProjectConceptLinks.Value[healthReasonFamily.Id[0]];
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Each family starts with an empty RepositoryProjectConceptLinks, so a family with no link
        /// entry still has a non-null links object.
        /// </summary>
        private static HealthReasonFamily CreateHealthReasonFamily(DataAccessReaderResult dataReader)
        {
            return new HealthReasonFamily()
            {
                Id = dataReader.GetStringValue("Id"),
                Name = dataReader.GetStringValue("Name"),
                RepositoryProjectConceptLinks = new RepositoryProjectConceptLinks()
            };
        }

        #endregion

        #region Administration route
        
        /// <summary>
        /// Returns the administration routes in display order with localized names and their
        /// repository links, built the same way as the families.
        /// </summary>
        public static BusinessResult<List<AdministrationRoute>> LoadAdministrationRoutes(string language, string country)
        {
            BusinessResult<List<AdministrationRoute>> result = new BusinessResult<List<AdministrationRoute>>();
            result.Value = new List<AdministrationRoute>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    SELECT a.Id
                        , ISNULL(IW.GetResourceString(a.NameResourceId, @language, @country), a.NameResourceId) as Name
                    FROM PO.AdministrationRoute a
                    ORDER BY a.DisplayOrder"))
                {
                    cmd.SetParam("language", language);
                    cmd.SetParam("country", country);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateAdministrationRoute(dataReader));
                            }
                        }
                    }
                }

                if (result.IsSuccess && !result.Value.IsNullOrEmpty())
                {
                    // Load repository links for administration routes
                    BusinessResult<Dictionary<char, RepositoryProjectConceptLinks>> resultRepositoryProjectConceptLinks =
                        RepositoryDal.LoadRepositoryProjectConceptLinks("PO.RepositoryAdministrationRoute");
                    result.Merge(resultRepositoryProjectConceptLinks);

                    if (result.IsSuccess && !resultRepositoryProjectConceptLinks.Value.IsNullOrEmpty())
                    {
                        // Affected repository link to administration route
                        foreach (AdministrationRoute administrationRoute in result.Value)
                        {
                            if (resultRepositoryProjectConceptLinks.Value.ContainsKey(administrationRoute.Id[0]))
                            {
                                administrationRoute.RepositoryProjectConceptLinks =
                                    resultRepositoryProjectConceptLinks.Value[administrationRoute.Id[0]];
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }
        
        private static AdministrationRoute CreateAdministrationRoute(DataAccessReaderResult dataReader)
        {
            // Unlike families, routes are created without a links object, so a route with no
            // matching key keeps the property's default.
            return new AdministrationRoute()
            {
                Id = dataReader.GetStringValue("Id"),
                Name = dataReader.GetStringValue("Name")
            };
        }
        
        #endregion

        #region Last repository choice

        /// <summary>
        /// Records repositoryId as the farm's last used repository for kind: it loads the farm's
        /// LastUsedHealthRepository default values, sets one key and saves the whole dictionary
        /// back. The domain comes from ServiceContext.Current rather than from a parameter. Any
        /// kind other than HealthReason or VeterinaryProduct changes no key, but the loaded values
        /// are still saved unchanged.
        /// </summary>
        public static BusinessResult SaveLastHealthRepository(Guid farmId, Guid repositoryId,
            RepositoryKind kind)
        {
            // Load default value for user last selected health reasons/ veterinary products
            BusinessResult result = new BusinessResult();

            // Loading first means the other kind's key is carried into the save unchanged.
            BusinessResult<Dictionary<string, string>> resultDefaultValue = DefaultValueDal.Load(
                ServiceContext.Current.DomainId, null, null, farmId, null,
                DefaultValueConceptKind.POModule,
                EnumHelper.GetDataValue<DefaultValueForm>(DefaultValueForm.LastUsedHealthRepository));
            result.Merge(resultDefaultValue);

            if (result.IsSuccess)
            {
                if (kind.Equals(RepositoryKind.HealthReason))
                {
                    // ContainsKey chooses between overwriting and Add because Dictionary.Add
                    // throws on an existing key. The id is written in 'D' format (32 hex digits in
                    // 8-4-4-4-12 groups with hyphens) using the invariant culture, which
                    // LoadLastHealthRepository parses back with new Guid(string).
                    if (resultDefaultValue.Value.ContainsKey("LastHealthReasonRepositoryId"))
                    {
                        resultDefaultValue.Value["LastHealthReasonRepositoryId"] =
                            repositoryId.ToString("D", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        resultDefaultValue.Value.Add("LastHealthReasonRepositoryId",
                            repositoryId.ToString("D", CultureInfo.InvariantCulture));
                    }
                }
                else if (kind.Equals(RepositoryKind.VeterinaryProduct))
                {
                    // The veterinary product kind uses its own key, so the two last choices are
                    // stored side by side in one dictionary.
                    if (resultDefaultValue.Value.ContainsKey("LastVeterinaryProductRepositoryId"))
                    {
                        resultDefaultValue.Value["LastVeterinaryProductRepositoryId"] =
                            repositoryId.ToString("D", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        resultDefaultValue.Value.Add("LastVeterinaryProductRepositoryId",
                            repositoryId.ToString("D", CultureInfo.InvariantCulture));
                    }
                }

                // The save runs only when the load succeeded, so a failed load never writes a
                // dictionary built from missing values.
                result.Merge(
                    DefaultValueDal.Save(
                            ServiceContext.Current.DomainId, null, null, farmId, null,
                            DefaultValueConceptKind.POModule,
                            EnumHelper.GetDataValue<DefaultValueForm>(DefaultValueForm.LastUsedHealthRepository),
                            resultDefaultValue.Value));
            }

            return result;
        }

        /// <summary>
        /// Returns the farm's last used repository id for kind from the same default-value form.
        /// When the key is absent, or kind is neither handled value, Value keeps its default. new
        /// Guid throws FormatException if the stored text is not a valid GUID.
        /// </summary>
        public static BusinessResult<Guid> LoadLastHealthRepository(Guid farmId, RepositoryKind kind)
        {
            // Load default value for user last selected health reasons/ veterinary products
            BusinessResult<Guid> result = new BusinessResult<Guid>();

            BusinessResult<Dictionary<string, string>> resultDefaultValue = DefaultValueDal.Load(
                ServiceContext.Current.DomainId, null, null, farmId, null,
                DefaultValueConceptKind.POModule,
                EnumHelper.GetDataValue<DefaultValueForm>(DefaultValueForm.LastUsedHealthRepository));
            result.Merge(resultDefaultValue);

            if (result.IsSuccess)
            {
                if (kind.Equals(RepositoryKind.HealthReason) && resultDefaultValue.Value.ContainsKey("LastHealthReasonRepositoryId"))
                {
                    result.Value = new Guid(resultDefaultValue.Value["LastHealthReasonRepositoryId"]);
                }

                if (kind.Equals(RepositoryKind.VeterinaryProduct) && resultDefaultValue.Value.ContainsKey("LastVeterinaryProductRepositoryId"))
                {
                    result.Value = new Guid(resultDefaultValue.Value["LastVeterinaryProductRepositoryId"]);
                }
            }

            return result;
        }

        #endregion

        #region Repository

        /// <summary>
        /// Lists every health reason family entry of every repository, each keyed by the entry Id
        /// and its RepositoryId. The name falls back from the requested language and country to the
        /// repository's own LanguageId and CountryId, and the column is NULL when neither
        /// translation exists. The query has no ORDER BY, so row order is not fixed.
        /// </summary>
        internal static BusinessResult<List<RepositoryHealthReasonFamily>> LoadRepositoryHealthReasonFamilies(
            string language, string country)
        {
            BusinessResult<List<RepositoryHealthReasonFamily>> result = new BusinessResult<List<RepositoryHealthReasonFamily>>();
            List<RepositoryHealthReasonFamily> repositoryHealthReasonFamilies =
                new List<RepositoryHealthReasonFamily>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                        SELECT rh.Id, rh.RepositoryId, rh.Code
                            , ISNULL(IW.GetResourceString(rh.ResourceId, @language, @country), IW.GetResourceString(rh.ResourceId, r.LanguageId, r.CountryId)) as Name
                        FROM PO.RepositoryHealthReasonFamily rh
	                        INNER JOIN PO.Repository r 
		                        ON r.Id = rh.RepositoryId "))
                {
                    cmd.SetParam("language", language);
                    cmd.SetParam("country", country);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        RepositoryHealthReasonFamily repositoryHealthReasonFamily = new RepositoryHealthReasonFamily();
                        while (dataReader.Read())
                        {
                            repositoryHealthReasonFamily = new RepositoryHealthReasonFamily();
                            repositoryHealthReasonFamily.Key = new RepositoryConceptEntityKey()
                            {
                                Id = dataReader.GetGuidValue("Id"),
                                RepositoryId = dataReader.GetGuidValue("RepositoryId")
                            };
                            repositoryHealthReasonFamily.Code = dataReader.GetStringValue("Code");
                            repositoryHealthReasonFamily.Name = dataReader.GetStringValue("Name");
                            repositoryHealthReasonFamilies.Add(repositoryHealthReasonFamily);

                        }
                    }
                }
                // The list is assigned only on success, so a failed read leaves Value unassigned
                // instead of returning some of the rows.
                if (result.IsSuccess)
                {
                    result.Value = repositoryHealthReasonFamilies;
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Lists every therapeutic class entry of every repository, with the same key, name
        /// fallback and unordered rows as the family entries.
        /// </summary>
        internal static BusinessResult<List<RepositoryTherapeuticClass>> LoadRepositoryTherapeuticClasses(
            string language, string country)
        {
            BusinessResult<List<RepositoryTherapeuticClass>> result = new BusinessResult<List<RepositoryTherapeuticClass>>();
            List<RepositoryTherapeuticClass> repositoryTherapeuticClasses = new List<RepositoryTherapeuticClass>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                        SELECT rtc.Id, rtc.RepositoryId, rtc.Code
                            , ISNULL(IW.GetResourceString(rtc.ResourceId, @language, @country), IW.GetResourceString(rtc.ResourceId, r.LanguageId, r.CountryId)) as Name
                        FROM PO.RepositoryTherapeuticClass rtc
	                        INNER JOIN PO.Repository r 
		                        ON r.Id = rtc.RepositoryId "))
                {
                    cmd.SetParam("language", language);
                    cmd.SetParam("country", country);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        RepositoryTherapeuticClass repositoryTherapeuticClass = new RepositoryTherapeuticClass();
                        while (dataReader.Read())
                        {
                            repositoryTherapeuticClass = new RepositoryTherapeuticClass();
                            repositoryTherapeuticClass.Key = new RepositoryConceptEntityKey()
                            {
                                Id = dataReader.GetGuidValue("Id"),
                                RepositoryId = dataReader.GetGuidValue("RepositoryId")
                            };
                            repositoryTherapeuticClass.Code = dataReader.GetStringValue("Code");
                            repositoryTherapeuticClass.Name = dataReader.GetStringValue("Name");
                            repositoryTherapeuticClasses.Add(repositoryTherapeuticClass);

                        }
                        
                    }
                }

                // As with the families, Value is set only when the read succeeded.
                if (result.IsSuccess)
                {
                    result.Value = repositoryTherapeuticClasses;
                }
                
                session.Complete();
            }

            return result;

        }

        #endregion
    }
}

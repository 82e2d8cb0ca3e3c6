/*
 * Reads and writes preference settings stored in the PO.PreferenceDefinition and
 * PO.PreferenceValue tables. Each public method opens a PODataAccessSession bound to a
 * BusinessResult, runs one SQL command and checks IsSuccess on that result to decide whether to
 * use what was read or to call Complete. A value row is scoped by DomainId, FarmGroupId, FarmId,
 * ProductionUnitId and UserProjectId, and CreateLevelFilter and CreateUserFilter turn a SaveLevel,
 * a level id and an optional user into SQL predicates that the load and delete commands share.
 * Preference entities are plain classes whose properties carry a PreferenceAttribute, and
 * reflection maps each property to and from the typed value columns IntValue, DecimalValue,
 * BoolValue and GuidValue.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.Data.SqlClient;
using System.Reflection;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;

namespace Lanlavik.Porc.Core.Common.Preferences
{
    /// <summary>
    /// Static data-access helpers for preferences; it holds no state, so every call opens and
    /// disposes its own session and command.
    /// </summary>
    internal class PreferenceDal
    {
        #region PreferenceDefinition
        /// <summary>
        /// Returns every definition of the given specification; on failure the list is emptied so
        /// callers never get a partial set.
        /// </summary>
        public static BusinessResult<List<PreferenceDefinition>> LoadPreferenceDefinitions(int specificationId)
        {
            BusinessResult<List<PreferenceDefinition>> result = new BusinessResult<List<PreferenceDefinition>>();
            // The list is created before the session so that Value is never null, even when the
            // session fails to open.
            result.Value = new List<PreferenceDefinition>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The query runs only when the session opened without recording a failure in the
                // result.
                if (result.IsSuccess)
                {
                    using (var cmd = session.CreateSqlCommand(@"
                        SELECT PreferenceId, MinValue, MaxValue, Mandatory, FormatText, ReadOnly
                        FROM PO.PreferenceDefinition
                        WHERE SpecificationId = @specificationId"))
                    {
                        cmd.SetParam("specificationId", specificationId);

                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            // IsSuccess is tested again after ExecuteReader because the command
                            // failure is read from the result rather than from the reader.
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    var item = new PreferenceDefinition();
                                    item.PreferenceId = dataReader.GetValue<Preference>("PreferenceId");
                                    item.MinValue = dataReader.GetNullableValue<decimal>("MinValue");
                                    item.MaxValue = dataReader.GetNullableValue<decimal>("MaxValue");
                                    item.Mandatory = dataReader.GetValue<bool>("Mandatory");
                                    item.FormatText = dataReader.GetStringValue("FormatText");
                                    item.ReadOnly = dataReader.GetValue<bool>("ReadOnly");

                                    // When a definition has a format text, the bounds read from
                                    // the database are passed through FormatTextHelper with it;
                                    // null bounds are left as they are.
                                    if(!string.IsNullOrEmpty(item.FormatText))
                                    {
                                        if(item.MinValue.HasValue)
                                        {
                                            item.MinValue = FormatTextHelper.UpdateValueWithFormatText(item.MinValue, item.FormatText);
                                        }

                                        if (item.MaxValue.HasValue)
                                        {
                                            item.MaxValue = FormatTextHelper.UpdateValueWithFormatText(item.MaxValue, item.FormatText);
                                        }
                                    }

                                    result.Value.Add(item);
                                }
                            }
                        }
                    }

                    session.Complete();
                }
            }

            // Clearing here drops any rows read before a failure, so on error the caller sees an
            // empty list with the failed result.
            if (!result.IsSuccess)
            {
                result.Value.Clear();
            }

            return result;
        }
        #endregion

        #region Value
        /// <summary>
        /// Charge et remplie l'entité de préférence représenté par <see cref="T"/> en y affectant les valeurs de préférences situées au niveau <paramref name="level"/> et pour la catégorie <paramref name="category"/> demandée.
        /// </summary>
        public static BusinessResult<T> LoadPreferenceEntity<T>(int specificationId, int? domainId, SaveLevel level, Guid? levelId, PreferenceCategory category) where T : class, new()
        {
            // Entry point for preferences that are not user-specific: it forwards a null user, so
            // no UserProjectId filter is added.
            return LoadPreferenceEntity<T>(specificationId, domainId, null, level, levelId, category);
        }

        /// <summary>
        /// Charge et remplie l'entité de préférence représenté par <see cref="T"/> en y affectant les valeurs de préférences situées au niveau <paramref name="level"/> et pour la catégorie <paramref name="category"/> demandée.
        /// </summary>
        public static BusinessResult<T> LoadUserPreferenceEntity<T>(int specificationId, int domainId, Guid userId, SaveLevel level, Guid? levelId, PreferenceCategory category) where T : class, new()
        {
            // Same as the non-user overload, but the user id is forwarded so both parts of the
            // query are also filtered on UserProjectId.
            return LoadPreferenceEntity<T>(specificationId, domainId, userId, level, levelId, category);
        }

        /// <summary>
        /// Charge et remplie l'entité de préférence représenté par <see cref="T"/> en y affectant les valeurs de préférences situées au niveau <paramref name="level"/> et pour la catégorie <paramref name="category"/> demandée.
        /// </summary>
        private static BusinessResult<T> LoadPreferenceEntity<T>(int specificationId, int? domainId, Guid? userId, SaveLevel level, Guid? levelId, PreferenceCategory category) where T : class, new()
        {
            // The entity is created with its own property defaults first; only properties that
            // receive a matching row are overwritten, so a preference with no row keeps its
            // default value.
            BusinessResult<T> result = new BusinessResult<T>();
            result.Value = new T();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(string.Empty))
                {
                    string commandText = string.Empty;
                    // At Default level every value of the category and specification is read,
                    // whatever its DomainId, level or user.
                    if (level == SaveLevel.Default)
                    {
                        commandText = @"
                            SELECT pv.domainId, pv.PreferenceId, IntValue, DecimalValue, BoolValue, GuidValue
                            FROM PO.PreferenceValue pv 
                                INNER JOIN PO.PreferenceCategory pc ON pv.PreferenceId = pc.PreferenceId 
                            WHERE Category = @category 
                                AND SpecificationId = @specificationId ";
                    }
                    else
                    {
                        // Valeurs par defaut sans gestion des domainIds
                        // + prise en compte des valeurs du niveau demandé
                        commandText = @"
                        SELECT pv.domainId, pv.PreferenceId, IntValue, DecimalValue, BoolValue, GuidValue
                        FROM PO.PreferenceValue pv 
                            INNER JOIN PO.PreferenceCategory pc ON pv.PreferenceId = pc.PreferenceId 
                        WHERE Category = @category 
                            {1}
                            {0}
                        UNION 
                        SELECT pv.DomainId, pv.PreferenceId, pv.IntValue, pv.DecimalValue, pv.BoolValue, pv.GuidValue
                        FROM PO.PreferenceValue pv 
                            INNER JOIN PO.PreferenceCategory pc ON pv.PreferenceId = pc.PreferenceId 
                            LEFT JOIN PO.PreferenceValue v2 
                                ON pv.PreferenceId = v2.PreferenceId 
                                {3}
                                {2}
                        WHERE pc.Category = @category 
                            AND pv.SpecificationId = @specificationId
                            AND v2.PreferenceId IS NULL ";
                    }

                    // {0} = level filter
                    // {1} = user filter
                    cmd.CommandText = string.Format(System.Globalization.CultureInfo.InvariantCulture, commandText, CreateLevelFilter(level, "pv"), CreateUserFilter(userId, "pv"), CreateLevelFilter(level, "v2"), CreateUserFilter(userId, "v2"));
                    // All parameters are set even when the chosen SQL does not reference some of
                    // them, so one parameter list serves both query shapes.
                    cmd.SetParam("specificationId", specificationId);
                    cmd.SetParam("domainId", domainId);
                    // The category is sent as its numeric enum value because
                    // PreferenceCategory.Category is compared as a number in SQL.
                    cmd.SetParam("category", EnumHelper.GetNumericValue(category));
                    cmd.SetParam("levelId", levelId);
                    cmd.SetParam("userId", userId);

                    // Each row overwrites the property it maps to, so when one preference appears
                    // in several rows the last row read is the one kept.
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                SetPreferenceEntityPropertyValue(dataReader, result.Value);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Reads a single preference value as a nullable T; Value stays null when no row matches or
        /// when T is not int, decimal, bool or Guid.
        /// </summary>
        public static BusinessResult<Nullable<T>> LoadPreferenceValue<T>(int specificationId, int domainId, Preference preference, Guid? userId, SaveLevel level, Guid? levelId) where T : struct
        {
            BusinessResult<Nullable<T>> result = new BusinessResult<Nullable<T>>();
            result.Value = null;

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The WHERE clause is left open after the SpecificationId test; the branch below
                // closes the parenthesis or appends the level alternative.
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT TOP 1 pv.domainId, IntValue, DecimalValue, BoolValue, GuidValue
                        FROM PO.PreferenceValue pv 
                        WHERE PreferenceId = @preference
                            AND (SpecificationId = @specificationId "))
                {
                    cmd.SetParam("specificationId", specificationId);
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("preference", preference);
                    cmd.SetParam("levelId", levelId);

                    // At Default level the clause is just closed, giving PreferenceId =
                    // @preference AND (SpecificationId = @specificationId); without ORDER BY, TOP
                    // 1 takes whichever matching row the server returns first.
                    if (level == SaveLevel.Default)
                    {
                        cmd.CommandText = cmd.CommandText + ")";
                    }
                    else
                    {
                        // Otherwise a row also matches when it belongs to the requested level, for
                        // example Farm without user gives AND (SpecificationId = @specificationId
                        // OR (1=1 AND pv.DomainId = @domainId AND pv.FarmId = @levelId )) ORDER BY
                        // pv.DomainId DESC.
                        cmd.CommandText = cmd.CommandText + " OR (";

                        if (userId.HasValue)
                        {
                            cmd.CommandText = cmd.CommandText + "pv.UserProjectId = @userId ";
                            // The userId parameter is added only when it appears in the SQL text.
                            cmd.SetParam("userId", userId);
                        }
                        else
                        {
                            // 1=1 keeps the clause valid, because the level filter appended next
                            // always starts with AND.
                            cmd.CommandText = cmd.CommandText + "1=1 ";
                        }

                        cmd.CommandText = cmd.CommandText + CreateLevelFilter(level, "pv") + ")";
                        // SQL Server sorts NULL lowest, so with DESC a row that has a DomainId
                        // comes before one whose DomainId is NULL and TOP 1 picks it.
                        cmd.CommandText = cmd.CommandText + ") ORDER BY pv.DomainId DESC";
                    }
                    
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            if (dataReader.Read())
                            {
                                // T is compared with each supported type to choose the column;
                                // only the column matching T is read.
                                Type type = typeof(T);
                                if (type == typeof(int))
                                {
                                    result.Value = dataReader.GetNullableValue<T>("IntValue");
                                }
                                else if (type == typeof(decimal))
                                {
                                    result.Value = dataReader.GetNullableValue<T>("DecimalValue");
                                }
                                else if (type == typeof(bool))
                                {
                                    result.Value = dataReader.GetNullableValue<T>("BoolValue");
                                }
                                else if (type == typeof(Guid))
                                {
                                    result.Value = dataReader.GetNullableValue<T>("GuidValue");
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Returns an AND predicate on UserProjectId for the given alias, or an empty string when
        /// there is no user, so it can be appended to a WHERE or ON clause unchanged.
        /// </summary>
        private static string CreateUserFilter(Guid? userId, string tableAlias)
        {
            string result = string.Empty;
            if (userId.HasValue)
            {
                result = string.Format("AND {0}.UserProjectId = @userId ", tableAlias);
            }

            return result;
        }

        /// <summary>
        /// Returns an AND predicate on the level columns for the given alias; the same alias is
        /// used for every column in the predicate. Any level not handled in the switch yields an
        /// empty string, which leaves the query without a level restriction.
        /// </summary>
        private static string CreateLevelFilter(SaveLevel level, string tableAlias)
        {
            string result = string.Empty;
            switch (level)
            {
                case SaveLevel.Default:
                    // Default-level rows are those with no DomainId.
                    result = string.Format("AND {0}.DomainId IS NULL ", tableAlias);
                    break;
                case SaveLevel.Domain:
                    result = string.Format("AND {0}.DomainId = @domainId ", tableAlias);
                    break;

                case SaveLevel.FarmGroup:
                    // FarmGroup, Farm and ProductionUnit each combine the domain with one level
                    // column, all matched against the same @levelId parameter.
                    result = string.Format("AND {0}.DomainId = @domainId AND {0}.FarmGroupId = @levelId ", tableAlias);
                    break;

                case SaveLevel.Farm:
                    result = string.Format("AND {0}.DomainId = @domainId AND {0}.FarmId = @levelId ", tableAlias);
                    break;

                case SaveLevel.ProductionUnit:
                    result = string.Format("AND {0}.DomainId = @domainId AND {0}.ProductionUnitId = @levelId ", tableAlias);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Copies the value of one result row into the entity property bound to that row's
        /// PreferenceId.
        /// </summary>
        private static void SetPreferenceEntityPropertyValue(DataAccessReaderResult dataReader, object entity)
        {
            Preference preference = dataReader.GetValue<Preference>("PreferenceId");
            // Rows with Preference.None or with no property mapped in the entity type are skipped
            // without error.
            if (preference == Preference.None) return;

            // The property is located through PreferenceAttribute from the runtime type of the
            // entity, not from a generic type argument.
            PropertyInfo property = PreferenceAttribute.GetPropertyInfo(preference, entity.GetType());
            if (property == null) return;

            if (property.PropertyType == typeof(int))
            {
                // For non-nullable properties .Value is used, so the matching column must not be
                // NULL or Nullable throws InvalidOperationException; nullable properties accept
                // NULL.
                property.SetValue(entity, dataReader.GetNullableValue<int>("IntValue").Value, null);
            }
            else if (property.PropertyType == typeof(int?))
            {
                property.SetValue(entity, dataReader.GetNullableValue<int>("IntValue"), null);
            }
            else if (property.PropertyType == typeof(decimal))
            {
                property.SetValue(entity, dataReader.GetNullableValue<decimal>("DecimalValue").Value, null);
            }
            else if (property.PropertyType == typeof(decimal?))
            {
                property.SetValue(entity, dataReader.GetNullableValue<decimal>("DecimalValue"), null);
            }
            else if (property.PropertyType == typeof(bool))
            {
                property.SetValue(entity, dataReader.GetNullableValue<bool>("BoolValue").Value, null);
            }
            else if (property.PropertyType == typeof(bool?))
            {
                property.SetValue(entity, dataReader.GetNullableValue<bool>("BoolValue"), null);
            }
            else if (property.PropertyType == typeof(Guid))
            {
                // A non-nullable Guid is read with GetGuidValue instead of GetNullableValue.
                property.SetValue(entity, dataReader.GetGuidValue("GuidValue"), null);
            }
            else if (property.PropertyType == typeof(Guid?))
            {
                property.SetValue(entity, dataReader.GetNullableValue<Guid>("GuidValue"), null);
            }
            else if (property.PropertyType == typeof(IdentificationKind))
            {
                // Both enum property types are stored in the integer column; IdentificationKind is
                // converted through EnumHelper while PreferenceInputFormTattooingKind is cast
                // directly.
                property.SetValue(entity, EnumHelper.GetValueOfEnum<IdentificationKind>(dataReader.GetValue<Int32>("intValue")), null);
            }
            else if (property.PropertyType == typeof(PreferenceInputFormTattooingKind))
            {
                property.SetValue(entity, (PreferenceInputFormTattooingKind)dataReader.GetValue<Int32>("intValue"), null);
            }
        }

        /// <summary>
        /// Sauvegarde les préférences contenues dans <see cref="T"/>.
        /// </summary>
        public static BusinessResult SavePreferenceEntity<T>(int domainId, SaveLevel level, Guid? levelId, T preferenceEntity) where T : class, new()
        {
            // Saves the entity with no user, so the rows built below leave UserProjectId NULL.
            return SavePreferenceEntity<T>(domainId, null, level, levelId, preferenceEntity);
        }

        /// <summary>
        /// Sauvegarde les préférences contenues dans <see cref="T"/>.
        /// </summary>
        public static BusinessResult SaveUserPreferenceEntity<T>(int domainId, Guid userId, SaveLevel level, Guid? levelId, T preferenceEntity) where T : class, new()
        {
            // Saves the entity for the given user; every row built below carries that user in
            // UserProjectId.
            return SavePreferenceEntity<T>(domainId, userId, level, levelId, preferenceEntity);
        }

        /// <summary>
        /// Sauvegarde les préférences contenues dans <see cref="T"/>.
        /// </summary>
        private static BusinessResult SavePreferenceEntity<T>(int domainId, Guid? userId, SaveLevel level, Guid? levelId, T preferenceEntity) where T : class, new()
        {
            // Builds one PreferenceValue per mapped property, then replaces the matching database
            // rows with them in a single delete-and-insert command.
            BusinessResult saveResult = new BusinessResult();
            // Public properties are read from the runtime type of the entity.
            PropertyInfo[] properties = preferenceEntity.GetType().GetProperties();
            List<PreferenceValue> preferenceValues = new List<PreferenceValue>();
            foreach (var property in properties)
            {
                Preference preference = Preference.None;
                // A property without attribute keeps Preference.None and is skipped, as is one
                // whose attribute has SaveToDataBase false; only attributed properties with a real
                // preference are saved.
                PreferenceAttribute preferenceAttribute = PreferenceAttribute.GetPreferenceAttribute(property);
                // Si l'attribut indique un autre objet, on saute
                if (preferenceAttribute == null || preferenceAttribute.SaveToDataBase)
                {

                    if (preferenceAttribute != null)
                    {
                        preference = preferenceAttribute.Preference;
                    }

                    if (preference != Preference.None)
                    {
                        PreferenceValue preferenceValue = new PreferenceValue();
                        preferenceValue.PreferenceId = preference;

                        // Only the value column matching the property type is filled; the other
                        // columns of the PreferenceValue keep their defaults.
                        SetValues<T>(property, preferenceEntity, preferenceValue);
                        preferenceValues.Add(preferenceValue);
                    }
                }
            }

            using (PODataAccessSession saveSession = new PODataAccessSession(saveResult))
            {
                // The DELETE removes every existing row of the domain for each preference in the
                // table whose level and user columns match; a NULL column in the table row matches
                // anything. For example, saving at Domain level without a user removes that
                // domain's rows for those preferences at farm group, farm, production unit and
                // user level as well.
                using (var cmd = saveSession.CreateSqlCommand(@"
                        DELETE pv
                        FROM @table t
                            INNER JOIN PO.PreferenceValue pv
                                ON pv.DomainId = t.DomainId
                                AND pv.PreferenceId = t.PreferenceId
                        WHERE pv.DomainId = @domainId
                            AND (t.FarmGroupId IS NULL OR pv.FarmGroupId = t.FarmGroupId)
                            AND (t.FarmId IS NULL OR pv.FarmId = t.FarmId)
                            AND (t.ProductionUnitId IS NULL OR pv.ProductionUnitId = t.ProductionUnitId)
                            AND (t.UserProjectId IS NULL OR pv.UserProjectId = t.UserProjectId)

                        INSERT INTO PO.PreferenceValue (PreferenceId, DomainId, FarmGroupId, FarmId, ProductionUnitId, UserProjectId, IntValue, DecimalValue, BoolValue, GuidValue)
                        SELECT PreferenceId, DomainId, FarmGroupId, FarmId, ProductionUnitId, UserProjectId, IntValue, DecimalValue, BoolValue, GuidValue
                        FROM @table t"))
                {
                    // The table-valued parameter carries the rows to delete against and to insert;
                    // its domain, level and user columns are filled from the arguments, not from
                    // each PreferenceValue.
                    cmd.Parameters.Add(CreateTablePreferenceValueqlParameter(domainId, userId, level, levelId, preferenceValues, "table"));
                    cmd.SetParam("domainId", domainId);
                    cmd.ExecuteNonQuery();
                }

                // Complete is called only when no failure was recorded in the result.
                if (saveResult.IsSuccess)
                {
                    saveSession.Complete();
                }
            }

            return saveResult;
        }

        /// <summary>
        /// Sauvegarde une valeur de préférence.
        /// </summary>
        public static BusinessResult SavePreferenceValue<T>(int domainId, Preference preference, Guid? userId, SaveLevel level, Guid? levelId, T? value) where T: struct
        {
            // Replaces the stored value of one preference at the given level and user with a
            // single new row.
            BusinessResult saveResult = new BusinessResult();
            using (PODataAccessSession saveSession = new PODataAccessSession(saveResult))
            {
                // The DELETE is narrowed by the same level and user predicates as the loads; with
                // no user it removes rows for every user at that level, then one row is inserted.
                using (var cmd = saveSession.CreateSqlCommand(@"
                        DELETE pv 
                        FROM PO.PreferenceValue pv
                        WHERE pv.PreferenceId = @preferenceId
                            {0}
                            {1}
                        INSERT INTO PO.PreferenceValue (PreferenceId, DomainId, FarmGroupId, FarmId, ProductionUnitId, UserProjectId, IntValue, DecimalValue, BoolValue, GuidValue)
                        VALUES (@preferenceId, @domainId, @farmGroupId, @farmId, @productionUnitId, @userId, @intValue, @decimalValue, @boolValue, @guidValue)", 
                        CreateLevelFilter(level, "pv"), CreateUserFilter(userId, "pv")))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("preferenceId", preference);
                    cmd.SetParam("userId", userId);
                    cmd.SetParam("levelId", levelId);

                    // Only the column matching the level receives the level id; at Default and
                    // Domain levels all three stay null and only the domain is written.
                    Guid? farmGroupId = null;
                    Guid? farmId = null;
                    Guid? productionUnitId = null;
                    switch (level)
                    {
                        case SaveLevel.FarmGroup:
                            farmGroupId = levelId;
                            break;
                        case SaveLevel.Farm:
                            farmId = levelId;
                            break;
                        case SaveLevel.ProductionUnit:
                            productionUnitId = levelId;
                            break;
                    }

                    cmd.SetParam("farmGroupId", farmGroupId);
                    cmd.SetParam("farmId", farmId);
                    cmd.SetParam("productionUnitId", productionUnitId);

                    int? intValue = null;
                    decimal? decimalValue = null;
                    bool? boolValue = null;
                    Guid? guidValue = null;

                    // A null value, or a T other than int, decimal, bool or Guid, leaves all four
                    // value columns null, so the inserted row holds no value.
                    if (value.HasValue)
                    {
                        Type type = typeof(T);
                        if (type == typeof(int))
                        {
                            // The as conversion boxes the T? and unboxes it as int?; it succeeds
                            // here because T has just been checked to be int.
                            intValue = value as int?;
                        }
                        else if (type == typeof(decimal))
                        {
                            decimalValue = value as decimal?;
                        }
                        else if (type == typeof(bool))
                        {
                            boolValue = value as bool?;
                        }
                        else if (type == typeof(Guid))
                        {
                            guidValue = value as Guid?;
                        }
                    }

                    cmd.SetParam("intValue", intValue);
                    cmd.SetParam("decimalValue", decimalValue);
                    cmd.SetParam("boolValue", boolValue);
                    cmd.SetParam("guidValue", guidValue);

                    cmd.ExecuteNonQuery();
                }

                if (saveResult.IsSuccess)
                {
                    saveSession.Complete();
                }
            }

            return saveResult;
        }

        /// <summary>
        /// Fills the four typed outputs from one entity property, leaving all of them null first
        /// and then setting only the one that matches the property type.
        /// </summary>
        internal static void SetValues<T>(PropertyInfo property, T preferenceEntity, out int? intValue, out decimal? decimalValue, out bool? boolValue, out Guid? guidValue) where T : class, new()
        {
            intValue = null;
            decimalValue = null;
            boolValue = null;
            guidValue = null;

            // Properties of any type not listed below leave every output null.
            if (property.PropertyType == typeof(Int32))
            {
                intValue = (Int32)property.GetValue(preferenceEntity, null);
                decimalValue = null;
                boolValue = null;
                guidValue = null;
            }
            else if (property.PropertyType == typeof(Int32?))
            {
                intValue = (Int32?)property.GetValue(preferenceEntity, null);
                decimalValue = null;
                boolValue = null;
                guidValue = null;
            }
            else if (property.PropertyType == typeof(Decimal))
            {
                intValue = null;
                decimalValue = (Decimal)property.GetValue(preferenceEntity, null);
                boolValue = null;
                guidValue = null;
            }
            else if (property.PropertyType == typeof(Decimal?))
            {
                intValue = null;
                decimalValue = (Decimal?)property.GetValue(preferenceEntity, null);
                boolValue = null;
                guidValue = null;
            }
            else if (property.PropertyType == typeof(Boolean))
            {
                intValue = null;
                decimalValue = null;
                boolValue = (Boolean)property.GetValue(preferenceEntity, null);
                guidValue = null;
            }
            else if (property.PropertyType == typeof(Boolean?))
            {
                intValue = null;
                decimalValue = null;
                boolValue = (Boolean?)property.GetValue(preferenceEntity, null);
                guidValue = null;
            }
            else if (property.PropertyType == typeof(Guid))
            {
                intValue = null;
                decimalValue = null;
                boolValue = null;
                guidValue = (Guid)property.GetValue(preferenceEntity, null);
            }
            else if (property.PropertyType == typeof(Guid?))
            {
                intValue = null;
                decimalValue = null;
                boolValue = null;
                guidValue = (Guid?)property.GetValue(preferenceEntity, null);
            }
            else if (property.PropertyType == typeof(IdentificationKind))
            {
                // Both enum types are written to the integer output, matching how
                // SetPreferenceEntityPropertyValue reads them back from IntValue.
                intValue = EnumHelper.GetNumericValue((IdentificationKind)property.GetValue(preferenceEntity, null));
            }
            else if (property.PropertyType == typeof(PreferenceInputFormTattooingKind))
            {
                intValue = (int)property.GetValue(preferenceEntity, null);
            }
        }

        /// <summary>
        /// Renseigne les valeurs de la préférence <see cref="PreferenceValue"/> à partir de l'instance de l'entité de préférence <see cref="T"/>.
        /// </summary>
        private static void SetValues<T>(PropertyInfo property, T preferenceEntity, PreferenceValue preferenceValue) where T : class, new()
        {
            // Nullable and non-nullable types share a branch because a boxed int, decimal, bool or
            // Guid unboxes to its nullable form, while a null property value gives null.
            if (property.PropertyType == typeof(Int32) || property.PropertyType == typeof(Int32?))
            {
                preferenceValue.IntValue = (Int32?)property.GetValue(preferenceEntity);
            }
            else if (property.PropertyType == typeof(Decimal) || property.PropertyType == typeof(Decimal?))
            {
                preferenceValue.DecimalValue = (Decimal?)property.GetValue(preferenceEntity);
            }
            else if (property.PropertyType == typeof(Boolean) || property.PropertyType == typeof(Boolean?))
            {
                preferenceValue.BoolValue = (Boolean?)property.GetValue(preferenceEntity);
            }
            else if (property.PropertyType == typeof(Guid) || property.PropertyType == typeof(Guid?))
            {
                preferenceValue.GuidValue = (Guid?)property.GetValue(preferenceEntity);
            }
            else if (property.PropertyType == typeof(IdentificationKind))
            {
                // Enum properties are written to IntValue the same way the out overload of
                // SetValues writes them.
                preferenceValue.IntValue = EnumHelper.GetNumericValue((IdentificationKind)property.GetValue(preferenceEntity));
            }
            else if (property.PropertyType == typeof(PreferenceInputFormTattooingKind))
            {
                preferenceValue.IntValue = (int)property.GetValue(preferenceEntity);
            }
        }

        /// <summary>
        /// Supprime les préférences d'un utilisateur du projet
        /// </summary>
        public static BusinessResult DeleteUserPreferenceEntity(int domainId, Guid userId, SaveLevel level, PreferenceCategory category)
        {
            // No level id is forwarded, so the @levelId parameter is sent as null and only the
            // category, level and user filters apply.
            return DeletePreferenceEntity(domainId, userId, level, null, category);
        }

        /// <summary>
        /// Supprime les préférences au niveau <paramref name="level"/> pour la catégorie <paramref name="category"/> donnée.
        /// </summary>
        private static BusinessResult DeletePreferenceEntity(int domainId, Guid? userId, SaveLevel level, Guid? levelId, PreferenceCategory category)
        {
            // Deletes every value of the category that matches the level and user filters, across
            // all specifications.
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // PreferenceValue is joined to PreferenceCategory only so that the category can be
                // tested; rows are deleted from PreferenceValue alone.
                using (var cmd = session.CreateSqlCommand(@"
                        DELETE FROM PO.PreferenceValue
                        FROM PO.PreferenceValue as pv
                            INNER JOIN PO.PreferenceCategory as pc 
                                ON pv.PreferenceId = pc.PreferenceId 
                        WHERE pc.Category = @category
                            {1}
                            {0}", CreateLevelFilter(level, "pv"), CreateUserFilter(userId, "pv")))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("category", EnumHelper.GetNumericValue(category));
                    cmd.SetParam("userId", userId);
                    cmd.SetParam("levelId", levelId);

                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprime les préférences définie pour les identifiants
        /// </summary>
        public static BusinessResult DeletePreferenceValues(int domainId, SaveLevel level, List<Guid> levelIds)
        {
            // Deletes every preference value attached to the given level ids within the domain,
            // whatever the preference or user.
            BusinessResult result = new BusinessResult();

            string levelFilter = string.Empty;
            // At Domain level only the domain is compared, so every row of that domain is removed
            // whatever its level column or user.
            switch (level)
            {
                case SaveLevel.Domain:
                    levelFilter = "pv.DomainId = t.DomainId";
                    break;

                case SaveLevel.FarmGroup:
                    levelFilter = "pv.DomainId = t.DomainId AND pv.FarmGroupId = t.Id";
                    break;

                case SaveLevel.Farm:
                    levelFilter = "pv.DomainId = t.DomainId AND pv.FarmId = t.Id";
                    break;

                case SaveLevel.ProductionUnit:
                    levelFilter = "pv.DomainId = t.DomainId AND pv.ProductionUnitId = t.Id";
                    break;
            }

            // Default level or any unlisted level produces no filter, and then no command runs and
            // the initial result is returned unchanged.
            if (!string.IsNullOrEmpty(levelFilter))
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    using (var cmd = session.CreateSqlCommand(@"
                        DELETE pv
                        FROM PO.PreferenceValue pv 
                            INNER JOIN @tableIds t 
                                ON {0}", levelFilter))
                    {
                        // The ids are sent as a table-valued parameter whose DomainId and Id
                        // columns are joined against by the filter above.
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, levelIds, "tableIds"));
                        cmd.ExecuteNonQuery();
                    }

                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Crée une variable de type table pour les préférences à sauvegarder.
        /// </summary>
        private static SqlParameter CreateTablePreferenceValueqlParameter(int domainId, Guid? userProjectId, SaveLevel level, Guid? levelId, List<PreferenceValue> preferenceValues, string parameterName)
        {
            // Adds the @ prefix when the caller omitted it, so both table and @table give the same
            // parameter name.
            string parameterNameWithArobase = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterNameWithArobase = "@" + parameterName;
            }

            SqlParameter sqlParameter = new SqlParameter(parameterNameWithArobase, SqlDbType.Structured);
            sqlParameter.Direction = ParameterDirection.Input;
            // The server table type named here must match the column order of the metadata below,
            // because table-valued rows are matched to columns by position.
            sqlParameter.TypeName = "[PO].[TypeTablePreferenceValue]";

            // For an empty or null list the value is null instead of an empty record list, since
            // ADO.NET rejects a table-valued parameter whose enumeration has no records.
            if (!preferenceValues.IsNullOrEmpty())
            {
                List<SqlDataRecord> records = new List<SqlDataRecord>();
                // The column indexes used below follow this order: 0 DomainId, 1 FarmGroupId, 2
                // FarmId, 3 ProductionUnitId, 4 UserProjectId, 5 PreferenceId, then 6 to 9 for the
                // int, decimal, bool and Guid values.
                var metaData = new[]
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("FarmGroupId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("UserProjectId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("PreferenceId", SqlDbType.Int),
                    new SqlMetaData("IntValue", SqlDbType.Int),
                    new SqlMetaData("DecimalValue", SqlDbType.Decimal, 19, 4),
                    new SqlMetaData("BoolValue", SqlDbType.Bit),
                    new SqlMetaData("GuidValue", SqlDbType.UniqueIdentifier),
                };

                foreach (var preferenceValue in preferenceValues)
                {
                    // A new record starts with every column NULL, so each column not set below is
                    // sent as NULL.
                    SqlDataRecord record = new SqlDataRecord(metaData);
                    // Every record gets the same domain, level and user; for Default or any
                    // unlisted level even DomainId stays NULL.
                    switch (level)
                    {
                        case SaveLevel.Domain:
                            record.SetInt32(0, domainId);
                            break;

                        case SaveLevel.FarmGroup:
                            record.SetInt32(0, domainId);
                            // For FarmGroup, Farm and ProductionUnit levels levelId must have a
                            // value, otherwise .Value throws InvalidOperationException.
                            record.SetGuid(1, levelId.Value);
                            break;

                        case SaveLevel.Farm:
                            record.SetInt32(0, domainId);
                            record.SetGuid(2, levelId.Value);
                            break;

                        case SaveLevel.ProductionUnit:
                            record.SetInt32(0, domainId);
                            record.SetGuid(3, levelId.Value);
                            break;
                    }

                    if (userProjectId.HasValue)
                    {
                        record.SetGuid(4, userProjectId.Value);
                    }

                    // The preference enum is written as its integer value into the PreferenceId
                    // column.
                    record.SetInt32(5, (int)preferenceValue.PreferenceId);

                    // Only the value columns that hold a value are set, so a preference with a
                    // null value is saved with NULL in all four value columns.
                    if (preferenceValue.IntValue.HasValue)
                    {
                        record.SetInt32(6, preferenceValue.IntValue.Value);
                    }

                    if (preferenceValue.DecimalValue.HasValue)
                    {
                        record.SetDecimal(7, preferenceValue.DecimalValue.Value);
                    }

                    if (preferenceValue.BoolValue.HasValue)
                    {
                        record.SetBoolean(8, preferenceValue.BoolValue.Value);
                    }

                    if (preferenceValue.GuidValue.HasValue)
                    {
                        record.SetGuid(9, preferenceValue.GuidValue.Value);
                    }

                    records.Add(record);
                }

                // The records list is assigned directly as the value, and the provider streams it
                // as the table rows.
                sqlParameter.Value = records;
            }
            else
            {
                sqlParameter.Value = null;
            }

            return sqlParameter;
        }
        #endregion
    }
}

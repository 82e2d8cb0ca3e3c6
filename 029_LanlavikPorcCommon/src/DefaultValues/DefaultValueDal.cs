/*
 * Stores named string default values in the PO.DefaultValue table. Each set is keyed by a domain,
 * optional user, farm group, farm and production unit identifiers, a concept kind and a concept
 * identifier. Load reads one such set into a name-to-value dictionary and Delete removes it. Save
 * replaces it by calling Delete and then inserting every dictionary entry. The DeleteFrom methods
 * remove rows in bulk for lists of production units, users, farms, farm groups or concept
 * identifiers, sending the list as a table-valued parameter joined against the table. Every method
 * works inside a PODataAccessSession bound to its result object and calls Complete only when that
 * result reports success.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.SqlClient;

namespace Lanlavik.Porc.Common.DefaultValues
{
    /// <summary>
    /// Default Value data access layer
    /// </summary>
    /// <since>1.2.3</since>
    public static class DefaultValueDal
    {
        #region Methods

        /// <summary>
        /// Charge les valeurs par défaut 
        /// </summary>
        /// <param name="domainId">Domain Id</param>
        /// <param name="userId">User Id</param>
        /// <param name="farmGroupId">Groupe d'exploitation</param>
        /// <param name="farmId">Exploitation</param>
        /// <param name="productionUnitId">Unité de production</param>
        /// <param name="conceptKind">Espace</param>
        /// <param name="conceptId">Identifiant de l'espace</param>
        /// <returns>Résultat</returns>
        /// <since>1.2.3</since>
        public static BusinessResult<Dictionary<string, string>> Load(int domainId, Guid? userId, Guid? farmGroupId, Guid? farmId, Guid? productionUnitId, DefaultValueConceptKind conceptKind, string conceptId)
        {
            // The dictionary is created before any query, so a successful call with no matching
            // rows returns an empty dictionary rather than null.
            var result = new BusinessResult<Dictionary<string, string>>();
            result.Value = new Dictionary<string, string>();

            // The session is given the result object, and no command return value is checked.
            // Database failures are therefore read back through result.IsSuccess after each call
            // below.
            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // Each nullable scope column uses the pattern "both NULL or equal", so a null
                    // argument matches only rows whose column is NULL and never acts as a
                    // wildcard. Example: userId null and farmId F select rows with no user on farm
                    // F, but not rows stored for a specific user on farm F.
                    cmd.CommandText = @"SELECT Name, Value
                                    FROM PO.DefaultValue
                                    WHERE DomainId = @domainId
                                        AND ((UserProjectId IS NULL AND @userId IS NULL) OR UserProjectId = @userId)
                                        AND ((FarmGroupId IS NULL AND @farmGroupId IS NULL) OR FarmGroupId = @farmGroupId)
                                        AND ((FarmId IS NULL AND @farmId IS NULL) OR FarmId = @farmId)
                                        AND ((ProductionUnitId IS NULL AND @productionUnitId IS NULL) OR ProductionUnitId = @productionUnitId)
                                        AND ConceptKind = @conceptKind
                                        AND ConceptId = @conceptId";

                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("userId", userId);
                    cmd.SetParam("farmGroupId", farmGroupId);
                    cmd.SetParam("farmId", farmId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    // The concept kind goes through EnumHelper.GetDataValue here, and Save and
                    // Delete convert it the same way, so all three queries address the same rows
                    // for the same arguments.
                    cmd.SetParam("conceptKind", EnumHelper.GetDataValue(conceptKind));
                    cmd.SetParam("conceptId", conceptId);

                    using (var reader = cmd.ExecuteReader())
                    {
                        // Rows are read only when execution left the result successful; otherwise
                        // the dictionary stays empty until it is replaced by null below.
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                // Dictionary.Add throws ArgumentException if two matching rows
                                // share a Name, so a scope must hold each name at most once. Save
                                // keeps this rule by inserting one row per dictionary key after
                                // clearing the scope.
                                result.Value.Add(reader.GetStringValue("Name"), reader.GetStringValue("Value"));
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
                else
                {
                    // On failure Value becomes null, so a caller cannot take a partial or empty
                    // read for a complete set.
                    result.Value = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Enregistres les valeurs par défaut
        /// </summary>
        /// <param name="domainId">Domain Id</param>
        /// <param name="userId">User Id</param>
        /// <param name="farmGroupId">Groupe d'exploitation</param>
        /// <param name="farmId">Exploitation</param>
        /// <param name="productionUnitId">Unité de production</param>
        /// <param name="conceptKind">Espace</param>
        /// <param name="conceptId">Identifiant de l'espace</param>
        /// <param name="defaultValues">Valeurs par défaut à enregistrer</param>
        /// <returns>Résultat</returns>
        /// <since>1.2.3</since>
        public static BusinessResult Save(int domainId, Guid? userId, Guid? farmGroupId, Guid? farmId, Guid? productionUnitId, DefaultValueConceptKind conceptKind, string conceptId, Dictionary<string, string> defaultValues)
        {
            // The check runs before any session is opened. An empty dictionary is accepted and
            // simply leaves the scope with no rows after the delete.
            if (defaultValues == null)
            {
                throw new ArgumentNullException("defaultValues");
            }

            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // Delete opens its own session inside this one and removes the whole existing set
                // for the scope first. Save therefore replaces rather than merges: a name stored
                // earlier but absent from defaultValues is gone afterwards.
                var deleteResult = Delete(domainId, userId, farmGroupId, farmId, productionUnitId, conceptKind, conceptId);
                if (!deleteResult.IsSuccess)
                {
                    // Returning here disposes this session without Complete, and the caller
                    // receives the delete's own result object rather than this method's.
                    return deleteResult;
                }

                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                    {
                        cmd.CommandText = @"INSERT INTO PO.DefaultValue(DomainId, UserProjectId, FarmGroupId, FarmId, ProductionUnitId, ConceptKind, ConceptId, Name, Value)
                                                VALUES (@domainId, @userId, @farmGroupId, @farmId, @productionUnitId, @conceptKind, @conceptId, @name, @value)";

                        foreach (var name in defaultValues.Keys)
                        {
                            // One command is reused for every entry, so ClearParams empties the
                            // previous entry's parameters before all nine are set again for the
                            // next insert.
                            cmd.ClearParams();
                            cmd.SetParam("domainId", domainId);
                            cmd.SetParam("userId", userId);
                            cmd.SetParam("farmGroupId", farmGroupId);
                            cmd.SetParam("farmId", farmId);
                            cmd.SetParam("productionUnitId", productionUnitId);
                            cmd.SetParam("conceptKind", EnumHelper.GetDataValue(conceptKind));
                            cmd.SetParam("conceptId", conceptId);
                            cmd.SetParam("name", name);
                            cmd.SetParam("value", defaultValues[name]);
                            cmd.ExecuteNonQuery();
                            // The loop stops at the first insert that leaves the result
                            // unsuccessful, and Complete is then skipped. Example: with three
                            // names and the second insert failing, the third is never executed.
                            if (!result.IsSuccess)
                            {
                                break;
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Reached only when the delete and every insert succeeded.
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprimes les valeurs par défaut
        /// </summary>
        /// <param name="domainId">Domain Id</param>
        /// <param name="userId">User Id</param>
        /// <param name="farmGroupId">Groupe d'exploitation</param>
        /// <param name="farmId">Exploitation</param>
        /// <param name="productionUnitId">Unité de production</param>
        /// <param name="conceptKind">Espace</param>
        /// <param name="conceptId">Identifiant de l'espace</param>
        /// <returns>Résultat</returns>
        /// <since>1.2.3</since>
        public static BusinessResult Delete(int domainId, Guid? userId, Guid? farmGroupId, Guid? farmId, Guid? productionUnitId, DefaultValueConceptKind conceptKind, string conceptId)
        {
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // The WHERE clause is identical to Load's, so Delete removes exactly the rows
                    // Load would return for the same arguments, and no row of a broader or
                    // narrower scope.
                    cmd.CommandText = @"DELETE 
                                    FROM PO.DefaultValue
                                    WHERE DomainId = @domainId
                                        AND ((UserProjectId IS NULL AND @userId IS NULL) OR UserProjectId = @userId)
                                        AND ((FarmGroupId IS NULL AND @farmGroupId IS NULL) OR FarmGroupId = @farmGroupId)
                                        AND ((FarmId IS NULL AND @farmId IS NULL) OR FarmId = @farmId)
                                        AND ((ProductionUnitId IS NULL AND @productionUnitId IS NULL) OR ProductionUnitId = @productionUnitId)
                                        AND ConceptKind = @conceptKind
                                        AND ConceptId = @conceptId";

                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("userId", userId);
                    cmd.SetParam("farmGroupId", farmGroupId);
                    cmd.SetParam("farmId", farmId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("conceptKind", EnumHelper.GetDataValue(conceptKind));
                    cmd.SetParam("conceptId", conceptId);
                    // The affected row count is ignored, so deleting a scope that holds no rows
                    // still succeeds.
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
        /// Supprime des valeurs par défaut pour la liste d'unités de production donné
        /// </summary>
        /// <param name="domainId">Domain Id</param>
        /// <param name="productionUnitIds">Identifiants des Unités de production</param>
        /// <returns>Résultat</returns>
        /// <since>1.2.3</since>
        public static BusinessResult DeleteFromProductionUnits(int domainId, List<Guid> productionUnitIds)
        {
            // The null check runs before any session is opened; an empty list is allowed.
            if (productionUnitIds == null)
            {
                throw new ArgumentNullException("productionUnitIds");
            }

            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // Each line of @tableIds pairs a domain with one identifier. The inner join
                    // deletes every row whose DomainId and ProductionUnitId match a line, whatever
                    // its user, farm, concept kind or concept identifier. Rows with a NULL
                    // ProductionUnitId never match the join.
                    cmd.CommandText = @"DELETE d
                                            FROM PO.DefaultValue d
                                                INNER JOIN @tableIds t 
                                                    ON d.DomainId = t.DomainId 
                                                    AND d.ProductionUnitId = t.Value";
                    // Every line carries the same domainId. An empty list sends an empty table, so
                    // the statement deletes nothing and the call still succeeds.
                    var tableIds = new DataAccessTableParameterDomainGuid("tableIds");

                    foreach (var productionUnitId in productionUnitIds)
                    {
                        tableIds.AddLine(domainId, productionUnitId);
                    }

                    // The whole list travels as one structured parameter, so a single statement
                    // handles all identifiers.
                    cmd.Parameters.Add(tableIds.CreateSqlParameter());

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
        /// Supprimes des valeurs par défaut pour la liste d'utilisateurs donnée
        /// </summary>
        /// <param name="domainId">Domain Id</param>
        /// <param name="userIds">Identifiants des utilisateurs</param>
        /// <returns>Résultat</returns>
        /// <since>1.2.3</since>
        public static BusinessResult DeleteFromUsers(int domainId, List<Guid> userIds)
        {
            if (userIds == null)
            {
                throw new ArgumentNullException("userIds");
            }

            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // Matches on UserProjectId, the column Load, Save and Delete fill from their
                    // userId argument. Rows with no user are never removed here.
                    cmd.CommandText = @"DELETE d
                                            FROM PO.DefaultValue d
                                                INNER JOIN @tableIds t 
                                                    ON d.DomainId = t.DomainId 
                                                    AND d.UserProjectId = t.Value";
                    var tableIds = new DataAccessTableParameterDomainGuid("tableIds");

                    foreach (var userId in userIds)
                    {
                        tableIds.AddLine(domainId, userId);
                    }

                    cmd.Parameters.Add(tableIds.CreateSqlParameter());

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
        /// Supprimes des valeurs par défaut pour la liste d'exploitations données
        /// </summary>
        /// <param name="domainId">Domain Id</param>
        /// <param name="farmIds">Identifiants des exploitations</param>
        /// <returns>Résultat</returns>
        /// <since>1.2.3</since>
        public static BusinessResult DeleteFromFarms(int domainId, List<Guid> farmIds)
        {
            if (farmIds == null)
            {
                throw new ArgumentNullException("farmIds");
            }

            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // Matches on FarmId. Rows with a NULL FarmId are untouched, as are rows in
                    // other domains holding the same farm identifier.
                    cmd.CommandText = @"DELETE d
                                            FROM PO.DefaultValue d
                                                INNER JOIN @tableIds t 
                                                    ON d.DomainId = t.DomainId 
                                                    AND d.FarmId = t.Value";
                    var tableIds = new DataAccessTableParameterDomainGuid("tableIds");

                    foreach (var farmId in farmIds)
                    {
                        tableIds.AddLine(domainId, farmId);
                    }

                    cmd.Parameters.Add(tableIds.CreateSqlParameter());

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
        /// Supprimes des valeurs par défaut pour la liste des groupes d'exploitation données
        /// </summary>
        /// <param name="domainId">Domain Id</param>
        /// <param name="farmGroupIds">Identifiants des groupes d'exploitations</param>
        /// <returns>Résultat</returns>
        /// <since>1.2.3</since>
        public static BusinessResult DeleteFromFarmGroups(int domainId, List<Guid> farmGroupIds)
        {
            if (farmGroupIds == null)
            {
                throw new ArgumentNullException("farmGroupIds");
            }

            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // Matches on FarmGroupId; the join only removes rows whose group appears in
                    // the list for this domain.
                    cmd.CommandText = @"DELETE d
                                            FROM PO.DefaultValue d
                                                INNER JOIN @tableIds t 
                                                    ON d.DomainId = t.DomainId 
                                                    AND d.FarmGroupId = t.Value";
                    var tableIds = new DataAccessTableParameterDomainGuid("tableIds");

                    foreach (var farmGroupId in farmGroupIds)
                    {
                        tableIds.AddLine(domainId, farmGroupId);
                    }

                    cmd.Parameters.Add(tableIds.CreateSqlParameter());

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
        /// Supprimes des valeurs par défaut pour la liste des identifiants de concept donnés
        /// </summary>
        /// <param name="domainId">Domain Id</param>
        /// <param name="conceptIds">Identifiant de concepts</param>
        /// <returns>Résultat</returns>
        /// <since>1.2.3</since>
        public static BusinessResult DeleteFromConceptIds(int domainId, List<string> conceptIds)
        {
            if (conceptIds == null)
            {
                throw new ArgumentNullException("conceptIds");
            }

            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // The join ignores ConceptKind, so rows of every concept kind that share a
                    // listed concept identifier are removed together.
                    cmd.CommandText = @"DELETE d
                                            FROM PO.DefaultValue d
                                                INNER JOIN @tableIds t 
                                                    ON d.DomainId = t.DomainId 
                                                    AND d.ConceptId = t.Value";
                    // The string variant of the table parameter is used because ConceptId holds
                    // strings; the lines keep the same domain-plus-value shape.
                    var tableIds = new DataAccessTableParameterDomainString("tableIds");

                    foreach (var conceptId in conceptIds)
                    {
                        tableIds.AddLine(domainId, conceptId);
                    }

                    cmd.Parameters.Add(tableIds.CreateSqlParameter());

                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
        #endregion Methods
    }
}

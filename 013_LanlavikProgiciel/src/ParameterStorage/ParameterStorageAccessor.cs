/*
 * Reads and writes concept-based parameter records in the IP schema, keyed by domain id and the
 * guid of a parent concept row. A concept is stored as one parent row, whose key is the concept
 * name and whose value is the concept value, followed by child rows for its properties that point
 * back to the parent guid. Writes send these rows as a table-valued parameter to stored
 * procedures. Reads use table functions and rebuild a Parameters object. Each method calls
 * Complete on its session only when its own result reports success.
 */
namespace Lanlavik.Progiciel.ParameterStorage
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;

    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;

    /// <summary>
    /// Only this assembly can reach the class; the messaging helper calls it.
    /// </summary>
    internal static class ParameterStorageAccessor
    {
        /// <summary>
        /// This key is used as the concept name stored on the parent row and as the code to search
        /// for when listing or reading messaging accounts.
        /// </summary>
        internal static readonly string MessagingAccountConcept = "MessagingAccount";

        /// <summary>
        /// Inserts one concept and its properties in a single procedure call and returns the new
        /// parent guid. The properties dictionary must not be null, because it is enumerated
        /// without a check.
        /// </summary>
        internal static BusinessResult<Guid> Create(string concept, int domainId, string conceptValue, Dictionary<string, string> properties)
        {
            BusinessResult<Guid> result = new BusinessResult<Guid>();

            using (DataAccessInternalSession session = new DataAccessInternalSession(result))
            {
                using (DataTable tableValues = new DataTable("tableValues"))
                {
                    // The invariant culture keeps the table's formatting the same whatever culture
                    // the server runs under.
                    tableValues.Locale = CultureInfo.InvariantCulture;
                    tableValues.Columns.Add("DomainId", typeof(long));
                    tableValues.Columns.Add("PropertyId", typeof(Guid));
                    tableValues.Columns.Add("Id", typeof(Guid));
                    tableValues.Columns.Add("Key", typeof(String));
                    tableValues.Columns.Add("Value", typeof(String));

                    // The parent row uses the same new guid as both PropertyId and Id, which marks
                    // it as the root that the child rows refer to.
                    var id = Guid.NewGuid();
                    tableValues.Rows.Add(new object[] { domainId, id, id, concept, conceptValue });

                    // Each property gets its own new PropertyId and uses the parent guid as its
                    // Id. For example, two properties produce three rows that all share one Id.
                    foreach (var current in properties)
                    {
                        var cId = Guid.NewGuid();
                        tableValues.Rows.Add(new object[] { domainId, cId, id, current.Key, current.Value });
                    }

                    using (var cmd = session.CreateStoredProcCommand("[IP].[PSInsertParameter]"))
                    {
                        cmd.SetParam("@etValues", tableValues, "IP.TypeTableParameterValues");

                        cmd.ExecuteNonQuery();

                        // Success is read after ExecuteNonQuery, so a failure reported during
                        // execution produces Guid.Empty instead of the generated id.
                        if (!result.IsSuccess)
                        {
                            result.Value = Guid.Empty;
                        }
                        else
                        {
                            // id isn't set by the stored proc. Only the id of the first parameter that is inserted is set
                            result.Value = id;
                        }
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
        /// Deletes by domain and parent guid only, whatever the concept is.
        /// </summary>
        internal static BusinessResult Delete(int domainId, Guid conceptId)
        {
            BusinessResult result = new BusinessResult();

            using (DataAccessInternalSession session = new DataAccessInternalSession(result))
            {
                using (var cmd = session.CreateStoredProcCommand("[IP].[PSDeleteParameter]"))
                {
                    cmd.SetParam("@eDomainId", domainId);
                    cmd.SetParam("@eParentId", conceptId);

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
        /// Reads all rows under one parent and splits them into the concept row and its properties.
        /// Value is set only when a row's code exactly equals the requested concept, so an unknown
        /// id or an id of another concept returns success with Value unassigned.
        /// </summary>
        internal static BusinessResult<Parameters> GetParameters(string concept, int domainId, Guid id)
        {
            BusinessResult<Parameters> result = new BusinessResult<Parameters>();

            using (DataAccessInternalSession session = new DataAccessInternalSession(result))
            {
                // Both arguments go to the table function as strings: the domain id formatted with
                // the invariant culture, and the guid in its default format.
                string sql = "SELECT Code, Value from IP.FTParameterAllParameters(@eDomainId, @eParentId)";

                using (var cmd = session.CreateSqlCommand(sql))
                {
                    cmd.SetParam("@eDomainId", domainId.ToString(CultureInfo.InvariantCulture));
                    cmd.SetParam("@eParentId", id.ToString());

                    using (var reader = cmd.ExecuteReader())
                    {
                        Parameters parameters = new Parameters();

                        while (reader.Read())
                        {
                            // A NULL code becomes null and is skipped below. A NULL value is kept
                            // as null.
                            string code = reader.IsDBNull(0) ? null : reader.GetString(0);
                            string value = reader.IsDBNull(1) ? null : reader.GetString(1);

                            if (!String.IsNullOrEmpty(code))
                            {
                                // The match is ordinal, so a code that differs from the concept
                                // only in letter case is treated as an ordinary property.
                                if (String.Equals(code, concept, StringComparison.Ordinal))
                                {
                                    parameters.ConceptProperty = code;
                                    parameters.ConceptValue = value;
                                }
                                else
                                {
                                    // Dictionary.Add throws if two rows share the same non-concept
                                    // code.
                                    parameters.Properties.Add(code, value);
                                }
                            }
                        }
                
                        // A result whose concept row was never matched stays unassigned, so
                        // callers can tell an absent entry from an empty one.
                        if (!String.IsNullOrEmpty(parameters.ConceptProperty) && String.Equals(parameters.ConceptProperty, concept, StringComparison.Ordinal))
                        {
                            result.Value = parameters;
                        }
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
        /// Returns the parent guids stored under one concept code in the domain, in the order the
        /// reader yields them.
        /// </summary>
        internal static BusinessResult<List<Guid>> GetParametersId(int domainId, string concept)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            // The list is created before the query, so a query with no rows still returns an empty
            // list instead of null.
            result.Value = new List<Guid>();

            using (DataAccessInternalSession session = new DataAccessInternalSession(result))
            {
                string sql = "SELECT Id from IP.FTParameterID (@eDomainId, @eCode)";

                using (var cmd = session.CreateSqlCommand(sql))
                {
                    cmd.SetParam("@eDomainId", domainId.ToString(CultureInfo.InvariantCulture));
                    cmd.SetParam("@eCode", concept);

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Value.Add(reader.GetGuid(0));
                        }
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
        /// Sends the concept code and value as scalar parameters and the properties as table rows.
        /// All rows belong to the given parent id, and each row gets a new PropertyId.
        /// </summary>
        internal static BusinessResult UpdateParameters(int domainId, Guid id, Parameters parameters)
        {
            BusinessResult result = new BusinessResult();

            using (DataAccessInternalSession session = new DataAccessInternalSession(result))
            {
                using (DataTable tableValues = new DataTable("tableValues"))
                {
                    tableValues.Locale = CultureInfo.InvariantCulture;
                    tableValues.Columns.Add("DomainId", typeof(long));
                    tableValues.Columns.Add("PropertyId", typeof(Guid));
                    tableValues.Columns.Add("Id", typeof(Guid));
                    tableValues.Columns.Add("Key", typeof(String));
                    tableValues.Columns.Add("Value", typeof(String));

                    // Properties are the only rows here; unlike Create, no root row is added.
                    foreach (var current in parameters.Properties)
                    {
                        var cId = Guid.NewGuid();
                        tableValues.Rows.Add(new object[] { domainId, cId, id, current.Key, current.Value });
                    }

                    using (var cmd = session.CreateStoredProcCommand("[IP].[PSUpdateParameter]"))
                    {
                        // The domain id and parent id are passed as strings, in the same formats
                        // GetParameters uses.
                        cmd.SetParam("@eDomainId", domainId.ToString(CultureInfo.InvariantCulture));
                        cmd.SetParam("@eParentId", id.ToString());
                        cmd.SetParam("@eCode", parameters.ConceptProperty);
                        cmd.SetParam("@eValue", parameters.ConceptValue);
                        // The table parameter carries the user-defined type name, which must match
                        // the type used by PSInsertParameter.
                        cmd.SetParam("@etValues", tableValues, "IP.TypeTableParameterValues");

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
    }
}

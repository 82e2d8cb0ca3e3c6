using System.Collections.Generic;
using Lanlavik.Porc.Common;
using System;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;
using System.Data;

namespace Lanlavik.Porc.Common
{
    public static class POSqlParameterHelper
    {
        /// <summary>
        /// Creation d'un parametre de type TableId.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Test fait dans le IsNullOrEmpty()")]
        public static SqlParameter CreateTableIdSqlParameter( int domainId, IEnumerable<Guid> ids, string parameterName )
        {
            // Only the name is checked here. A null or empty id list is allowed and goes out as a
            // parameter with no rows.
            if ( parameterName == null ) throw new ArgumentNullException( "parameterName" );

            string paramName = parameterName;
            // Adds the "@" prefix only when it is missing, so a name that already has one does not
            // become "@@ids".
            if ( !parameterName.StartsWith( "@", StringComparison.OrdinalIgnoreCase ) )
                paramName = "@" + parameterName;

            SqlParameter param = new SqlParameter( paramName, SqlDbType.Structured );
            param.Direction = ParameterDirection.Input;
            // The server type name and the column layout below must match the user-defined table
            // type exactly: same column count, order and SQL types. A mismatch only fails when the
            // command runs.
            param.TypeName = "[PO].[TypeTableId]";

            // An empty sequence takes the same branch as null, since SQL Server rejects a
            // structured parameter whose row list is empty.
            if ( !ids.IsNullOrEmpty() )
            {
                List<SqlDataRecord> recs = new List<SqlDataRecord>();
                // The order of the columns here fixes the ordinals used by SetInt32 and SetGuid
                // below: 0 is DomainId and 1 is Id.
                SqlMetaData[] tableTypeMDs = new SqlMetaData[]
                {
                    // DomainId - int, non null
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    // Les ids
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier)
                };

                // Each id gets its own row and every row repeats the same domainId. Duplicate ids
                // are sent as duplicate rows, with no dedup.
                foreach ( var idItem in ids )
                {
                    SqlDataRecord rec = new SqlDataRecord( tableTypeMDs );
                    rec.SetInt32( 0, domainId );
                    rec.SetGuid( 1, idItem );
                    recs.Add( rec );

                }
                // ids is enumerated once here and is not held on to, since the rows are copied
                // into recs.
                param.Value = recs;
            }
            else
            {
                // Ne jamais utiliser [param.Value = DBNull.Value]; Ceci ne rempli pas le param de NULL, mais  avec []
                param.Value = null;
            }
            // The parameter is returned without being attached to a command. The caller has to add
            // it.
            return param;
        }
        /// <summary>
        /// Dans le cas où il y a déjà un DomainId dans la liste des keys, il faut crée ce type de parametre
        /// --> Il ne faut pas avoir de domainId statique
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Test fait dans le IsNullOrEmpty()")]
        public static SqlParameter CreateTableIdSqlParameter(List<ConceptKey> keys, string parameterName)
        {
            // The keys list itself may be null or empty. A null ConceptKey element would fail on
            // member access inside the loop.
            if (parameterName == null) throw new ArgumentNullException("parameterName");

            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;

            SqlParameter param = new SqlParameter(paramName, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableId]";

            // Each key carries its own DomainId, so one parameter can mix rows from several
            // domains.
            if (!keys.IsNullOrEmpty())
            {
                List<SqlDataRecord> recs = new List<SqlDataRecord>();
                SqlMetaData[] tableTypeMDs = new SqlMetaData[]
                {
                    // DomainId - int, non null
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    // Les ids
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier)
                };

                foreach (var idItem in keys)
                {
                    SqlDataRecord rec = new SqlDataRecord(tableTypeMDs);
                    // DomainId comes from each key rather than from an argument, unlike the
                    // overload with an int domainId.
                    rec.SetInt32(0, idItem.DomainId);
                    rec.SetGuid(1, idItem.ConceptId);
                    recs.Add(rec);

                }
                // Rows keep the order of the keys list.
                param.Value = recs;
            }
            else
            {
                // Ne jamais utiliser [param.Value = DBNull.Value]; Ceci ne rempli pas le param de NULL, mais  avec []
                param.Value = null;
            }
            return param;
        }
        /// <summary>
        /// Creation d'un parametre de type TableId.
        /// </summary>
        public static SqlParameter CreateTableIdSqlParameter(int domainId, Guid productionUnitId, IEnumerable<Guid> ids, string parameterName)
        {
            // Three-column variant: every row carries the same domainId and productionUnitId, and
            // only Id varies.
            if (parameterName == null) throw new ArgumentNullException("parameterName");

            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;

            SqlParameter param = new SqlParameter(paramName, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            // Uses the TypeTableProductionUnitId type, whose three columns must stay in the order
            // DomainId, ProductionUnitId, Id.
            param.TypeName = "[PO].[TypeTableProductionUnitId]";

            // Empty or null ids yield a parameter with no rows, whatever productionUnitId is.
            if (!ids.IsNullOrEmpty())
            {
                List<SqlDataRecord> recs = new List<SqlDataRecord>();
                SqlMetaData[] tableTypeMDs = new SqlMetaData[]
                {
                    // DomainId - int, non null
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    // ProductionUnitId - uniqueidentifier, non null
                    new SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
                    // Id - uniqueidentifier, non null
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier)
                };

                // Example: two ids with domain 3 and unit U give the rows (3, U, id1) and (3, U,
                // id2).
                foreach (var idItem in ids)
                {
                    SqlDataRecord rec = new SqlDataRecord(tableTypeMDs);
                    rec.SetInt32(0, domainId);
                    rec.SetGuid(1, productionUnitId);
                    rec.SetGuid(2, idItem);
                    recs.Add(rec);
                }
                param.Value = recs;
            }
            else
            {
                // Ne jamais utiliser [param.Value = DBNull.Value]; Ceci ne rempli pas le param de NULL, mais  avec []
                param.Value = null;
            }
            return param;
        }
        /// <summary>
        /// Creation d'un parametre de type TableId.
        /// </summary>
        /// <param name="domainId">Le domaine des données</param>
        /// <param name="ids">
        /// <para>Les identifiants des unités de productions, dont les valeurs associees sont les identifiants specifiques</para>
        /// <para>key = Unite de production, value = Identifiant specifique</para>
        /// </param>
        /// <param name="parameterName">Le nom du parametre</param>
        public static SqlParameter CreateTableIdSqlParameter(int domainId, Dictionary<Guid, Guid> ids, string parameterName)
        {
            // Each key is a production unit and its value is the single specific id. Keys are
            // unique, so this gives one row per unit.
            if (parameterName == null) throw new ArgumentNullException("parameterName");

            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;

            SqlParameter param = new SqlParameter(paramName, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableProductionUnitId]";

            // Unlike the IEnumerable overloads, this one checks Count directly. The dictionary
            // cannot be enumerated lazily.
            if ((ids != null) && (ids.Count > 0))
            {
                List<SqlDataRecord> recs = new List<SqlDataRecord>();
                SqlMetaData[] tableTypeMDs = new SqlMetaData[]
                {
                    // DomainId - int, non null
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    // ProductionUnitId - uniqueidentifier, non null
                    new SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
                    // Id - uniqueidentifier, non null
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier)
                };

                // Enumerating Keys and then indexing costs an extra lookup per key. The row order
                // follows the dictionary's enumeration order, which is not guaranteed.
                foreach (var idItem in ids.Keys)
                {
                    SqlDataRecord rec = new SqlDataRecord(tableTypeMDs);
                    rec.SetInt32(0, domainId);
                    rec.SetGuid(1, idItem);
                    rec.SetGuid(2, ids[idItem]);
                    recs.Add(rec);
                }
                param.Value = recs;
            }
            else
            {
                // Ne jamais utiliser [param.Value = DBNull.Value]; Ceci ne rempli pas le param de NULL, mais  avec []
                param.Value = null;
            }
            return param;
        }

        /// <summary>
        /// Creation d'un parametre de type TableId.
        /// </summary>
        /// <param name="domainId">Le domaine des données</param>
        /// <param name="ids">
        /// <para>Les identifiants des unités de productions, 
        /// dont les valeurs associees sont des listes de contenant les identifiants des parcelles</para>
        /// <para>key = Unite de production, value = Liste d'identifiants des parcelles</para>
        /// </param>
        /// <param name="parameterName">Le nom du parametre</param>
        public static SqlParameter CreateTableIdSqlParameter(int domainId, Dictionary<Guid, IEnumerable<Guid>> ids, string parameterName)
        {
            // Each production unit maps to a list of plot ids, so this gives one row per (unit,
            // id) pair.
            if (parameterName == null) throw new ArgumentNullException("parameterName");

            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;

            SqlParameter param = new SqlParameter(paramName, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableProductionUnitId]";

            // Only the outer dictionary is tested for emptiness here. If every inner list is
            // empty, recs stays empty and the value is set to null below.
            if ((ids != null) && (ids.Count > 0))
            {
                List<SqlDataRecord> recs = new List<SqlDataRecord>();
                SqlMetaData[] tableTypeMDs = new SqlMetaData[]
                {
                    // DomainId - int, non null
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    // ProductionUnitId - uniqueidentifier, non null
                    new SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
                    // Id - uniqueidentifier, non null
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier)
                };

                foreach (var idItem in ids.Keys)
                {
                    // A null inner sequence throws here. The same id under two units produces two
                    // rows with different ProductionUnitId values.
                    foreach (var valueItem in ids[idItem])
                    {
                        SqlDataRecord rec = new SqlDataRecord(tableTypeMDs);
                        rec.SetInt32(0, domainId);
                        rec.SetGuid(1, idItem);
                        rec.SetGuid(2, valueItem);
                        recs.Add(rec);
                    }
                }
                param.Value = (recs.Count > 0) ? recs : null;
            }
            else
            {
                // Ne jamais utiliser [param.Value = DBNull.Value]; Ceci ne rempli pas le param de NULL, mais  avec []
                param.Value = null;
            }
            return param;
        }
        /// <summary>
        /// Creation d'un parametre de type TableString.
        /// </summary>
        public static SqlParameter CreateTableStringSqlParameter(int domainId, List<string> values, string parameterName)
        {
            // Two-column string table type: DomainId and a Value of up to 255 characters.
            if (parameterName == null) throw new ArgumentNullException("parameterName");

            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;

            SqlParameter param = new SqlParameter(paramName, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            // The NVarChar(255) length below has to match the length declared in the Value column
            // of TypeTableString.
            param.TypeName = "[PO].[TypeTableString]";

            if ((values != null) && (values.Count > 0))
            {
                List<SqlDataRecord> recs = new List<SqlDataRecord>();
                SqlMetaData[] tableTypeMDs = new SqlMetaData[]
                {
                    // DomainId - int, non null
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    // Value - nvarchar 255, non null
                    new SqlMetaData("Value", SqlDbType.NVarChar, 255)
                };

                // SetString with a string longer than 255 characters fails when the row is set or
                // sent, not at the database constraint.
                foreach (var value in values)
                {
                    SqlDataRecord rec = new SqlDataRecord(tableTypeMDs);
                    rec.SetInt32(0, domainId);
                    // Passing a null string to SetString throws. Null elements are not allowed in
                    // values.
                    rec.SetString(1, value);
                    recs.Add(rec);
                }
                param.Value = recs;
            }
            else
            {
                // Ne jamais utiliser [param.Value = DBNull.Value]; Ceci ne rempli pas le param de NULL, mais  avec []
                param.Value = null;
            }
            return param;
        }
        /// <summary>
        /// Creation d'un parametre de type TableStringId.
        /// </summary>
        public static SqlParameter CreateTableStringSqlParameter(int domainId, Guid id, IEnumerable<string> values, string parameterName)
        {
            // Every value shares the same id, giving rows of the form (domainId, id, value).
            if (parameterName == null) throw new ArgumentNullException("parameterName");

            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;

            SqlParameter param = new SqlParameter(paramName, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableStringId]";

            // The IsNullOrEmpty extension may enumerate values, so a single-pass sequence could be
            // consumed here before the loop runs.
            if (!values.IsNullOrEmpty())
            {
                List<SqlDataRecord> recs = new List<SqlDataRecord>();
                SqlMetaData[] tableTypeMDs = new SqlMetaData[]
                {
                    // DomainId - int, non null
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    // Id - uniqueidentifier, non null
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    // Value - nvarchar 255, non null
                    new SqlMetaData("Value", SqlDbType.NVarChar, 255)
                };

                foreach (var value in values)
                {
                    SqlDataRecord rec = new SqlDataRecord(tableTypeMDs);
                    rec.SetInt32(0, domainId);
                    rec.SetGuid(1, id);
                    rec.SetString(2, value);
                    recs.Add(rec);
                }
                param.Value = recs;
            }
            else
            {
                // Null instead of DBNull.Value, for the same reason given in the other overloads.
                param.Value = null;
            }
            return param;
        }
        /// <summary>
        /// Creation d'un parametre de type TableStringId.
        /// </summary>
        public static SqlParameter CreateTableStringSqlParameter(int domainId, Dictionary<Guid, string> idValues, string parameterName)
        {
            // One row per dictionary entry: the key becomes Id and the value becomes Value. A null
            // value throws in SetString.
            if (parameterName == null) throw new ArgumentNullException("parameterName");

            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;

            SqlParameter param = new SqlParameter(paramName, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableStringId]";

            if (!idValues.IsNullOrEmpty())
            {
                List<SqlDataRecord> recs = new List<SqlDataRecord>();
                SqlMetaData[] tableTypeMDs = new SqlMetaData[]
                {
                    // DomainId - int, non null
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    // Id - uniqueidentifier, non null
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    // Value - nvarchar 255, non null
                    new SqlMetaData("Value", SqlDbType.NVarChar, 255)
                };

                foreach (var idValue in idValues)
                {
                    SqlDataRecord rec = new SqlDataRecord(tableTypeMDs);
                    rec.SetInt32(0, domainId);
                    rec.SetGuid(1, idValue.Key);
                    rec.SetString(2, idValue.Value);
                    recs.Add(rec);
                }
                param.Value = recs;
            }
            else
            {
                // Null instead of DBNull.Value, as in the other overloads.
                param.Value = null;
            }
            return param;
        }
        /// <summary>
        /// Creation d'un parametre de type TableBoolId.
        /// </summary>
        /// <param name="boolIds">Identifiants et booléens associés aux identifiants</param>
        public static SqlParameter CreateTableBoolIdSqlParameter(int domainId, Dictionary<Guid, Boolean> boolIds, string parameterName)
        {
            // Each row is (domainId, key, flag), and the flag maps to a SQL bit column.
            if (parameterName == null) throw new ArgumentNullException("parameterName");

            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;

            SqlParameter param = new SqlParameter(paramName, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableBoolId]";

            if ((boolIds != null) && (boolIds.Count > 0))
            {
                List<SqlDataRecord> recs = new List<SqlDataRecord>();
                SqlMetaData[] tableTypeMDs = new SqlMetaData[]
                {
                    // DomainId - int, non null
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    // Id - uniqueidentifier, non null
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    // Value - Boolean non null
                    new SqlMetaData("Value", SqlDbType.Bit)
                };

                foreach (var idItem in boolIds.Keys)
                {
                    SqlDataRecord rec = new SqlDataRecord(tableTypeMDs);
                    rec.SetInt32(0, domainId);
                    rec.SetGuid(1, idItem);
                    // A true value is sent as bit 1 and false as bit 0.
                    rec.SetBoolean(2, boolIds[idItem]);
                    recs.Add(rec);
                }
                param.Value = recs;
            }
            else
            {
                // Ne jamais utiliser [param.Value = DBNull.Value]; Ceci ne rempli pas le param de NULL, mais  avec []
                param.Value = null;
            }
            return param;
        }
        /// <summary>
        /// Creation d'un parametre de type TableDateId.
        /// </summary>
        /// <param name="dateIds">Identifiants et dates associés aux identifiants</param>
        public static SqlParameter CreateTableDateIdSqlParameter(int domainId, Dictionary<Guid, DateTime> dateIds, string parameterName)
        {
            // Each row is (domainId, key, date), and the column is a SQL date.
            if (parameterName == null) throw new ArgumentNullException("parameterName");

            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;

            SqlParameter param = new SqlParameter(paramName, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableDateId]";

            if (!dateIds.IsNullOrEmpty())
            {
                List<SqlDataRecord> recs = new List<SqlDataRecord>();
                SqlMetaData[] tableTypeMDs = new SqlMetaData[]
                {
                    // DomainId - int, non null
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    // Id - uniqueidentifier, non null
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    // Value - Date non null
                    new SqlMetaData("Value", SqlDbType.Date)
                };

                foreach (var idItem in dateIds.Keys)
                {
                    SqlDataRecord rec = new SqlDataRecord(tableTypeMDs);
                    rec.SetInt32(0, domainId);
                    rec.SetGuid(1, idItem);
                    // SQL date accepts years 0001 to 9999. DateTime.MinValue still fits, but a
                    // default DateTime is sent as 0001-01-01, not as NULL.
                    rec.SetDateTime(2, dateIds[idItem]);
                    recs.Add(rec);
                }
                param.Value = recs;
            }
            else
            {
                // Ne jamais utiliser [param.Value = DBNull.Value]; Ceci ne rempli pas le param de NULL, mais  avec []
                param.Value = null;
            }
            return param;
        }
    }
}

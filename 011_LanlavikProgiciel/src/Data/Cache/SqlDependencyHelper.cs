using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Caching;
using System.Transactions;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using System.IO;

namespace Lanlavik.Progiciel.Data.Cache
{
    /// <summary>
    /// Représente un helper permettant de facilement faire une recherche avec SqlDependencyHelper et de créer une CacheItemPolicy
    /// </summary>
    public class SqlDependencyHelper
    {
        /// <summary>
        /// Contient la requete gérée par le SqlDependency.
        /// </summary>
        private readonly string _sqlRequest;

        /// <summary>
        /// Parametres de la requete.
        /// </summary>
        private List<SqlParameter> _sqlParameters = new List<SqlParameter>();

        /// <summary>
        /// Constructeur du Helper permettant de créer un CacheItemPolicy en utilisant un SqlDependency.
        /// </summary>
        /// <param name="sqlRequest">Requete Sql à exécuter.</param>
        public SqlDependencyHelper(string sqlRequest)
        {
            // The request is kept as given; parameters are added separately through SetParam.
            _sqlRequest = sqlRequest;
        }

        #region Methodes

        /// <summary>
        /// Methode permettant de créer une CacheItemPolicy avec un SqlChangeMonitor.
        /// </summary>
        /// <returns>Un CacheItemPolicy avec un SqlChangeMonitor si la politique n'à pa pu être créée return null</returns>
        public CacheItemPolicy CreatePolicy()
        {
            // Builds a cache policy that expires when the result of the stored request changes on
            // the server.
            var policy = new CacheItemPolicy();

            //On fait un resultSet fictif car le CacheItemPolicy 
            var resultSet = new BusinessResult();
            
            // Suppress keeps the read outside any ambient transaction, so the subscription is not
            // tied to a caller's transaction.
            using (var session = new DataAccessInternalAdminSession(TransactionScopeOption.Suppress, resultSet, ConnectionAccess.ReadOnly))
            {   
                // Start must run before the dependency is created on this connection string, or no
                // notification can be received.
                SqlDependency.Start(session.Connection.ConnectionString);
   
                using (var command = session.CreateSqlCommand(_sqlRequest))
                {
                    // The stored parameters are added again on every call, as a copy of each
                    // SqlParameter for each new command; ClearParams resets the list.
                    foreach (var p in _sqlParameters)
                    {
                        command.Command.Parameters.Add((SqlParameter)((ICloneable)p).Clone());
                    }

                    // The dependency must be attached before the command runs, since the
                    // subscription is registered when it executes.
                    var dependency = new SqlDependency((SqlCommand)command.Command);
               
                    // The reader is opened only to run the request and register the notification;
                    // the rows are not needed.
                    using (var reader = command.ExecuteReader())
                    {
                        //Ne rien faire cela correspond à l'utilisation du ResultSet fictif au dessus.
                    }

                    // The monitor wraps the dependency so the cache entry is evicted when SQL
                    // Server signals a change.
                    var monitor = new SqlChangeMonitor(dependency);
                    policy.ChangeMonitors.Add(monitor);
                    
                    return policy;
                }
            }
        }
        /// <summary>
        /// Paramètre la requête Sql à partir d'un nom de paramètre et d'un objet.
        /// </summary>
        /// <param name="name">Nom du paramètre à passer.</param>
        /// <param name="value">Valeur du paramètre.</param>
        public void SetParam(string name, object value)
        {
            // A null value is sent as DBNull, and the name gets an "@" prefix, so name is passed
            // without it.
            if (value == null)
                _sqlParameters.Add(new SqlParameter("@" + name, DBNull.Value));
            else
                _sqlParameters.Add(new SqlParameter("@" + name, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'un IDataAccessDBParameterDescription et d'un objet.
        /// </summary>
        /// <param name="field">Le champ qui represente le paramètre à passer.</param>
        /// <param name="value">Valeur du paramètre.</param>
        public void SetParam(IDataAccessDBParameterDescription field, object value)
        {
            CheckParameter(field, "field");
            if (value == null)
                _sqlParameters.Add(new SqlParameter(field.ParameterName, DBNull.Value));
            else
                _sqlParameters.Add(new SqlParameter(field.ParameterName, value));
        } //SetParam
        /// <summary>
        /// Every overload that takes a field or parameter object runs this check first, so a null
        /// argument throws before anything is added to the list.
        /// </summary>
        static private void CheckParameter(object parameter, string parameterName)
        {
            if (parameter == null)
                throw new ArgumentNullException(parameterName);
        } 
        /// <summary>
        /// Paramètre la requête Sql à partir d'une description du champ et d'une chaine de caractère.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type chaine de caractère.</param>
        public void SetParam(IDataAccessDBParameterDescription field, string value)
        {
            CheckParameter(field, "field");
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'une description du champ et d'un booléen.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type booléen.</param>
        public void SetParam(IDataAccessDBParameterDescription field, bool value)
        {
            CheckParameter(field, "field");
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'une description du champ et d'un booléen Nullable.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type booléen Nullable.</param>
        public void SetParam(IDataAccessDBParameterDescription field, bool? value)
        {
            CheckParameter(field, "field");
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'une description du champ et d'un int.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type int.</param>
        public void SetParam(IDataAccessDBParameterDescription field, int value)
        {
            CheckParameter(field, "field");
            // The int is widened to int? so the nullable overload of the parameter helper is used.
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, (int?)value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'une description du champ et d'un int Nullable.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type int Nullable.</param>
        public void SetParam(IDataAccessDBParameterDescription field, int? value)
        {
            CheckParameter(field, "field");
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, value));
        } //SetParam
        /// <summary>
        ///  Paramètre la requête Sql à partir d'une description du champ et d'un double.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type double.</param>
        public void SetParam(IDataAccessDBParameterDescription field, double value)
        {
            CheckParameter(field, "field");
            // The double is widened to double? for the same reason.
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, (double?)value));
        } //SetParam
        /// <summary>
        ///  Paramètre la requête Sql à partir d'une description du champ et d'un double Nullable.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type double Nullable.</param>
        public void SetParam(IDataAccessDBParameterDescription field, double? value)
        {
            CheckParameter(field, "field");
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'une description du champ et d'un Guid.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type Guid.</param>
        public void SetParam(IDataAccessDBParameterDescription field, Guid value)
        {
            CheckParameter(field, "field");
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'une description du champ et d'un Guid Nullable.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type Guid</param>
        public void SetParam(IDataAccessDBParameterDescription field, Guid? value)
        {
            CheckParameter(field, "field");
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'une description du champ et d'un DateTime.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type DateTime.</param>
        public void SetParam(IDataAccessDBParameterDescription field, DateTime value)
        {
            CheckParameter(field, "field");
            // The DateTime is widened to DateTime? for the same reason.
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, (DateTime?)value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'une description du champ et d'un DateTime Nullable.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type DateTime Nullable.</param>
        public void SetParam(IDataAccessDBParameterDescription field, DateTime? value)
        {
            CheckParameter(field, "field");
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'une description du champ et d'un decimal.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type decimal</param>
        public void SetParam(IDataAccessDBParameterDescription field, decimal value)
        {
            CheckParameter(field, "field");
            // The decimal is widened to decimal? for the same reason.
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, (decimal?)value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'une description du champ et d'un decimal Nullable.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type decimal Nullable.</param>
        public void SetParam(IDataAccessDBParameterDescription field, decimal? value)
        {
            CheckParameter(field, "field");
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'une description du champ, d'un DateTime et d'un booléen isDateTime2.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type DateTime</param>
        /// <param name="isDateTime2">Booléen permettant de connaitre si il s'agit d'un DateTime2</param>
        public void SetParam(IDataAccessDBParameterDescription field, DateTime value, bool isDateTime2)
        {
            CheckParameter(field, "field");
            // isDateTime2 picks the SQL date type of the parameter.
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, (DateTime?)value, isDateTime2));
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'une description du champ, d'un DateTime Nullable et d'un booléen isDateTime2.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type DateTime Nullable.</param>
        /// <param name="isDateTime2">Booléen permettant de connaitre si il s'agit d'un DateTime2</param>
        public void SetParam(IDataAccessDBParameterDescription field, DateTime? value, bool isDateTime2)
        {
            CheckParameter(field, "field");
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, value, isDateTime2));
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'une description du champ et d'un stream.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type Stream</param>
        public void SetParam(IDataAccessDBParameterDescription field, Stream value)
        {
            CheckParameter(field, "field");
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'une description du champ et d'un tableau de byte.
        /// </summary>
        /// <param name="field">Description du champ</param>
        /// <param name="value">Valeur du paramètre de type tableau de byte</param>
        public void SetParam(IDataAccessDBParameterDescription field, byte[] value)
        {
            CheckParameter(field, "field");
            _sqlParameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'un DataAccess Parameter.
        /// </summary>
        /// <typeparam name="TValue">Type du paramètre</typeparam>
        /// <param name="param">DataAccessParameter</param>
        public void SetParam<TValue>(DataAccessParameter<TValue> param)
        {
            CheckParameter(param, "param");
            _sqlParameters.Add(param.CreateSqlParameter());
        } //SetParam
        /// <summary>
        /// Paramètre la requête Sql à partir d'un DataAccessTableParameterBase.
        /// </summary>
        /// <param name="param">DataAccessTableParameterBase</param>
        public void SetParam(DataAccessTableParameterBase param)
        {
            CheckParameter(param, "param");
            _sqlParameters.Add(param.CreateSqlParameter());
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'une chaine de caractère.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type chaine de caractère</param>
        public void SetParam(string name, string value)
        {
            // Name-based overloads pass the name as given, with no "@" added, unlike
            // SetParam(string, object).
            _sqlParameters.Add(Lanlavik.Data.SqlClient.SqlParameterHelper.GetParameter(name, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'un booléen.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type booléen</param>
        public void SetParam(string name, bool value)
        {
            // Adding the same name twice leaves two parameters in the list; no overload replaces
            // an earlier one.
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'un booléen Nullable.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type booléen Nullable.</param>
        public void SetParam(string name, bool? value)
        {
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'un int.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type int</param>
        public void SetParam(string name, int value)
        {
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'un int Nullable.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type int Nullable.</param>
        public void SetParam(string name, int? value)
        {
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'un double.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type double</param>
        public void SetParam(string name, double value)
        {
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'un double Nullable.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type double Nullable.</param>
        public void SetParam(string name, double? value)
        {
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'un decimal.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type decimal</param>
        public void SetParam(string name, decimal value)
        {
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'un decimal Nullable.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type decimal Nullable.</param>
        public void SetParam(string name, decimal? value)
        {
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'un DateTime.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type DateTime</param>
        public void SetParam(string name, DateTime value)
        {
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'un DateTime Nullable.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type DateTime Nullable.</param>
        public void SetParam(string name, DateTime? value)
        {
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'un booléen is DateTime2.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type DateTime</param>
        /// <param name="isDateTime2">Booléen permettant de savoir si il s'agit d'un DateTime2</param>
        public void SetParam(string name, DateTime value, bool isDateTime2)
        {
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value, isDateTime2));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'un booléen is DateTime2.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type DateTime Nullable.</param>
        /// <param name="isDateTime2">Booléen permettant de savoir si il s'agit d'un DateTime2</param>
        public void SetParam(string name, DateTime? value, bool isDateTime2)
        {
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value, isDateTime2));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'un Guid.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type Guid</param>
        public void SetParam(string name, Guid value)
        {
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'un Guid Nullable.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type Guid Nullable.</param>
        public void SetParam(string name, Guid? value)
        {
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'un stream.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type Stream</param>
        public void SetParam(string name, Stream value)
        {
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql et d'un tableau de byte.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type tableau de byte</param>
        public void SetParam(string name, byte[] value)
        {
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value));
        } //SetParam
        /// <summary>
        /// Paramètre la requête à partir d'un nom de paramètre Sql, d'un DataTable et du nom du type dans la base de données Sql.
        /// </summary>
        /// <param name="name">Nom du paramètre</param>
        /// <param name="value">Valeur du paramètre de type DataTable </param>
        /// <param name="sqlDataTableTypeName">Nom du type Sql du DataTable dans la base de données</param>
        public void SetParam(string name, DataTable value, string sqlDataTableTypeName)
        {
            // The table-type name must match a user-defined table type that exists in the
            // database.
            _sqlParameters.Add(SqlParameterHelper.GetParameter(name, value, sqlDataTableTypeName));
        } //SetParam
        /// <summary>
        /// Efface tous les paramètres de la requête SQL.
        /// </summary>
        public void ClearParams()
        {
            // Call this before reusing the helper with other values, since parameters only
            // accumulate.
            _sqlParameters.Clear();
        } //ClearParams
        #endregion
    } //SqlDependencyHelper
}

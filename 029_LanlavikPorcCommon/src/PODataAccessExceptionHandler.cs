using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.SqlClient;
using System;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Classe de base pour gérer les exceptions SQL
    /// </summary>
    public class PODataAccessExceptionHandler : DataAccessExceptionHandler
    {
        /// <summary>
        /// Analyse des erreurs SQL
        /// </summary>
        /// <param name="violation"></param>
        /// <param name="br"></param>
        /// <returns>Indique si l'exception a été prise en charge</returns>
        public override bool OnAnalyze(Lanlavik.Data.SqlClient.DataAccessViolation violation, BusinessResult br)
        {
            // Every violation is reported and marked as handled. Only foreign-key errors get a
            // dedicated message; all others fall back to a generic message with the table, column
            // and constraint names.
            if (violation == null)
                throw new ArgumentNullException("violation");

            if (br == null)
                throw new ArgumentNullException("br");

            // Ne pas oublier de définir les chaînes localisées dans les ressources invariantes non localisées du projet
            bool handled = false;

            switch (violation.Kind)
            {
                case SqlExceptionKind.ReferentialIntegrity:
                    br.AddError(BusinessErrorKindsCommon.ForeignKeyError, "Common.Messages.DatabaseForeignKeyError", 	violation.ConstraintName);
                    handled = true;
                    break;
                    
                default:
                    br.AddError(BusinessErrorKindsCommon.OtherSqlErrors, "Common.Messages.DatabaseUnknownError", violation.TableName, violation.ColumnName, violation.ConstraintName);
                    handled = true;
                    break;
            }

            return handled;

        }
    }
}

using System;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.Progiciel.Data.SqlClient
{
    /// <summary>
    /// Type de paramètre de procédure stockée représentant un type table avec la structure suivante : DomainId Int, Value Int Primary
    /// </summary>
    public sealed class DataAccessTableParameterDomainInt : DataAccessTableParameter<int, int>
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="parameterName">Nom du paramètre</param>
        public DataAccessTableParameterDomainInt(string parameterName)
            : base(parameterName, "[IP].[TypeTableDomain_Int]", "DomainId", "Value")
        {
        }
    }

    /// <summary>
    /// Type de paramètre de procédure stockée représentant un type table avec la structure suivante : DomainId Int, Value Uniqueidentifier
    /// </summary>
    public sealed class DataAccessTableParameterDomainGuid : DataAccessTableParameter<int, Guid>
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="parameterName">Nom du paramètre</param>
        public DataAccessTableParameterDomainGuid(string parameterName)
            : base(parameterName, "[IP].[TypeTableDomain_Guid]", "DomainId", "Value")
        {
        }
    }

    /// <summary>
    /// Type de paramètre de procédure stockée représentant un type table avec la structure suivante : DomainId Int, Value VarChar(200)
    /// </summary>
    public sealed class DataAccessTableParameterDomainString : DataAccessTableParameter<int, string>
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="parameterName">Nom du paramètre</param>
        public DataAccessTableParameterDomainString(string parameterName)
            : base(parameterName, "[IP].[TypeTableDomain_String]", "DomainId", "Value", 200)
        {
        }
    }
}

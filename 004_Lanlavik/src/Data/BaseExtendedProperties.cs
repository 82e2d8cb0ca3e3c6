using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    /// <summary>
    /// Propriétés étendues d'une base de données SQL Server (nom de la base et paires clé/valeur).
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data")]
    public class BaseExtendedProperties
    {
        private Dictionary<string, string> _extendedProperties = new Dictionary<string, string>();

        /// <summary>
        /// Nom de la base.
        /// </summary>
        [DataMember]
        public string DataBaseName { get; set; }

        /// <summary>
        /// Propriétés étendues, par nom.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> ExtendedProperties
        {
            get { return _extendedProperties; }
            set { _extendedProperties = value; }
        }
    }
}

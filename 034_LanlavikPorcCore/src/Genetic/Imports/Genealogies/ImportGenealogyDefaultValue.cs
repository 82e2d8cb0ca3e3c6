using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    /// <summary>
    /// Classe de définition du lots de valeurs par défaut de la génalogie
    /// </summary>
    [DataContract]
    public class ImportGenealogyDefaultValue
    {
        /// <summary>
        /// Obtient ou définit l'identifiant unique d'un fichier
        /// </summary>
        [DataMember]
        public string FileName { get; set; }
    }
}

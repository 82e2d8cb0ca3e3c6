using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Results
{
    /// <summary>
    /// Modèle de résultat, un ensemble de résultats dans un ordre défini
    /// </summary>
    /// <remarks>
    /// ATTENTION : Objet renvoyé par Service WCF, doit être un type simple défini dans <Porc.Core.Entities>
    /// </remarks>
    [DataContract]
    public class ResultModel
    {
        /// <summary>
        /// Only runs for objects built in code; DataContract deserialization skips constructors, so
        /// Items can be null after a call when the message omits it.
        /// </summary>
        public ResultModel()
        {
            this.Items = new List<ResultModelItem>(); 
        }

        [DataMember, Key]
		/// <summary>
		/// Identifiant unique du modèle 
		/// </summary>
        public int Id { get; set; }

        [DataMember]
		/// <summary>
		/// Code du modèle 
		/// </summary>
		public string Code { get; set; }

        [DataMember]
		/// <summary>
		/// Spécification associée au modèle 
		/// </summary>
        public int? SpecificationId { get; set; }


        /// <summary>
        /// Order matters: the model is an ordered set of results.
        /// </summary>
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		/// <summary>
		/// Ensemble des items de résultat du modèle 
		/// </summary>
        public List<ResultModelItem> Items { get; set; }

        [DataMember]
        /// <summary>
        /// Type du modèle
        /// </summary>
        public ResultModelKind Kind { get; set; }
    }
}

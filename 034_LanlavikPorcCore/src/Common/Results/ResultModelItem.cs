using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Results
{
    /// <summary>
    /// Item de résultat dans un modèle de résultat, permet de créer des modèles de résultat à plusieurs niveau
    /// </summary>
    [DataContract]
    public class ResultModelItem
    {
        /// <summary>
        /// Items can nest through SubItems to build multi-level models.
        /// </summary>
        [DataMember, Key]
		/// <summary>
		/// Identifiant du résultat 
		/// </summary>
		public Result ResultId { get; set; }

        [DataMember]
        /// <summary>
        /// Permet d'avoir un résultat mis en valeurs dans un écran en utilisant la couleur d'arrière plan  
        /// </summary>
        public bool IsImportant { get; set; }

        /// <summary>
        /// Not initialised by any constructor, so a leaf item built in code has null SubItems
        /// rather than an empty list.
        /// </summary>
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		/// <summary>
		/// Items de résultats qui dépendent de l'item parent 
		/// </summary>
		public List<ResultModelItem> SubItems { get; set; }
    }
}

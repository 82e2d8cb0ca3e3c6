namespace Lanlavik.Porc.Core.Common.DataExchange
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Résultat de la recherche d'un repositoryeditor pour unfichier
    /// </summary>
    public class DataExchangeRepositoryEditorIdentifyResult
    {
        /// <summary>
        /// Liste des repositoryeditors possibles
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
        public List<int> RepositoryEditorIds { get; set; }

        /// <summary>
        /// L'utilisation doit choisir lui-meme le repositoryEditor (risque de defaut)
        /// </summary>
        public bool NeedUserValidation { get; set; }
    }
}

using Lanlavik.Reporting.ReportDescription;

namespace Lanlavik.Reporting.Designing.Lookup
{
    /// <summary>
    /// Service de récupération des champs de l'itération
    /// </summary>
    public class FieldsLookupParams
    {
        #region Constructor

        /// <summary>
        /// Initialier 
        /// </summary>
        public FieldsLookupParams() : this(null , FieldKinds.None)
        {
        }

        /// <summary>
        /// Initialier 
        /// </summary>
        /// <param name="filter">Itération pour filtrer la recherche</param>
        public FieldsLookupParams(IterationInfo filter) : this(filter , FieldKinds.None)
        {            
        }

        /// <summary>
        /// Initialier 
        /// </summary>
        /// <param name="fieldKindsFilter">Type de champ</param>
        public FieldsLookupParams(FieldKinds fieldKindsFilter) : this(null , fieldKindsFilter)
        {
        }

        /// <summary>
        /// Initialier 
        /// </summary>
        /// <param name="filter">Itération pour filtrer la recherche</param>
        /// <param name="fieldKindsFilter">Type de champ</param>
        public FieldsLookupParams(IterationInfo filter, FieldKinds fieldKindsFilter)
        {
            // A null filter means the unique fields are listed.
            IterationFilter = filter;
            // FieldKinds.None disables filtering by kind.
            FieldKindsFilter = fieldKindsFilter;
        }
        #endregion
        
        #region Property

        /// <summary>
        /// Itération pour filtrer la recherche des champ uniquement
        /// </summary>
        public IterationInfo IterationFilter { get; set; }

        /// <summary>
        /// Type de champ a choisir
        /// </summary>
        public FieldKinds FieldKindsFilter { get; set; }
        #endregion
    }
}

namespace Lanlavik.Reporting.Designing.Lookup
{
    /// <summary>
    /// Service de récupération des itérations
    /// </summary>
    public class IterationsLookupParams
    {
        #region Constructor

        /// <summary>
        /// Initialier 
        /// </summary>
        public IterationsLookupParams() : this(null)
        {
        }

        /// <summary>
        /// Initialier 
        /// </summary>
        /// <param name="iterationfilter">Itération pour filtrer la recherche</param>
        public IterationsLookupParams(IterationInfo iterationfilter)
        {
            // Null means only master iterations are listed.
            IterationFilter = iterationfilter;
        }
        #endregion

        #region Property

        /// <summary>
        /// Itération pour filtrer la recherche des itération enfant uniquement
        /// </summary>
        public IterationInfo IterationFilter { get; set; }
        #endregion
    }
}

using Lanlavik.Data;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Helper des résultats rendus par les services externes
    /// </summary>
    public static class BusinessResultHelper
    {
        /// <summary>
        /// Résultat portant les violations d'un résultat externe (leurs messages) sous le type d'erreur donné ;
        /// chaque violation garde son niveau (erreur ou avertissement).
        /// </summary>
        /// <param name="source">Résultat du service externe</param>
        /// <param name="errorKind">Type d'erreur à donner aux violations</param>
        public static BusinessResult CreateFrom(BusinessResult source, int errorKind)
        {
            BusinessResult result = new BusinessResult();
            foreach (BusinessViolation violation in source.AllViolations())
            {
                if (violation.Level == BusinessViolationLevel.Error)
                {
                    result.AddError(errorKind, violation.Message);
                }
                else
                {
                    result.AddWarning(errorKind, violation.Message);
                }
            }
            return result;
        }
    }
}

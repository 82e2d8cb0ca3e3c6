using Lanlavik.Data;
using Lanlavik.Data.Internal;

namespace Lanlavik.Windows
{
    /// <summary>
    /// extension permettant de ne pas rompre les compatibilités
    /// </summary>
    public static class BusinessViolationExtensions
    {
        /// <summary>
        /// Définit le type d'erreur permettant de pouvoir l'afficher dans la grille ou au dessus du contrôle en fonction du paramétre
        /// </summary>
        /// <param name="businessViolation"></param>
        /// <param name="showType"></param>
        public static void SetUIViolationRender(this BusinessViolation businessViolation, ShowTypes showType)
        {
            ((IBusinessViolation)businessViolation).SetUIViolationRender(showType);
        }
    }
}

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Outils numériques des calculs Porc.
    /// </summary>
    public static class PONumericHelper
    {
        /// <summary>
        /// Valeur donnée, ou la valeur de remplacement si elle est nulle.
        /// </summary>
        public static T Nvl<T>(T? value, T replacement) where T : struct
        {
            return value ?? replacement;
        }

        /// <summary>
        /// Valeur donnée, ou zéro si elle est nulle.
        /// </summary>
        public static T Nvl<T>(T? value) where T : struct
        {
            return value ?? default(T);
        }

        /// <summary>
        /// Valeur décimale donnée, ou la valeur de remplacement si elle est nulle.
        /// </summary>
        public static decimal Nvl(decimal? value, decimal replacement)
        {
            return value ?? replacement;
        }
    }
}

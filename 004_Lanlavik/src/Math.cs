using System;

namespace Lanlavik
{
    /// <summary>
    /// Calculs numériques du framework : les fonctions de System.Math, et l'arrondi selon un mode (<see cref="RoundKind"/>).
    /// </summary>
    public static class Math
    {
        /// <summary>
        /// Mode d'arrondi.
        /// </summary>
        public enum RoundKind
        {
            /// <summary>Au plus proche, la moitié s'éloignant de zéro (arrondi traditionnel).</summary>
            Near,
            /// <summary>Vers l'inférieur.</summary>
            ToInferior,
            /// <summary>Vers le supérieur.</summary>
            Up,
            ClassicRounding = Near,
            AlwaysUp = Up,
            Down = ToInferior,
            Full = Near,
            HalfAwayFromZero = Near,
            Normal = Near,
            OneHalfAwayFromZero = Near,
            /// <summary>Au plus proche, la moitié allant au pair (arrondi bancaire).</summary>
            OneHalfToEven = 3,
            NearestWithHalfAwayFromZero = Near,
            Decimal1 = Near,
            ToCeiling = Up,
            ToFloor = ToInferior,
        }

        /// <summary>
        /// Arrondit une valeur au nombre de décimales donné selon le mode.
        /// </summary>
        public static decimal Round(RoundKind kind, decimal value, int decimals)
        {
            decimal factor = (decimal)System.Math.Pow(10, decimals);
            switch (kind)
            {
                case RoundKind.ToInferior:
                    return System.Math.Floor(value * factor) / factor;
                case RoundKind.Up:
                    return System.Math.Ceiling(value * factor) / factor;
                case RoundKind.OneHalfToEven:
                    return System.Math.Round(value, decimals, MidpointRounding.ToEven);
                default:
                    return System.Math.Round(value, decimals, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Arrondit une valeur réelle au nombre de décimales donné selon le mode.
        /// </summary>
        public static double Round(RoundKind kind, double value, int decimals)
        {
            return (double)Round(kind, (decimal)value, decimals);
        }
        // The functions of System.Math that the framework's callers use through this class.

        /// <summary>Pi.</summary>
        public const double PI = System.Math.PI;

        /// <summary>Valeur absolue.</summary>
        public static int Abs(int value) { return System.Math.Abs(value); }
        /// <summary>Valeur absolue.</summary>
        public static long Abs(long value) { return System.Math.Abs(value); }
        /// <summary>Valeur absolue.</summary>
        public static double Abs(double value) { return System.Math.Abs(value); }
        /// <summary>Valeur absolue.</summary>
        public static decimal Abs(decimal value) { return System.Math.Abs(value); }

        /// <summary>Plus grande des deux valeurs.</summary>
        public static int Max(int value1, int value2) { return System.Math.Max(value1, value2); }
        /// <summary>Plus grande des deux valeurs.</summary>
        public static long Max(long value1, long value2) { return System.Math.Max(value1, value2); }
        /// <summary>Plus grande des deux valeurs.</summary>
        public static double Max(double value1, double value2) { return System.Math.Max(value1, value2); }
        /// <summary>Plus grande des deux valeurs.</summary>
        public static decimal Max(decimal value1, decimal value2) { return System.Math.Max(value1, value2); }

        /// <summary>Plus grande des valeurs.</summary>
        public static int Max(params int[] values) { return System.Linq.Enumerable.Max(values); }

        /// <summary>Plus petite des valeurs.</summary>
        public static int Min(params int[] values) { return System.Linq.Enumerable.Min(values); }

        /// <summary>Plus grande des valeurs décimales.</summary>
        public static decimal Max(params decimal[] values) { return System.Linq.Enumerable.Max(values); }

        /// <summary>Plus grande des valeurs réelles.</summary>
        public static double Max(params double[] values) { return System.Linq.Enumerable.Max(values); }

        /// <summary>Plus petite des valeurs décimales.</summary>
        public static decimal Min(params decimal[] values) { return System.Linq.Enumerable.Min(values); }

        /// <summary>Plus petite des deux valeurs.</summary>
        public static int Min(int value1, int value2) { return System.Math.Min(value1, value2); }
        /// <summary>Plus petite des deux valeurs.</summary>
        public static uint Min(uint value1, uint value2) { return System.Math.Min(value1, value2); }
        /// <summary>Plus petite des deux valeurs.</summary>
        public static long Min(long value1, long value2) { return System.Math.Min(value1, value2); }
        /// <summary>Plus petite des deux valeurs.</summary>
        public static double Min(double value1, double value2) { return System.Math.Min(value1, value2); }
        /// <summary>Plus petite des deux valeurs.</summary>
        public static decimal Min(decimal value1, decimal value2) { return System.Math.Min(value1, value2); }

        /// <summary>Puissance.</summary>
        public static double Pow(double x, double y) { return System.Math.Pow(x, y); }
        /// <summary>Racine carrée.</summary>
        public static double Sqrt(double value) { return System.Math.Sqrt(value); }
        /// <summary>Arc cosinus.</summary>
        public static double Acos(double value) { return System.Math.Acos(value); }
        /// <summary>Arc sinus.</summary>
        public static double Asin(double value) { return System.Math.Asin(value); }
        /// <summary>Cosinus.</summary>
        public static double Cos(double value) { return System.Math.Cos(value); }
        /// <summary>Sinus.</summary>
        public static double Sin(double value) { return System.Math.Sin(value); }

        /// <summary>Partie entière.</summary>
        public static double Truncate(double value) { return System.Math.Truncate(value); }
        /// <summary>Partie entière.</summary>
        public static decimal Truncate(decimal value) { return System.Math.Truncate(value); }
        /// <summary>Entier inférieur.</summary>
        public static double Floor(double value) { return System.Math.Floor(value); }
        /// <summary>Entier inférieur.</summary>
        public static decimal Floor(decimal value) { return System.Math.Floor(value); }
        /// <summary>Entier supérieur.</summary>
        public static double Ceiling(double value) { return System.Math.Ceiling(value); }
        /// <summary>Entier supérieur.</summary>
        public static decimal Ceiling(decimal value) { return System.Math.Ceiling(value); }

        /// <summary>Signe.</summary>
        public static int Sign(int value) { return System.Math.Sign(value); }
        /// <summary>Signe.</summary>
        public static int Sign(double value) { return System.Math.Sign(value); }
        /// <summary>Signe.</summary>
        public static int Sign(decimal value) { return System.Math.Sign(value); }

        /// <summary>Arrondi (au pair le plus proche, comme System.Math).</summary>
        public static double Round(double value) { return System.Math.Round(value); }
        /// <summary>Arrondi (au pair le plus proche, comme System.Math).</summary>
        public static decimal Round(decimal value) { return System.Math.Round(value); }
        /// <summary>Arrondi aux décimales données (au pair le plus proche, comme System.Math).</summary>
        public static double Round(double value, int digits) { return System.Math.Round(value, digits); }
        /// <summary>Arrondi aux décimales données (au pair le plus proche, comme System.Math).</summary>
        public static decimal Round(decimal value, int decimals) { return System.Math.Round(value, decimals); }
    }
}

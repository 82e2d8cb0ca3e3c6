namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Syntaxe des calculs de la calculatrice : nombres, virgules, opérateurs et parenthèses.
    /// </summary>
    internal static class CalculatorManager
    {
        /// <summary>
        /// Indique si le caractère est une parenthèse.
        /// </summary>
        public static bool IsBracket(char character)
        {
            return character == '(' || character == ')';
        }

        /// <summary>
        /// Indique si le caractère est un séparateur décimal ("." ou ",").
        /// </summary>
        public static bool IsComma(char character)
        {
            return character == ',' || character == '.';
        }

        /// <summary>
        /// Indique si le caractère est un opérateur (+, -, *, /).
        /// </summary>
        public static bool IsOperator(char character)
        {
            return character == '+' || character == '-' || character == '*' || character == '/';
        }

        /// <summary>
        /// Retire de la formule les blancs qui l'entourent et les opérateurs ou virgules qui la terminent.
        /// </summary>
        public static string Trim(string formula)
        {
            string result = formula.Trim();
            while (result.Length > 0 && (IsOperator(result[result.Length - 1]) || IsComma(result[result.Length - 1])))
                result = result.Substring(0, result.Length - 1).TrimEnd();
            return result;
        }

        /// <summary>
        /// Retourne l'équation qui termine le texte : la dernière suite de chiffres, virgules, opérateurs,
        /// parenthèses et blancs, sans les blancs qui la précèdent. Par exemple "a 2+3" donne "2+3".
        /// </summary>
        public static string GetEquation(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            int start = text.Length;
            while (start > 0 && IsEquationChar(text[start - 1]))
                start--;
            return text.Substring(start).TrimStart();
        }

        private static bool IsEquationChar(char character)
        {
            return char.IsDigit(character) || IsComma(character) || IsOperator(character) || IsBracket(character) || character == ' ';
        }
    }
}

using System;
using System.Windows.Controls;
using System.Windows.Forms;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Builds the label text of required fields by adding a marker symbol and a separator on one
    /// side of the caption.
    /// </summary>
    internal class RequiredFieldHelper
    {
        private const String _symbolAsRequired = "*";

        private const String _requiredSymbolSeparator = " ";

        /// <summary>
        /// Symbole des champs requis, brut.
        /// </summary>
        public static String SymbolAsrequired { get { return _symbolAsRequired; } }

        /// <summary>
        /// Coté de positionnement du symbole des champs requis.
        /// </summary>
        public static AnchorStyles RequiredSymbolSide { get { return _requiredSymbolSide; } }

        /// <summary>
        /// Symbole séparateur, brut.
        /// </summary>
        public static String RequiredSymbolSeparator { get { return _requiredSymbolSeparator; } }

        /// <summary>
        /// Concaténe le '*' au texte à l'endroit souhaité.
        /// </summary>
        /// <param name="originalText">Texte auquel concaténer l'astérisque.</param>
        /// <returns>Le texte, où l'astérisque a été concaténé.</returns>
        public static String ConcatAsterisk(String originalText)
        {
            String concatedText;
            // The side is fixed to Right by a static readonly field, so the else branch is only
            // reached if that field changes.
            if (RequiredSymbolSide == AnchorStyles.Right)
            {
                // Example: "Name" becomes "Name *"; a null originalText yields " *" since string
                // concatenation treats null as empty.
                concatedText = originalText + RequiredSymbolSeparator + SymbolAsrequired;
            }
            else
            {
                concatedText = SymbolAsrequired + RequiredSymbolSeparator + originalText;
            }

            return concatedText;
        }

        /// <summary>
        /// Only Right selects the suffix form; any other AnchorStyles value, including combinations
        /// with Right, puts the symbol before the text.
        /// </summary>
        private static readonly AnchorStyles _requiredSymbolSide = AnchorStyles.Right;
    }
}

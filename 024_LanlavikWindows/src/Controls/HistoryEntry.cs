/*
 * Plain data holder for one calculator history line, pairing the expression text with its optional
 * numeric result.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.Contracts;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Entrée dans l'historique de la calculatrice
    /// </summary>
    public class HistoryEntry
    {
        #region ===================== Champs ===============

        private string _expressionValue;
        private double? _resultValue;
        #endregion

        #region ======================== Propriétés ===========

        /// <summary>
        /// Expression mathématique
        /// </summary>
        public string Expression
        {
            get
            {
                return _expressionValue;
            }

            set
            {
                _expressionValue = value;
            }
        }

        /// <summary>
        /// Résultat de l'expression
        /// </summary>
        public double? Result
        {
            get
            {
                return _resultValue;
            }
            set
            {
                _resultValue = value;
            }
        }

        /// <summary>
        /// Indique si le résultat est négatif
        /// </summary>
        public bool HasNegativeResult
        {
            get
            {
                // False when there is no result, so an entry without a value never counts as
                // negative. Zero also counts as non-negative.
                return Result.HasValue && Result.Value < 0d;
            }
        }

        #endregion
    }
}

using System.Globalization;
using System.Text;
using System.Windows.Media;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Porc.Core.Common.Results
{
    /// <summary>
    /// Aide sur le WPF des critère de résultats.
    /// </summary>
    public static class ResultCriterionHelper
    {
        #region Methods

        /// <summary>
        /// Retourne la couleur de fond du texte en fonction de la valeur déclenchant une alerte.
        /// </summary>
        /// <param name="value">Valeur du texte.</param>
        /// <param name="alert">Valeur de l'alerte.</param>
        /// <param name="alertIfLower">
        /// Si la valeur de l'alerte est :
        /// - true : il faut alerter si la valeur du texte est inférieur à l'alerte.
        /// - false : il faut alerter si la valeur du texte est supérieur à l'alerte.
        /// </param>
        /// <param name="format">format de la valeur du texte.</param>
        /// <returns>Couleur de fond.</returns>
        public static Brush GetBrushAlert(decimal? value, decimal? alert, bool alertIfLower, string format = null)
        {
            // The value actually compared to the alert threshold; it stays null when formatting
            // cannot be parsed back.
            decimal? ctrlValue = null;
            
            // Without a format the raw value is compared as is.
            if (string.IsNullOrEmpty(format))
            {
                ctrlValue = value;
            }
            else if (value.HasValue)
            {
                decimal valueConvert;
                // The value is rounded through its display format and parsed back, so the alert
                // matches what the user sees. With format "0.0", 9.96 becomes 10.0 and is compared
                // as 10.
                if (decimal.TryParse(value.Value.ToString(format, CultureInfo.CurrentCulture), out valueConvert))
                {
                    ctrlValue = valueConvert;
                }
            }
            
            // Récupérer la couleur standard
            System.Windows.Media.BrushConverter BrushConvert = new System.Windows.Media.BrushConverter();
            // A null compared value is passed on to the rule, which decides how nulls are treated.
            if (ResultCriterionRule.IsAlert(ctrlValue, alert, alertIfLower))
            {
                // Both colours come from resource strings and must be text that BrushConverter can
                // parse.
                return (System.Windows.Media.Brush)BrushConvert.ConvertFromString(ApplicationResources.Instance.GetString("Core.Common.Results.ResultCriterion.AlertColor"));
            }
            return (System.Windows.Media.Brush)BrushConvert.ConvertFromString(ApplicationResources.Instance.GetString("Core.Common.Results.ResultCriterion.StandardColor"));
        }

        #endregion
    }

}

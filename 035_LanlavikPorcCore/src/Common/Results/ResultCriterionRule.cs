namespace Lanlavik.Porc.Core.Common.Results
{
    /// <summary>
    /// Rules of the result criteria shared by the result screens.
    /// </summary>
    public static class ResultCriterionRule
    {
        /// <summary>
        /// A value is in alert when it passes the alert value: below it when <paramref name="alertIfLower"/>, above it
        /// otherwise. Without a value or an alert value there is no alert.
        /// </summary>
        public static bool IsAlert(decimal? value, decimal? alert, bool alertIfLower)
        {
            if (!value.HasValue || !alert.HasValue)
            {
                return false;
            }
            return alertIfLower ? value.Value < alert.Value : value.Value > alert.Value;
        }
    }
}

namespace Lanlavik.Porc.Core.Common.Cockpits
{
    /// <summary>
    /// The cockpit criterion evaluation.
    /// </summary>       
    public enum CockpitCriterionEvaluation
    {
        /// <summary>
        /// Unknown evaluation.
        /// </summary>
        None,

        /// <summary>
        /// A correct evaluation.
        /// </summary>
        Ok,

        /// <summary>
        /// A bad evaluation.
        /// </summary>
        Warning,

        /// <summary>
        /// A catastrophic evaluation.
        /// </summary>
        Alert,
        NoEvaluation = None,
        GoodEvaluation = Ok,
        MoyenEvaluation = Warning,
        BadEvaluation = Alert,
        Bad = Alert,
        Good = Ok,
        Medium = Warning,
    }
}

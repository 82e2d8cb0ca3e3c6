using System.Globalization;
using Lanlavik;

namespace Lanlavik.Porc.Core.Common.Localizations.InputPenGenerator
{
    /// <summary>
    /// Messages of the checks of the pen generator's view.
    /// </summary>
    internal static class UIPenGeneratorViewBusinessBrick
    {
        private const string Prefix = "Core.Common.Localizations.InputPenGeneratorForm.";

        /// <summary>
        /// The last pen code of <paramref name="penNumber"/> pens does not fit in the first code's number.
        /// </summary>
        public static string PenCodeSuffixNumberToSmallWarning(int penNumber)
        {
            return string.Format(CultureInfo.CurrentCulture, ApplicationResources.Instance.GetString(Prefix + "PenCodeSuffixNumberToSmall"), penNumber);
        }

        /// <summary>
        /// The room is mandatory.
        /// </summary>
        public static string MandatoryRoom()
        {
            return ApplicationResources.Instance.GetString(Prefix + "MandatoryRoom");
        }

        /// <summary>
        /// The first pen code is mandatory.
        /// </summary>
        public static string FirstPenCodeMandatory()
        {
            return ApplicationResources.Instance.GetString(Prefix + "FirstPenCodeMandatory");
        }

        /// <summary>
        /// The number of pens is mandatory.
        /// </summary>
        public static string PenNumberMandatory(int penNumber)
        {
            return string.Format(CultureInfo.CurrentCulture, ApplicationResources.Instance.GetString(Prefix + "PenNumberMandatory"), penNumber);
        }
    }
}

/*
 * Builds display text from piglet mortality counts and checks mortality definitions.
 * GetPigletNumberByMortality sums the counts per mortality and orders the totals from highest to
 * lowest, by name on ties. It then hands them to GetAllPigletMortalityValues, which turns each
 * total into a "Name : count" part and joins the parts with the separator. Entries without a
 * mortality id or a number, or whose mortality is missing or unnamed, are left out at both steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// rules pour PigletMortality
    /// </summary>
    public static class PigletMortalityRule
    {
        /// <summary>
        /// Example: values (A,2), (B,3), (A,4) for mortalities named "A" and "B" give totals of 6
        /// for A and 3 for B. The text is then "A : 6" and "B : 3", separated by the default CRLF
        /// line break.
        /// </summary>
        public static string GetPigletNumberByMortality(List<PigletMortalityValue> mortalityValues, List<PigletMortality> mortalities, string separator = "\r\n")
        {
            if (mortalityValues == null) throw new ArgumentNullException("mortalityValues");

            var pigletMortalityDic = new Dictionary<Guid, PigletMortalitySortingEntity>();
            foreach (var mortalityValue in mortalityValues)
            {
                if (mortalityValue.PigletMortalityId.HasValue
                    && mortalityValue.Number.HasValue)
                {
                    var mortality = mortalities.FirstOrDefault(m => m.Id.IsEqual(mortalityValue.PigletMortalityId.Value));
                    if (mortality != null
                        && mortality.Name != null)
                    {
                        // A repeated id adds its Number to the first entry instead of producing a
                        // second line.
                        if (!pigletMortalityDic.ContainsKey(mortalityValue.PigletMortalityId.Value))
                        {
                            pigletMortalityDic.Add(mortalityValue.PigletMortalityId.Value, new PigletMortalitySortingEntity()
                            {
                                PigletMortalityId = mortality.Id,
                                PigletMortalityName = mortality.Name,
                                Number = mortalityValue.Number.Value
                            });
                        }
                        else pigletMortalityDic[mortalityValue.PigletMortalityId.Value].Number += mortalityValue.Number.Value;
                    }
                }
            }

            return GetAllPigletMortalityValues(
                pigletMortalityDic.Values
                .OrderByDescending(m => m.Number)
                .ThenBy(m => m.PigletMortalityName)
                .Select(m => new PigletMortalityValue() { PigletMortalityId = m.PigletMortalityId, Number = m.Number }).ToList()
                , mortalities,
                separator);
        }
        /// <summary>
        /// Keeps each running total next to its name so the totals can be sorted by count and then
        /// by name.
        /// </summary>
        private class PigletMortalitySortingEntity
        {
            public Guid PigletMortalityId { get; set; }
            public string PigletMortalityName { get; set; }
            public int Number { get; set; }
        }
        /// <summary>
        /// Keeps the input order. A null list returns null before the separator is checked;
        /// otherwise a null separator throws. Each part is prefixed with the separator, and the
        /// leading one is cut off afterwards. If no value is usable, the result is null, not an
        /// empty string.
        /// </summary>
        public static string GetAllPigletMortalityValues(List<PigletMortalityValue> mortalityValues, List<PigletMortality> mortalities, string separator = "\r\n")
        {
            string pigletMortalityValue = string.Empty;
            if (mortalityValues != null)
            {
                if (separator == null) throw new ArgumentNullException("separator");
                foreach (var mortalityValue in mortalityValues)
                {
                    if (mortalityValue.Number.HasValue
                        && mortalityValue.PigletMortalityId.HasValue)
                    {
                        var mortality = mortalities.FirstOrDefault(m => m.Id.IsEqual(mortalityValue.PigletMortalityId.Value));
                        if (mortality != null
                            && mortality.Name != null)
                            pigletMortalityValue += string.Format(System.Globalization.CultureInfo.CurrentCulture,
                                "{0}{1} : {2}",
                                separator,
                                mortality.Name,
                                mortalityValue.Number.Value.ToString(System.Globalization.CultureInfo.CurrentCulture));
                    }
                }
                if (!pigletMortalityValue.IsEmpty())
                    pigletMortalityValue = pigletMortalityValue.Substring(separator.Length);
            }
            return !pigletMortalityValue.IsEmpty() ? pigletMortalityValue : null;
        }
        /// <summary>
        /// Returns a new BusinessResult. Code and name must each contain more than white space.
        /// </summary>
        public static BusinessResult CheckPigletMortality(PigletMortality pigletMortality)
        {
            BusinessResult br = new BusinessResult();
            if (string.IsNullOrWhiteSpace(pigletMortality.Code)) br.AddError(() => pigletMortality.Code, BusinessErrorKindsCore.PigletMortalityCodeMandatory, "Core.Breeding.Errors.MandatoryCode");
            if (string.IsNullOrWhiteSpace(pigletMortality.Name)) br.AddError(() => pigletMortality.Name, BusinessErrorKindsCore.PigletMortalityCodeMandatory, "Core.Breeding.Errors.MandatoryName");
            return br;
        }
        
    }
}

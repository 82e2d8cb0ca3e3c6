/*
 * Adds display-only values to the generated property set of a piglet mortality analysis row: the
 * farrowing weekday name, a sortable register number, and the full path codes of the farrowing and
 * weaning localizations. The type's static constructor hooks the shared farrowing-operator lookup
 * so that its parameters come from the current navigation context.
 */
using System;
using System.Globalization;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis
{
    /// <summary>
    /// Présente les animaux pour l&#39;analyse de mortalité des porcelets.
    /// </summary>
    public partial class PigletMortalityAnalysisAnimalView : EntityViewBase<PigletMortalityAnalysisAnimal>
    {
        /// <summary>
        /// Gives an empty string when there is no farrowing date; otherwise the full weekday name
        /// in the current culture, e.g. "Monday" under an English culture.
        /// </summary>
        public string FarrowingDay
        {
            get {
                if (!this.FarrowingDate.HasValue) return string.Empty;
                return this.FarrowingDate.Value.ToString("dddd",
                                                       CultureInfo.CurrentCulture.DateTimeFormat);
            }
        }

        public string RegisterNoForSort
        {
            get { return BreederRule.RegisterNoForSort(this.RegisterNo); }
        }

        static PigletMortalityAnalysisAnimalView()
        {
            // The shared lookup event for the farrowing operator is subscribed once for the type;
            // the handler works on the row view that opened the lookup.
            LookupThirdModule.LookupEvents[FarrowingOperatorIdProperty].Initialize += PigletMortalityAnalysisAnimalView_Initialize;
        }
        
        /// <summary>
        /// Limits the lookup to visible personal and customer thirds of the farm in the current
        /// navigation context; reading FarmId.Value throws InvalidOperationException if that
        /// context has no farm.
        /// </summary>
        private static void PigletMortalityAnalysisAnimalView_Initialize(Object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            var context = ((PigletMortalityAnalysisAnimalView)sender).Module.InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext;
            e.Params.FarmId = context.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Personal);
            e.Params.ThirdTypes.Add(ThirdType.Customer);
            e.Params.OnlyVisible = true;
        }

        public string FarrowingLocalizationFullPathCode
        {
            get { return LocalizationFullPathCode(FarrowingLocalizationId); }
        }

        public string WeaningLocalizationFullPathCode
        {
            get { return LocalizationFullPathCode(WeaningLocalizationId); }
        }

        /// <summary>
        /// Shared by both localization path properties. A null or empty id, or an unsuccessful
        /// provider result, yields an empty string; the result goes to CheckBusinessResult before
        /// its value is read.
        /// </summary>
        private string LocalizationFullPathCode(Guid? localizationId)
        {
            string localizationFullPathCode = string.Empty;
            if(!GuidHelper.IsNullOrEmpty(localizationId))
            {
                var result = Module.InstanceFor(LocalizationDataProvider.Description).GetFullPathCode(localizationId.GetValueOrDefault());
                CheckBusinessResult(result);
                localizationFullPathCode = result.IsSuccess ? result.Value : string.Empty;
            }
            return localizationFullPathCode;
        }
    }
}

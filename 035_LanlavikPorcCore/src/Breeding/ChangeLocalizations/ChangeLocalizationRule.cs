using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations
{
    /// <summary>
    /// Checks run before saving a sow location change; errors are returned in a BusinessResult, not
    /// thrown.
    /// </summary>
    public static class ChangeLocalizationRule
    {
        /// <summary>
        /// Contrôler l'unicité du changement de localisation pour <paramref name="sowId"/>
        /// </summary>
        /// <param name="sowId">Id du Sow </param>
        /// <param name="localizations">Contexte actuel de saisie de changement de localisation</param>
        /// <returns>Résultat des contrôles</returns>
        public static Lanlavik.Data.BusinessResult CheckUnicityChangeLocalization(Guid sowId, List<ChangeLocalization> localizations)
        {
            if (localizations == null) throw new ArgumentNullException("localizations");
            var result = new Lanlavik.Data.BusinessResult();
            // Any change already in the list for this sow is an error, so the candidate itself
            // must not be in the list yet, or it will match itself.
            if (localizations.Find(item => GuidHelper.IsEqual(item.SowId, sowId)) != null)
            {
                result.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.Localization.CodeAlreadyUsed, "Core.Breeding.ChangeLocalizations.Errors.CodeAlreadyUsed");
            }
            
            return result;
        }
        
        /// <summary>
        /// Préparer les contrôles avant la sauvegarde de <paramref name="localization"/>
        /// </summary>
        /// <param name="localization">Changement de localisaton </param>
        /// <returns>Résultat des contrôles</returns>
        public static Lanlavik.Data.BusinessResult CheckChangeLocalization(ChangeLocalization localization)
        {
            if (localization == null) throw new ArgumentNullException("localization");
            var result = new Lanlavik.Data.BusinessResult();
            // Only the sow id is checked, so an empty-Guid sow is rejected just like a null one.
            if (GuidHelper.IsNullOrEmpty(localization.SowId))
            {
                result.AddError(() => localization.SowId, Lanlavik.Porc.Core.BusinessErrorKindsCore.Localization.SowEmpty, "Core.Breeding.ChangeLocalizations.Errors.SowEmpty");
            }
            
            return result;
        }
    }
}

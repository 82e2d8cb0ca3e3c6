/*
 * Builds, for the mobile sync service, a flat list of localized breeding-event labels covering
 * every pairing of a production unit with a culture. For each pair it emits a fixed set of 25
 * rows. Eight have an empty Nature, one per event kind, and seventeen pair a kind with a specific
 * nature. Each row carries the kind and nature as data values from EnumHelper, a name read from
 * ApplicationResources for that culture, and a Sort number shared by every row of the same kind.
 * The method keeps no state between calls and returns a new list each time.
 */
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Mobility.SendToMobile;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Mobility
{
    /// <summary>
    /// Service de Synchronisation de l'application pour le mobile .
    /// </summary>
    public partial class MobileSyncService : ServiceBase, IExternalMobileSyncServiceV1
    {
        /// <summary>
        /// Génère les <see cref="S:Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileEventLabel"/> dans toutes les cultures.
        /// </summary>
        /// <returns>
        /// <see cref="S:Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileEventLabel"/> dans toutes les cultures.
        /// </returns>
        private static List<MobileEventLabel> GenerateMobileEventLabels(List<Guid> productionUnitIds, List<CultureInfo> cultures)
        {
            List<MobileEventLabel> result = new List<MobileEventLabel>();
            // Computed once, outside the loops. The trailing dot means each lookup key is the
            // context, a dot, then the kind's resource id, as in context + "." + the resource id
            // of BreedingEventKind.Breeding.
            string resourceContext = EnumHelper.GetResourceContext<BreedingEventKind>() + ".";
            // Output size is units × cultures × 25, so two units and three cultures give 150
            // labels. An empty unit or culture list yields an empty result. A null list throws
            // NullReferenceException as soon as its foreach starts.
            foreach (Guid productionUnitId in productionUnitIds)
            {
                foreach (CultureInfo culture in cultures)
                {
                    // The default language code is the culture's two-letter ISO name in upper
                    // case. For example, "fr-FR" and "fr-BE" both become "FR" and share one code.
                    string language = culture.TwoLetterISOLanguageName.ToUpperInvariant();
                    // Only the two Canadian cultures keep their full name, matched without regard
                    // to case, so "fr-ca" becomes "FR-CA" rather than "FR". When both fr-CA and
                    // fr-FR are passed in, their rows therefore carry different Language codes.
                    if (culture.Name.Equals("fr-CA", StringComparison.InvariantCultureIgnoreCase) || culture.Name.Equals("en-CA", StringComparison.InvariantCultureIgnoreCase))
                    {
                        language = culture.Name.ToUpperInvariant();
                    }
                    // These are the generic rows, one per kind, with Nature set to string.Empty.
                    // They are added in an order that differs from their Sort values (Breeding 1,
                    // Castration 2, Sale 3, Pregnancy 4, Translate 5, Parturition 6, Weaning 7,
                    // Departure 8). As a result, a row's position in the list does not match its
                    // Sort.
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Breeding), Nature = string.Empty, Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Breeding), culture), Sort = 1 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Pregnancy), Nature = string.Empty, Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Pregnancy), culture), Sort = 4 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Translate), Nature = string.Empty, Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Translate), culture), Sort = 5 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Parturition), Nature = string.Empty, Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Parturition), culture), Sort = 6 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Weaning), Nature = string.Empty, Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Weaning), culture), Sort = 7 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Castration), Nature = string.Empty, Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Castration), culture), Sort = 2 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Sale), Nature = string.Empty, Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Sale), culture), Sort = 3 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Departure), Nature = string.Empty, Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Departure), culture), Sort = 8 });

                    // Nature-specific rows repeat their kind's Sort, so they carry the same Sort
                    // as the generic row of that kind. Most also reuse the kind's own resource
                    // name. For example, the Manual and Insemination rows get the same Name as the
                    // generic Breeding row and differ only by Nature.
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Breeding), Nature = EnumHelper.GetDataValue(BreedingEventNature.Manual), Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Breeding), culture), Sort = 1 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Breeding), Nature = EnumHelper.GetDataValue(BreedingEventNature.Insemination), Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Breeding), culture), Sort = 1 });
                    // The three ultrasonography natures are the only Pregnancy rows with their own
                    // names. These come from fixed keys under Core.Mobility.MobileEventLabel
                    // rather than from the kind context built above, while Sort stays 4.
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Pregnancy), Nature = EnumHelper.GetDataValue(BreedingEventNature.Ultrasonography), Name = ApplicationResources.Instance.GetStringByLanguage("Core.Mobility.MobileEventLabel.UltrasonographyPositive", culture), Sort = 4 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Pregnancy), Nature = EnumHelper.GetDataValue(BreedingEventNature.UltrasonographyDoubt), Name = ApplicationResources.Instance.GetStringByLanguage("Core.Mobility.MobileEventLabel.UltrasonographyDoubtful", culture), Sort = 4 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Pregnancy), Nature = EnumHelper.GetDataValue(BreedingEventNature.UltrasonographyNegative), Name = ApplicationResources.Instance.GetStringByLanguage("Core.Mobility.MobileEventLabel.UltrasonographyNegative", culture), Sort = 4 });
                    // The three Translate natures all reuse the Translate kind name and Sort 5.
                    // Within one unit and language, these rows differ from each other only by
                    // their Nature value.
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Translate), Nature = EnumHelper.GetDataValue(BreedingEventNature.TattooHistoricMonth), Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Translate), culture), Sort = 5 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Translate), Nature = EnumHelper.GetDataValue(BreedingEventNature.IdolToBack), Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Translate), culture), Sort = 5 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Translate), Nature = EnumHelper.GetDataValue(BreedingEventNature.BackToIdol), Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Translate), culture), Sort = 5 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Parturition), Nature = EnumHelper.GetDataValue(BreedingEventNature.RealParturition), Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Parturition), culture), Sort = 6 });
                    // Like the ultrasonography rows, each weaning nature (Partial, Standard,
                    // Adoptive) takes a distinct name from a fixed Core.Mobility.MobileEventLabel
                    // key, while Sort stays 7.
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Weaning), Nature = EnumHelper.GetDataValue(BreedingEventNature.Partial), Name = ApplicationResources.Instance.GetStringByLanguage("Core.Mobility.MobileEventLabel.WeaningPartial", culture), Sort = 7 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Weaning), Nature = EnumHelper.GetDataValue(BreedingEventNature.Standard), Name = ApplicationResources.Instance.GetStringByLanguage("Core.Mobility.MobileEventLabel.WeaningStandard", culture), Sort = 7 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Weaning), Nature = EnumHelper.GetDataValue(BreedingEventNature.Adoptive), Name = ApplicationResources.Instance.GetStringByLanguage("Core.Mobility.MobileEventLabel.WeaningAdoptive", culture), Sort = 7 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Castration), Nature = EnumHelper.GetDataValue(BreedingEventNature.RealParturition), Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Castration), culture), Sort = 2 });
                    // The Sale rows for Culling and Breeder share their kind's name and Sort 3.
                    // The Departure rows for Death and Accidental that follow do the same with
                    // Sort 8. Each of these pairs differs only in Nature.
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Sale), Nature = EnumHelper.GetDataValue(BreedingEventNature.Culling), Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Sale), culture), Sort = 3 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Sale), Nature = EnumHelper.GetDataValue(BreedingEventNature.Breeder), Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Sale), culture), Sort = 3 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Departure), Nature = EnumHelper.GetDataValue(BreedingEventNature.Death), Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Departure), culture), Sort = 8 });
                    result.Add(new MobileEventLabel { ProductionUnitId = productionUnitId, Language = language, Kind = EnumHelper.GetDataValue(BreedingEventKind.Departure), Nature = EnumHelper.GetDataValue(BreedingEventNature.Accidental), Name = ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventKind.Departure), culture), Sort = 8 });
                }
            }
            // The list is grouped by production unit first, then by culture in the order given,
            // then by the fixed row order above. Nothing is deduplicated, so a unit id or culture
            // that appears twice in its input list produces a second full set of 25 rows.
            return result;
        }
    }
}

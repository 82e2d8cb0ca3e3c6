/*
 * Resolves import data through three independent helpers: choosing the concrete import repository
 * type for a repository kind, building the serializer converters for import payloads, and finding
 * a localized text's counterpart in a new resource set. The localized-resource lookup is two-step:
 * it first finds the current resource whose Id and text match, then takes the new resource with
 * that Id, country and language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Repositories.Imports;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Health.Repositories.Imports;

namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    public static class ImportRepositoryHelper
    {
        #region Public methods

        public static Type GetChildType(RepositoryKind kind)
        {            
            // Any kind not listed in the switch keeps this base type, so unmapped kinds get
            // ImportRepository instead of an exception.
            Type repo = typeof(ImportRepository);
            switch (kind)
            {
                case RepositoryKind.BreedLoaded:
                    repo = typeof(ImportRepositoryBreedLoaded);
                    break;
                case RepositoryKind.CoveringTypeLoaded:
                    repo = typeof(ImportRepositoryCoveringTypeLoaded);
                    break;
                case RepositoryKind.CullingCauseLoaded:
                    repo = typeof(ImportRepositoryCullingCauseLoaded);
                    break;
                case RepositoryKind.RemarkLoaded:
                    repo = typeof(ImportRepositoryRemarkLoaded);
                    break;
                case RepositoryKind.PigletMortalityLoaded:
                    repo = typeof(ImportRepositoryPigletMortalityLoaded);
                    break;
                case RepositoryKind.VeterinaryProductLoaded:
                    repo = typeof(ImportRepositoryVeterinaryProductLoaded);
                    break;
                case RepositoryKind.HealthReasonLoaded:
                    repo = typeof(ImportRepositoryHealthReasonLoaded);
                    break;
            }
            return repo;
        }

        public static IEnumerable<JavaScriptConverter> GetJavascriptConverters()
        {
            // Each call builds a new list; it pairs the import-specific converters with a
            // date-time converter.
            return new List<JavaScriptConverter>()
            {
                new ImportRepositoryJavascriptConverter(),
                new ImportRepositoryCoveringTypeJavascriptConverter(),
                new ImportRepositoryCrossBreedJavascriptConverter(),
                new ImportRepositoryCullingCauseJavascriptConverter(),                
                new ImportRepositoryRemarkJavascriptConverter(),
                new ImportRepositoryRemarksCategoryJavascriptConverter(),
                new Lanlavik.Porc.Common.JSON.DateTimeJSONConverter()
            };
        }

        public static ImportLocalizedResource GetCorrespondingLocalizedResource(string resourceId, string currentValue, IEnumerable<ImportLocalizedResource> currentResources, IEnumerable<ImportLocalizedResource> newResources)
        {
            ImportLocalizedResource databaselocalizedResource = null;
            ImportLocalizedResource newLocalizedResource = null;
            // Ids are matched case-insensitively, so "lbl" and "LBL" select the same resources.
            IEnumerable<ImportLocalizedResource> localizedResource = currentResources.Where(item => item.Id.Equals(resourceId, StringComparison.InvariantCultureIgnoreCase));

            if (!localizedResource.IsNullOrEmpty())
            {
                // Only the first resource whose text equals currentValue, ignoring case, is kept;
                // later entries with the same text are skipped.
                foreach (ImportLocalizedResource s in localizedResource)
                {
                    if (s.Text.Equals(currentValue, StringComparison.OrdinalIgnoreCase))
                    {
                        databaselocalizedResource = s;
                        break;
                    }
                }
            }
            // With no matching current text, the method returns null without searching
            // newResources. Example: current ("LBL", country "FR", language "fr", "Truie") matches
            // value "truie"; the result is the new "LBL" entry for FR/fr, or null if the new set
            // lacks that locale.
            if (databaselocalizedResource != null)
            {
                newLocalizedResource = newResources.FirstOrDefault(item => item.Id.Equals(databaselocalizedResource.Id, StringComparison.InvariantCultureIgnoreCase)
                    && item.Country.Equals(databaselocalizedResource.Country, StringComparison.InvariantCultureIgnoreCase)
                    && item.Language.Equals(databaselocalizedResource.Language, StringComparison.InvariantCultureIgnoreCase));
            }

            return newLocalizedResource;
        }
                
        #endregion
    }
}

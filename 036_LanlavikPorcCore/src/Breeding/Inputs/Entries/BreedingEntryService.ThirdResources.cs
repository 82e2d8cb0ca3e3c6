/*
 * Resolves the third parties (farms) linked to breeders being entered, and records one third id
 * per breeder in the shared EntryResources. The birth pass imports farms for bought breeders from
 * pedigree repositories, then matches born and evolution breeders against the farm's existing
 * thirds, creating farmer thirds where none fit. The origin pass imports and matches the origin
 * farms of bought and evolution breeders. Both passes share the same steps: each site number is
 * checked against a country, distinct repository editors are grouped, farms are imported and
 * reloaded, and every loaded third goes into CreatedThirds once by Id. Each step merges its result
 * into one BusinessResult, and later steps run only while that result is a success.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Inputs;
    using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Progiciel;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Resources;
    using Lanlavik.ServiceModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;

    public partial class BreedingEntryService : ServiceBase, Lanlavik.Porc.Core.Breeding.Inputs.Entries.IBreedingEntryService, Lanlavik.ServiceModel.IServiceBase
    {
        /// <summary>
        /// Works on entryResources in place and returns it wrapped as Value, so the caller's object
        /// receives the new BirthThirdIds entries and CreatedThirds. prefInput is not read here.
        /// </summary>
        private static BusinessResult<EntryResources> CreateBirthThirdResources(Guid farmGroupId, Guid farmId, Guid productionUnitId, List<EntrySearchBreeder> searchBreeders, EntryResources entryResources, PreferenceInputProductionUnit prefInput)
        {
            // Every sub-result is merged into this one, so its IsSuccess reflects the first
            // failure from any repository, import, load or add call.
            BusinessResult<EntryResources> businessResult = new BusinessResult<EntryResources>();
            businessResult.Value = entryResources;
            // These LINQ queries are lazy and are enumerated again at each use below, so every
            // reuse re-filters searchBreeders.
            IEnumerable<EntrySearchBreeder> boughtBreeders = from item in searchBreeders
            where item.Source == BreedingEntrySource.iBuy
            select item;
            IEnumerable<EntrySearchBreeder> bornBreeders = from item in searchBreeders
            where (item.Source == BreedingEntrySource.Birth) || (item.Source == BreedingEntrySource.Evolution)
            select item;
            // Each breeder id starts with a null third id. Later steps only overwrite entries, so
            // a breeder that matches no third keeps null.
            foreach (EntrySearchBreeder breeder in searchBreeders)
            {
                businessResult.Value.BirthThirdIds.Add(breeder.Id, null);
            }
            // Import runs only when at least one bought breeder has a usable site number, taken
            // from its own, its father's or its mother's identification. Usable means non-empty
            // and accepted by CompanyRule.CheckSiteNumber for the licence country.
            if (!boughtBreeders.IsEmpty<EntrySearchBreeder>() && !(from item in boughtBreeders
            where !string.IsNullOrEmpty(GetSiteNumber(item)) && CompanyRule.CheckSiteNumber(GetSiteNumber(item), POCountryHelper.GetCountryCode(((Lanlavik.Progiciel.Data.Licence.InstalledLicenceBase) ServiceContext.Current.InstalledLicence).Country)).IsSuccess
            select GetSiteNumber(item)).Union<string>(from item in boughtBreeders
            where !string.IsNullOrEmpty(GetSiteNumber(item, true, false)) && CompanyRule.CheckSiteNumber(GetSiteNumber(item, true, false), POCountryHelper.GetCountryCode(((Lanlavik.Progiciel.Data.Licence.InstalledLicenceBase) ServiceContext.Current.InstalledLicence).Country)).IsSuccess
            select GetSiteNumber(item, true, false)).Union<string>(from item in boughtBreeders
            where !string.IsNullOrEmpty(GetSiteNumber(item, false, true)) && CompanyRule.CheckSiteNumber(GetSiteNumber(item, false, true), POCountryHelper.GetCountryCode(((Lanlavik.Progiciel.Data.Licence.InstalledLicenceBase) ServiceContext.Current.InstalledLicence).Country)).IsSuccess
            select GetSiteNumber(item, false, true)).Distinct<string>().IsEmpty<string>())
            {
                RepositoryService repositoryService = new RepositoryService();
                // Groups by the distinct RepositoryEditorId of all breeders, including a null
                // editor. For example, editor ids {3, 3, null} give two passes, one for 3 and one
                // for null. A null pass skips the repository load and imports with a null
                // repository id.
                foreach (int? editorId in ((from breeder in searchBreeders.Cast<EntrySearchBreeder>() select breeder.RepositoryEditorId).Distinct<int?>()).ToList<int?>())
                {
                    // Builds the same validated set of own, father and mother site numbers as the
                    // test above, limited to bought breeders of the current editor. Union already
                    // drops duplicates.
                    List<string> siteNumbers = (from item in boughtBreeders
                    where !string.IsNullOrEmpty(GetSiteNumber(item)) && CompanyRule.CheckSiteNumber(GetSiteNumber(item), POCountryHelper.GetCountryCode(((Lanlavik.Progiciel.Data.Licence.InstalledLicenceBase) ServiceContext.Current.InstalledLicence).Country)).IsSuccess
                    where item.RepositoryEditorId == editorId
                    select GetSiteNumber(item)).Union<string>(from item in boughtBreeders
                    where !string.IsNullOrEmpty(GetSiteNumber(item, true, false)) && CompanyRule.CheckSiteNumber(GetSiteNumber(item, true, false), POCountryHelper.GetCountryCode(((Lanlavik.Progiciel.Data.Licence.InstalledLicenceBase) ServiceContext.Current.InstalledLicence).Country)).IsSuccess
                    where item.RepositoryEditorId == editorId
                    select GetSiteNumber(item, true, false)).Union<string>(from item in boughtBreeders
                    where !string.IsNullOrEmpty(GetSiteNumber(item, false, true)) && CompanyRule.CheckSiteNumber(GetSiteNumber(item, false, true), POCountryHelper.GetCountryCode(((Lanlavik.Progiciel.Data.Licence.InstalledLicenceBase) ServiceContext.Current.InstalledLicence).Country)).IsSuccess
                    where item.RepositoryEditorId == editorId
                    select GetSiteNumber(item, false, true)).Distinct<string>().ToList<string>();
                    Guid? repositoryEditorId = null;
                    if (editorId.HasValue)
                    {
                        // Loads the Pedigree repository for this editor at the farm group, farm
                        // and production unit scope. Its Id, not the editor number, is what the
                        // import receives.
                        BusinessResult<Repository> repositoryResult = repositoryService.LoadRepository(RepositoryKind.Pedigree, editorId.Value, new Guid?(farmGroupId), new Guid?(farmId), new Guid?(productionUnitId));
                        businessResult.Merge(repositoryResult);
                        if (businessResult.IsSuccess && (repositoryResult.Value != null))
                        {
                            repositoryEditorId = new Guid?(repositoryResult.Value.Id);
                        }
                    }
                    // The final false flag is the difference from the origin pass, which passes
                    // true. This call is not guarded by IsSuccess, so it still runs after an
                    // earlier failure.
                    BusinessResult<Dictionary<string, Guid>> importResult = ThirdDAL.ImportThirdFarms(ServiceContext.Current.DomainId, ((Lanlavik.Progiciel.Data.Licence.InstalledLicenceBase) ServiceContext.Current.InstalledLicence).Country, farmId, repositoryEditorId, siteNumbers, false);
                    businessResult.Merge(importResult);
                    if (businessResult.IsSuccess)
                    {
                        // Reloads thirds by the site numbers the import returned as keys, so only
                        // farms the import reported are considered.
                        BusinessResult<List<Third>> thirdsResult = ThirdDAL.LoadThirdsFromSiteNumber(ServiceContext.Current.DomainId, farmId, importResult.Value.Keys.ToList<string>());
                        businessResult.Merge(thirdsResult);
                        if (businessResult.IsSuccess)
                        {
                            // Adds each loaded third only if no third with the same Id is already
                            // listed, because several editor passes can reload the same farm.
                            foreach (Third third in thirdsResult.Value)
                            {
                                if (!businessResult.Value.CreatedThirds.Any<Third>(item => GuidHelper.IsEqual(item.Id, third.Id)))
                                {
                                    businessResult.Value.CreatedThirds.Add(third);
                                }
                            }
                            // Goes through all bought breeders, not only those of the current
                            // editor, so a later pass can overwrite an id set earlier.
                            using (IEnumerator<EntrySearchBreeder> enumerator = boughtBreeders.GetEnumerator())
                            {
                                while (enumerator.MoveNext())
                                {
                                    EntrySearchBreeder searchBreeder = enumerator.Current;
                                    // Matches on the breeder's own site number only. Father and
                                    // mother site numbers were imported but never assigned here.
                                    List<Third> matchingThirds = (from item in thirdsResult.Value
                                    where item.SiteNumber.Equals(GetSiteNumber(searchBreeder))
                                    select item).ToList<Third>();
                                    // An id is assigned only when exactly one third matches. Zero
                                    // or several matches leave the entry unchanged.
                                    if ((matchingThirds != null) && (matchingThirds.Count == 1))
                                    {
                                        businessResult.Value.BirthThirdIds[searchBreeder.Id] = new Guid?(matchingThirds[0].Id);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Loads every third of the farm once, to match born and evolution breeders by their
            // OriginSiteNumber. This happens whether or not the import block ran.
            BusinessResult<List<Third>> thirds = ThirdDAL.LoadThirds(ServiceContext.Current.DomainId, farmId, ThirdPart.All);
            businessResult.Merge(thirds);
            if (businessResult.IsSuccess)
            {
                List<Third> newThirds = new List<Third>();
                // newThirds collects thirds created in this loop, so two breeders sharing an
                // origin site number produce one new third rather than two.
                foreach (EntrySearchBreeder bornBreeder in bornBreeders)
                {
                    List<Third> siteThirds = (from item in thirds.Value
                    where !string.IsNullOrEmpty(item.SiteNumber) && item.SiteNumber.Equals(bornBreeder.OriginSiteNumber)
                    select item).ToList<Third>();
                    // With exactly one third carrying the site number, that third's id is
                    // recorded. With several, nothing is recorded or created.
                    if (siteThirds.Count == 1)
                    {
                        businessResult.Value.BirthThirdIds[bornBreeder.Id] = new Guid?(siteThirds[0].Id);
                    }
                    else if ((siteThirds.Count == 0) && (from item in thirds.Value
                    where item.Name.Equals(bornBreeder.OriginSiteNumber) && string.IsNullOrEmpty(item.FirstName)
                    select item).ToList<Third>().Count == 0 && !newThirds.Any<Third>(item => string.Equals(item.SiteNumber, bornBreeder.OriginSiteNumber)))
                    {
                        // A new farmer third is built only when no third has this site number, no
                        // third is named with it and has an empty FirstName, and none was already
                        // created in this loop. It uses the site number as both Name and
                        // SiteNumber, and its address gets the context country.
                        Third newThird = new Third {
                            Id = Guid.NewGuid(),
                            Name = bornBreeder.OriginSiteNumber,
                            ThirdType = ThirdType.Farmer,
                            SiteNumber = bornBreeder.OriginSiteNumber,
                            Visible = true,
                            RepositoryConceptLinks = new Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinks(),
                            Address = new PostalAddress {
                                Id = Guid.NewGuid(),
                                CountryCodeISO = ServiceContext.Current.Country
                            }
                        };
                        // Gives the new third the producing function before it is stored.
                        newThird.ThirdFunctions.Add(ThirdFunction.po_filiere_Produire);
                        newThirds.Add(newThird);
                        businessResult.Value.CreatedThirds.Add(newThird);
                    }
                }
                // All new thirds are saved in one AddThirds call after the loop. This is skipped
                // if any earlier step failed, although they are already listed in CreatedThirds.
                if (businessResult.IsSuccess && !newThirds.IsNullOrEmpty<Third>())
                {
                    BusinessResult addResult = ThirdDAL.AddThirds(ServiceContext.Current.DomainId, farmId, newThirds);
                    businessResult.Merge(addResult);
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Returns the breeder's own site number, meaning neither the father's nor the mother's.
        /// </summary>
        private static string GetSiteNumber(EntrySearchBreeder searchBreeder)
        {
            return GetSiteNumber(searchBreeder, false, false);
        }

        /// <summary>
        /// For a licence in France, the site number comes from
        /// BreederRule.DecodeFrenchIdentificationAdditionalNo on the chosen AdditionalNo, which
        /// returns its breederId output. Other countries read the stored origin site number fields
        /// directly. When both flags are true, isFather is checked first and wins.
        /// </summary>
        private static string GetSiteNumber(EntrySearchBreeder searchBreeder, bool isFather, bool isMother)
        {
            if (POCountryHelper.GetCountryCode(((Lanlavik.Progiciel.Data.Licence.InstalledLicenceBase) ServiceContext.Current.InstalledLicence).Country) == CountryCode.France)
            {
                string breederId;
                string identificationCountryCode;
                int identificationNo;
                if (isFather)
                {
                    // An empty parent identification returns "" rather than decoding. The caller's
                    // IsNullOrEmpty filter then drops it.
                    if (searchBreeder.FatherAdditionalNo.IsNullOrEmpty<char>())
                    {
                        return "";
                    }
                    BreederRule.DecodeFrenchIdentificationAdditionalNo(searchBreeder.FatherAdditionalNo, out breederId, out identificationNo, out identificationCountryCode);
                    return breederId;
                }
                if (isMother)
                {
                    if (searchBreeder.MotherAdditionalNo.IsNullOrEmpty<char>())
                    {
                        return "";
                    }
                    BreederRule.DecodeFrenchIdentificationAdditionalNo(searchBreeder.MotherAdditionalNo, out breederId, out identificationNo, out identificationCountryCode);
                    return breederId;
                }
                // The breeder's own AdditionalNo is decoded without an emptiness check, unlike the
                // parent numbers.
                BreederRule.DecodeFrenchIdentificationAdditionalNo(searchBreeder.AdditionalNo, out breederId, out identificationNo, out identificationCountryCode);
                return breederId;
            }
            if (isFather)
            {
                return searchBreeder.FatherOriginSiteNumber;
            }
            if (isMother)
            {
                return searchBreeder.MotherOriginSiteNumber;
            }
            return searchBreeder.OriginSiteNumber;
        }

        /// <summary>
        /// Works like the birth pass on entryResources, but fills OriginThirdIds and covers bought
        /// and evolution breeders. Born breeders are not matched or created here.
        /// </summary>
        private static BusinessResult<EntryResources> CreateOriginThirdResources(Guid farmGroupId, Guid farmId, Guid productionUnitId, List<EntrySearchBreeder> searchBreeders, EntryResources entryResources)
        {
            BusinessResult<EntryResources> businessResult = new BusinessResult<EntryResources>();
            businessResult.Value = entryResources;
            // Every breeder starts with a null origin third id. Only matched origin breeders are
            // overwritten later.
            foreach (EntrySearchBreeder breeder in searchBreeders)
            {
                businessResult.Value.OriginThirdIds.Add(breeder.Id, null);
            }
            IEnumerable<EntrySearchBreeder> originBreeders = from item in searchBreeders
            where (item.Source == BreedingEntrySource.iBuy) || (item.Source == BreedingEntrySource.Evolution)
            select item;
            // Here the country used to validate a site number comes from its first two characters,
            // not from the licence.
            if (!originBreeders.IsEmpty<EntrySearchBreeder>() && !(from item in originBreeders
            where !string.IsNullOrEmpty(item.OriginSiteNumber) && CompanyRule.CheckSiteNumber(item.OriginSiteNumber, POCountryHelper.GetCountryCode(item.OriginSiteNumber.Substring(0, 2))).IsSuccess
            select item.OriginSiteNumber).Distinct<string>().IsEmpty<string>())
            {
                RepositoryService repositoryService = new RepositoryService();
                // Same editor grouping as the birth pass, over all breeders, with a null editor
                // included. Here the repository is loaded before the site numbers are gathered.
                foreach (int? editorId in ((from breeder in searchBreeders.Cast<EntrySearchBreeder>() select breeder.RepositoryEditorId).Distinct<int?>()).ToList<int?>())
                {
                    Guid? repositoryEditorId = null;
                    if (editorId.HasValue)
                    {
                        BusinessResult<Repository> repositoryResult = repositoryService.LoadRepository(RepositoryKind.Pedigree, editorId.Value, new Guid?(farmGroupId), new Guid?(farmId), new Guid?(productionUnitId));
                        businessResult.Merge(repositoryResult);
                        if (businessResult.IsSuccess && (repositoryResult.Value != null))
                        {
                            repositoryEditorId = new Guid?(repositoryResult.Value.Id);
                        }
                    }
                    // The distinct validated origin site numbers of origin breeders for the
                    // current editor.
                    List<string> siteNumbers = (from item in (from item in originBreeders
                    where !string.IsNullOrEmpty(item.OriginSiteNumber) && CompanyRule.CheckSiteNumber(item.OriginSiteNumber, POCountryHelper.GetCountryCode(item.OriginSiteNumber.Substring(0, 2))).IsSuccess
                    where item.RepositoryEditorId == editorId
                    select item.OriginSiteNumber).Distinct<string>()
                    select item).ToList<string>();
                    // The true flag distinguishes this origin import from the birth import.
                    BusinessResult<Dictionary<string, Guid>> importResult = ThirdDAL.ImportThirdFarms(ServiceContext.Current.DomainId, ((Lanlavik.Progiciel.Data.Licence.InstalledLicenceBase) ServiceContext.Current.InstalledLicence).Country, farmId, repositoryEditorId, siteNumbers, true);
                    businessResult.Merge(importResult);
                    if (businessResult.IsSuccess)
                    {
                        BusinessResult<List<Third>> thirdsResult = ThirdDAL.LoadThirdsFromSiteNumber(ServiceContext.Current.DomainId, farmId, importResult.Value.Keys.ToList<string>());
                        businessResult.Merge(thirdsResult);
                        if (businessResult.IsSuccess)
                        {
                            // Avoids listing a third twice when the birth pass or another editor
                            // pass has already added it.
                            foreach (Third third in thirdsResult.Value)
                            {
                                if (!businessResult.Value.CreatedThirds.Any<Third>(item => GuidHelper.IsEqual(item.Id, third.Id)))
                                {
                                    businessResult.Value.CreatedThirds.Add(third);
                                }
                            }
                            using (IEnumerator<EntrySearchBreeder> enumerator = originBreeders.GetEnumerator())
                            {
                                while (enumerator.MoveNext())
                                {
                                    EntrySearchBreeder searchBreeder = enumerator.Current;
                                    // Unlike the birth pass, the first third with the same origin
                                    // site number is taken even when several match. A null result
                                    // leaves the entry null.
                                    Third originThird = (from item in thirdsResult.Value
                                    where item.SiteNumber.Equals(searchBreeder.OriginSiteNumber)
                                    select item).FirstOrDefault<Third>();
                                    if (originThird != null)
                                    {
                                        businessResult.Value.OriginThirdIds[searchBreeder.Id] = new Guid?(originThird.Id);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return businessResult;
        }
    }
}

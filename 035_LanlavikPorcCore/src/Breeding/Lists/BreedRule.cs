/*
 * Holds the business rules for breeds. IsValid records a missing code or name into a caller's
 * BusinessResult. AreEqualStrongLinkMinimalAttributes tests whether a breed still matches its
 * repository entry. GetUniqueName derives a name not yet taken, and GetCorrespondingBreed picks
 * one id among candidates through a chain of fallbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// rules pour Breed
    /// </summary>
    public static class BreedRule
    {
        /// <summary>
        /// Both checks always run, so a breed missing both code and name gets two errors. The
        /// result is read from br as a whole, not only from the checks made here.
        /// </summary>
        public static bool IsValid(Breed entity, BusinessResult br)
        {
            if (entity == null) throw new ArgumentNullException("entity");
            if (br == null) throw new ArgumentNullException("br");

            if (string.IsNullOrEmpty(entity.Code)) br.AddError(() => entity.Code, BusinessErrorKindsCore.BreedCodeUnknown, "Core.Breeding.Errors.MandatoryCode");
            if (string.IsNullOrEmpty(entity.Name)) br.AddError(() => entity.Name, BusinessErrorKindsCore.BreedNameUnknown, "Core.Breeding.Errors.MandatoryName");

            return br.IsSuccess;
        }

        /// <summary>
        /// All three values must agree. EndOfUse is compared on the date part only, so different
        /// times on the same day still match.
        /// </summary>
        public static bool AreEqualStrongLinkMinimalAttributes(Breed breed, RepositoryBreed repositoryBreed)
        {
            if (breed == null) throw new ArgumentNullException("breed");
            if (repositoryBreed == null) throw new ArgumentNullException("repositoryBreed");

            return POStringHelper.AreEqual(breed.Code, repositoryBreed.Code)
                && POStringHelper.AreEqual(breed.Name, repositoryBreed.Name)
                && DateHelper.IsEqualTo(breed.EndOfUse, repositoryBreed.EndOfUse, Lanlavik.DateComparisonType.DateOnly);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Code en prévision")]
        public static bool AreEqualWeakLinkMinimalAttributes(Breed breed, RepositoryBreed repositoryBreed)
        {
            return true;
        }

        /// <summary>
        /// The name is tried as given first. After that, the suffixes 1, 2, 3 are added to the
        /// original name, not to the last attempt. With "Duroc" and "Duroc1" taken, it returns
        /// "Duroc2".
        /// </summary>
        public static string GetUniqueName(string name, List<Breed> breeds)
        {
            var i = 1;
            var searchName = name;
            while (breeds.Exists(item => POStringHelper.AreEqual(item.Name, searchName)))
            {
                searchName = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}{1}", name, i++);
            }
            return searchName;
        }


        /// <summary>
        /// An empty list gives null, and a single candidate is returned as is. With more
        /// candidates, preference goes to the current id if it is listed. Next comes the first
        /// candidate whose code equals currentBreedCode ignoring case, then the first visible
        /// breed, then the first candidate. Example: candidates [A, B], no current id, code "lw", A
        /// coded "LR" and B coded "LW": B is returned.
        /// </summary>
        public static Guid? GetCorrespondingBreed(string currentBreedCode, Guid? currentBreedId, 
            List<Guid> possibleBreedIds, List<Breed> breeds)
        {
            Guid? specificBreedId = null;
            if (possibleBreedIds.Count == 1)
                specificBreedId = possibleBreedIds[0];
            else if (possibleBreedIds.Count > 1)
            {
                if (!currentBreedId.IsNullOrEmpty() && possibleBreedIds.Contains(currentBreedId.Value))
                    specificBreedId = currentBreedId;

                if (specificBreedId.IsNullOrEmpty())
                {
                    foreach (var breedId in possibleBreedIds)
                    {
                        // Candidates missing from breeds are skipped in this pass and the
                        // visibility pass, but they can still be returned by the last fallback.
                        var breed = breeds.FirstOrDefault(item => breedId.IsEqual(item.Id));
                        if (breed != null
                            && currentBreedCode != null
                            && currentBreedCode.Equals(breed.Code, StringComparison.CurrentCultureIgnoreCase))
                        {
                            specificBreedId = breedId;
                            break;
                        }
                    }
                }

                if (specificBreedId.IsNullOrEmpty())
                {
                    foreach (var breedId in possibleBreedIds)
                    {
                        var breed = breeds.FirstOrDefault(item => breedId.IsEqual(item.Id));
                        if (breed != null && breed.Visible)
                        {
                            specificBreedId = breedId;
                            break;
                        }
                    }
                }

                if (specificBreedId.IsNullOrEmpty())
                    specificBreedId = possibleBreedIds[0];
            }

            return specificBreedId;
        }
    }
}

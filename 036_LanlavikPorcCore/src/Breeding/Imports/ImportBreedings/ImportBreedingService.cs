/*
 * Imports cross-breed definitions for a farm and keeps metadata about the last imported file.
 * LoadImportBreedingFile and SaveImportBreedingFile store and read back a file name, date and size
 * as invariant-culture strings through DefaultValueDal, under one form key scoped by farm group
 * and farm. ImportCrossBreeds runs in stages gated on the accumulated BusinessResult. It loads the
 * repository's cross breeds when a repository id is given, loads the farm's main breeds, converts
 * each import row and groups it by production unit, overlays matching repository settings, then
 * adds each unit's list through CrossBreedService. ConvertToCrossBreed resolves breed codes to
 * ids, and GetCorrespondingRepositoryBreedId maps a farm breed to its repository key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using BellatroServiceContext = Lanlavik.Progiciel.ServiceModel.ServiceContext;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Genetic.Lists;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    /// <summary>
    /// Classe d'import des lots d'habillage.
    /// </summary>
    public class ImportBreedingService : ServiceBase, IImportBreedingService
    {
        /// <inheritdoc />
        /// <summary>
        /// Charge les informations de l'import des habillages.
        /// </summary>
        /// <param name="farmGroupId">Identifiant du groupe d'élevage (si non renseigné l'information est lue au niveau de l'exploitation).</param>
        /// <param name="farmId">Identifiant de l'exploitation (si non renseigné l'information est lue au niveau du groupe d'élevage).</param>
        /// <returns>Informations sur l'import des habillages.</returns>
        public BusinessResult<ImportBreedingFile> LoadImportBreedingFile(Guid? farmGroupId, Guid? farmId)
        {
            // The value starts with an empty file name, so a caller gets a non-null name even when
            // nothing was stored; FileDate and FileSize keep their defaults when their keys are
            // absent.
            BusinessResult<ImportBreedingFile> result = new BusinessResult<ImportBreedingFile>()
            {
                Value = new ImportBreedingFile()
                {
                    FileName = string.Empty,
                }
            };
            // Reads the stored key/value pairs for the import form at domain, farm group and farm
            // scope; SaveImportBreedingFile passes the same scope arguments and form key, so both
            // methods address the same stored entry.
            BusinessResult<Dictionary<string, string>> loadValue = DefaultValueDal.Load(BellatroServiceContext.Current.DomainId, null, farmGroupId, farmId, null, DefaultValueConceptKind.None, EnumHelper.GetDataValue(DefaultValueForm.ImportBreedngFileInfo));
            // Merging folds any failure of the load into result, so the parsing below runs only
            // while the merged result still succeeds.
            result.Merge(loadValue);
            if (result.IsSuccess)
            {
                if (loadValue.Value.ContainsKey("FileName"))
                {
                    // A stored null name is mapped back to an empty string.
                    result.Value.FileName = loadValue.Value["FileName"] ?? string.Empty;
                }
                if (loadValue.Value.ContainsKey("FileDate"))
                {
                    // Parsed with the invariant culture to match the format SaveImportBreedingFile
                    // writes; a value that does not parse makes DateTime.Parse throw instead of
                    // producing a failed result.
                    result.Value.FileDate = DateTime.Parse(loadValue.Value["FileDate"], CultureInfo.InvariantCulture);
                }
                if (loadValue.Value.ContainsKey("FileSize"))
                {
                    // Same rule as the date: invariant culture on both sides, and a non-numeric
                    // value throws.
                    result.Value.FileSize = long.Parse(loadValue.Value["FileSize"], CultureInfo.InvariantCulture);
                }
            }
            return result;
        }

        /// <inheritdoc />
        /// <summary>
        /// Enregistre les informations de l'import des habillages.
        /// </summary>
        /// <param name="farmGroupId">Identifiant du groupe d'élevage (si non renseigné l'information est lue au niveau de l'exploitation).</param>
        /// <param name="farmId">Identifiant de l'exploitation (si non renseigné l'information est lue au niveau du groupe d'élevage).</param>
        /// <param name="importBreedingFile">Informations sur l'import des habillages.</param>
        /// <exception cref="ArgumentNullException">Le paramètre importBreedingFile est null.</exception>
        public void SaveImportBreedingFile(Guid? farmGroupId, Guid? farmId, ImportBreedingFile importBreedingFile)
        {
            // Guard so the dictionary below never dereferences a null file.
            if (importBreedingFile == null)
            {
                throw new ArgumentNullException(nameof(importBreedingFile));
            }
            // All three values are stored as strings; date and size use the invariant culture so
            // LoadImportBreedingFile can parse them back whatever the current culture, and a null
            // name is stored as empty.
            var values = new Dictionary<string, string>()
            {
                {"FileName", importBreedingFile.FileName ?? string.Empty},
                {"FileDate", importBreedingFile.FileDate.ToString(CultureInfo.InvariantCulture)},
                {"FileSize", importBreedingFile.FileSize.ToString(CultureInfo.InvariantCulture)}
            };
            // Writes under the same scope and form key that LoadImportBreedingFile reads.
            DefaultValueDal.Save(BellatroServiceContext.Current.DomainId, null, farmGroupId, farmId, null, DefaultValueConceptKind.None, EnumHelper.GetDataValue(DefaultValueForm.ImportBreedngFileInfo), values);
        }

        /// <inheritdoc />
        /// <summary>
        /// Importe des croisements d'élevages.
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification.</param>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="repositoryId">Identifiant du référentiel.</param>
        /// <param name="importCrossBreeds">Habillages à importer.</param>
        /// <returns>Retourne le code résultat suite à l’opération.</returns>
        public BusinessResult ImportCrossBreeds(int specificationId, Guid farmId, Guid? repositoryId, List<ImportBreedingCrossBreed> importCrossBreeds)
        {
            BusinessResult result = new BusinessResult();

            // Cache from farm breed id to repository breed key id, or null when the breed has no
            // key in the repository; it lets each breed be resolved once across all cross breeds.
            Dictionary<Guid, Guid?> repositoryBreedIds = new Dictionary<Guid, Guid?>();
            List<RepositoryCrossBreed> repositoryCrossBreeds = new List<RepositoryCrossBreed>();
            List<Breed> existingBreeds = new List<Breed>();
            // Converted cross breeds grouped by production unit; a unit gets an entry as soon as
            // an import row names it, even if none of its rows survive conversion.
            Dictionary<Guid, List<CrossBreed>> crossBreeds = new Dictionary<Guid, List<CrossBreed>>();

            // When there is nothing to import, the fresh successful result is returned before any
            // loading.
            if (importCrossBreeds.IsNullOrEmpty())
            {
                // Rien a créer
                return result;
            }

            // Repository settings are loaded only when a repository id is given; otherwise
            // repositoryCrossBreeds stays empty and the overlay stage below is skipped, which also
            // keeps repositoryId.Value from being read there without a value.
            if (!repositoryId.IsNullOrEmpty())
            {
                BusinessResult<List<RepositoryCrossBreed>> loadResult = new CrossBreedService().LoadRepositoryCrossBreeds(repositoryId.Value, null);
                result.Merge(loadResult);
                if (result.IsSuccess)
                {
                    repositoryCrossBreeds = loadResult.Value;
                }
            }
            // Each stage runs only while result is successful, so a failed repository load skips
            // breed loading and everything after.
            if (result.IsSuccess)
            {
                // Only the farm's main breeds are loaded; import rows whose codes match none of
                // them cannot be converted.
                BusinessResult<List<Breed>> loadBreedResult = new BreedService().LoadBreeds(farmId, BreedPart.Main);
                result.Merge(loadBreedResult);
                if (result.IsSuccess)
                {
                    existingBreeds = loadBreedResult.Value;
                }
            }

            if (result.IsSuccess)
            {
                // Transforme tous les croisements en en croisements métier
                foreach (ImportBreedingCrossBreed importCrossBreeding in importCrossBreeds)
                {
                    // Registers the production unit before conversion, so the unit exists as a key
                    // even when its row is dropped below.
                    if (!crossBreeds.ContainsKey(importCrossBreeding.ProductionUnitId))
                    {
                        crossBreeds.Add(importCrossBreeding.ProductionUnitId, new List<CrossBreed>());
                    }
                    // Example: a row whose father code is unknown on the farm comes back with
                    // FatherBreedId unset and is not added to its unit.
                    CrossBreed crossBreed = ConvertToCrossBreed(importCrossBreeding, existingBreeds);
                    // Only rows where all three breed codes resolved are kept; this is what makes
                    // the .Value reads on the three ids in the overlay stage valid.
                    if (!crossBreed.FatherBreedId.IsNullOrEmpty() && !crossBreed.MotherBreedId.IsNullOrEmpty() && !crossBreed.ChildBreedId.IsNullOrEmpty())
                    {
                        crossBreeds[importCrossBreeding.ProductionUnitId].Add(crossBreed);
                    }
                }
            }

            if (result.IsSuccess && repositoryCrossBreeds.IsNotNullOrEmpty())
            {
                // Mise à jour (tranfert les paramètres des gestes en fonction du référentiel
                foreach (Guid productionUnitId in crossBreeds.Keys)
                {
                    // Iterates over a new list built from the unit's entries; the loop changes the
                    // cross breeds themselves but not the list.
                    foreach (CrossBreed crossBreed in new List<CrossBreed>(crossBreeds[productionUnitId]))
                    {
                        // Father, mother and child ids are resolved in turn, each only if the
                        // previous one mapped to a repository breed; an unmapped father stops the
                        // checks for that cross breed, which then keeps its imported settings.
                        if (!repositoryBreedIds.ContainsKey(crossBreed.FatherBreedId.Value))
                        {
                            repositoryBreedIds.Add(crossBreed.FatherBreedId.Value, GetCorrespondingRepositoryBreedId(crossBreed.FatherBreedId.Value, existingBreeds, repositoryId.Value));
                        }
                        if (!repositoryBreedIds[crossBreed.FatherBreedId.Value].IsNullOrEmpty())
                        {
                            if (!repositoryBreedIds.ContainsKey(crossBreed.MotherBreedId.Value))
                            {
                                repositoryBreedIds.Add(crossBreed.MotherBreedId.Value, GetCorrespondingRepositoryBreedId(crossBreed.MotherBreedId.Value, existingBreeds, repositoryId.Value));
                            }
                            if (!repositoryBreedIds[crossBreed.MotherBreedId.Value].IsNullOrEmpty())
                            {
                                if (!repositoryBreedIds.ContainsKey(crossBreed.ChildBreedId.Value))
                                {
                                    repositoryBreedIds.Add(crossBreed.ChildBreedId.Value, GetCorrespondingRepositoryBreedId(crossBreed.ChildBreedId.Value, existingBreeds, repositoryId.Value));
                                }
                                if (!repositoryBreedIds[crossBreed.ChildBreedId.Value].IsNullOrEmpty())
                                {
                                    Guid fatherRepositoryBreedId = repositoryBreedIds[crossBreed.FatherBreedId.Value].Value;
                                    Guid motherRepositoryBreedId = repositoryBreedIds[crossBreed.MotherBreedId.Value].Value;
                                    Guid childRepositoryBreedId = repositoryBreedIds[crossBreed.ChildBreedId.Value].Value;

                                    // A match requires all three repository breed keys to agree;
                                    // the first matching repository cross breed wins.
                                    RepositoryCrossBreed repositoryCrossBreeding = repositoryCrossBreeds.FirstOrDefault((RepositoryCrossBreed item) => item.FatherRepositoryBreedId.Id.IsEqual(fatherRepositoryBreedId) && item.MotherRepositoryBreedId.Id.IsEqual(motherRepositoryBreedId) && item.ChildRepositoryBreedId.Id.IsEqual(childRepositoryBreedId));
                                    if (repositoryCrossBreeding != null)
                                    {
                                        //reprise des informations
                                        if (repositoryCrossBreeding.MalesTattooing)
                                        {
                                            crossBreed.MalesTattooing = repositoryCrossBreeding.MalesTattooing;
                                        }
                                        if (repositoryCrossBreeding.FemalesTattooing)
                                        {
                                            crossBreed.FemalesTattooing = repositoryCrossBreeding.FemalesTattooing;
                                        }
                                        // These settings are taken from the repository without
                                        // condition, replacing the imported values.
                                        crossBreed.StillbornsTattooing = repositoryCrossBreeding.StillbornsTattooing;
                                        crossBreed.CoveringCondition = repositoryCrossBreeding.CoveringCondition;
                                        // Masks and number ranges are replaced only when the
                                        // repository value has non-whitespace text, so blank
                                        // repository fields keep the imported text.
                                        if (!string.IsNullOrWhiteSpace(repositoryCrossBreeding.TattooingMask))
                                        {
                                            crossBreed.TattooingMask = repositoryCrossBreeding.TattooingMask;
                                        }
                                        if (!string.IsNullOrWhiteSpace(repositoryCrossBreeding.FirstTattooing))
                                        {
                                            crossBreed.FirstTattooing = repositoryCrossBreeding.FirstTattooing;
                                        }
                                        if (!string.IsNullOrWhiteSpace(repositoryCrossBreeding.LastTattooing))
                                        {
                                            crossBreed.LastTattooing = repositoryCrossBreeding.LastTattooing;
                                        }
                                        crossBreed.TattooingNewYearIncrement = repositoryCrossBreeding.TattooingNewYearIncrement;
                                        if (!string.IsNullOrWhiteSpace(repositoryCrossBreeding.SpecificNumberMask))
                                        {
                                            crossBreed.SpecificNumberMask = repositoryCrossBreeding.SpecificNumberMask;
                                        }
                                        if (!string.IsNullOrWhiteSpace(repositoryCrossBreeding.FirstSpecificNumber))
                                        {
                                            crossBreed.FirstSpecificNumber = repositoryCrossBreeding.FirstSpecificNumber;
                                        }
                                        if (!string.IsNullOrWhiteSpace(repositoryCrossBreeding.LastSpecificNumber))
                                        {
                                            crossBreed.LastSpecificNumber = repositoryCrossBreeding.LastSpecificNumber;
                                        }

                                        // Teat test settings are also always replaced by the
                                        // repository values.
                                        crossBreed.TeatsTest = repositoryCrossBreeding.TeatsTest;
                                        crossBreed.LeftRightTeatsTest = repositoryCrossBreeding.LeftRightTeatsTest;
                                        crossBreed.BadGoodTeatsTest = repositoryCrossBreeding.BadGoodTeatsTest;
                                        // Repeats the rule from ConvertToCrossBreed because the
                                        // tattooing flags may have changed above: the order is
                                        // kept only when both sexes are tattooed and the kind is
                                        // FemailTattooing.
                                        if (!(crossBreed.FemalesTattooing && crossBreed.MalesTattooing && crossBreed.TattooingKind == TattooingKind.FemailTattooing))
                                        {
                                            crossBreed.TattooingOrder = null;
                                        }
                                        // Records a link to the matched repository entry, with its
                                        // key and IsLocked set, on the cross breed that will be
                                        // saved.
                                        crossBreed.RepositoryConceptLinks.Links.Add(new RepositoryConceptLink() { RepositoryId = repositoryId.Value, Key = repositoryCrossBreeding.Key, IsLocked = true });
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Each non-empty production unit is saved with its own AddCrossBreeds call; on the
            // first failure the loop stops, so units already passed to AddCrossBreeds are not
            // revisited and later units are not attempted.
            if (result.IsSuccess)
            {
                // Enregistre les croisements d'élevages
                foreach (Guid productionUnitId in crossBreeds.Keys)
                {
                    // Units whose rows were all dropped during conversion are skipped.
                    if (crossBreeds[productionUnitId].IsNotNullOrEmpty())
                    {
                        BusinessResult addResult = new CrossBreedService().AddCrossBreeds(specificationId, farmId, productionUnitId, crossBreeds[productionUnitId]);
                        result.Merge(addResult);
                        if (!result.IsSuccess)
                        {
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a CrossBreed with a new id from an import row, taking its settings field by
        /// field, and resolves the three breed codes against the supplied breeds.
        /// </summary>
        private static CrossBreed ConvertToCrossBreed(ImportBreedingCrossBreed importCrossBreed, List<Breed> breeds)
        {
            CrossBreed crossBreed = new CrossBreed()
            {
                BadGoodTeatsTest = importCrossBreed.BadGoodTeatsTest,
                CoveringCondition = importCrossBreed.CoveringCondition,
                FemalesTattooing = importCrossBreed.FemalesTattooing,
                FirstSpecificNumber = importCrossBreed.FirstSpecificNumber,
                FirstTattooing = importCrossBreed.FirstTattooing,
                Id = Guid.NewGuid(),
                LastSpecificNumber = importCrossBreed.LastSpecificNumber,
                LastTattooing = importCrossBreed.LastTattooing,
                LeftRightTeatsTest = importCrossBreed.LeftRightTeatsTest,
                MalesTattooing = importCrossBreed.MalesTattooing,
                RepositoryConceptLinks = new RepositoryConceptLinks(),
                SpecificNumberMask = importCrossBreed.SpecificNumberMask,
                SpecificTattooingKind = importCrossBreed.SpecificTattooingKind,
                StillbornsTattooing = importCrossBreed.StillbornsTattooing,
                TattooingKind = importCrossBreed.TattooingKind,
                TattooingMask = importCrossBreed.TattooingMask,
                TattooingNewYearIncrement = importCrossBreed.TattooingNewYearIncrement,
                TattooingOrder = importCrossBreed.TattooingOrder,
                TeatsTest = importCrossBreed.TeatsTest,
                Visible = importCrossBreed.Visible,

            };
            // TattooingOrder is kept only when both males and females are tattooed and the kind is
            // FemailTattooing; any other combination clears it.
            if (!(crossBreed.FemalesTattooing && crossBreed.MalesTattooing && crossBreed.TattooingKind == TattooingKind.FemailTattooing))
            {
                crossBreed.TattooingOrder = null;
            }


            // Codes are compared case-insensitively under the current culture and the first match
            // wins, so child code "ab" matches a breed coded "AB"; an unmatched code leaves the id
            // unset.
            Breed breed = breeds.FirstOrDefault((Breed item) => { return item.Code.Equals(importCrossBreed.ChildBreedCode, StringComparison.CurrentCultureIgnoreCase); });
            if (breed != null)
            {
                crossBreed.ChildBreedId = breed.Id;
            }
            breed = breeds.FirstOrDefault((Breed item) => { return item.Code.Equals(importCrossBreed.MotherBreedCode, StringComparison.CurrentCultureIgnoreCase); });
            if (breed != null)
            {
                crossBreed.MotherBreedId = breed.Id;
            }
            breed = breeds.FirstOrDefault((Breed item) => { return item.Code.Equals(importCrossBreed.FatherBreedCode, StringComparison.CurrentCultureIgnoreCase); });
            if (breed != null)
            {
                crossBreed.FatherBreedId = breed.Id;
            }

            return crossBreed;
        }

        /// <summary>
        /// Returns the repository key id linked to a farm breed for the given repository, or null
        /// when the breed is not in the list, has no link to that repository, or the link has no
        /// key.
        /// </summary>
        private static Guid? GetCorrespondingRepositoryBreedId(Guid id, List<Breed> breeds, Guid repositoryId)
        {
            Guid? result = null;
            Breed foundBreed = breeds.FirstOrDefault(item => item.Id.IsEqual(id));
            if (foundBreed != null)
            {
                // When a breed has several links to the same repository, the first one wins.
                RepositoryConceptLink foundLink = foundBreed.RepositoryConceptLinks.Links.FirstOrDefault(item => item.RepositoryId.IsEqual(repositoryId));
                if (foundLink != null)
                {
                    if (foundLink.Key.HasValue)
                    {
                        result = foundLink.Key.Value.Id;
                    }
                }
            }
            return result;
        }
    }
}

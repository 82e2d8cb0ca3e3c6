/*
 * Imports genealogy records sent as a serialized stream and writes the outcome to a treatment
 * report. ImportGenealogies first opens a treatment report. It then reads and deserializes the
 * stream and hands the records to ImportGenealogiesReport. That method checks the records against
 * preferences, breeds, country codes and existing breeders, imports any missing breeds, resolves
 * breed ids and stores the accepted records. Back in ImportGenealogies, the refused numbers are
 * grouped by reason into the report comment, the report is ended with its final state, and the
 * import response is serialized into the returned stream. Every step merges its BusinessResult
 * into one shared result, and a failure there stops the later steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.IO;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.TreatmentReports;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Treatment;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    /// <summary>
    /// Service d'import de généalogies 
    /// </summary>
    public class ImportGenealogyStreamingService : ServiceBase, IImportGenealogyStreamingService
    {
        /// <summary>
        /// Entry point for a streamed genealogy import. A null parameter throws before anything is
        /// written. If the treatment report cannot be created, the response carries only the failed
        /// Br, and no report is ended. On success the response carries the serialized
        /// ImportGenealogyResponse in Stream, and its TreatmentReportId points to the report that
        /// was opened here.
        /// </summary>
        public StreamResponse ImportGenealogies(ImportGenealogyStreamParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            //Initialisation de l'identifiant du rapport de traitement
            Guid treatmentReportId = Guid.Empty;
            // Initialisation du résultat de sortie
            StreamResponse response = new StreamResponse();
            // Br must exist before the first Merge below, because every later result is folded
            // into it.
            response.Br = new Lanlavik.Data.BusinessResult();

            //Création du rapport de traitement et récupération de l'identifiant
            POTreatmentReportService treatmentReportService = new POTreatmentReportService();

            // The report is created before the stream is read, so the import can then be tied to
            // the returned identifier.
            Lanlavik.Data.BusinessResult<Guid> brTreatmentReport = treatmentReportService.CreateTreatmentReport(parameter.UserName,
                                                                                                              parameter.ComputerName,
                                                                                                              parameter.TreatmentReportTitle,
                                                                                                              POTreatmentType.GeneticServiceGenealogyImport);

            response.Br.Merge(brTreatmentReport);

            // Br reflects only the report creation at this point, so this test decides whether any
            // import work is done at all.
            if (response.Br.IsSuccess)
            {
                treatmentReportId = brTreatmentReport.Value;

                //Lecture du fichier pour charger les données à gérer
                StreamReader file = new StreamReader(parameter.InStream);
                // The whole stream is read into one string before deserializing, so the full
                // payload is held in memory at once.
                string dataImport = file.ReadToEnd();

                //Désérialisation du message
                List<ImportGenealogyData> genealogies = SerializerHelper.Deserialize(typeof(List<ImportGenealogyData>), dataImport) as List<ImportGenealogyData>;

                //Execution du traitement complet
                Lanlavik.Data.BusinessResult<ImportGenealogyResponse> brImportGenealogy = ImportGenealogiesReport(parameter.SpecificationId,
                                                                                                                parameter.FarmGroupId,
                                                                                                                parameter.FarmId,
                                                                                                                parameter.Setting,
                                                                                                                genealogies);
                // After this merge, Br is successful only if both the report creation and the
                // whole import chain succeeded.
                response.Br.Merge(brImportGenealogy);

                StringBuilder reportReasonText = new StringBuilder();
                // When the import fails, the report comment is never written, the report is ended
                // in the failure state and Stream stays unset. The caller gets only Br.
                if (response.Br.IsSuccess)
                {
                    // The report identifier is copied into the response so the caller can find the
                    // report that holds the detailed comment.
                    brImportGenealogy.Value.TreatmentReportId = treatmentReportId;

                    //Dans le cas d'une réussite d'import, il faut compléter le champs commentaire du rapport de traitement
                    reportReasonText.AppendLine(Lanlavik.ApplicationResources.Instance.GetString("Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.RefusedResult", brImportGenealogy.Value.RefusedGenealogies.Count));

                    // There is one list per reason that gets its own section in the comment. A
                    // refused number can land in several lists when it has several reasons.
                    List<string> sexInvalid = new List<string>();
                    List<string> additionalNoInvalid = new List<string>();
                    List<string> birthdateInvalid = new List<string>();
                    List<string> childTattooed = new List<string>();
                    List<string> sexOriginSpecificInvalid = new List<string>();

                    // The entries are inverted from number to reasons into reason to numbers. For
                    // example, "A12" with reasons [InvalidSex, InvalidBirthdate] is added to both
                    // sexInvalid and birthdateInvalid.
                    foreach (string additionalNo in brImportGenealogy.Value.RefusedGenealogies.Keys)
                    {
                        // Distinct keeps a number from being listed twice under the same reason
                        // when that reason occurs more than once in its list. Reasons other than
                        // these five count in the header total but get no section.
                        foreach (ImportGenealogyReportReason item in brImportGenealogy.Value.RefusedGenealogies[additionalNo].Distinct())
                        {
                            if (item == ImportGenealogyReportReason.InvalidSex)
                            {
                                sexInvalid.Add(additionalNo);
                            }
                            if (item == ImportGenealogyReportReason.InvalidAdditionalNo)
                            {
                                additionalNoInvalid.Add(additionalNo);
                            }
                            if (item == ImportGenealogyReportReason.InvalidBirthdate)
                            {
                                birthdateInvalid.Add(additionalNo);
                            }
                            if (item == ImportGenealogyReportReason.ChildTattooed)
                            {
                                childTattooed.Add(additionalNo);
                            }
                            if (item == ImportGenealogyReportReason.InvalidSexOrigineSpecific)
                            {
                                sexOriginSpecificInvalid.Add(additionalNo);
                            }
                        }
                    }

                    // Each section is written only when its list is non-empty. The section has a
                    // header line "\t- " with the count, then one "\t\t- number" line per refused
                    // number, in key order.
                    if (sexInvalid.Any())
                    {
                        reportReasonText.AppendLine("\t- " + Lanlavik.ApplicationResources.Instance.GetString("Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.RefusedResultSexInvalid", sexInvalid.Count));
                        foreach (string item in sexInvalid)
                        {
                            reportReasonText.AppendLine("\t\t- " + item);
                        }
                    }
                    if (additionalNoInvalid.Any())
                    {
                        reportReasonText.AppendLine("\t- " + Lanlavik.ApplicationResources.Instance.GetString("Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.RefusedResultAdditionalNoInvalid", additionalNoInvalid.Count));
                        foreach (string item in additionalNoInvalid)
                        {
                            reportReasonText.AppendLine("\t\t- " + item);
                        }
                    }
                    if (birthdateInvalid.Any())
                    {
                        reportReasonText.AppendLine("\t- " + Lanlavik.ApplicationResources.Instance.GetString("Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.RefusedResultBirthDateInvalid", birthdateInvalid.Count));
                        foreach (string item in birthdateInvalid)
                        {
                            reportReasonText.AppendLine("\t\t- " + item);
                        }
                    }
                    if (childTattooed.Any())
                    {
                        reportReasonText.AppendLine("\t- " + Lanlavik.ApplicationResources.Instance.GetString("Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.RefusedResultChildTattooed", childTattooed.Count));
                        foreach (string item in childTattooed)
                        {
                            reportReasonText.AppendLine("\t\t- " + item);
                        }
                    }
                    if (sexOriginSpecificInvalid.Any())
                    {
                        reportReasonText.AppendLine("\t- " + Lanlavik.ApplicationResources.Instance.GetString("Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.RefusedResultSexOriginSpecificInvalid", sexOriginSpecificInvalid.Count));
                        foreach (string item in sexOriginSpecificInvalid)
                        {
                            reportReasonText.AppendLine("\t\t- " + item);
                        }
                    }

                    //Mise à jour du rapport de traitement avec les compte-rendus
                    TreatmentReportService treatmentService = new TreatmentReportService();
                    // This report object carries only what CompleteComments needs to find the
                    // report and attach the text: id, domain, treatment type and comment.
                    TreatmentReport treatmentCommentToComplete = new TreatmentReport();
                    treatmentCommentToComplete.Id = treatmentReportId;
                    treatmentCommentToComplete.DomainId = ServiceContext.Current.DomainId;
                    treatmentCommentToComplete.TreatmentType = new TreatmentType();
                    // The type id is the numeric value of the enum cast to short, matching the
                    // type used when the report was created above.
                    treatmentCommentToComplete.TreatmentType.Id = (short)EnumHelper.GetNumericValue(POTreatmentType.GeneticServiceGenealogyImport);
                    // The comment is stored as a char array, built from the whole accumulated
                    // text, header and sections included.
                    treatmentCommentToComplete.Comment = reportReasonText.ToString().ToCharArray();

                    TreatmentReportParameters treatmentParameter = new TreatmentReportParameters();
                    treatmentParameter.TreatmentReports = new List<TreatmentReport>() { treatmentCommentToComplete };

                    // Only Br is kept from the returned StreamResponse. The using block disposes
                    // of the response right after its result is merged.
                    using (StreamResponse stream = treatmentService.CompleteComments(treatmentParameter))
                    {
                        response.Br.Merge(stream.Br);
                    }

                    //Fin du traitement
                    response.Br.Merge(treatmentReportService.EndTreatmentReport(treatmentReportId,
                                                                                POTreatmentType.GeneticServiceGenealogyImport,
                                                                                response.Br.IsSuccess ? TreatmentState.Success : TreatmentState.Failure));

                    //Sérialisation du résultat
                    response.Stream = new MemoryStream(Encoding.UTF8.GetBytes(SerializerHelper.Serialize(typeof(ImportGenealogyResponse), brImportGenealogy.Value)));
                }
                else
                {
                    // The outcome of closing the report is merged as well, so a failure to end the
                    // report is added to the import failure already in Br.
                    response.Br.Merge(treatmentReportService.EndTreatmentReport(treatmentReportId,
                                                                                POTreatmentType.GeneticServiceGenealogyImport,
                                                                                TreatmentState.Failure));
                }
            }

            return response;
        }

        /// <summary>
        /// Runs the checking and import chain. Every stage is guarded by br.IsSuccess, so the first
        /// failed merge skips all later stages, while br.Value still holds the partly filled
        /// response. Refused additional numbers and their reasons end up in RefusedGenealogies. The
        /// keys of the accepted records end up in ImportedGenealogies.
        /// </summary>
        private Lanlavik.Data.BusinessResult<ImportGenealogyResponse> ImportGenealogiesReport(int specificationId,
                                                                                            Guid? farmGroupId,
                                                                                            Guid farmId,
                                                                                            ImportGenealogySetting setting,
                                                                                            List<ImportGenealogyData> genealogies)
        {
            if (genealogies == null)
            {
                throw new ArgumentNullException("genealogies");
            }

            Lanlavik.Data.BusinessResult<ImportGenealogyResponse> br = new Lanlavik.Data.BusinessResult<ImportGenealogyResponse>();
            // Value is set up front so that RefusedGenealogies and ImportedGenealogies can be
            // filled stage by stage.
            br.Value = new ImportGenealogyResponse();

            Dictionary<string, ImportGenealogyData> breedersDB = new Dictionary<string, ImportGenealogyData>();
            Dictionary<string, ImportGenealogyData> genealogieRuleControled = new Dictionary<string, ImportGenealogyData>();
            // The breed and country results start as empty results. Later stages can then read
            // them without null checks, even when their load stage never ran.
            BusinessResult<List<Breed>> brLoadBreeds = new BusinessResult<List<Breed>>();
            Dictionary<string, ImportGenealogyData> genealogieRefused = new Dictionary<string, ImportGenealogyData>();
            BusinessResult<List<Country>> brLoadCountries = new BusinessResult<List<Country>>();

            // Chargement du paramétrage niveau élevage en entrée (pour récupérer le code Carte d'éleveur indiqué)
            PreferenceService preferenceService = new PreferenceService();
            // The farm input preferences provide IdentificationKind, which the duplicate check,
            // the breeder load and the ascendant check all use.
            Lanlavik.Data.BusinessResult<PreferenceInputFarm> brPreferenceInput = preferenceService.LoadPreferenceInputFarm(specificationId, farmId);
            br.Merge(brPreferenceInput);

            // Récupération des races afin de contrôler l'existence de la race lié à l'animal
            if (br.IsSuccess)
            {
                brLoadBreeds = new BreedService().LoadBreeds(farmId, BreedPart.None);
                br.Merge(brLoadBreeds);
            }

            // Chargement des codes pays
            if (br.IsSuccess)
            {
                brLoadCountries = PostalAddressDal.LoadCountryCodes();
                br.Merge(brLoadCountries);
            }

            //1) Réalisation des contrôles sur les données
            if (br.IsSuccess)
            {
                // The records are checked against the loaded country codes, with today's date as
                // the reference date. The dictionary that comes back is keyed by string, and it is
                // the set that the following stages carry forward.
                genealogieRefused = ImportGenealogyRule.DeleteDuplicateOrIncorrect(genealogies, brPreferenceInput.Value.IdentificationKind, brLoadCountries.Value, DateTime.Today);
            }

            //2) Charger en base les éleveurs existants
            if (br.IsSuccess)
            {
                // Only the keys that survived the first check are sent to the breeder lookup. The
                // breeders are loaded for the current domain and farm.
                Lanlavik.Data.BusinessResult<Dictionary<string, ImportGenealogyData>> brReadBreeders = ImportGenealogyDal.LoadBreeders(ServiceContext.Current.DomainId,
                                                                                                                                      farmId,
                                                                                                                                      genealogieRefused.Keys.ToList(),
                                                                                                                                      brPreferenceInput.Value.IdentificationKind);
                br.Merge(brReadBreeders);
                if (br.IsSuccess)
                {
                    // breedersDB stays empty when the load fails. In that case br is already
                    // failed, so no later stage reads it.
                    breedersDB = brReadBreeders.Value;
                }
            }

            // Vérifie que les deux géniteurs, s'ils sont donnés dans la ligne d'import, existent bien comme éleveurs dans l'élevage
            if (br.IsSuccess)
            {
                // The rules are chained, so each one works on the output of the previous one.
                // First the presence of the parents among the loaded breeders is checked, then the
                // ascendant rule.
                genealogieRefused = ImportGenealogyRule.CheckPresentBreeders(genealogieRefused, breedersDB);
                // Vérifie que s'il y a au moins un ascendant, c'est l'éleveur (géniteur) exploitant (c-a-d visé) qui crée la fiche
                genealogieRefused = ImportGenealogyRule.CheckAscendantBreeders(genealogieRefused, brPreferenceInput.Value.IdentificationKind);

                Dictionary<string, HashSet<ImportGenealogyReportReason>> genealogieRejected = new Dictionary<string, HashSet<ImportGenealogyReportReason>>();
                // GetValidBreeders splits the set: it returns the records kept for import and
                // fills genealogieRejected with each rejected number and its reasons.
                genealogieRuleControled = ImportGenealogyRule.GetValidBreeders(genealogieRefused, genealogieRejected);
                foreach (string additionalNoRejected in genealogieRejected.Keys)
                {
                    // Each HashSet of reasons is copied into a List. Because genealogieRejected is
                    // a Dictionary, each number is added only once here.
                    br.Value.RefusedGenealogies.Add(additionalNoRejected, genealogieRejected[additionalNoRejected].ToList());
                }
            }

            if (br.IsSuccess)
            {
                // This result is created empty, so the correspondence test below still works when
                // the breed import is skipped.
                BusinessResult<Dictionary<string, List<Guid>>> brBreedsCorrespondance = new BusinessResult<Dictionary<string, List<Guid>>>();
                ///Import des races suivant le paramétrage
                if (setting != null && genealogieRuleControled.IsNullOrEmpty() == false)
                {
                    // The distinct non-empty codes of records flagged IsBreedValid are collected.
                    // For example, records with codes "LW", "LW", "P" and one with an empty code
                    // give ["LW", "P"].
                    List<string> listCodeBreedToAdd = genealogieRuleControled.Values.Where(item => !string.IsNullOrEmpty(item.BreedCode) && item.IsBreedValid).Select(item =>item.BreedCode).Distinct().ToList();

                    if (!listCodeBreedToAdd.IsNullOrEmpty())
                    {
                        //si éditeur paramétré => le charger
                        Guid? editorRepositoryId = null;
                        RepositoryService repositoryService = new RepositoryService();
                        // The editor repository is optional. If the id is absent or the load
                        // returns no repository, ImportBreeds gets a null editorRepositoryId.
                        if (setting.RepositoryEditorId != null)
                        {
                            BusinessResult<Repository> brEditorRepository = repositoryService.LoadRepository(RepositoryKind.ThirdRacesEditor,
                                                                                                             setting.RepositoryEditorId.Value,
                                                                                                             farmGroupId,
                                                                                                             farmId,
                                                                                                             null);

                            br.Merge(brEditorRepository);

                            if (br.IsSuccess && brEditorRepository.Value != null)
                            {
                                editorRepositoryId = brEditorRepository.Value.Id;
                            }
                        }

                        // The breeds are imported with the caller's two-letter language and
                        // country from the service context. The result maps each breed code to a
                        // list of breed ids.
                        brBreedsCorrespondance = new BreedService().ImportBreeds(farmId,
                                                                                 editorRepositoryId,
                                                                                 listCodeBreedToAdd,
                                                                                 ServiceContext.Current.Language.TwoLetterISOLanguageName,
                                                                                 ServiceContext.Current.Country,
                                                                                 false);
                        br.Merge(brBreedsCorrespondance);
                    }
                }

                //recupère les races des géniteurs identifiés dans les généalogies valides et dans les races importées
                if (br.IsSuccess && !genealogieRuleControled.IsNullOrEmpty() && !brBreedsCorrespondance.Value.IsNullOrEmpty())
                {
                    foreach (ImportGenealogyData genealogy in genealogieRuleControled.Values)
                    {
                        // The same filter as the code list above is used, plus a check that the
                        // code is in the map, so the indexer below cannot throw for a missing key.
                        if (!string.IsNullOrEmpty(genealogy.BreedCode) && genealogy.IsBreedValid && brBreedsCorrespondance.Value.ContainsKey(genealogy.BreedCode))
                        {
                            Guid? breedId = null;
                            ImportGenealogyData breederDB = null;
                            // When the record's additional number matches an existing breeder,
                            // that breeder's stored BreedId is passed as a candidate to
                            // GetCorrespondingBreed. Otherwise null is passed.
                            if (breedersDB.ContainsKey(genealogy.AdditionalNo))
                            {
                                breederDB = breedersDB[genealogy.AdditionalNo];
                            }
                            if (breederDB != null && !breederDB.BreedId.IsNullOrEmpty())
                            {
                                breedId = breederDB.BreedId;
                            }
                            // The final breed is chosen by BreedRule from the code, the existing
                            // breeder's breed, the ids mapped for that code and the farm's loaded
                            // breeds.
                            genealogy.BreedId = BreedRule.GetCorrespondingBreed(genealogy.BreedCode, breedId, brBreedsCorrespondance.Value[genealogy.BreedCode], brLoadBreeds.Value);
                        }
                    }
                }

                // Import en base des généalogies valides
                if (br.IsSuccess)
                {
                    // The accepted keys are recorded before the database write, and an empty list
                    // is recorded when nothing passed. If the write then fails, the failed br
                    // makes the caller treat the whole import as failed.
                    br.Value.ImportedGenealogies = genealogieRuleControled.Keys.ToList();
                    if (!genealogieRuleControled.IsNullOrEmpty())
                    {
                        // Only the accepted records are written, in one call for the current
                        // domain and farm.
                        BusinessResult brImportGenealogies = ImportGenealogyDal.ImportGenealogies(ServiceContext.Current.DomainId,
                                                                                                   farmId,
                                                                                                   genealogieRuleControled.Values.ToList());

                        br.Merge(brImportGenealogies);
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// Recursively looks through genealogies for a descendant of additionalNo, children matched
        /// through either parent number, whose number is among the loaded breeders. Because
        /// isPresent is false on the first call, the starting number itself is not looked up. Each
        /// recursive call passes true, so every descendant is checked. For example, if "A1" has
        /// child "B2" and "B2" is in breedersDB, the result is true.
        /// </summary>
        private bool ChildPresent(string additionalNo, Dictionary<string, ImportGenealogyData> breedersDB, List<ImportGenealogyData> genealogies, bool isPresent)
        {
            if (isPresent && breedersDB.ContainsKey(additionalNo))
            {
                return true;
            }

            // The parent numbers are compared with string.Equals, which is ordinal and
            // case-sensitive, so "a1" does not match "A1".
            var listChild = genealogies.Where(item => string.Equals(item.FatherAdditionalNo, additionalNo) || string.Equals(item.MotherAdditionalNo, additionalNo));

            // Count() enumerates the query once for the test. The foreach then enumerates it
            // again, scanning genealogies a second time.
            if (listChild.Count() > 0)
            {
                foreach (ImportGenealogyData child in listChild)
                {
                    if (this.ChildPresent(child.AdditionalNo, breedersDB, genealogies, true))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}

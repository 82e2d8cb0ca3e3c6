/*
 * Builds breeding import data before it is written out. It walks parent links to create genealogy
 * records, fills in missing birth dates of boars flagged BoarAI, tags Entry events that come from
 * tattooing, and gives culling events a default cause. Every method is static and changes, in
 * place, the dictionaries and lists the caller passes in; no state is kept between calls. The
 * genealogy walk uses a string work queue of "sex,code,breederId;" entries. The queue is fed from
 * the genealogy dictionary and from the female and male statement dictionaries, and the walk sets
 * MamyStatus, DadyStatus and the sire's ChildBirthDate as it goes. The Fmt methods each return a
 * header line and one mostly empty data row that holds the domain id and, in some tables, a farm
 * id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    /// <summary>
    /// <para>Class attached to the Import.</para>
    /// <para>Contains every rules links to import.</para>
    /// </summary>
    public static partial class ImportBreedingRule
    {
        /// <summary>
        /// Updating the genealogies queue for each breeder.
        /// </summary>
        /// <param name="farmId">Farm id.</param>
        /// <param name="mamyCodeAnimal">Mamy code animal.</param>
        /// <param name="mamyBreederId">Mamy breeder id.</param>
        /// <param name="dadyCodeAnimal">Dady code animal.</param>
        /// <param name="dadyBreederId">Dady breeder id.</param>
        /// <param name="genealogies">Genealogy queue.</param>
        /// <param name="females">Females.</param>
        /// <param name="males">Males.</param>
        public static void UpdatingMethodGenealogy(Guid farmId, string mamyCodeAnimal, Guid? mamyBreederId, string dadyCodeAnimal, Guid? dadyBreederId,
            Dictionary<ImportBreedingGenealogyIndex, ImportBreedingGenealogy> genealogies, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementFemale> females,
            Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementMale> males)
        {
            // Only the three dictionaries are checked; the codes and breeder ids are used as
            // given.
            if (genealogies == null)
            {
                throw new ArgumentNullException("genealogies");
            }

            if (females == null)
            {
                throw new ArgumentNullException("females");
            }

            if (males == null)
            {
                throw new ArgumentNullException("males");
            }

            // F,codeAnimal,BreederId;M,codeAnimal,BreederId
            String genealogyControlQueue = (mamyCodeAnimal.IsNullOrEmpty() ? String.Empty : "F," + mamyCodeAnimal + "," + mamyBreederId.ToString() + ";") +
                    (dadyCodeAnimal.IsNullOrEmpty() ? String.Empty : "M," + dadyCodeAnimal + "," + dadyBreederId.ToString() + ";");

            // The starting queue holds at most two entries, the mother first and then the father.
            // A null breeder id turns into an empty string, so that entry's id fails Guid.TryParse
            // below. Codes must not contain ',' or ';', because entries and fields are split on
            // those characters.
            String queueTmp = String.Empty;
            String detailQueue = String.Empty;
            String animalGenetic = String.Empty;
            Sex sex = Sex.Female;
            String codeAnimal = String.Empty;
            // TryParse leaves this at its default when the id part does not parse. It is then
            // reused as the child id of any genealogy record created for the current entry.
            Guid breederId;
            // These flags record whether the current animal already has a mother link (Female) and
            // a father link (Male) in genealogies. A missing link makes the code look up the
            // animal's own statement.
            Boolean isExistMatche = false;
            Boolean isExistPatern = false;

            // The loop runs until the queue is empty. Entries are appended while it runs, so the
            // walk climbs from the starting animals to every ancestor it can reach through
            // existing links or statements.
            while (genealogyControlQueue.IsNotNullOrEmpty())
            {
                // The first pass takes up to two entries at once. Later passes see a leading ';',
                // so Split gives an empty first part and one real entry in the second part.
                queueTmp = genealogyControlQueue.Split(';')[0];
                detailQueue = genealogyControlQueue.Split(';')[1];
                // The search for ';' starts at the combined length of both parts and so lands on
                // the separator after the second part; the remainder keeps that ';' at its front.
                // For "F,A,g;M,B,h;" both entries are taken and the remainder is ";". For
                // ";F,C,k;M,D,m;" the first part is empty, the second part is "F,C,k" and the
                // remainder is ";M,D,m;".
                genealogyControlQueue = genealogyControlQueue.Substring(genealogyControlQueue.IndexOf(';', queueTmp.Length + detailQueue.Length));

                // A lone ';' means nothing is left. Clearing it ends the loop unless this pass
                // appends new entries.
                if (genealogyControlQueue.Equals(";"))
                {
                    genealogyControlQueue = String.Empty;
                }

                // Index 0 handles the first part and index 1 the second; an empty part is skipped.
                for (int i = 0; i < 2; i++)
                {
                    animalGenetic = (i == 0 ? queueTmp : detailQueue);

                    if (animalGenetic.IsNotNullOrEmpty())
                    {
                        isExistMatche = false;
                        isExistPatern = false;
                        // The three comma fields are sex, animal code and breeder id. Any sex
                        // value other than "F" is treated as male.
                        sex = animalGenetic.Split(',')[0] == "F" ? Sex.Female : Sex.Male;
                        codeAnimal = animalGenetic.Split(',')[1];

                        // When the id does not parse, the link check is skipped and both flags
                        // stay false, so both parents are looked up in the statements.
                        if (Guid.TryParse(animalGenetic.Split(',')[2], out breederId))
                        {
                            // Controle existance parents
                            ImportBreedingGenealogyIndex importBreedingGenealogyIndexTemp = new ImportBreedingGenealogyIndex() { BreederId = breederId, Sex = Sex.Female };
                            // A genealogy keyed by this animal's breeder id and Female is its link
                            // to its mother.
                            if (genealogies.ContainsKey(importBreedingGenealogyIndexTemp))
                            {
                                // maternel present.
                                isExistMatche = true;

                                // AlreadyControlled lets each existing link queue its parent at
                                // most once, so the same ancestry is not walked again.
                                if (!genealogies[importBreedingGenealogyIndexTemp].AlreadyControlled)
                                {
                                    // On n'a pas déjà controlé le parent courant.
                                    // Il fait etre controlé.
                                    genealogies[importBreedingGenealogyIndexTemp].AlreadyControlled = true;
                                    // Queuing the stored parent code and parent breeder id moves
                                    // the walk up one generation.
                                    genealogyControlQueue += "F," + genealogies[importBreedingGenealogyIndexTemp].CodeParent + "," + genealogies[importBreedingGenealogyIndexTemp].ParentBreederId + ";";
                                }
                            }

                            // The same check for the father link, which is keyed with Male.
                            importBreedingGenealogyIndexTemp = new ImportBreedingGenealogyIndex() { BreederId = breederId, Sex = Sex.Male };
                            if (genealogies.ContainsKey(importBreedingGenealogyIndexTemp))
                            {
                                // paternel present.
                                isExistPatern = true;

                                if (!genealogies[importBreedingGenealogyIndexTemp].AlreadyControlled)
                                {
                                    // On n'a pas déjà controlé le parent courant.
                                    // Il fait etre controlé.
                                    genealogies[importBreedingGenealogyIndexTemp].AlreadyControlled = true;
                                    genealogyControlQueue += "M," + genealogies[importBreedingGenealogyIndexTemp].CodeParent + "," + genealogies[importBreedingGenealogyIndexTemp].ParentBreederId + ";";
                                }
                            }
                        }

                        // Statements are read only when at least one link is missing, and only the
                        // missing side or sides are rebuilt below.
                        if ((!isExistMatche) || (!isExistPatern))
                        {
                            // If parents don't exist or child does not have the 2 parents
                            ImportBreedingFarmCodeIndex parentIndex = new ImportBreedingFarmCodeIndex()
                            {
                                FarmId = farmId,
                                Code = codeAnimal.PadRight(Constants.AdditionalNoMaxLength)
                            };

                            // Statement keys hold the code right-padded to
                            // Constants.AdditionalNoMaxLength, so codes from the queue are padded
                            // before lookup; a code already at that length or longer is left
                            // unchanged. The entry's sex decides whether the animal is searched
                            // among females or males.
                            if (sex == Sex.Female)
                            {
                                // Animal is a female then search her in statement female list.
                                if (females.ContainsKey(parentIndex))
                                {
                                    // On recupère les information de l'animal actuelement en cours.
                                    DateTime? childBirthDate = females[parentIndex].BirthDate;
                                    // The parameters mamyCodeAnimal and dadyCodeAnimal now hold
                                    // the current animal's declared parents. Their input values
                                    // were only needed to build the starting queue. mamyBreederId
                                    // and dadyBreederId are reused in the same way below.
                                    mamyCodeAnimal = females[parentIndex].MamyCodeAnimal;
                                    dadyCodeAnimal = females[parentIndex].DadyCodeAnimal;

                                    // The mother link is rebuilt only when none was found and the
                                    // statement names a mother.
                                    if ((!isExistMatche) && mamyCodeAnimal.IsNotNullOrEmpty())
                                    {
                                        // Family female is for this case the mamy.
                                        parentIndex = new ImportBreedingFarmCodeIndex()
                                        {
                                            FarmId = farmId,
                                            Code = mamyCodeAnimal.PadRight(Constants.AdditionalNoMaxLength)
                                        };

                                        // A mother code with no female statement on the same farm
                                        // is ignored: no link is made and the walk stops on that
                                        // side.
                                        if (females.ContainsKey(parentIndex))
                                        {
                                            // The female is flagged as a mother, and her breeder
                                            // id becomes the new link's parent id.
                                            females[parentIndex].MamyStatus = true;
                                            mamyBreederId = females[parentIndex].BreederId;
                                            // The new record stores trimmed codes. It is marked
                                            // AlreadyControlled because the mother is queued
                                            // directly below, and the AlreadyControlled check must
                                            // not queue her a second time.
                                            ImportBreedingGenealogy currImportBreedingGenealogy = new ImportBreedingGenealogy();
                                            currImportBreedingGenealogy.CodeAnimal = codeAnimal.Trim();
                                            currImportBreedingGenealogy.BreederId = breederId;
                                            currImportBreedingGenealogy.ParentSex = Sex.Female;
                                            currImportBreedingGenealogy.CodeParent = mamyCodeAnimal.Trim();
                                            currImportBreedingGenealogy.ParentBreederId = mamyBreederId.Value;
                                            currImportBreedingGenealogy.AlreadyControlled = true;
                                            ImportBreedingGenealogyIndex importBreedingGenealogyIndex = new ImportBreedingGenealogyIndex()
                                            {
                                                BreederId = currImportBreedingGenealogy.BreederId,
                                                Sex = currImportBreedingGenealogy.ParentSex
                                            };

                                            // An existing record for this child and Female is kept
                                            // unchanged, but the mother is still queued.
                                            if (!genealogies.ContainsKey(importBreedingGenealogyIndex))
                                            {
                                                genealogies.Add(importBreedingGenealogyIndex, currImportBreedingGenealogy);
                                            }

                                            // The queued entry keeps the untrimmed code, which is
                                            // padded again when the entry is looked up.
                                            genealogyControlQueue += "F," + mamyCodeAnimal + "," + mamyBreederId + ";";
                                        }
                                    }

                                    // The father is searched only among the male statements of the
                                    // same farm.
                                    if ((!isExistPatern) && dadyCodeAnimal.IsNotNullOrEmpty())
                                    {
                                        // Family female is for this case the dady.
                                        parentIndex = new ImportBreedingFarmCodeIndex()
                                        {
                                            FarmId = farmId,
                                            Code = dadyCodeAnimal.PadRight(Constants.AdditionalNoMaxLength)
                                        };

                                        if (males.ContainsKey(parentIndex))
                                        {
                                            // DadyStatus marks the male as a sire of an imported
                                            // animal.
                                            males[parentIndex].DadyStatus = true;

                                            // On recupère la date de naissance de la plus vieille de ces 
                                            //  femmelles
                                            if (!males[parentIndex].ChildBirthDate.HasValue || childBirthDate.IsLessThan(males[parentIndex].ChildBirthDate, DateComparisonType.DateOnly))
                                            {
                                                // Each sire keeps the earliest birth date among the
                                                // offspring seen so far, compared on the date part
                                                // only. Offspring born later leave the stored value
                                                // unchanged, and the first offspring seen always
                                                // sets it.
                                                males[parentIndex].ChildBirthDate = childBirthDate;
                                            }

                                            // The father's breeder id, taken from his statement,
                                            // becomes ParentBreederId in the new link.
                                            dadyBreederId = males[parentIndex].BreederId;
                                            ImportBreedingGenealogy currImportBreedingGenealogy = new ImportBreedingGenealogy();
                                            currImportBreedingGenealogy.CodeAnimal = codeAnimal.Trim();
                                            currImportBreedingGenealogy.BreederId = breederId;
                                            currImportBreedingGenealogy.ParentSex = Sex.Male;
                                            currImportBreedingGenealogy.CodeParent = dadyCodeAnimal.Trim();
                                            currImportBreedingGenealogy.ParentBreederId = dadyBreederId.Value;
                                            currImportBreedingGenealogy.AlreadyControlled = true;
                                            ImportBreedingGenealogyIndex importBreedingGenealogyIndex = new ImportBreedingGenealogyIndex()
                                            {
                                                BreederId = currImportBreedingGenealogy.BreederId,
                                                Sex = currImportBreedingGenealogy.ParentSex
                                            };

                                            // As for the mother, an existing record for this child
                                            // and Male is not replaced.
                                            if (!genealogies.ContainsKey(importBreedingGenealogyIndex))
                                            {
                                                genealogies.Add(importBreedingGenealogyIndex, currImportBreedingGenealogy);
                                            }

                                            // Queuing the father lets his own parents be checked
                                            // on a later pass.
                                            genealogyControlQueue += "M," + dadyCodeAnimal + "," + dadyBreederId + ";";
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Animal is a male then search his in statement male list.
                                if (males.ContainsKey(parentIndex))
                                {
                                    // On recupère les information de l'animal actuelement en cours.
                                    DateTime? childBirthDate = males[parentIndex].BirthDate;
                                    // The male branch works like the female one. The mother still
                                    // comes from female statements and the father from male
                                    // statements; only the place the current animal's own
                                    // statement is read from differs.
                                    mamyCodeAnimal = males[parentIndex].MamyCodeAnimal;
                                    dadyCodeAnimal = males[parentIndex].DadyCodeAnimal;

                                    if ((!isExistMatche) && mamyCodeAnimal.IsNotNullOrEmpty())
                                    {
                                        // This family male is for this case the mamy.
                                        parentIndex = new ImportBreedingFarmCodeIndex()
                                        {
                                            FarmId = farmId,
                                            Code = mamyCodeAnimal.PadRight(Constants.AdditionalNoMaxLength)
                                        };

                                        // A mother named in a male's statement must have a female
                                        // statement on the same farm for a link to be made.
                                        if (females.ContainsKey(parentIndex))
                                        {
                                            females[parentIndex].MamyStatus = true;
                                            mamyBreederId = females[parentIndex].BreederId;
                                            ImportBreedingGenealogy currImportBreedingGenealogy = new ImportBreedingGenealogy();
                                            currImportBreedingGenealogy.CodeAnimal = codeAnimal.Trim();
                                            currImportBreedingGenealogy.BreederId = breederId;
                                            currImportBreedingGenealogy.ParentSex = Sex.Female;
                                            currImportBreedingGenealogy.CodeParent = mamyCodeAnimal.Trim();
                                            currImportBreedingGenealogy.ParentBreederId = mamyBreederId.Value;
                                            currImportBreedingGenealogy.AlreadyControlled = true;
                                            ImportBreedingGenealogyIndex importBreedingGenealogyIndex = new ImportBreedingGenealogyIndex()
                                            {
                                                BreederId = currImportBreedingGenealogy.BreederId,
                                                Sex = currImportBreedingGenealogy.ParentSex
                                            };

                                            // Existing records for this child and Female win over
                                            // the newly built one.
                                            if (!genealogies.ContainsKey(importBreedingGenealogyIndex))
                                            {
                                                genealogies.Add(importBreedingGenealogyIndex, currImportBreedingGenealogy);
                                            }

                                            genealogyControlQueue += "F," + mamyCodeAnimal + "," + mamyBreederId + ";";
                                        }
                                    }

                                    if ((!isExistPatern) && dadyCodeAnimal.IsNotNullOrEmpty())
                                    {
                                        // This family male is for this case the dady.
                                        parentIndex = new ImportBreedingFarmCodeIndex()
                                        {
                                            FarmId = farmId,
                                            Code = dadyCodeAnimal.PadRight(Constants.AdditionalNoMaxLength)
                                        };

                                        // The father of a male is looked up with the same padded
                                        // key among male statements.
                                        if (males.ContainsKey(parentIndex))
                                        {
                                            males[parentIndex].DadyStatus = true;

                                            // On recupère la date de naissance de la plus vieille de ces 
                                            //  enfants
                                            if (!males[parentIndex].ChildBirthDate.HasValue || childBirthDate.IsLessThan(males[parentIndex].ChildBirthDate, DateComparisonType.DateOnly))
                                            {
                                                // Here the offspring is a male, so a sire's earliest
                                                // offspring date can come from sons as well as
                                                // daughters.
                                                males[parentIndex].ChildBirthDate = childBirthDate;
                                            }

                                            dadyBreederId = males[parentIndex].BreederId;
                                            ImportBreedingGenealogy currImportBreedingGenealogy = new ImportBreedingGenealogy();
                                            currImportBreedingGenealogy.CodeAnimal = codeAnimal.Trim();
                                            currImportBreedingGenealogy.BreederId = breederId;
                                            currImportBreedingGenealogy.ParentSex = Sex.Male;
                                            currImportBreedingGenealogy.CodeParent = dadyCodeAnimal.Trim();
                                            currImportBreedingGenealogy.ParentBreederId = dadyBreederId.Value;
                                            currImportBreedingGenealogy.AlreadyControlled = true;
                                            ImportBreedingGenealogyIndex importBreedingGenealogyIndex = new ImportBreedingGenealogyIndex()
                                            {
                                                BreederId = currImportBreedingGenealogy.BreederId,
                                                Sex = currImportBreedingGenealogy.ParentSex
                                            };

                                            if (!genealogies.ContainsKey(importBreedingGenealogyIndex))
                                            {
                                                genealogies.Add(importBreedingGenealogyIndex, currImportBreedingGenealogy);
                                            }

                                            // Entries appended here are taken on later passes of
                                            // the while loop.
                                            genealogyControlQueue += "M," + dadyCodeAnimal + "," + dadyBreederId + ";";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update BoarAI's BirthDate if not defined
        /// </summary>
        /// <param name="boars">List of boar</param>
        /// <param name="productionUnits">List of production units</param>
        /// <param name="pregnancyDurationMoy">Pregnancy duration</param>
        /// <param name="boarFirstCoveringAgeMin">Age min of boar coverage</param>
        public static void UpdateBoarAIBirthDate(Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementMale> boars,
            List<ImportBreedingProductionUnitSelect> productionUnits, Int32? pregnancyDurationMoy, Int32? boarFirstCoveringAgeMin)
        {
            // Boars are updated in place. Only those flagged BoarAI and without a birth date
            // change; all others keep their values.
            foreach (ImportBreedingStatementMale boarAI in boars.Values)
            {
                if (boarAI.BoarAI)
                {
                    // Guess birthdate from StartProductionDate
                    if (!boarAI.BirthDate.HasValue)
                    {
                        Boolean isFrance = false;
                        // The production unit list must not be empty, because First() throws on an
                        // empty sequence. Only its first unit decides whether French numbers are
                        // checked, and it is read again for each boar.
                        if (productionUnits.First().IdentificationKind == IdentificationKind.French)
                        {
                            // A number counts as French when it starts with "FR" in any letter
                            // case and has exactly Constants.FrenchAdditionalNoLength characters.
                            // A year is read from the number only in that case.
                            isFrance = boarAI.AdditionalNo.StartsWith("FR", StringComparison.CurrentCultureIgnoreCase)
                                            && boarAI.AdditionalNo.Length == Constants.FrenchAdditionalNoLength;
                        }

                        // Any one of these three dates is enough to estimate a birth date from
                        // production activity.
                        if (boarAI.StartProductionDate.HasValue
                            || boarAI.FirstCoveringDate.HasValue
                            || boarAI.ChildBirthDate.HasValue)
                        {
                            // The child date is moved back by the gestation length, 114 days
                            // when none is given.
                            DateTime? dateNaissanceEnfant = boarAI.ChildBirthDate.HasValue ? boarAI.ChildBirthDate.Value.AddDays(-1 * (pregnancyDurationMoy ?? 114)) : (Nullable<DateTime>)null;
                            // Missing dates are replaced by DateTime.MaxValue so they can never be
                            // the minimum. dateRef is therefore the earliest known sign of
                            // activity.
                            DateTime dateRef = Porc.Common.PODateHelper.Min(boarAI.StartProductionDate ?? DateTime.MaxValue, boarAI.FirstCoveringDate ?? DateTime.MaxValue, dateNaissanceEnfant ?? DateTime.MaxValue);
                            // The minimum covering age is subtracted, 130 days when none is given.
                            // With only ChildBirthDate set and both settings null, the birth date
                            // falls 114 + 130 = 244 days before the offspring's birth.
                            DateTime minBirthdate = dateRef.AddDays(-1 * (boarFirstCoveringAgeMin ?? 130));
                            // At least one date is present here, so dateRef is below MaxValue and
                            // the test comes down to whether the number is French.
                            if (isFrance && dateRef.IsLessThan(DateTime.MaxValue, DateComparisonType.DateOnly))
                            {
                                // The year comes from the characters after the site number part.
                                // Non-digit text there makes Int32.Parse throw FormatException.
                                Int32 yearAdditional = Int32.Parse(boarAI.AdditionalNo.Substring(Constants.FrenchAdditionalNoSiteNumberLength, Constants.FrenchAdditionalNoYearLength));

                                // The result is the earlier of 1 January of the encoded year and
                                // minBirthdate. For example, with encoded year Y and minBirthdate
                                // in year Y+1, the result is 1 January of Y. With minBirthdate in
                                // year Y-1, minBirthdate itself is kept.
                                if (minBirthdate.Year >= yearAdditional)
                                {
                                    boarAI.BirthDate = new DateTime(yearAdditional, 1, 1);
                                }
                                else
                                {
                                    boarAI.BirthDate = minBirthdate;
                                }
                            }
                            else
                            {
                                // Numbers that are not French use the age-based estimate directly.
                                boarAI.BirthDate = minBirthdate;
                            }
                        }
                        else
                        {
                            // With no activity date the birth date falls back to 1 January of the
                            // default year in the code, or of the year encoded in a French number.
                            Int32 yearInBoucle = 2000;
                            if (isFrance)
                            {
                                yearInBoucle = Int32.Parse(boarAI.AdditionalNo.Substring(Constants.FrenchAdditionalNoSiteNumberLength, Constants.FrenchAdditionalNoYearLength));
                            }

                            boarAI.BirthDate = new DateTime(yearInBoucle, 1, 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update the origin of entry.
        /// </summary>
        /// <param name="tattooings">Tattooing list.</param>
        /// <param name="breederPresenceRanges">Breeder entry/output ranges list.</param>
        /// <param name="events">Events list.</param>
        public static void EntrySourceUpdate(List<ImportBreedingTattooing> tattooings,
            Dictionary<Guid, String> breederPresenceRanges,
            Dictionary<ImportBreedingEventIndex, ImportBreedingEvent> events)
        {
            // All three collections are used in every pass, so null is rejected before any event
            // is changed.
            if (tattooings == null)
            {
                throw new ArgumentNullException("tattooings");
            }

            if (breederPresenceRanges == null)
            {
                throw new ArgumentNullException("breederPresenceRanges");
            }

            if (events == null)
            {
                throw new ArgumentNullException("events");
            }

            // These working values are overwritten for each tattooing that is processed.
            Guid? farmId = null;
            Guid breeder = Guid.Empty;
            DateTime? controlDate = null;

            // Choix de la source d'integration.
            
            #region Importation des animaux qui viennent du tatouage.

            // Parcours des animaux à tatouer avec un type de tatouage/renouvellement.
            foreach (ImportBreedingTattooing tattooing in tattooings)
            {
                // Only renewal or sold tattooings are considered; all others leave the events
                // untouched.
                if (tattooing.IsRenewal || tattooing.IsSold)
                {
                    farmId = tattooing.FarmId;
                    breeder = tattooing.BreederId.GetValueOrDefault();

                    // Breeders with no range string, or an empty one, are skipped.
                    if (breederPresenceRanges.ContainsKey(breeder)
                        && breederPresenceRanges[breeder].IsNotNullOrEmpty())
                    {
                        // Suppression des espaces.
                        String breederPresenceRange = breederPresenceRanges[breeder].Trim();

                        // Premier rangement.
                        controlDate = DateTime.Parse(breederPresenceRange.Split(',')[1], CultureInfo.CurrentCulture);
                        // The range string is comma separated, and its second field is parsed as
                        // the first entry date in the current culture's format; a date in another
                        // format throws FormatException. The event key combines the farm, the
                        // breeder, that date and the Entry kind.
                        ImportBreedingEventIndex indexEntranceEvent = new ImportBreedingEventIndex()
                        {
                            FarmId = farmId.Value,
                            BreederId = tattooing.BreederId.GetValueOrDefault(),
                            EventDate = controlDate.Value,
                            Kind = BreedingEventKind.Entry
                        };

                        // Mise a jour des evenements.
                        if (events.ContainsKey(indexEntranceEvent))
                        {
                            // Only an Entry event already stored under that key is tagged with
                            // source "T"; no event is created.
                            events[indexEntranceEvent].EntrySource = "T";
                        }

                        // Second rangement.
                        // Si il y a un deuxieme rangement.
                        if (breederPresenceRange.GetSearchedTextPatternCount(",") != 1)
                        {
                            // With exactly one comma there is only one entry date. Otherwise the
                            // fourth field is read as a second entry date, so a range of two
                            // fields tags one event and a range of four fields can tag two.
                            controlDate = DateTime.Parse(breederPresenceRange.Split(',')[3], CultureInfo.CurrentCulture);
                            indexEntranceEvent = new ImportBreedingEventIndex()
                            {
                                FarmId = farmId.Value,
                                BreederId = tattooing.BreederId.GetValueOrDefault(),
                                EventDate = controlDate.Value,
                                Kind = BreedingEventKind.Entry
                            };

                            // Mise a jour des evenements.
                            if (events.ContainsKey(indexEntranceEvent))
                            {
                                // The second Entry event is tagged only if it exists under the
                                // exact key built from the second date.
                                events[indexEntranceEvent].EntrySource = "T";
                            }
                        }
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Update culling causes.
        /// </summary>
        /// <param name="cullingCauseCode">Current domain code culling cause.</param>
        /// <param name="cullingCauses">CullingCause list.</param>
        /// <param name="events">Event list.</param>
        public static void UpdatingCullingCause(String cullingCauseCode, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingCullingCause> cullingCauses, Dictionary<ImportBreedingEventIndex, ImportBreedingEvent> events)
        {
            // True if a culling event with null culling cause exist.
            Boolean cullingEventNotNullExist = false;

            // Nothing happens when no default code is given or the event collection holds nothing.
            if (cullingCauseCode.IsNotNullOrEmpty() && events.IsNotNullOrEmpty())
            {
                // Control which event has culling with null culling cause code.
                foreach (ImportBreedingEvent currImportEvent in events.Values)
                {
                    // Only Out events of nature Culling with an empty cause code receive the
                    // default code; events that already have a cause keep it.
                    if (currImportEvent.EventKind == BreedingEventKind.Out
                        && currImportEvent.EventNature == BreedingEventNature.Culling
                        && currImportEvent.CullingCauseCode.IsNullOrEmpty())
                    {
                        currImportEvent.CullingCauseCode = cullingCauseCode;
                        // The flag is set when at least one event received the default code.
                        cullingEventNotNullExist = true;
                    }
                }

                // The default cause is registered only when some event now uses it.
                if (cullingEventNotNullExist)
                {
                    // Control if culling cause code exist in culling cause dictionary.
                    Guid farmId = (events.Values.First().FarmId).GetValueOrDefault();
                    // The farm id comes from whichever event the dictionary yields first, and a
                    // missing id becomes the default Guid. The cause is registered for that farm
                    // only, with its code unpadded.
                    if (!cullingCauses.ContainsKey(new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = cullingCauseCode }))
                    {
                        // Adding under the same key the check used means repeated calls never add
                        // the cause twice.
                        cullingCauses.Add(new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = cullingCauseCode }, new ImportBreedingCullingCause() { FarmId = farmId, Code = cullingCauseCode });
                    }
                }
            }
        }

        #region Format import with and without data.

        /// <summary>
        /// Format import with and without data.
        /// </summary>
        /// <param name="domainId">Domain id.</param>
        /// <returns>format for forward.</returns>
        public static String FmtPostalAddress(Int32 domainId)
        {
            // The result is a two-line table: a header separated by '|' and one data row. Every
            // value in the row is followed by '|', so the row ends with a separator and has one
            // more '|' than the header. All columns except DOMAINID are empty.
            StringBuilder strB = new StringBuilder();
            strB.AppendLine("DOMAINID|ID|CITYID|POSTALCODECITYID|REGIONLEVEL2CODE|COUNTRYID|CITYNAME|ADDRESS|ADDRESSCOMPLEMENT|POSTALCODE|REGIONLEVEL2NAME");

            String TableText = String.Empty;

            // domainId is formatted with the current culture; for example, 42 gives "42|".
            TableText += domainId.ToString(CultureInfo.CurrentCulture) + "|"; // DOMAINID
            TableText += "|"; // ID
            TableText += "|"; // CITYID
            TableText += "|"; // POSTALCODECITYID
            TableText += "|"; // REGIONLEVEL2CODE
            TableText += "|"; // COUNTRYID
            TableText += "|"; // CITYNAME
            TableText += "|"; // ADDRESS
            TableText += "|"; // ADDRESSCOMPLEMENT
            TableText += "|"; // POSTALCODE
            TableText += "|"; // REGIONLEVEL2NAME

            // AppendLine ends both lines with Environment.NewLine, so the returned text ends with
            // a line break.
            strB.AppendLine(TableText);

            return strB.ToString();
        }

        /// <summary>
        /// Format import with and without data.
        /// </summary>
        /// <param name="domainId">Domain id.</param>
        /// <returns>format for forward.</returns>
        public static String FmtFarmGroup(Int32 domainId)
        {
            StringBuilder strB = new StringBuilder();
            // Six header columns give a row of six '|' characters, with the domain id before the
            // first.
            strB.AppendLine("DOMAINID|ID|INTEGRATEDPROFILEID|NAME|TYPE|LICENCECLIENTID");

            String TableText = String.Empty;

            TableText += domainId.ToString(CultureInfo.CurrentCulture) + "|"; // DOMAINID
            TableText += "|"; // ID
            TableText += "|"; // INTEGRATEDPROFILEID
            TableText += "|"; // NAME
            TableText += "|"; // TYPE
            TableText += "|"; // LICENCECLIENTID

            strB.AppendLine(TableText);

            return strB.ToString();
        }

        /// <summary>
        /// Format import with and without data.
        /// </summary>
        /// <param name="domainId">Domain id.</param>
        /// <returns>format for forward.</returns>
        public static String FmtFarm(Int32 domainId)
        {
            StringBuilder strB = new StringBuilder();
            // Only DOMAINID is filled; the other fifteen columns, from ID to COMMENT, stay empty.
            strB.AppendLine("DOMAINID|ID|FARMGROUPID|POSTALADDRESSID|NAME|COMPANYNUMBER|MEMBERNUMBER|PERSONINCHARGE|ACTIVITY|ACTIVE|TEL|MOBILE|FAX|EMAIL|WEBSITE|COMMENT");

            String TableText = String.Empty;

            TableText += domainId.ToString(CultureInfo.CurrentCulture) + "|"; // DOMAINID
            TableText += "|"; // ID
            TableText += "|"; // FARMGROUPID
            TableText += "|"; // POSTALADDRESSID
            TableText += "|"; // NAME
            TableText += "|"; // COMPANYNUMBER
            TableText += "|"; // MEMBERNUMBER
            TableText += "|"; // PERSONINCHARGE
            TableText += "|"; // ACTIVITY
            TableText += "|"; // ACTIVE
            TableText += "|"; // TEL
            TableText += "|"; // MOBILE
            TableText += "|"; // FAX
            TableText += "|"; // EMAIL
            TableText += "|"; // WEBSITE
            TableText += "|"; // COMMENT

            strB.AppendLine(TableText);

            return strB.ToString();
        }

        /// <summary>
        /// Format import with and without data.
        /// </summary>
        /// <param name="domainId">Domain id.</param>
        /// <returns>format for forward.</returns>
        public static String FmtSite(Int32 domainId)
        {
            StringBuilder strB = new StringBuilder();
            // The row has the same shape as the postal address table: the domain id, then empty
            // columns up to EMAIL.
            strB.AppendLine("DOMAINID|ID|POSTALADDRESSID|NAME|ACTIVITY|SPECIALIZATION|NUMBER|TEL|MOBILE|FAX|EMAIL");

            String TableText = String.Empty;

            TableText += domainId.ToString(CultureInfo.CurrentCulture) + "|"; // DOMAINID
            TableText += "|"; // ID
            TableText += "|"; // POSTALADDRESSID
            TableText += "|"; // NAME
            TableText += "|"; // ACTIVITY
            TableText += "|"; // SPECIALIZATION
            TableText += "|"; // NUMBER
            TableText += "|"; // TEL
            TableText += "|"; // MOBILE
            TableText += "|"; // FAX
            TableText += "|"; // EMAIL

            strB.AppendLine(TableText);

            return strB.ToString();
        }

        /// <summary>
        /// Format import with and without data.
        /// </summary>
        /// <param name="domainId">Domain id.</param>
        /// <param name="farmId">Farm Id.</param>
        /// <returns>format for forward.</returns>
        public static String FmtProductionUnit(Int32 domainId, Guid farmId)
        {
            StringBuilder strB = new StringBuilder();
            // The production unit row fills two columns: DOMAINID first and FARMID third.
            strB.AppendLine("DOMAINID|ID|FARMID|POSTALADDRESSID|SITEID|NAME|COMPANYNUMBER|LIVESTOCKNUMBER|ACTIVITY|SPECIALIZATION|TYPE|STARTDATE|ENDDATE|MAIN|ACTIVE|TEL|MOBILE|FAX|EMAIL");

            String TableText = String.Empty;

            TableText += domainId.ToString(CultureInfo.CurrentCulture) + "|"; // DOMAINID
            TableText += "|"; // ID
            // Guid.ToString() with no format writes the default hyphenated form of 36 characters.
            TableText += farmId.ToString() + "|"; // FARMID
            TableText += "|"; // POSTALADDRESSID
            TableText += "|"; // SITEID
            TableText += "|"; // NAME
            TableText += "|"; // COMPANYNUMBER
            TableText += "|"; // LIVESTOCKNUMBER
            TableText += "|"; // ACTIVITY
            TableText += "|"; // SPECIALIZATION
            TableText += "|"; // TYPE
            TableText += "|"; // STARTDATE
            TableText += "|"; // ENDDATE
            TableText += "|"; // MAIN
            TableText += "|"; // ACTIVE
            TableText += "|"; // TEL
            TableText += "|"; // MOBILE
            TableText += "|"; // FAX
            TableText += "|"; // EMAIL

            strB.AppendLine(TableText);

            return strB.ToString();
        }

        /// <summary>
        /// Format import with and without data.
        /// </summary>
        /// <param name="domainId">Domain id.</param>
        /// <param name="farmId">farmId.</param>
        /// <returns>format for forward.</returns>
        public static String FmtThird(Int32 domainId, Guid farmId)
        {
            StringBuilder strB = new StringBuilder();
            // The third table fills DOMAINID and the sixth column, FARMID; all others, IMAGEID
            // through CENTERAINUMBER, are empty.
            strB.AppendLine("DOMAINID|ID|IMAGEID|POSTALADDRESSID|USERPROJECTID|FARMID|TYPE|NAME|FIRSTNAME|COMPANYNUMBER|TEL|MOBILE|FAX|EMAIL|WEBSITE|SITENUMBER|TVANUMBER|APPROVALNUMBER|VETERINARYNUMBER|COMMENT|VISIBLE|CENTERAINUMBER");

            String TableText = String.Empty;

            TableText += domainId.ToString(CultureInfo.CurrentCulture) + "|"; // DOMAINID
            TableText += "|"; // ID
            TableText += "|"; // IMAGEID
            TableText += "|"; // POSTALADDRESSID
            TableText += "|"; // USERPROJECTID
            // The farm id appears in the FARMID position because five values come before it,
            // counting the domain id.
            TableText += farmId.ToString() + "|"; // FARMID
            TableText += "|"; // TYPE
            TableText += "|"; // NAME
            TableText += "|"; // FIRSTNAME
            TableText += "|"; // COMPANYNUMBER
            TableText += "|"; // TEL
            TableText += "|"; // MOBILE
            TableText += "|"; // FAX
            TableText += "|"; // EMAIL
            TableText += "|"; // WEBSITE
            TableText += "|"; // SITENUMBER
            TableText += "|"; // TVANUMBER
            TableText += "|"; // APPROVALNUMBER
            TableText += "|"; // VETERINARYNUMBER
            TableText += "|"; // COMMENT
            TableText += "|"; // VISIBLE
            TableText += "|"; // CENTERAINUMBER

            strB.AppendLine(TableText);

            return strB.ToString();
        }

        /// <summary>
        /// Format import with and without data.
        /// </summary>
        /// <param name="domainId">Domain id.</param>
        /// <returns>format for forward.</returns>
        public static String FmtThirdFunction(Int32 domainId)
        {
            StringBuilder strB = new StringBuilder();
            // This table has three columns; the row holds the domain id and two empty values,
            // THIRDID and FUNCTION.
            strB.AppendLine("DOMAINID|THIRDID|FUNCTION");

            String TableText = String.Empty;

            TableText += domainId.ToString(CultureInfo.CurrentCulture) + "|"; // DOMAINID
            TableText += "|"; // THIRDID
            TableText += "|"; // FUNCTION

            strB.AppendLine(TableText);

            return strB.ToString();
        }

        /// <summary>
        /// Format import with and without data.
        /// </summary>
        /// <param name="domainId">Domain id.</param>
        /// <returns>format for forward.</returns>
        public static String FmtThirdDriver(Int32 domainId)
        {
            StringBuilder strB = new StringBuilder();
            // Four columns; only the domain id is written, and the THIRDID link stays empty.
            strB.AppendLine("DOMAINID|ID|THIRDID|NAME");

            String TableText = String.Empty;

            TableText += domainId.ToString(CultureInfo.CurrentCulture) + "|"; // DOMAINID
            TableText += "|"; // ID
            TableText += "|"; // THIRDID
            TableText += "|"; // NAME

            strB.AppendLine(TableText);

            return strB.ToString();
        }

        /// <summary>
        /// Format import with and without data.
        /// </summary>
        /// <param name="domainId">Domain id.</param>
        /// <param name="farmId">Farm Id.</param>
        /// <returns>format for forward.</returns>
        public static String FmtThirdFarmId(Int32 domainId, Guid farmId)
        {
            StringBuilder strB = new StringBuilder();
            // The farm id goes in the fourth column, after the domain id and the empty ID and
            // THIRDID values.
            strB.AppendLine("DOMAINID|ID|THIRDID|FARMID|SITENUMBER|NAME");

            String TableText = String.Empty;

            TableText += domainId.ToString(CultureInfo.CurrentCulture) + "|"; // DOMAINID
            TableText += "|"; // ID
            TableText += "|"; // THIRDID
            // The farm id here uses the same default Guid format as in the production unit and
            // third tables.
            TableText += farmId.ToString() + "|"; // FARMID
            TableText += "|"; // SITENUMBER
            TableText += "|"; // NAME

            strB.AppendLine(TableText);

            return strB.ToString();
        }

        /// <summary>
        /// Format import with and without data.
        /// </summary>
        /// <param name="domainId">Domain id.</param>
        /// <returns>format for forward.</returns>
        public static String FmtThirdRegistration(Int32 domainId)
        {
            StringBuilder strB = new StringBuilder();
            // Four columns; the row carries the domain id, then empty ID, THIRDID and
            // REGISTRATIONNUMBER values.
            strB.AppendLine("DOMAINID|ID|THIRDID|REGISTRATIONNUMBER");

            String TableText = String.Empty;

            TableText += domainId.ToString(CultureInfo.CurrentCulture) + "|"; // DOMAINID
            TableText += "|"; // ID
            TableText += "|"; // THIRDID
            TableText += "|"; // REGISTRATIONNUMBER

            strB.AppendLine(TableText);

            return strB.ToString();
        }
        #endregion
    }
}

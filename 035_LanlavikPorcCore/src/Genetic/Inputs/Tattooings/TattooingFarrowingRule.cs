/*
 * Validates a farrowing's tattooing entry, its piglet tattoos and the breeds of its parents,
 * returning a BusinessResult that gathers error kinds, resource keys and the fields at fault.
 * CheckTattooingFarrowing is the entry point. It runs the mandatory checks, then the tattoo counts
 * against the litter's liveborn and stillborn numbers, then per-tattoo checks through
 * CheckTattooings and CheckTattooing, then a French identification rule and a final count match.
 * Each later stage runs only while the result is still a success, so the first failing stage hides
 * the errors of the stages after it. CheckChildBreedId and GetFatherBreedId decide whether the
 * boars entered yield a single father breed.
 */
#region Espace de noms

using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik;
using Lanlavik.Data;
using static Lanlavik.Porc.Core.BusinessErrorKindsCore;
using CrossBreed = Lanlavik.Porc.Core.Genetic.Lists.CrossBreed;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Genetic;
using Lanlavik.Porc.Core.Genetic.Lists;

#endregion

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{

    /// <summary>
    /// Holds no state. Every method builds its own BusinessResult, and callers combine results
    /// through Merge, so a check such as CheckTattooings or CheckTattooing can be called on its
    /// own.
    /// </summary>
    public static class TattooingFarrowingRule
    {
        #region Public members

        /// <summary>
        /// Contrôles des TattooingFarrowing
        /// </summary>
        /// <param name="isTattooingWithoutCrossBreed">Précise s'il s'agit de TattooingWithoutCrossBreed ou non</param>
        public static BusinessResult CheckTattooingFarrowing(bool isTattooingWithoutCrossBreed, TattooingFarrowing tattooingFarrowing, CrossBreed crossBreed, int tattooingTeatsMin, int tattooingTeatsMax, IdentificationKind identificationKind, bool isInput, string siteNumber)
        {
            // Init result
            var result = new BusinessResult();
            #region 1 Controles obligatoires

            // Mandatory checks come first. When they fail, none of the later stages run, because
            // each one is gated on result.IsSuccess.
            result.Merge(CheckTattooingFarrowingMandatory(isTattooingWithoutCrossBreed, tattooingFarrowing, crossBreed));

            #endregion

            #region 2 Controles

            if (result.IsSuccess)
            {
                #region 2.1 Controles au niveau du TattooingFarrowing

                // Compares the number of tattooed piglets, split into liveborn and stillborn, with
                // the litter counts. crossBreed decides which sex fields receive the errors.
                result.Merge(CheckTattooingFarrowingTattooingNumber(tattooingFarrowing, crossBreed));

                #endregion
            }

            #region 2.2 Controles au niveau des Tattoos
            // Per-tattoo checks are skipped when isInput is true. Passing null as the selection
            // makes CheckTattooings check the union of female and male tattoos against each other.
            if (result.IsSuccess && !isInput)
            {
                result.Merge(CheckTattooings(tattooingFarrowing, null, tattooingTeatsMin, tattooingTeatsMax));
            }
            #endregion

            #region 2.3 Controle sur la saisie des n° de boucle Française


            // French identification rule: an error is raised when at least one tattoo has a filled
            // TattooingNo whose length differs from Constants.FrenchAdditionalNoLength while
            // siteNumber's length differs from Constants.FrenchSiteNumberMaxLength. siteNumber is
            // passed as the message argument.
            if (result.IsSuccess && identificationKind == IdentificationKind.French)
            {
                // Where keeps the filled numbers of the wrong length, and negating IsNullOrEmpty
                // means "at least one such tattoo". Example: if every number has the expected
                // length, no error is raised whatever the site number; a shorter number passes
                // only when siteNumber has the maximal length.
                if (!(tattooingFarrowing.FemalesTattooings.Union(tattooingFarrowing.MalesTattooings).ToList().Where(item =>
                    !item.TattooingNo.IsNullOrEmpty() && !(item.TattooingNo.Length == Constants.FrenchAdditionalNoLength)).ToList().IsNullOrEmpty())
                    && siteNumber.Length != Constants.FrenchSiteNumberMaxLength)
                    result.AddError(BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors,
                        "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNo16Char", siteNumber);
            }


            #endregion

            // Si le résultat est toujours en success, on controle si les tattoos indiqués correspondent bien aux total indiqué (on contrôle via le total car le nombre d'identifiés peut être une grosse portée, tous les identifiés ne sont pas forcément manipulé ici)
            if (result.IsSuccess)
            {
                // Final consistency check: each sex's list of tattoos must hold exactly the
                // declared number, with a null number counting as 0. Example:
                // FemalesTattooingNumber 3 with two female tattoos adds an error on
                // FemalesTattooingNumber, while a null number with an empty list passes.
                if (tattooingFarrowing.FemalesTattooings.Count != tattooingFarrowing.FemalesTattooingNumber.GetValueOrDefault(0))
                    result.AddError<int?>(() => tattooingFarrowing.FemalesTattooingNumber, BusinessErrorKindsCore.InputTattooingFarrowing.MalesTattooingNumberInvalid, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNumberMandatory");
                // Same rule for males, with the error attached to MalesTattooingNumber. Both
                // mismatches can be reported together, because this check is not gated on the one
                // above.
                if (tattooingFarrowing.MalesTattooings.Count != tattooingFarrowing.MalesTattooingNumber.GetValueOrDefault(0))
                    result.AddError<int?>(() => tattooingFarrowing.MalesTattooingNumber, BusinessErrorKindsCore.InputTattooingFarrowing.FemalesTattooingNumberInvalid, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNumberMandatory");
            }
            #endregion
            // The result can hold several errors from the same stage, but only from the first
            // stage that failed.
            return result;
        }

        /// <summary>
        /// Contrôles obligatoires des TattooingFarrowing 
        /// </summary>
        /// <param name="isTattooingWithoutCrossBreed">Précise s'il s'agit de TattooingWithoutCrossBreed ou non</param>
        public static BusinessResult CheckTattooingFarrowingMandatory(bool isTattooingWithoutCrossBreed, TattooingFarrowing tattooingFarrowing, CrossBreed crossBreed)
        {
            // Init result
            var result = new BusinessResult();

            #region Contrôles obligatoires

            // BreedingEventId is checked first and alone. Every later mandatory check needs this
            // one to have passed.
            if (tattooingFarrowing.BreedingEventId.IsNullOrEmpty())
                result.AddError<Guid>(() => tattooingFarrowing.BreedingEventId, BusinessErrorKindsCore.InputTattooingFarrowing.BreedingEventIdMandatory, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.BreedingEventIdMandatory");

            // Unless this is a tattooing without cross breed, both a ChildBreedId and a CrossBreed
            // are required. So past this point, with the result still a success, crossBreed can be
            // null only when isTattooingWithoutCrossBreed is true.
            if (result.IsSuccess && !isTattooingWithoutCrossBreed)
                if (tattooingFarrowing.ChildBreedId.IsNullOrEmpty() || crossBreed == null)
                    result.AddError<Guid?>(() => tattooingFarrowing.ChildBreedId, BusinessErrorKindsCore.InputTattooingFarrowing.ChildBreedIdMandatory, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.ChildBreedIdMandatory");

            // A null tattoo number is an error only for a sex the cross breed requires. A zero
            // total is an error for a required sex only when that sex's number was entered as 0,
            // and for both sexes when there is no cross breed. The checks in this block are not
            // gated on each other, so their errors accumulate.
            if (result.IsSuccess)
            {
                // Tag réquis pour les truies et verrats contrôle effectué
                // que le(s) nombre(s) de marquages soient indiqués ou non;
                // on s'assure que le paramétrage exige bien des marquages Femelles 
                if (crossBreed != null && crossBreed.FemalesTattooing)
                {
                    // On ne controle pas si un tatoo est renseigné, car la vérification tatoo se fait plus loin : TattooError vs TattooErrorWithCrossBreed
                    if (!tattooingFarrowing.FemalesTattooingNumber.HasValue)
                        result.AddError<int?>(() => tattooingFarrowing.FemalesTattooingNumber, BusinessErrorKindsCore.InputTattooingFarrowing.FemalesTattooingNumberInvalid, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNumberMandatoryF");
                }
                // on s'assure que le paramétrage exige bien des marquages Mâles
                if (crossBreed != null && crossBreed.MalesTattooing)
                {
                    // On ne controle pas si un tatoo est renseigné, car la vérification tatoo se fait plus loin : TattooError vs TattooErrorWithCrossBreed 
                    if (!tattooingFarrowing.MalesTattooingNumber.HasValue)
                        result.AddError<int?>(() => tattooingFarrowing.MalesTattooingNumber, BusinessErrorKindsCore.InputTattooingFarrowing.MalesTattooingNumberInvalid, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNumberMandatoryM");
                }

                // pas de tag indiqué et le paramétrage exige un marquage Mâle ou Femelle
                if (tattooingFarrowing.FemalesTattooingNumber.GetValueOrDefault(0) + tattooingFarrowing.MalesTattooingNumber.GetValueOrDefault(0) == 0)
                {

                    // Reached only when the two numbers, nulls counting as 0, add up to zero.
                    // Example: FemalesTattooingNumber 0, MalesTattooingNumber null and a cross
                    // breed requiring females: HasValue is true, so the explicit 0 is rejected; a
                    // null female number was already rejected above.
                    if ((crossBreed != null && tattooingFarrowing.FemalesTattooingNumber.HasValue) && crossBreed.FemalesTattooing)
                        result.AddError<int?>(() => tattooingFarrowing.FemalesTattooingNumber, BusinessErrorKindsCore.InputTattooingFarrowing.FemalesTattooingNumberInvalid, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNumberMandatoryF");
                    // Same rule for males: an explicit 0 is rejected when the cross breed requires
                    // male tattooing.
                    if ((crossBreed != null && tattooingFarrowing.MalesTattooingNumber.HasValue) && crossBreed.MalesTattooing)
                        result.AddError<int?>(() => tattooingFarrowing.MalesTattooingNumber, BusinessErrorKindsCore.InputTattooingFarrowing.MalesTattooingNumberInvalid, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNumberMandatoryM");


                    // aucune information de CrossBreed et pas de tag Femelle et Mâle indiqué
                    if (crossBreed == null)
                    {
                        // Inside this block crossBreed is null, so both conditions hold. An error
                        // is added for each sex whenever the two numbers add up to zero.
                        if ((crossBreed == null || crossBreed.FemalesTattooing))
                            result.AddError<int?>(() => tattooingFarrowing.FemalesTattooingNumber, BusinessErrorKindsCore.InputTattooingFarrowing.FemalesTattooingNumberInvalid, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNumberMandatoryF");

                        if ((crossBreed == null || crossBreed.MalesTattooing))
                            result.AddError<int?>(() => tattooingFarrowing.MalesTattooingNumber, BusinessErrorKindsCore.InputTattooingFarrowing.MalesTattooingNumberInvalid, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNumberMandatoryM");
                    }
                }
            }

            // The boar breed check needs the cross breed's CoveringCondition. It runs only when a
            // cross breed is known and every earlier check has passed.
            if (result.IsSuccess && crossBreed != null)
                result.Merge(CheckChildBreedId(isTattooingWithoutCrossBreed, crossBreed.CoveringCondition, tattooingFarrowing.BoarBreedId, tattooingFarrowing.BreedIdBoar1, tattooingFarrowing.BreedIdBoar2, tattooingFarrowing.BreedIdBoar3, tattooingFarrowing.BreedIdBoar4));
            #endregion

            return result;
        }

        /// <summary>
        /// Contrôles au niveau du tattooingFarrowing sur le nombre de tatoo
        /// </summary>
        private static BusinessResult CheckTattooingFarrowingTattooingNumber(TattooingFarrowing tattooingFarrowing, CrossBreed crossBreed)
        {
            // Init result
            var result = new BusinessResult();
            #region Contrôle pour les 2 sexes
            // le nombre de marquage mâles doit être au maximum égal au de portée nés en vie mâle
            if ((crossBreed == null || crossBreed.MalesTattooing) && tattooingFarrowing.MaleLivebornNumber != null && tattooingFarrowing.MalesTattooings.Count(item => !item.IsStillborn) > tattooingFarrowing.MaleLivebornNumber)
                result.AddError<int?>(() => tattooingFarrowing.MalesTattooingNumber, BusinessErrorKindsCore.InputTattooingFarrowing.MalesTattooingNumberInvalid, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.MalesTattooingNumberInvalid");
            // le nombre de marquage femelles doit être au maximum égal au de portée nés en vie femelles
            if ((crossBreed == null || crossBreed.FemalesTattooing) && tattooingFarrowing.FemaleLivebornNumber != null && tattooingFarrowing.FemalesTattooings.Count(item => !item.IsStillborn) > tattooingFarrowing.FemaleLivebornNumber)
                result.AddError<int?>(() => tattooingFarrowing.FemalesTattooingNumber, BusinessErrorKindsCore.InputTattooingFarrowing.FemalesTattooingNumberInvalid, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.FemalesTattooingNumberInvalid");
            // le nombre total de marquage doit être au maximum égal aux de portée nés en vie
            if (tattooingFarrowing.LivebornNumber < (tattooingFarrowing.MalesTattooings.Count(item => !item.IsStillborn) + tattooingFarrowing.FemalesTattooings.Count(item => !item.IsStillborn)))
            {
                // The sex limits above count only tattoos not marked IsStillborn. They apply when
                // that sex's liveborn number is set and the cross breed tattoos that sex, or there
                // is no cross breed. For the total, the liveborn tattoos of both sexes are summed.
                // Example: LivebornNumber 10 with 6 male and 5 female liveborn tattoos gives 11 >
                // 10, so each sex field the cross breed tattoos gets an error. If the cross breed
                // tattoos neither sex, the overflow is reported on no field.
                if ((crossBreed == null || crossBreed.MalesTattooing))
                    result.AddError<int?>(() => tattooingFarrowing.MalesTattooingNumber, BusinessErrorKindsCore.InputTattooingFarrowing.TattooingNumberInvalid, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNumberInvalid");

                // The female error of the total check follows the same cross breed condition as
                // the male one above.
                if ((crossBreed == null || crossBreed.FemalesTattooing))
                    result.AddError<int?>(() => tattooingFarrowing.FemalesTattooingNumber, BusinessErrorKindsCore.InputTattooingFarrowing.TattooingNumberInvalid, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNumberInvalid");
            }
            // le nombre total de marquage doit être au maximum égal aux de portée mortnés
            if (tattooingFarrowing.StillbornNumber < (tattooingFarrowing.MalesTattooings.Count(item => item.IsStillborn) + tattooingFarrowing.FemalesTattooings.Count(item => item.IsStillborn)))
            {
                // Same rule for stillborn tattoos against StillbornNumber, with its own message
                // key but the same TattooingNumberInvalid error kind.
                if ((crossBreed == null || crossBreed.MalesTattooing))
                    result.AddError<int?>(() => tattooingFarrowing.MalesTattooingNumber, BusinessErrorKindsCore.InputTattooingFarrowing.TattooingNumberInvalid, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingStillbornNumberInvalid");

                if ((crossBreed == null || crossBreed.FemalesTattooing))
                    result.AddError<int?>(() => tattooingFarrowing.FemalesTattooingNumber, BusinessErrorKindsCore.InputTattooingFarrowing.TattooingNumberInvalid, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingStillbornNumberInvalid");
            }
            #endregion
            return result;
        }

        /// <summary>
        /// Contrôles de la liste des tattooings associés au tattooingFarrowing
        /// </summary>
        public static BusinessResult CheckTattooings(TattooingFarrowing tattooingFarrowing, List<Tattooing> selectTattooings, int tattooingTeatsMin, int tattooingTeatsMax)
        {
            #region Pre conditions
            // A null farrowing throws instead of being reported in the result, unlike the data
            // errors gathered below.
            if (tattooingFarrowing == null)
            {
                throw new ArgumentNullException("tattooingFarrowing");
            }
            #endregion
            // On init le résultat 
            var result = new BusinessResult();
            // On recupère les tatoos à controler tous sexes confondus
            List<Tattooing> tattoos = new List<Tattooing>();
            // A null or empty selection means every tattoo of the farrowing is checked. A
            // non-empty selection is copied and only its items are checked, so duplicates are then
            // searched only within the selection.
            if (selectTattooings.IsNullOrEmpty())
            {
                // Union drops items that the Tattooing type's equality treats as equal, so such an
                // item found in both lists is checked once.
                tattoos = tattooingFarrowing.FemalesTattooings.Union(tattooingFarrowing.MalesTattooings).ToList();
            }
            else
            {
                tattoos.AddRange(selectTattooings);
            }
            // With no tattoos at all, the result stays a success here; CheckTattooingFarrowing's
            // final count match handles declared numbers without tattoos.
            if (tattoos.IsNotNullOrEmpty())
            {
                foreach (var tattoo in tattoos)
                {
                    // Each tattoo is compared with the whole list, itself included, and
                    // CheckTattooing skips items with the same Id. A null FarrowingDate is passed
                    // as default(DateTime) to the mortality check.
                    result.Merge(CheckTattooing(tattoo, tattoos, tattooingFarrowing.FarrowingDate.GetValueOrDefault(), tattooingTeatsMin, tattooingTeatsMax));
                }
            }
            return result;
        }

        /// <summary>
        /// Checks one tattoo against its siblings in tattooings. TattooingNo must be filled and
        /// unique; EarTagNo and SpecificNo must be unique when filled; the mortality date must not
        /// come before farrowingDate; and a non-zero teat count must lie between the bounds.
        /// Uniqueness ignores case under the current culture and skips items with the same Id, so a
        /// tattoo is never reported as its own duplicate. A duplicated TattooingNo gives the
        /// duplicate error and an empty one gives the mandatory error; the else makes them
        /// exclusive.
        /// </summary>
        public static BusinessResult CheckTattooing(Tattooing tattooing, List<Tattooing> tattooings, DateTime farrowingDate, int tattooingTeatsMin, int tattooingTeatsMax)
        {
            // On init le résultat 
            var result = new BusinessResult();

            #region Controles du tatouage : ID de l'animal (via l'identification marquée)
            // tatouage (recherche uniquement sur cette bande)
            if (tattooings.IsNotNullOrEmpty() && !tattooing.TattooingNo.IsNullOrEmpty() && tattooings.Any(item => !item.TattooingNo.IsNullOrEmpty() && item.TattooingNo.Equals(tattooing.TattooingNo, StringComparison.CurrentCultureIgnoreCase) && !item.Id.IsEqual(tattooing.Id)))
                result.AddError<String>(() => tattooing.TattooingNo, BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNoErrors");
            else if (tattooing.TattooingNo.IsNullOrEmpty())
                result.AddError<String>(() => tattooing.TattooingNo, BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNoMandatory");

            // boucle individuelle
            if (tattooings.IsNotNullOrEmpty() && !tattooing.EarTagNo.IsNullOrEmpty() && tattooings.Any(item => !item.EarTagNo.IsNullOrEmpty() && item.EarTagNo.Equals(tattooing.EarTagNo, StringComparison.CurrentCultureIgnoreCase) && !item.Id.IsEqual(tattooing.Id)))
                result.AddError<String>(() => tattooing.EarTagNo, BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.EarTagNoErrors");

            // identification espèce
            if (tattooings.IsNotNullOrEmpty() && !tattooing.SpecificNo.IsNullOrEmpty() && tattooings.Any(item => !item.SpecificNo.IsNullOrEmpty() && item.SpecificNo.Equals(tattooing.SpecificNo, StringComparison.CurrentCultureIgnoreCase) && !item.Id.IsEqual(tattooing.Id)))
                result.AddError<String>(() => tattooing.SpecificNo, BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.SpecificNoErrors");
            #endregion


            #region Controles sur la mortalité des tattooings
            // The mortality date is checked only when set, and an error is raised when it falls
            // before the farrowing date.
            if (tattooing.PigletMortalityDate.HasValue)
            {
                if (tattooing.PigletMortalityDate.IsLessThan(farrowingDate))
                {
                    result.AddError<DateTime?>(() => tattooing.PigletMortalityDate, BusinessErrorKindsCore.InputTattooingFarrowing.PigletMortalityDateInvalid, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.PigletMortalityDateInvalid");
                }
            }
            #endregion

            #region Nombre de tétines
            // A global good count, when set, takes the place of left plus right, and the same
            // holds for bad; missing values count as 0. Example: GoodTeatsNumber null,
            // GoodLeftTeatsNumber 7, GoodRightTeatsNumber 6 and BadTeatsNumber 1 give 7 + 6 + 1 =
            // 14.
            var teatsNb =
                (tattooing.GoodTeatsNumber.HasValue ? tattooing.GoodTeatsNumber.Value :
                    tattooing.GoodLeftTeatsNumber.GetValueOrDefault() + tattooing.GoodRightTeatsNumber.GetValueOrDefault()) +
                (tattooing.BadTeatsNumber.HasValue ? tattooing.BadTeatsNumber.Value :
                    tattooing.BadLeftTeatsNumber.GetValueOrDefault() + tattooing.BadRightTeatsNumber.GetValueOrDefault());
            // A total of 0 means no teats were entered and skips both bounds. Below
            // tattooingTeatsMin, the error goes on every teat field that has a value, including
            // side counts that the sum ignored. Example: with a minimum of 12 and GoodTeatsNumber
            // 5 as the only value, the total is 5 and only GoodTeatsNumber is flagged.
            if ((teatsNb != 0) && (teatsNb < tattooingTeatsMin))
            {
                if (tattooing.GoodTeatsNumber.HasValue)
                    result.AddError<Int32?>(() => tattooing.GoodTeatsNumber, BusinessErrorKindsCore.InputTattooingFarrowing.TeatsErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingTeatsMin", tattooingTeatsMin);
                if (tattooing.GoodLeftTeatsNumber.HasValue)
                    result.AddError<Int32?>(() => tattooing.GoodLeftTeatsNumber, BusinessErrorKindsCore.InputTattooingFarrowing.TeatsErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingTeatsMin", tattooingTeatsMin);
                if (tattooing.GoodRightTeatsNumber.HasValue)
                    result.AddError<Int32?>(() => tattooing.GoodRightTeatsNumber, BusinessErrorKindsCore.InputTattooingFarrowing.TeatsErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingTeatsMin", tattooingTeatsMin);
                if (tattooing.BadTeatsNumber.HasValue)
                    result.AddError<Int32?>(() => tattooing.BadTeatsNumber, BusinessErrorKindsCore.InputTattooingFarrowing.TeatsErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingTeatsMin", tattooingTeatsMin);
                if (tattooing.BadLeftTeatsNumber.HasValue)
                    result.AddError<Int32?>(() => tattooing.BadLeftTeatsNumber, BusinessErrorKindsCore.InputTattooingFarrowing.TeatsErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingTeatsMin", tattooingTeatsMin);
                if (tattooing.BadRightTeatsNumber.HasValue)
                    result.AddError<Int32?>(() => tattooing.BadRightTeatsNumber, BusinessErrorKindsCore.InputTattooingFarrowing.TeatsErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingTeatsMin", tattooingTeatsMin);
            }
            // Upper bound, checked separately from the lower one. Example: with a maximum of 16
            // and a total of 18, every filled teat field is flagged, with tattooingTeatsMax as the
            // message argument.
            if ((teatsNb != 0) && (teatsNb > tattooingTeatsMax))
            {
                if (tattooing.GoodTeatsNumber.HasValue)
                    result.AddError<Int32?>(() => tattooing.GoodTeatsNumber, BusinessErrorKindsCore.InputTattooingFarrowing.TeatsErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingTeatsMax", tattooingTeatsMax);
                if (tattooing.GoodLeftTeatsNumber.HasValue)
                    result.AddError<Int32?>(() => tattooing.GoodLeftTeatsNumber, BusinessErrorKindsCore.InputTattooingFarrowing.TeatsErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingTeatsMax", tattooingTeatsMax);
                if (tattooing.GoodRightTeatsNumber.HasValue)
                    result.AddError<Int32?>(() => tattooing.GoodRightTeatsNumber, BusinessErrorKindsCore.InputTattooingFarrowing.TeatsErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingTeatsMax", tattooingTeatsMax);
                if (tattooing.BadTeatsNumber.HasValue)
                    result.AddError<Int32?>(() => tattooing.BadTeatsNumber, BusinessErrorKindsCore.InputTattooingFarrowing.TeatsErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingTeatsMax", tattooingTeatsMax);
                if (tattooing.BadLeftTeatsNumber.HasValue)
                    result.AddError<Int32?>(() => tattooing.BadLeftTeatsNumber, BusinessErrorKindsCore.InputTattooingFarrowing.TeatsErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingTeatsMax", tattooingTeatsMax);
                if (tattooing.BadRightTeatsNumber.HasValue)
                    result.AddError<Int32?>(() => tattooing.BadRightTeatsNumber, BusinessErrorKindsCore.InputTattooingFarrowing.TeatsErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingTeatsMax", tattooingTeatsMax);
            }
            #endregion

            return result;
        }

        #endregion

        #region Autres regles

        #region Contrôles du pedigree
        /// <summary>
        /// Pour vérifier la cohérence entre la race mère, la race père et la race fille.
        /// </summary>
        /// <param name="isTattooingWithoutCrossBreed">Précise s'il s'agit de TattooingWithoutCrossBreed ou non</param>
        /// <param name="sowBreed">Race de la truie</param>
        /// <param name="boarBreed">Race du père</param>
        /// <param name="isManyBoars">Précise s'il y a plusieurs verrats ou non</param>
        public static BusinessResult CheckFarrowingId(bool isTattooingWithoutCrossBreed, Breed sowBreed, Breed boarBreed, bool existChildBreedId, bool isManyBoars)
        {
            // Checks that the mother and father breeds are known and that a child breed exists for
            // the pair. A tattooing without cross breed adds no error.
            var result = new BusinessResult();

            #region Controles sur les races mère et père

            if (!isTattooingWithoutCrossBreed)
            {
                if (sowBreed == null)
                    result.AddError(BusinessErrorKindsCore.InputTattooingFarrowing.TattooingFarrowingMotherBreedIdMandatory, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingFarrowingMotherBreedIdMandatory");

                // A missing father breed has two messages: this one when a single boar is
                // involved, the next one when isManyBoars is true.
                if (boarBreed == null && !isManyBoars)
                    result.AddError(BusinessErrorKindsCore.InputTattooingFarrowing.TattooingFarrowingFatherBreedIdMandatory, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingFarrowingFatherBreedIdMandatory");

                if (boarBreed == null && isManyBoars)
                    result.AddError(BusinessErrorKindsCore.InputTattooingFarrowing.TattooingFarrowingFatherBreedIdMandatory, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingFarrowingFatherBreedIdMandatory2");

                // The child breed is required only once both breeds are known. A success here
                // means neither sowBreed nor boarBreed was null, so both Codes can be read for the
                // message.
                if (result.IsSuccess && !existChildBreedId && boarBreed != null)
                    result.AddError(BusinessErrorKindsCore.InputTattooingFarrowing.TattooingFarrowingChildBreedIdMandatory, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingFarrowingChildBreedIdMandatory", sowBreed.Code, boarBreed.Code);
            }
            #endregion

            return result;
        }

        /// <summary>
        /// Contrôles ChildBreedId
        /// </summary>
        /// <param name="isTattooingWithoutCrossBreed">Précise s'il s'agit de TattooingWithoutCrossBreed ou non</param>
        public static BusinessResult CheckChildBreedId(bool isTattooingWithoutCrossBreed, CoveringCondition? coveringCondition, Guid? boarBreedId, Guid? boarBreedId1, Guid? boarBreedId2, Guid? boarBreedId3, Guid? boarBreedId4)
        {
            // For a Single covering, boar 1 must be filled and boar 2 left empty; boars 3 and 4
            // are not looked at. A tattooing without cross breed, or a null or other covering
            // condition, adds no error.
            var result = new BusinessResult();

            #region Controles ChildBreedId
            // Cas Mono Monte : un seul verrat doit être renseigné, dans le premier champ
            if (!isTattooingWithoutCrossBreed && coveringCondition.HasValue && coveringCondition.Value == CoveringCondition.Single && (boarBreedId1.IsNullOrEmpty() || !boarBreedId2.IsNullOrEmpty()))
                result.AddError(BusinessErrorKindsCore.InputTattooingFarrowing.CoveringConditionOneBoar, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.CoveringConditionOneBoar");

            // Pour les montes multiples, les verrats renseignés doivent donner une race de père
            if (!isTattooingWithoutCrossBreed && coveringCondition.HasValue && coveringCondition.Value == CoveringCondition.Multiple)
            {
                // For a Multiple covering, no global boar breed is given, so the father breed is
                // decided from boars 1 to 4 alone.
                Guid? fatherBreedId = null;
                // A null result, for example boars of different breeds or a null boar 1, adds the
                // CoveringConditionBoars error.
                fatherBreedId = GetFatherBreedId(fatherBreedId, boarBreedId1, boarBreedId2, boarBreedId3, boarBreedId4);
                // Si aucune race de père n'est retenue, on génère une erreur
                if (!fatherBreedId.HasValue)
                    result.AddError(BusinessErrorKindsCore.InputTattooingFarrowing.CoveringConditionBoars, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.CoveringConditionBoars");
            }
            #endregion

            return result;
        }

        /// <summary>
        /// Returns boarBreedId when it is filled. Otherwise it returns boar 1's breed when every
        /// filled breed among boars 2 to 4 equals it, and null when one does not.
        /// </summary>
        public static Guid? GetFatherBreedId(Guid? boarBreedId, Guid? breedIdBoar1, Guid? breedIdBoar2, Guid? breedIdBoar3, Guid? breedIdBoar4)
        {
            var fatherBreedId = boarBreedId;

            if (fatherBreedId.IsNullOrEmpty())
            {
                // La race du premier verrat n'est retenue que si les autres verrats renseignés sont de la même race
                fatherBreedId = breedIdBoar1;
                // Each step keeps the current candidate or clears it, so once it is null it stays
                // null. Example: boars A, empty, A, empty give A; boars A, A, B give null; an
                // empty boar 1 with boar 2 set to A gives null, since A differs from boar 1.
                fatherBreedId = breedIdBoar2.IsNullOrEmpty() || breedIdBoar2.IsEqual(breedIdBoar1) ? fatherBreedId : null;
                fatherBreedId = breedIdBoar3.IsNullOrEmpty() || breedIdBoar3.IsEqual(breedIdBoar1) ? fatherBreedId : null;
                fatherBreedId = breedIdBoar4.IsNullOrEmpty() || breedIdBoar4.IsEqual(breedIdBoar1) ? fatherBreedId : null;
            }

            // When all four boars are empty, the result is boar 1 as given, so a null boar 1 gives
            // null.
            return fatherBreedId;
        }

        #endregion

        #endregion




    }
}

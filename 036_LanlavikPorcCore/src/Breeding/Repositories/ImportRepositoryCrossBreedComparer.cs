/*
 * Compares an old and a new imported cross-breed property by property and reports every mismatch,
 * so the caller can tell both whether the cross-breed changed and which properties changed. It
 * starts from an equal result and runs seventeen checks. Each failed check sets IsEqual to false
 * and appends a Difference with the property name, the old value from x and the new value from y.
 * The method never returns early, so the list holds every changed property in check order. Breed
 * ids go through GuidHelper.IsEqual, the teat, tattooing, covering and increment properties
 * through !=, and the tattooing and specific-number strings through a case-insensitive
 * invariant-culture comparison.
 */
using System;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Repositories.Imports;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Breeding.Repositories
{
    /// <summary>
    /// Represent the IResourceComparer for imports
    /// This compare the following properties:
    ///	-	BadGoodTeatsTest
    ///	-	ChildBreedId
    ///	-	CoveringCondition
    ///	-	FatherBreedId
    ///	-	FemalesTattooing
    ///	-	FirstSpecificNumber
    ///	-	FirstTattooing
    ///	-	LastSpecificNumber
    ///	-	LastTattooing
    ///	-	LeftRightTeatsTest
    ///	-	MalesTattooing
    ///	-	MotherBreedId
    ///	-	SpecificNumberMask
    ///	-	StillbornsTattooing
    ///	-	TattooingMask
    ///	-	TeatsTest
    ///	-	TattooingNewYearIncrement
    /// </summary>
    class ImportRepositoryCrossBreedComparer : IResourceComparer<ImportRepositoryCrossBreed>
    {
        /// <summary>
        /// Compare the two CrossBreeds
        /// It don't compare the Id or the SubscriberId
        /// </summary>
        /// <param name="x">Old Cross Breed</param>
        /// <param name="y">New Cross Breed</param>
        /// <returns>compare result between two uses</returns>
        public ComparerResult Compare(ImportRepositoryCrossBreed x, ImportRepositoryCrossBreed y)
        {
            // Both arguments are required: a null x or y throws ArgumentNullException with the
            // parameter name before any property is read.
            if (null == x)
                throw new ArgumentNullException("x");
            if (null == y)
                throw new ArgumentNullException("y");

            // A fresh result is built for each call, so Differences holds only the mismatches
            // found in this comparison.
            var result = new ComparerResult();
            // Starting at true means that a pair with no mismatch comes back equal with no
            // Differences; the checks below can only clear the flag.
            result.IsEqual = true;

            // compare childBreedId
            if (!GuidHelper.IsEqual(x.ChildBreedId, y.ChildBreedId))
            {
                // IsEqual is never set back to true, so one mismatch anywhere keeps the whole
                // result unequal.
                result.IsEqual = false;
                // The old value always comes from x and the new value from y, and every Difference
                // below keeps that order.
                result.Differences.Add(new Difference() { PropertyName = "ChildBreedId", OldValue = x.ChildBreedId, NewValue = y.ChildBreedId });
            }

            // compare fatherBreedId
            if (!GuidHelper.IsEqual(x.FatherBreedId, y.FatherBreedId))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "FatherBreedId", OldValue = x.FatherBreedId, NewValue = y.FatherBreedId });
            }

            // compare motherBreedId
            if (!GuidHelper.IsEqual(x.MotherBreedId, y.MotherBreedId))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "MotherBreedId", OldValue = x.MotherBreedId, NewValue = y.MotherBreedId });
            }

            // compare TeatsTest
            if (x.TeatsTest != y.TeatsTest)
            {
                // These properties are compared with !=, so equality follows the property type's
                // own operator, with no case folding as in the string checks further down.
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "TeatsTest", OldValue = x.TeatsTest, NewValue = y.TeatsTest });
            }

            // compare BadGoodTeatsTest
            if (x.BadGoodTeatsTest != y.BadGoodTeatsTest)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "BadGoodTeatsTest", OldValue = x.BadGoodTeatsTest, NewValue = y.BadGoodTeatsTest });
            }

            // compare LeftRightTeatsTest
            if (x.LeftRightTeatsTest != y.LeftRightTeatsTest)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "LeftRightTeatsTest", OldValue = x.LeftRightTeatsTest, NewValue = y.LeftRightTeatsTest });
            }

            // compare FemalesTattooing
            if (x.FemalesTattooing != y.FemalesTattooing)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "FemalesTattooing", OldValue = x.FemalesTattooing, NewValue = y.FemalesTattooing });
            }

            // compare MalesTattooing
            if (x.MalesTattooing != y.MalesTattooing)
            {
                // This check still runs when earlier properties already differ, so several
                // tattooing changes each get their own Difference.
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "MalesTattooing", OldValue = x.MalesTattooing, NewValue = y.MalesTattooing });
            }

            // compare StillbornsTattooing
            if (x.StillbornsTattooing != y.StillbornsTattooing)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "StillbornsTattooing", OldValue = x.StillbornsTattooing, NewValue = y.StillbornsTattooing });
            }

            // compare CoveringCondition
            if (x.CoveringCondition != y.CoveringCondition)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "CoveringCondition", OldValue = x.CoveringCondition, NewValue = y.CoveringCondition });
            }

            // compare TattooingNewYearIncrement
            if (x.TattooingNewYearIncrement != y.TattooingNewYearIncrement)
            {
                // This is the last != check; all checks after it compare strings.
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "TattooingNewYearIncrement", OldValue = x.TattooingNewYearIncrement, NewValue = y.TattooingNewYearIncrement });
            }

            // compare FirstTattooing
            if (!String.Equals(x.FirstTattooing, y.FirstTattooing, StringComparison.InvariantCultureIgnoreCase))
            {
                // InvariantCultureIgnoreCase treats "AB12" and "ab12" as equal and records
                // nothing. Two null strings are also equal, but null and an empty string differ
                // and produce a Difference.
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "FirstTattooing", OldValue = x.FirstTattooing, NewValue = y.FirstTattooing });
            }

            // compare LastTattooing
            if (!String.Equals(x.LastTattooing, y.LastTattooing, StringComparison.InvariantCultureIgnoreCase))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "LastTattooing", OldValue = x.LastTattooing, NewValue = y.LastTattooing });
            }

            // compare TattooingMask
            if (!String.Equals(x.TattooingMask, y.TattooingMask, StringComparison.InvariantCultureIgnoreCase))
            {
                // The mask is compared with the same case-insensitive rule as the first and last
                // tattooing values, so a change of letter case alone is not reported.
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "TattooingMask", OldValue = x.TattooingMask, NewValue = y.TattooingMask });
            }

            // compare FirstSpecificNumber
            if (!String.Equals(x.FirstSpecificNumber, y.FirstSpecificNumber, StringComparison.InvariantCultureIgnoreCase))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "FirstSpecificNumber", OldValue = x.FirstSpecificNumber, NewValue = y.FirstSpecificNumber });
            }

            // compare LastSpecificNumber
            if (!String.Equals(x.LastSpecificNumber, y.LastSpecificNumber, StringComparison.InvariantCultureIgnoreCase))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "LastSpecificNumber", OldValue = x.LastSpecificNumber, NewValue = y.LastSpecificNumber });
            }

            // compare SpecificNumberMask
            if (!String.Equals(x.SpecificNumberMask, y.SpecificNumberMask, StringComparison.InvariantCultureIgnoreCase))
            {
                // The string checks record the raw x and y strings, so OldValue and NewValue keep
                // their original letter case.
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "SpecificNumberMask", OldValue = x.SpecificNumberMask, NewValue = y.SpecificNumberMask });
            }

            // For example, if only FatherBreedId and TattooingMask differ, the result has IsEqual
            // false and two Differences, FatherBreedId first and TattooingMask second.
            return result;
        }
    }
}

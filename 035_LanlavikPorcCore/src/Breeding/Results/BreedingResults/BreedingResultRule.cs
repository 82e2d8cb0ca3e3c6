#region Header
/* ****************************************************************************************************
    Application : Porc Object 2.0
    File name   : BreedingResultRule.cs
    Summary     : Porc Business Rules
  **************************************************************************************************** */
#endregion

#region using
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays;
using Lanlavik.Porc.Core.Breeding.Preferences;
#endregion

namespace Lanlavik.Porc.Core.Breeding.Results.BreedingResults
{
    #region BreedingResultRule
    /// <summary>
    /// Business rules on breeding results
    /// </summary>
    public static class BreedingResultRule
    {
        /// <summary>
        /// Gets the sow input delays.
        /// </summary>
        /// <param name="dicoSowInputDelay">The dico sow input delay.</param>
        /// <param name="filterKind">Kind of the filter.</param>
        /// <param name="defaultValueSowInputDelay">The default value sow input delay.</param>
        /// <param name="isInputCoveringEvent">if set to <c>true</c> [is input covering event].</param>
        /// <param name="preferenceLimit">The preference limit.</param>
        /// <param name="preferenceAverageValue">The preference average value.</param>
        /// <param name="today">The today.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">dicoSowInputDelay</exception>
        public static List<SowInputDelay> GetSowInputDelays(Dictionary<Guid, List<SowInputDelay>> dicoSowInputDelay, InputDelayKind filterKind, DefaultValueSowInputDelay defaultValueSowInputDelay,
            bool isInputCoveringEvent, PreferenceLimit preferenceLimit, PreferenceAverageValue preferenceAverageValue, DateTime today)
        {
            if (dicoSowInputDelay == null)
            {
                throw new ArgumentNullException("dicoSowInputDelay");
            }
            // At most one item is returned per dictionary key. It is the first item of that key's
            // list, and it is added only when its expected event date falls before today.
            List<SowInputDelay> retour = new List<SowInputDelay>();

            foreach (var key in dicoSowInputDelay.Keys)
            {
                // Every list needs at least one item, because index 0 is read below and an empty
                // list throws ArgumentOutOfRangeException. Each item also needs a
                // PhysiologicalHerdResult with a ReferenceEvent.
                var sowInputDelayList = dicoSowInputDelay[key];
                List<BreedingEvent> sowEventList = new List<BreedingEvent>();
                foreach (var item in sowInputDelayList)
                {
                    sowEventList.Add(item.PhysiologicalHerdResult.ReferenceEvent);
                }
                // Events are sorted by date, with Kind breaking ties on the same date, so
                // SowRule.GetPhysiologicalHerd always gets them in a stable order.
                sowEventList = sowEventList.OrderBy(item => item.EventDate).ThenBy(item => item.Kind).ToList();
                // Birth date, entry date and entry nature are read only from the first item, so
                // every item in one list must agree on them.
                DateTime birthDate = sowInputDelayList[0].BirthDate;

                // HasCovering is set on the first item for every key, even when the key fails the
                // filter below. It is true when any of the key's events is a live service.
                sowInputDelayList[0].HasCovering = sowEventList.Any(item => item.Kind == BreedingEventKind.ServiceLive);
                var physiologicalHerd = SowRule.GetPhysiologicalHerd(sowEventList);

                bool isInDisplayInputDelay = false;
                // filterKind picks which physiological states are reported. Any state that no case
                // matches leaves the flag false, and the key is skipped.
                switch (filterKind)
                {
                    case InputDelayKind.All:
                        isInDisplayInputDelay = true;
                        break;
                    case InputDelayKind.OnlySowToCover:
                        if (physiologicalHerd.PhysiologicalHerd == PhysiologicalHerd.OpenSows)
                        {
                            isInDisplayInputDelay = true;
                        }
                        break;
                    case InputDelayKind.SowWithIA:
                        if (physiologicalHerd.PhysiologicalHerd == PhysiologicalHerd.Gestant)
                        {
                            isInDisplayInputDelay = true;
                        }
                        // When inputs are not covering events, open sows are listed under
                        // SowWithIA as well as gestant ones.
                        if (!isInputCoveringEvent && physiologicalHerd.PhysiologicalHerd == PhysiologicalHerd.OpenSows)
                        {
                            isInDisplayInputDelay = true;
                        }
                        break;
                    case InputDelayKind.SowFarrowed:
                        if (physiologicalHerd.PhysiologicalHerd == PhysiologicalHerd.Fostering)
                        {
                            isInDisplayInputDelay = true;
                        }
                        break;
                }

                if (isInDisplayInputDelay)
                {
                    DateTime? expectedDate = CalculateExpectedEventDate(physiologicalHerd, birthDate, sowInputDelayList[0].EntryDate, sowInputDelayList[0].EntryNature,
                                                                        defaultValueSowInputDelay, isInputCoveringEvent, preferenceLimit, preferenceAverageValue);
                    // A default DateTime means no rule matched the state or the reference event,
                    // so the sow is left out. Otherwise the sow is reported only once DateHelper
                    // finds its expected date earlier than today.
                    if (expectedDate != new DateTime() && DateHelper.IsLessThan(expectedDate, today))
                    {
                        var sowInputDelay = sowInputDelayList[0];
                        // This overwrites the first item's own result with the state worked out
                        // from the whole sorted event list, so the returned item carries the sow's
                        // overall state.
                        sowInputDelay.PhysiologicalHerdResult = physiologicalHerd;
                        retour.Add(sowInputDelay);
                    }
                }
            }

            return retour;
        }

        /// <summary>
        /// Calculates the expected event date.
        /// </summary>
        /// <param name="physiologicalHerdResult">The physiological herd result.</param>
        /// <param name="birthDate">The birth date.</param>
        /// <param name="defaultValueSowInputDelay">The default value sow input delay.</param>
        /// <param name="isInputCoveringEvent">if set to <c>true</c> [is input covering event].</param>
        /// <param name="preferenceLimit">The preference limit.</param>
        /// <param name="preferenceAverageValue">The preference average value.</param>
        /// <returns></returns>
        private static DateTime CalculateExpectedEventDate(PhysiologicalHerdResult physiologicalHerdResult, DateTime birthDate, DateTime entryDate, BreedingEventNature entryNature,
                                                            DefaultValueSowInputDelay defaultValueSowInputDelay, bool isInputCoveringEvent, PreferenceLimit preferenceLimit, PreferenceAverageValue preferenceAverageValue)
        {
            // The value stays at the default DateTime when no case below matches, and the caller
            // reads that as no expected date.
            DateTime retour = new DateTime();

            switch (physiologicalHerdResult.PhysiologicalHerd)
            {
                case PhysiologicalHerd.OpenSows:
                    // With covering inputs, an open sow's date is a fixed number of days after its
                    // reference event, and the offset depends on the event's kind. Any other kind
                    // leaves the default date.
                    if (isInputCoveringEvent)
                    {
                        switch (physiologicalHerdResult.ReferenceEvent.Kind)
                        {
                            case BreedingEventKind.ImplantationEmbryo:
                                // .Value throws InvalidOperationException when the reference event
                                // has no date, and the same holds for each EventDate.Value below.
                                // GiltFirstCoveringAgeMin must also be set.
                                DateTime ieDate = physiologicalHerdResult.ReferenceEvent.EventDate.Value.AddDays(defaultValueSowInputDelay.EntryWithoutCovering);
                                DateTime birthDateLimit = birthDate.AddDays(preferenceLimit.GiltFirstCoveringAgeMin.Value);
                                // Taking the later date keeps the gilt's minimum first-covering
                                // age. For example, an event 10 days ago plus an offset of 5 gives
                                // today minus 5. A birth 150 days ago plus a minimum of 200 gives
                                // today plus 50. The birth limit wins.
                                retour = DateHelper.IsGreaterThan(ieDate, birthDateLimit) ? ieDate : birthDateLimit;
                                break;
                            // Abortion, MummyFetuses and Diagnosis all use the same
                            // OutputFarrowingWithoutCovering offset.
                            case BreedingEventKind.Abortion:
                                retour = physiologicalHerdResult.ReferenceEvent.EventDate.Value.AddDays(defaultValueSowInputDelay.OutputFarrowingWithoutCovering);
                                break;
                            case BreedingEventKind.MummyFetuses:
                                retour = physiologicalHerdResult.ReferenceEvent.EventDate.Value.AddDays(defaultValueSowInputDelay.OutputFarrowingWithoutCovering);
                                break;
                            case BreedingEventKind.Diagnosis:
                                retour = physiologicalHerdResult.ReferenceEvent.EventDate.Value.AddDays(defaultValueSowInputDelay.OutputFarrowingWithoutCovering);
                                break;
                            case BreedingEventKind.Weaning:
                                retour = physiologicalHerdResult.ReferenceEvent.EventDate.Value.AddDays(defaultValueSowInputDelay.WeaningWithoutCovering);
                                break;
                        }
                    }
                    else
                    {
                        // Without covering inputs, the date is CoveringWithoutFarrowing days after
                        // the covering date returned by SowRule.InitCoveringDate. .Value throws if
                        // that call returns null.
                        retour = SowRule.InitCoveringDate(birthDate, entryDate, entryNature, physiologicalHerdResult.ReferenceEvent.Kind, physiologicalHerdResult.ReferenceEvent.EventDate,
                            preferenceLimit, preferenceAverageValue, false).Value.AddDays(defaultValueSowInputDelay.CoveringWithoutFarrowing);
                        if (physiologicalHerdResult.ReferenceEvent.Kind == BreedingEventKind.ImplantationEmbryo)
                        {
                            DateTime irDateLimit = birthDate.AddDays(preferenceLimit.FirstFarrowingAgeMin.Value);
                            // For ImplantationEmbryo, the later of the two dates is taken, so the
                            // result is never before the birth date plus FirstFarrowingAgeMin
                            // days.
                            retour = DateTime.Compare(retour, irDateLimit) > 0 ? retour : irDateLimit;
                        }
                    }
                    break;
                case PhysiologicalHerd.Gestant:
                    // Only a live service as the reference event gives a gestant sow a date. Any
                    // other kind leaves the default, and the caller skips the sow.
                    if (physiologicalHerdResult.ReferenceEvent.Kind == BreedingEventKind.ServiceLive)
                    {
                        retour = physiologicalHerdResult.ReferenceEvent.EventDate.Value.AddDays(defaultValueSowInputDelay.CoveringWithoutFarrowing);
                    }
                    break;
                case PhysiologicalHerd.Fostering:
                    // Likewise, only a farrowing reference event dates a fostering sow,
                    // FarrowingWithoutWeaning days later.
                    if (physiologicalHerdResult.ReferenceEvent.Kind == BreedingEventKind.Farrowing)
                    {
                        retour = physiologicalHerdResult.ReferenceEvent.EventDate.Value.AddDays(defaultValueSowInputDelay.FarrowingWithoutWeaning);
                    }
                    break;
            }

            return retour;
        }
        #endregion
    }
}

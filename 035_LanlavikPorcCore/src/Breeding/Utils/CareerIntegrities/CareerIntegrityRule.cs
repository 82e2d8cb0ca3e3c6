/*
 * Checks the breeding careers of sows event by event and builds a list of CareerIntegrityReport
 * rows, then offers helpers that classify and label the flags those rows carry. Check walks each
 * sow's events in order. It keeps running state for the sow, for the current parity's litter and
 * for the previous event, and it moves the physiological herd through a transition table of the
 * shape LoadCareerIntegrityBreedingEventRule returns. Each event sets nineteen flags, which
 * IsCareerMajorError and IsCareerMinorError split into four major and fifteen minor ones. In
 * error-report mode every event yields a full row; otherwise only a sow with a major error yields
 * a short row. BuildIntegrityProblemLabel turns the major or the minor flags of a row into
 * comma-separated localized text.
 */
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
  /// <summary>
  /// Career integrity rule class.
  /// </summary>
  public static class CareerIntegrityRule
  {
    #region Check

    /// <summary>
    /// Check career integrities.
    /// </summary>
    /// <param name="sows">Sows list.</param>
    /// <param name="breedingEventRules">Breeding event rules.</param>
    /// <param name="eventsToSort">True if events to sort, otherwise false.</param>
    /// <param name="preferenceLimit">Career integrity preference list.</param>
    /// <param name="preferenceDefinitions">The preference definitions</param>
    /// <param name="isErrorReport">True if report, otherwise false.</param>
    /// <returns>Business result containing career report.</returns>
    public static BusinessResult<List<CareerIntegrityReport>> Check<T>(List<CareerIntegritySow<T>> sows,
                                                                       Dictionary<CareerIntegrityBreedingEventRule, PhysiologicalHerd> breedingEventRules,
                                                                       bool eventsToSort,
                                                                       PreferenceLimit preferenceLimit,
                                                                       List<PreferenceDefinition> preferenceDefinitions,
                                                                       bool isErrorReport = false) where T : ICareerIntegrityBreedingEvent
    {
      // The three guards run before any state is built, so a null sows list, rule table or
      // preference limit never yields a partial report.
      if (sows == null)
        throw new ArgumentNullException("sows");

      if (breedingEventRules == null)
        throw new ArgumentNullException("breedingEventRules");

      if (preferenceLimit == null)
        throw new ArgumentNullException("preferenceLimit");

      // The result starts with an empty list, so a call with no sows, or with no sow that
      // qualifies, returns an empty report rather than a null value.
      BusinessResult<List<CareerIntegrityReport>> businessResult = new BusinessResult<List<CareerIntegrityReport>>();
      businessResult.Value = new List<CareerIntegrityReport>();

      // Sow variables
      Guid? farmId = null;
      // Sow variables hold the identity of the sow whose events are being read; they are copied at
      // every event and still hold the last sow's values after the loops, which the final summary
      // row relies on.
      string additionalNo = "";
      Guid? sowId = null;
      DateTime? birthDate = null;
      // isSowWithError is set only in error-report mode, once any event of the sow has a major or
      // minor error, and lets a later culling exit mark the sow's earlier rows as culled.
      bool isSowWithError = false;
      // isSowWithMajorError is set only outside error-report mode and decides whether the sow gets
      // a summary row when the next sow starts or after the loops.
      bool isSowWithMajorError = false;
      // isCulled becomes true at a culling exit in error-report mode and is copied into the row of
      // that event and of every later event of the same sow.
      bool isCulled = false;
      // isParityControlled makes the parity control run at most once per sow, through the first
      // heat or covering; the gilt-entry control does not set it.
      bool isParityControlled = false;
      // isParityMaxReached stops the parity-max flag after the first event that exceeds the
      // maximum, so a sow with several such events is flagged only once.
      bool isParityMaxReached = false;

      // Event variables
      BreedingEventKind previousEventKind = BreedingEventKind.None;
      // The previous-event values are what the next event is compared with; they are shifted from
      // the current values at each event, before the new event is loaded.
      BreedingEventNature previousEventNature = BreedingEventNature.Default;
      DateTime? previousEventDate = null;
      int? previousParity = null;
      // The herd starts as Empty, which is the herd of the only table rows keyed on a None
      // previous event, so a sow's first event is checked as either a gilt entry or a covering
      // before entry.
      PhysiologicalHerd physiologicalHerd = PhysiologicalHerd.Empty;
      BreedingEventKind eventKind = BreedingEventKind.None;
      BreedingEventNature eventNature = BreedingEventNature.Default;
      DateTime? eventDate = null;
      int? eventParity = null;
      Guid? eventProductionUnitId = null;

      // Litter variables
      DateTime? coveringDate = null;
      // Litter variables describe the current parity only and are cleared both at a new sow and at
      // a new parity.
      DateTime? abortionDate = null;
      DateTime? farrowingDate = null;
      // coveringNumber counts coverings within the parity, while coveringDate holds the most
      // recent covering, from which the ultrasonography, abortion and farrowing intervals are
      // measured.
      int coveringNumber = 0;
      // heatNumber and ultrasonographyNumber count runs of consecutive events of their kind and
      // restart at 1 whenever another kind breaks the run.
      int heatNumber = 0;
      int ultrasonographyNumber = 0;
      // These three mark the span of the parity's litter: it is opened by a farrowing, or by an
      // adoptive weaning that follows an abortion, and closed by a full or adoptive weaning; the
      // overlap check of the next parity reads them.
      BreedingEventKind litterEventKind = BreedingEventKind.None;
      DateTime? litterStartDate = null;
      DateTime? litterEndDate = null;
      // The farrowing's piglet counts are kept here until the full weaning, where they are
      // balanced against the weaned count.
      int livebornNumber = 0;
      int adoptedNumber = 0;
      int removedNumber = 0;
      int deadNumber = 0;
      // partialWeanedNumber holds the count of the parity's last partial weaning and is added to
      // the full weaning's own count.
      int partialWeanedNumber = 0;
      // totalWeanedNumber sums full and adoptive weanings within the parity and only decides
      // whether the lactation minimum is 0 or 1 day.
      int totalWeanedNumber = 0;

      // Preference values
      int entryAgeMin = Convert.ToInt32(preferenceDefinitions.First(item => item.PreferenceId == Preference.IntervalEntryAgePerLifeStage).MinValue);
      // Each line picks either the MinValue or the MaxValue side of its preference, so only that
      // bound of the definition takes part in the checks.
      int parityMax = Convert.ToInt32(preferenceDefinitions.First(item => item.PreferenceId == Preference.ParityMax).MaxValue);

      // The heat-run and ultrasonography-run limits are fixed constants rather than preferences.
      int heatNumberMax = Constants.HeatParityNumberMax;
      int coveringNumberMax = Convert.ToInt32(preferenceDefinitions.First(item => item.PreferenceId == Preference.CoveringNumber).MaxValue);
      int ultrasonographyNumberMax = Constants.UltrasonographyCoveringNumberMax;

      // Interval limits are in days and are compared with TimeSpan.Days, which drops the time of
      // day; two events 23 hours apart count as 0 days.
      int intervalCoveringCoveringMin = Convert.ToInt32(preferenceDefinitions.First(item => item.PreferenceId == Preference.IntervalCoveringCoveringMinInDay).MinValue);
      int intervalCoveringCoveringMax = Convert.ToInt32(preferenceDefinitions.First(item => item.PreferenceId == Preference.IntervalCoveringCoveringMaxInDay).MaxValue);

      // Ultrasonography intervals are measured from the parity's last covering, not from its first
      // one.
      int intervalCoveringUltrasonographyMin = Convert.ToInt32(preferenceDefinitions.First(item => item.PreferenceId == Preference.IntervalCoveringUltrasonographyMinInDay).MinValue);
      int intervalCoveringUltrasonographyMax = Convert.ToInt32(preferenceDefinitions.First(item => item.PreferenceId == Preference.IntervalCoveringUltrasonographyMaxInDay).MaxValue);

      // The abortion interval uses the same last-covering date as the ultrasonography interval.
      int intervalCoveringAbortionMin = Convert.ToInt32(preferenceDefinitions.First(item => item.PreferenceId == Preference.IntervalCoveringAbortionMinInDay).MinValue);
      int intervalCoveringAbortionMax = Convert.ToInt32(preferenceDefinitions.First(item => item.PreferenceId == Preference.IntervalCoveringAbortionMaxInDay).MaxValue);

      // The farrowing maximum also widens the gap check at a new parity, together with
      // lactationMax.
      int intervalCoveringFarrowingMin = Convert.ToInt32(preferenceDefinitions.First(item => item.PreferenceId == Preference.IntervalCoveringFarrowingMinInDay).MinValue);
      int intervalCoveringFarrowingMax = Convert.ToInt32(preferenceDefinitions.First(item => item.PreferenceId == Preference.IntervalCoveringFarrowingMaxInDay).MaxValue);

      // The lactation minimum is fixed at 0 days; at a weaning that weans at least one piglet it
      // becomes 1 day.
      int lactationMin = 0;
      // lactationMax bounds both weaning kinds and, added to intervalCoveringFarrowingMax, the gap
      // between consecutive parities.
      int lactationMax = Convert.ToInt32(preferenceDefinitions.First(item => item.PreferenceId == Preference.NursingSowLengthMax).MaxValue);
      // firstCoveringAgeMin serves both the first-covering age check and every parity control
      // call.
      int firstCoveringAgeMin = Convert.ToInt32(preferenceDefinitions.First(item => item.PreferenceId == Preference.FirstCoveringAge).MinValue);

      // Process sows
      for (int sowIndex = 0; sowIndex < sows.Count; sowIndex++)
      {
        // State is not reset here but at this sow's first event, when its Id differs from the
        // previous event's sow; a sow with no events changes nothing, and two consecutive list
        // entries with the same Id share their state.
        CareerIntegritySow<T> sow = sows[sowIndex];

        // Events to sort
        if (eventsToSort)
          sow.BreedingEvents = sow.BreedingEvents.OrderBy(item => item.Parity).ThenBy(item => item.EventDate).ThenBy(item => item.SequenceNumberForSorting).ThenBy(item => item.Kind).ToList();

        // Process events
        for (int eventIndex = 0; eventIndex < sow.BreedingEvents.Count; eventIndex++)
        {
          // The event is read through the base interface; the farrowing and weaning cases cast it
          // to their own interfaces to read the litter counts.
          ICareerIntegrityBreedingEvent breedingEvent = sow.BreedingEvents[eventIndex];

          // All nineteen flags start cleared for every event, so a row's flags describe only the
          // event it reports.
          bool isErrorEventCombinatorics = false;
          // The combinatorics label stays empty unless this event's combination is missing from
          // the rule table.
          string eventCombinatoricsLabel = "";
          bool isErrorOverlapLitter = false;
          bool isErrorHoleInLittersRank = false;
          bool isErrorGapBetweenTwoConsecutiveLitters = false;
          bool isErrorEntryAgeMin = false;
          bool isErrorFirstCoveringAge = false;
          bool isErrorEventParityControl = false;
          bool isErrorEventParityMax = false;
          bool isErrorHeatNumber = false;
          bool isErrorCoveringNumber = false;
          bool isErrorUltrasonographyNumber = false;
          bool isErrorTwoSameEventsOnSameDate = false;
          bool isErrorIntervalCoveringCovering = false;
          bool isErrorIntervalCoveringUltrasonography = false;
          bool isErrorIntervalCoveringAbortion = false;
          bool isErrorIntervalCoveringFarrowing = false;
          bool isErrorLactationDuration = false;
          bool isErrorLactationBreaking = false;
          bool isErrorPigletsUnvalidBalance = false;

          // sowId is null only before the very first event of the call, so that event skips both
          // the new-sow and the new-parity handling.
          if (sowId.HasValue)
          {
            // A change of sow Id between consecutive events marks a new sow: the previous sow may
            // get its summary row, and then all running state returns to its starting values.
            if (!GuidHelper.IsEqual(sow.Id, sowId))
            {
              // New sow: the previous sow is reported when it holds a major error
              if (!isErrorReport && isSowWithMajorError)
              {
                // farmId, sowId and additionalNo still hold the previous sow's values here,
                // because they are overwritten only after this block.
                businessResult.Value.Add(new CareerIntegrityReport()
                {
                  FarmId = farmId.Value,
                  BreederId = sowId.Value,
                  AdditionalNo = additionalNo
                });
              }

              // The reset mirrors the initial values declared above, including the Empty herd, so
              // each sow is checked as if it were the first one.
              isSowWithError = false;
              isSowWithMajorError = false;
              isCulled = false;
              isParityControlled = false;
              isParityMaxReached = false;
              previousEventKind = BreedingEventKind.None;
              previousEventNature = BreedingEventNature.Default;
              previousEventDate = null;
              previousParity = null;
              // Returning the herd to Empty lets the new sow's first event match the None-previous
              // rows of the table.
              physiologicalHerd = PhysiologicalHerd.Empty;
              eventKind = BreedingEventKind.None;
              eventNature = BreedingEventNature.Default;
              eventDate = null;
              eventParity = null;
              eventProductionUnitId = null;
              coveringDate = null;
              abortionDate = null;
              farrowingDate = null;
              coveringNumber = 0;
              heatNumber = 0;
              ultrasonographyNumber = 0;
              litterEventKind = BreedingEventKind.None;
              litterStartDate = null;
              litterEndDate = null;
              livebornNumber = 0;
              adoptedNumber = 0;
              removedNumber = 0;
              deadNumber = 0;
              partialWeanedNumber = 0;
              totalWeanedNumber = 0;
            }
            else if (eventParity > 0 && breedingEvent.Parity > eventParity)
            {
              // New parity
              isErrorOverlapLitter = DateHelper.IsLessThan(breedingEvent.EventDate, eventDate, DateComparisonType.DateOnly) && !DateHelper.IsBetween(breedingEvent.EventDate, litterStartDate, litterEndDate, DateComparisonType.DateOnly);
              // Hole: the parity rises by more than one, unless the previous event is an entry
              // other than a Paro entry; parity 2 after a covering followed by parity 4 is
              // flagged, while a gilt entry at parity 2 followed by parity 4 is not.
              isErrorHoleInLittersRank = breedingEvent.Parity - eventParity > 1 && (eventKind != BreedingEventKind.Entry || eventNature == BreedingEventNature.ParoEntry);
              // Gap: consecutive parities whose events lie more than intervalCoveringFarrowingMax
              // plus lactationMax days apart; with limits of 120 and 35, events 156 days apart are
              // flagged and 155 days apart are not. Both event dates must be set.
              isErrorGapBetweenTwoConsecutiveLitters = breedingEvent.Parity - eventParity == 1 && (breedingEvent.EventDate.Value - eventDate.Value).Days > intervalCoveringFarrowingMax + lactationMax;

              // Clearing the litter state makes counts, dates and runs start afresh for the new
              // parity; the previous-event variables are kept, so the kind-to-kind and same-date
              // checks still span the parity boundary.
              coveringDate = null;
              abortionDate = null;
              farrowingDate = null;
              coveringNumber = 0;
              heatNumber = 0;
              ultrasonographyNumber = 0;
              litterEventKind = BreedingEventKind.None;
              litterStartDate = null;
              litterEndDate = null;
              livebornNumber = 0;
              adoptedNumber = 0;
              removedNumber = 0;
              deadNumber = 0;
              partialWeanedNumber = 0;
              totalWeanedNumber = 0;
            }
          }

          // Variables management
          farmId = sow.FarmId;
          additionalNo = sow.AdditionalNo;
          sowId = sow.Id;
          birthDate = sow.BirthDate;
          // The shift must come before the new event is loaded: afterwards the previous values
          // hold the last event and the event values hold the current one, and both the rule
          // lookup and every interval check read them in that sense.
          previousEventKind = eventKind;
          previousEventNature = eventNature;
          previousEventDate = eventDate;
          previousParity = eventParity;
          // Kind and nature are the raw values of the event; only the lookup below alters them, in
          // its own local copies.
          eventKind = breedingEvent.Kind;
          eventNature = breedingEvent.Nature;
          eventDate = breedingEvent.EventDate;
          eventParity = breedingEvent.Parity;
          // The production unit is read only for the error-report row.
          eventProductionUnitId = breedingEvent.ProductionUnitId;

          // Event combinatorics
          PhysiologicalHerd combinatoricsHerd = physiologicalHerd;
          BreedingEventNature combinatoricsNature = eventNature;
          // Ultrasonography results are folded into the generic Ultrasonography nature on the
          // next-event side, so one row covers positive, negative and doubtful; on the
          // previous-event side the real result stays, which is why the table has separate rows
          // per previous result. A Paro entry is looked up under the Paro herd.
          if (eventKind == BreedingEventKind.Ultrasonography)
            combinatoricsNature = BreedingEventNature.Ultrasonography;
          else if (eventKind == BreedingEventKind.Entry && eventNature == BreedingEventNature.ParoEntry)
            combinatoricsHerd = PhysiologicalHerd.Paro;

          // The concatenated data values of the five key parts are used only in the label of an
          // unmatched combination.
          string eventCombinatorics = EnumHelper.GetDataValue(combinatoricsHerd) + EnumHelper.GetDataValue(previousEventKind) + EnumHelper.GetDataValue(previousEventNature) + EnumHelper.GetDataValue(eventKind) + EnumHelper.GetDataValue(combinatoricsNature);
          // A new rule instance serves as the lookup key, so a match depends on how
          // CareerIntegrityBreedingEventRule defines equality and hashing.
          CareerIntegrityBreedingEventRule rule = new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = combinatoricsHerd,
            EventKind = previousEventKind,
            EventNature = previousEventNature,
            NextEventKind = eventKind,
            NextEventNature = combinatoricsNature
          };

          // A matching row sets no flag; it only decides the herd that the next event is looked up
          // from.
          if (breedingEventRules.ContainsKey(rule))
          {
            // Other means the next herd depends on the ultrasonography result: a negative result
            // empties the sow, any other result keeps her in gestation. Paro keeps the herd the sow
            // had before her transfer, and her later events are checked from it.
            if (breedingEventRules[rule] == PhysiologicalHerd.Other)
              physiologicalHerd = eventNature == BreedingEventNature.UltrasonographyNegative ? PhysiologicalHerd.Empty : PhysiologicalHerd.Gestation;
            else if (breedingEventRules[rule] == PhysiologicalHerd.Paro)
              { }
            else
              physiologicalHerd = breedingEventRules[rule];
          }
          else
          {
            // An unmatched combination is a major error. The label appends the previous event's
            // long date, the previous parity padded to two digits, the current date in short form
            // and the current parity, all in the current culture; parity 3 gives "03" and a
            // missing parity gives "00".
            isErrorEventCombinatorics = true;
            eventCombinatoricsLabel = string.Concat(
              eventCombinatorics,
              previousEventDate.HasValue ? previousEventDate.Value.ToLongDateString() : "",
              previousParity.GetValueOrDefault().ToString("#0", CultureInfo.CurrentCulture).PadLeft(2, '0'),
              eventDate.Value.ToString("d", CultureInfo.CurrentCulture),
              eventParity.GetValueOrDefault().ToString("#0", CultureInfo.CurrentCulture).PadLeft(2, '0'));

            // Physiological herd deduced from the event alone
            switch (eventKind)
            {
              case BreedingEventKind.Entry:
                // Only a gilt entry empties the herd; a Paro entry keeps the herd held before it.
                if (eventNature == BreedingEventNature.GiltEntry)
                  physiologicalHerd = PhysiologicalHerd.Empty;
                break;
              case BreedingEventKind.Heat:
                // Any heat empties the herd, whatever herd the sow was in.
                physiologicalHerd = PhysiologicalHerd.Empty;
                break;
              case BreedingEventKind.Covering:
                // A covering always puts the sow in gestation in this fallback.
                physiologicalHerd = PhysiologicalHerd.Gestation;
                break;
              case BreedingEventKind.Ultrasonography:
                // Same split as for the Other result of a matched row: negative empties the sow,
                // positive and doubtful keep her in gestation.
                physiologicalHerd = eventNature == BreedingEventNature.UltrasonographyNegative ? PhysiologicalHerd.Empty : PhysiologicalHerd.Gestation;
                break;
              case BreedingEventKind.Abortion:
                physiologicalHerd = PhysiologicalHerd.Empty;
                break;
              case BreedingEventKind.Farrowing:
                // A farrowing puts the sow in the Nursing herd, from which only the nursing rows
                // of the table can match.
                physiologicalHerd = PhysiologicalHerd.Nursing;
                break;
              case BreedingEventKind.Weaning:
                // A partial weaning keeps the sow nursing; full and adoptive weanings empty her.
                physiologicalHerd = eventNature == BreedingEventNature.PartialWeaning ? PhysiologicalHerd.Nursing : PhysiologicalHerd.Empty;
                break;
            }
          }

          // Parity max
          if (!isParityMaxReached)
          {
            // A parity above parityMax sets the flag, and a null parity compares false and never
            // sets it; with a maximum of 12, the first event at parity 13 is flagged and later
            // ones are not.
            isErrorEventParityMax = eventParity > parityMax;
            isParityMaxReached = isErrorEventParityMax;
          }

          // Two same events on the same date
          if (eventKind == previousEventKind)
            isErrorTwoSameEventsOnSameDate = DateHelper.IsEqualTo(eventDate, previousEventDate, DateComparisonType.DateOnly);

          // Per-kind checks; an exit matters only in error-report mode, and kinds not listed set
          // no flag here.
          switch (eventKind)
          {
            case BreedingEventKind.Entry:
              if (eventNature == BreedingEventNature.GiltEntry)
              {
                // Entry age is counted in whole days from birth to entry; with an entryAgeMin of
                // 150, entry at 149 days is flagged. A gilt entry needs the birth date here.
                isErrorEntryAgeMin = (eventDate.Value - birthDate.Value).Days < entryAgeMin;
                // The parity control at entry runs only when the entry is the sow's first event.
                if (previousEventKind == BreedingEventKind.None)
                {
                  // GetLastParity is called with the entry date and no second date; elements 0 and
                  // 2 of its result serve as the lowest and highest accepted parity, and an entry
                  // parity outside them is flagged. isParityControlled stays false, so the first
                  // heat or covering runs its own control too.
                  int intervalWeaningCovering = Convert.ToInt32(preferenceDefinitions.First(item => item.PreferenceId == Preference.IntervalWeaningCoveringInDay).MaxValue);
                  int[] parities = BreederRule.GetLastParity(birthDate.Value, eventDate.Value, null, 200, firstCoveringAgeMin, intervalCoveringFarrowingMin, intervalCoveringFarrowingMax, 1, intervalWeaningCovering, 1, 30m, 1m, 1m, 30m, parityMax);
                  isErrorEventParityControl = eventParity < parities[0] || eventParity > parities[2];
                }
              }
              break;

            case BreedingEventKind.Heat:
              // The first heat of the sow runs the parity control, passing the event date twice;
              // later heats and coverings skip it, because isParityControlled stays true until the
              // next sow.
              if (!isParityControlled)
              {
                int intervalWeaningCovering = Convert.ToInt32(preferenceDefinitions.First(item => item.PreferenceId == Preference.IntervalWeaningCoveringInDay).MaxValue);
                int[] parities = BreederRule.GetLastParity(birthDate.Value, eventDate.Value, eventDate.Value, 200, firstCoveringAgeMin, intervalCoveringFarrowingMin, intervalCoveringFarrowingMax, 1, intervalWeaningCovering, 1, 30m, 1m, 1m, 30m, parityMax);
                isErrorEventParityControl = eventParity < parities[0] || eventParity > parities[2];
                isParityControlled = true;
              }
              // Consecutive heats extend the run; if heatNumberMax were 2, the third heat in a row
              // is flagged and so is every further one.
              if (previousEventKind == BreedingEventKind.Heat)
              {
                heatNumber++;
                isErrorHeatNumber = heatNumber > heatNumberMax;
              }
              else
              {
                // Any other previous kind restarts the run, so a heat after a covering counts as
                // the first of a new run.
                heatNumber = 1;
              }
              break;

            case BreedingEventKind.Covering:
              // Same once-per-sow parity control as for a heat; whichever of the two comes first
              // runs it.
              if (!isParityControlled)
              {
                int intervalWeaningCovering = Convert.ToInt32(preferenceDefinitions.First(item => item.PreferenceId == Preference.IntervalWeaningCoveringInDay).MaxValue);
                int[] parities = BreederRule.GetLastParity(birthDate.Value, eventDate.Value, eventDate.Value, 200, firstCoveringAgeMin, intervalCoveringFarrowingMin, intervalCoveringFarrowingMax, 1, intervalWeaningCovering, 1, 30m, 1m, 1m, 30m, parityMax);
                isErrorEventParityControl = eventParity < parities[0] || eventParity > parities[2];
                isParityControlled = true;
              }
              // The count is compared for equality, so only the covering that first exceeds the
              // maximum is flagged: with a maximum of 3 the fourth covering of the parity is
              // flagged and a fifth is not.
              coveringNumber++;
              isErrorCoveringNumber = coveringNumber == coveringNumberMax + 1;
              // First-covering age is checked on the first covering of parity 1 only, and only
              // when the birth date is known; a covering at 200 days with a minimum of 210 is
              // flagged.
              if (coveringNumber == 1 && eventParity == 1 && birthDate.HasValue)
                isErrorFirstCoveringAge = (eventDate.Value - birthDate.Value).Days < firstCoveringAgeMin;
              // From the second covering on, the interval to the previous covering must lie within
              // both limits; coveringDate is set here, because it is cleared only together with
              // coveringNumber.
              if (coveringNumber > 1)
              {
                int interval = (eventDate.Value - coveringDate.Value).Days;
                isErrorIntervalCoveringCovering = interval < intervalCoveringCoveringMin || interval > intervalCoveringCoveringMax;
              }
              // Updating coveringDate after the interval check keeps the previous covering
              // available to it; the later interval checks then measure from this latest covering.
              coveringDate = eventDate;
              break;

            case BreedingEventKind.Ultrasonography:
              if (previousEventKind == BreedingEventKind.Ultrasonography)
              {
                ultrasonographyNumber++;
                // Consecutive ultrasonographies extend the run, counted the same way as heats
                // against ultrasonographyNumberMax.
                isErrorUltrasonographyNumber = ultrasonographyNumber > ultrasonographyNumberMax;
              }
              else
              {
                // Any other previous kind restarts the ultrasonography run at 1.
                ultrasonographyNumber = 1;
              }
              // The covering-to-ultrasonography interval is skipped when the parity has no
              // covering yet.
              if (coveringDate.HasValue)
              {
                int interval = (eventDate.Value - coveringDate.Value).Days;
                isErrorIntervalCoveringUltrasonography = interval < intervalCoveringUltrasonographyMin || interval > intervalCoveringUltrasonographyMax;
              }
              break;

            case BreedingEventKind.Abortion:
              // An abortion with no covering in the parity skips the interval check; abortionDate
              // is still kept for an adoptive weaning that may follow.
              if (coveringDate.HasValue)
              {
                int interval = (eventDate.Value - coveringDate.Value).Days;
                isErrorIntervalCoveringAbortion = interval < intervalCoveringAbortionMin || interval > intervalCoveringAbortionMax;
              }
              abortionDate = eventDate;
              break;

            case BreedingEventKind.Farrowing:
              // The litter counts come from the farrowing event through
              // ICareerIntegrityBreedingFarrowing and are kept until the parity's full weaning.
              ICareerIntegrityBreedingFarrowing farrowing = breedingEvent as ICareerIntegrityBreedingFarrowing;
              livebornNumber = farrowing.LivebornNumber;
              adoptedNumber = farrowing.AdoptedNumber;
              removedNumber = farrowing.RemovedNumber;
              deadNumber = farrowing.DeadNumber;
              // A farrowing opens the litter span at its date; the weaning sets the end.
              litterEventKind = BreedingEventKind.Farrowing;
              litterStartDate = eventDate;
              farrowingDate = eventDate;
              // With limits of 110 and 120, a covering on day 0 and a farrowing on day 116 pass,
              // while a farrowing on day 121 is flagged.
              if (coveringDate.HasValue)
              {
                int interval = (eventDate.Value - coveringDate.Value).Days;
                isErrorIntervalCoveringFarrowing = interval < intervalCoveringFarrowingMin || interval > intervalCoveringFarrowingMax;
              }
              break;

            case BreedingEventKind.Weaning:
              ICareerIntegrityBreedingWeaning weaning = breedingEvent as ICareerIntegrityBreedingWeaning;
              // Natures other than the three below set no flag here; only the herd change above
              // applies to them.
              switch (eventNature)
              {
                case BreedingEventNature.PartialWeaning:
                  // A partial weaning only stores its count, replacing any earlier partial count
                  // of the parity; the balance waits for the full weaning.
                  partialWeanedNumber = weaning.WeanedByNumber;
                  break;

                case BreedingEventNature.Weaning:
                  // The full weaning count includes the stored partial count. With 12 liveborn, 2
                  // adopted, 1 removed, 1 dead, a partial weaning of 4 and a full weaning of 8: 12
                  // + 2 - 1 - 1 - 12 = 0, so no balance error.
                  int weanedNumber = weaning.WeanedByNumber + partialWeanedNumber;
                  totalWeanedNumber += weanedNumber;
                  // The litter span ends at this weaning, which the overlap check of the next
                  // parity uses.
                  litterEndDate = eventDate;
                  if (farrowingDate.HasValue)
                  {
                    // Lactation runs from the farrowing to this weaning in whole days; with a
                    // lactationMax of 35, 36 days is flagged, and 0 days is flagged only when
                    // piglets were weaned.
                    int lactation = (eventDate.Value - farrowingDate.Value).Days;
                    isErrorLactationDuration = lactation < lactationMin + (totalWeanedNumber > 0 ? 1 : 0) || lactation > lactationMax;
                  }
                  isErrorPigletsUnvalidBalance = livebornNumber + adoptedNumber - removedNumber - deadNumber - weanedNumber != 0;
                  break;

                case BreedingEventNature.AdoptiveWeaning:
                  // Adoptive weaning data come from ICareerIntegrityBreedingAdoptiveWeaning, whose
                  // adopted, removed and dead counts are separate from the farrowing's counts.
                  ICareerIntegrityBreedingAdoptiveWeaning adoptiveWeaning = breedingEvent as ICareerIntegrityBreedingAdoptiveWeaning;
                  int adoptiveWeanedNumber = adoptiveWeaning.WeanedByNumber;
                  int? weanedAverageAge = adoptiveWeaning.WeanedAverageAge;
                  // The adoptive count is added to the parity total, which raises the lactation
                  // minimum to 1 day once any piglet has been weaned.
                  totalWeanedNumber += adoptiveWeanedNumber;
                  litterEndDate = eventDate;
                  // Right after an abortion the adoptive weaning itself becomes the litter,
                  // starting and ending on this date, and lactation is measured from the abortion.
                  if (previousEventKind == BreedingEventKind.Abortion)
                  {
                    litterEventKind = BreedingEventKind.Abortion;
                    litterStartDate = eventDate;
                  }
                  // Otherwise lactation is measured from the farrowing when the parity's litter
                  // began with one; when no litter was opened the duration check is skipped.
                  if ((litterEventKind == BreedingEventKind.Farrowing && farrowingDate.HasValue) || (litterEventKind == BreedingEventKind.Abortion && abortionDate.HasValue))
                  {
                    DateTime litterDate = litterEventKind == BreedingEventKind.Farrowing ? farrowingDate.Value : abortionDate.Value;
                    int lactation = (eventDate.Value - litterDate).Days;
                    isErrorLactationDuration = lactation < lactationMin + (totalWeanedNumber > 0 ? 1 : 0) || lactation > lactationMax;
                  }
                  // Lactation breaking: the implied birth date of the weaned piglets, this date
                  // minus their average age, must not fall after the previous event. Weaning on
                  // day 30 with an average age of 21 gives day 9; a previous event on day 5 is
                  // flagged, one on day 10 is not.
                  if (weanedAverageAge.HasValue)
                    isErrorLactationBreaking = adoptiveWeanedNumber > 0 && DateHelper.IsGreaterThan(eventDate.Value.AddDays(-weanedAverageAge.Value), previousEventDate, DateComparisonType.DateOnly);
                  // The adoptive balance uses only this event's counts: adopted minus removed,
                  // dead and weaned must be zero, so 10 - 1 - 1 - 8 = 0 passes.
                  isErrorPigletsUnvalidBalance = adoptiveWeaning.AdoptedNumber - adoptiveWeaning.RemovedNumber - adoptiveWeaning.DeadNumber - adoptiveWeanedNumber != 0;
                  break;
              }
              break;

            case BreedingEventKind.Exit:
              // Culling is tracked only in error-report mode. When earlier events of the sow
              // already had errors, their rows are marked culled as well; this event's own row and
              // later rows take isCulled directly.
              if (isErrorReport && eventNature == BreedingEventNature.Culling)
              {
                isCulled = true;
                if (isSowWithError)
                  CareerErrorCheckReportUpdate(businessResult.Value, sowId.Value);
              }
              break;
          }

          // Error-report mode adds one full row per event, whatever its flags; otherwise only the
          // four major flags are evaluated and the sow is summarised later.
          if (isErrorReport)
          {
            // The temporary report exists only to reuse the classifier; a true result marks the
            // sow for a later culling update.
            if (IsCareerMinorMajorError(new CareerIntegrityReport()
            {
              IsEventCombinatoricsError = isErrorEventCombinatorics,
              IsOverlapLitters = isErrorOverlapLitter,
              IsHoleInLittersRank = isErrorHoleInLittersRank,
              IsTwoSameEventsOnSameDateError = isErrorTwoSameEventsOnSameDate,
              IsGapBetweenTwoConsecutiveLittersError = isErrorGapBetweenTwoConsecutiveLitters,
              IsEntryAgeMinError = isErrorEntryAgeMin,
              IsFirstCoveringAgeError = isErrorFirstCoveringAge,
              IsEventParityControlError = isErrorEventParityControl,
              IsEventParityMaxError = isErrorEventParityMax,
              IsHeatNumberError = isErrorHeatNumber,
              IsCoveringNumberError = isErrorCoveringNumber,
              IsUltrasonographyNumberError = isErrorUltrasonographyNumber,
              IsIntervalCoveringCoveringError = isErrorIntervalCoveringCovering,
              IsIntervalCoveringUltrasonographyError = isErrorIntervalCoveringUltrasonography,
              IsIntervalCoveringAbortionError = isErrorIntervalCoveringAbortion,
              IsIntervalCoveringFarrowingError = isErrorIntervalCoveringFarrowing,
              IsLactationDurationError = isErrorLactationDuration,
              IsLactationBreakingError = isErrorLactationBreaking,
              IsPigletsUnvalidBalance = isErrorPigletsUnvalidBalance
            }))
            {
              // The flag is never cleared within a sow, so one faulty event is enough for a later
              // culling to update all earlier rows of that sow.
              isSowWithError = true;
            }

            // The Value reads require a farm, a sow, a production unit and an event date on every
            // reported event; the combinatorics label is empty unless the combination was
            // unmatched.
            businessResult.Value.Add(new CareerIntegrityReport()
            {
              FarmId = farmId.Value,
              BreederId = sowId.Value,
              AdditionalNo = additionalNo,
              ProductionUnitId = eventProductionUnitId.Value,
              Parity = eventParity,
              EventKind = eventKind,
              EventDate = eventDate.Value,
              IsCulled = isCulled,
              IsEventCombinatoricsError = isErrorEventCombinatorics,
              EventCombinatorics = eventCombinatoricsLabel,
              IsOverlapLitters = isErrorOverlapLitter,
              IsHoleInLittersRank = isErrorHoleInLittersRank,
              IsGapBetweenTwoConsecutiveLittersError = isErrorGapBetweenTwoConsecutiveLitters,
              IsEntryAgeMinError = isErrorEntryAgeMin,
              IsFirstCoveringAgeError = isErrorFirstCoveringAge,
              IsEventParityControlError = isErrorEventParityControl,
              IsEventParityMaxError = isErrorEventParityMax,
              IsHeatNumberError = isErrorHeatNumber,
              IsCoveringNumberError = isErrorCoveringNumber,
              IsUltrasonographyNumberError = isErrorUltrasonographyNumber,
              IsTwoSameEventsOnSameDateError = isErrorTwoSameEventsOnSameDate,
              IsIntervalCoveringCoveringError = isErrorIntervalCoveringCovering,
              IsIntervalCoveringUltrasonographyError = isErrorIntervalCoveringUltrasonography,
              IsIntervalCoveringAbortionError = isErrorIntervalCoveringAbortion,
              IsIntervalCoveringFarrowingError = isErrorIntervalCoveringFarrowing,
              IsLactationDurationError = isErrorLactationDuration,
              IsLactationBreakingError = isErrorLactationBreaking,
              IsPigletsUnvalidBalance = isErrorPigletsUnvalidBalance
            });
          }
          else if (IsCareerMajorError(new CareerIntegrityReport()
          {
            IsEventCombinatoricsError = isErrorEventCombinatorics,
            IsOverlapLitters = isErrorOverlapLitter,
            IsHoleInLittersRank = isErrorHoleInLittersRank,
            IsTwoSameEventsOnSameDateError = isErrorTwoSameEventsOnSameDate
          }))
          {
            // Once set, the flag stays until the next sow, so a single major error is enough for
            // the summary row.
            isSowWithMajorError = true;
          }
        }
      }

      // Last sow
      if (!isErrorReport && isSowWithMajorError)
      {
        // The last sow never meets a following sow, so its summary row is added here; with an
        // empty sows list the flag is still false and no null identity is read.
        businessResult.Value.Add(new CareerIntegrityReport()
        {
          FarmId = farmId.Value,
          BreederId = sowId.Value,
          AdditionalNo = additionalNo
        });
      }

      // In error-report mode the rows follow sow and event order; otherwise there is one row per
      // sow with a major error, in list order.
      return businessResult;
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Career report error check report update.
    /// </summary>
    /// <param name="report">Report.</param>
    /// <param name="breederId">Breeder ID.</param>
    private static void CareerErrorCheckReportUpdate(List<CareerIntegrityReport> report, Guid breederId)
    {
      // Walks back from the end of the report while rows belong to this breeder; rows are appended
      // sow by sow, so the walk stops at the first row of an earlier sow. With rows for A, B, B
      // and breederId B, the last two are marked.
      for (int i = report.Count - 1; i >= 0 && GuidHelper.IsEqual(report[i].BreederId, breederId); i--)
      {
        report[i].IsCulled = true;
      }
    }

    #endregion

    #region Return value methods
            
    /// <summary>
    /// Determines if it's a minor error.
    /// </summary>
    /// <param name="report">career full report</param>
    /// <returns>True if it's an minor error (warning), otherwise false.</returns>
    public static bool IsCareerMinorError(CareerIntegrityReport report)
    {
      // Fifteen flags count as minor; the four remaining ones belong to IsCareerMajorError, so
      // together the two methods cover every flag that Check sets.
      return report.IsGapBetweenTwoConsecutiveLittersError || report.IsEntryAgeMinError || report.IsFirstCoveringAgeError || report.IsEventParityControlError || report.IsEventParityMaxError || report.IsHeatNumberError || report.IsCoveringNumberError || report.IsUltrasonographyNumberError || report.IsIntervalCoveringCoveringError || report.IsIntervalCoveringUltrasonographyError || report.IsIntervalCoveringAbortionError || report.IsIntervalCoveringFarrowingError || report.IsLactationDurationError || report.IsLactationBreakingError || report.IsPigletsUnvalidBalance;
    }

    /// <summary>
    /// Determines if it's a major error
    /// </summary>
    /// <param name="report">Career full report.</param>
    /// <returns>True if it's a major error, otherwise false.</returns>
    public static bool IsCareerMajorError(CareerIntegrityReport report)
    {
      // Major flags are the unmatched event combination, overlapping litters, a hole in the parity
      // ranks and the same event twice on one date; outside error-report mode Check evaluates only
      // these four.
      return report.IsEventCombinatoricsError || report.IsOverlapLitters || report.IsHoleInLittersRank || report.IsTwoSameEventsOnSameDateError;
    }

    /// <summary>
    /// Determines if it's a minor and a major error.
    /// </summary>
    /// <param name="report">career full report</param>
    /// <returns>True if it's a minor or a major error, otherwise false.</returns>
    public static bool IsCareerMinorMajorError(CareerIntegrityReport report)
    {
      // True when any of the nineteen flags is set; Check uses it in error-report mode to mark a
      // sow as having errors.
      return IsCareerMajorError(report) || IsCareerMinorError(report);
    }

    #endregion

    #region Load methods

    /// <summary>
    /// Loads career integrity breeding event rule.
    /// </summary>
    /// <returns>Career integrity breeding event rule.</returns>
    public static Dictionary<CareerIntegrityBreedingEventRule, PhysiologicalHerd> LoadCareerIntegrityBreedingEventRule()
    {
      // Each key is the herd before the event, the previous event's kind and nature, and the
      // current event's kind and nature; each value is the herd after the event, with Other and
      // Paro resolved by Check. A new dictionary is built per call, and any transition missing
      // from it counts as a major error.
      return new Dictionary<CareerIntegrityBreedingEventRule, PhysiologicalHerd>()
      { 
        // Physiological herd = Paro
        {
          new CareerIntegrityBreedingEventRule()
          {
            // The only Paro row: a Paro entry must come right after a transfer exit; any other
            // event before a Paro entry leaves the combination unmatched.
            PhysiologicalHerd = PhysiologicalHerd.Paro,
            EventKind = BreedingEventKind.Exit,
            EventNature = BreedingEventNature.Transfer,
            NextEventKind = BreedingEventKind.Entry,
            NextEventNature = BreedingEventNature.ParoEntry
          },
          PhysiologicalHerd.Paro
        },

        // Physiological herd = Gestation
        {
          new CareerIntegrityBreedingEventRule()
          {
            // A Gestation herd with a gilt entry as previous event is reached through a covering
            // before entry followed by the gilt entry; from there the sow may have an
            // ultrasonography, abortion, farrowing, heat, covering or exit.
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.GiltEntry,
            NextEventKind = BreedingEventKind.Ultrasonography,
            NextEventNature = BreedingEventNature.Ultrasonography
          },
          PhysiologicalHerd.Other
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.GiltEntry,
            NextEventKind = BreedingEventKind.Abortion,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.GiltEntry,
            NextEventKind = BreedingEventKind.Farrowing,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Nursing
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.GiltEntry,
            NextEventKind = BreedingEventKind.Heat,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.GiltEntry,
            NextEventKind = BreedingEventKind.Covering,
            NextEventNature = BreedingEventNature.Covering
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            // Every exit row keeps the herd unchanged, so a later Paro entry is checked from the
            // herd the sow held at her transfer.
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.GiltEntry,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Culling
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.GiltEntry,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Transfer
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            // Paro entry rows keyed on Gestation apply when the sow was in gestation at her
            // transfer, because the Paro row leaves the herd as it was.
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.ParoEntry,
            NextEventKind = BreedingEventKind.Ultrasonography,
            NextEventNature = BreedingEventNature.Ultrasonography
          },
          PhysiologicalHerd.Other
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.ParoEntry,
            NextEventKind = BreedingEventKind.Abortion,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.ParoEntry,
            NextEventKind = BreedingEventKind.Farrowing,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Nursing
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.ParoEntry,
            NextEventKind = BreedingEventKind.Heat,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.ParoEntry,
            NextEventKind = BreedingEventKind.Covering,
            NextEventNature = BreedingEventNature.Covering
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.ParoEntry,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Culling
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.ParoEntry,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Transfer
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            // After a positive or doubtful ultrasonography the sow is still in Gestation; a
            // further ultrasonography is resolved through Other by its own result.
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyPositive,
            NextEventKind = BreedingEventKind.Ultrasonography,
            NextEventNature = BreedingEventNature.Ultrasonography
          },
          PhysiologicalHerd.Other
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyPositive,
            NextEventKind = BreedingEventKind.Abortion,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyPositive,
            NextEventKind = BreedingEventKind.Farrowing,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Nursing
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyPositive,
            NextEventKind = BreedingEventKind.Heat,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyPositive,
            NextEventKind = BreedingEventKind.Covering,
            NextEventNature = BreedingEventNature.Covering
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyPositive,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Culling
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyPositive,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Transfer
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyDoubtful,
            NextEventKind = BreedingEventKind.Ultrasonography,
            NextEventNature = BreedingEventNature.Ultrasonography
          },
          PhysiologicalHerd.Other
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyDoubtful,
            NextEventKind = BreedingEventKind.Abortion,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyDoubtful,
            NextEventKind = BreedingEventKind.Farrowing,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Nursing
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyDoubtful,
            NextEventKind = BreedingEventKind.Heat,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyDoubtful,
            NextEventKind = BreedingEventKind.Covering,
            NextEventNature = BreedingEventNature.Covering
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyDoubtful,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Culling
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyDoubtful,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Transfer
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            // Gestation rows with a full or adoptive weaning as previous event let a sow in
            // gestation go through adoptive weanings and then continue with the usual gestation
            // events.
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.Weaning,
            NextEventKind = BreedingEventKind.Ultrasonography,
            NextEventNature = BreedingEventNature.Ultrasonography
          },
          PhysiologicalHerd.Other
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.Weaning,
            NextEventKind = BreedingEventKind.Abortion,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.Weaning,
            NextEventKind = BreedingEventKind.Farrowing,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Nursing
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            // An adoptive weaning in gestation keeps the Gestation herd here, whereas the fallback
            // switch would empty the sow.
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.Weaning,
            NextEventKind = BreedingEventKind.Weaning,
            NextEventNature = BreedingEventNature.AdoptiveWeaning
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.Weaning,
            NextEventKind = BreedingEventKind.Heat,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.Weaning,
            NextEventKind = BreedingEventKind.Covering,
            NextEventNature = BreedingEventNature.Covering
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.Weaning,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Culling
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.Weaning,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Transfer
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.AdoptiveWeaning,
            NextEventKind = BreedingEventKind.Ultrasonography,
            NextEventNature = BreedingEventNature.Ultrasonography
          },
          PhysiologicalHerd.Other
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.AdoptiveWeaning,
            NextEventKind = BreedingEventKind.Abortion,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.AdoptiveWeaning,
            NextEventKind = BreedingEventKind.Farrowing,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Nursing
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.AdoptiveWeaning,
            NextEventKind = BreedingEventKind.Weaning,
            NextEventNature = BreedingEventNature.AdoptiveWeaning
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.AdoptiveWeaning,
            NextEventKind = BreedingEventKind.Heat,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.AdoptiveWeaning,
            NextEventKind = BreedingEventKind.Covering,
            NextEventNature = BreedingEventNature.Covering
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.AdoptiveWeaning,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Culling
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.AdoptiveWeaning,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Transfer
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            // The usual gestation path starts from a covering: a repeat covering stays in
            // Gestation, while a heat or an abortion empties the sow.
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Covering,
            EventNature = BreedingEventNature.Covering,
            NextEventKind = BreedingEventKind.Ultrasonography,
            NextEventNature = BreedingEventNature.Ultrasonography
          },
          PhysiologicalHerd.Other
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Covering,
            EventNature = BreedingEventNature.Covering,
            NextEventKind = BreedingEventKind.Abortion,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Covering,
            EventNature = BreedingEventNature.Covering,
            NextEventKind = BreedingEventKind.Farrowing,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Nursing
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Covering,
            EventNature = BreedingEventNature.Covering,
            NextEventKind = BreedingEventKind.Heat,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Covering,
            EventNature = BreedingEventNature.Covering,
            NextEventKind = BreedingEventKind.Covering,
            NextEventNature = BreedingEventNature.Covering
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Covering,
            EventNature = BreedingEventNature.Covering,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Culling
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Covering,
            EventNature = BreedingEventNature.Covering,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Transfer
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            // A covering recorded before entry may be followed by the gilt entry, which keeps the
            // sow in Gestation.
            PhysiologicalHerd = PhysiologicalHerd.Gestation,
            EventKind = BreedingEventKind.Covering,
            EventNature = BreedingEventNature.CoveringBeforeEntry,
            NextEventKind = BreedingEventKind.Entry,
            NextEventNature = BreedingEventNature.GiltEntry
          },
          PhysiologicalHerd.Gestation
        },

        // Physiological herd = Nursing
        {
          new CareerIntegrityBreedingEventRule()
          {
            // Nursing has three rows: a full weaning empties the sow, a partial weaning keeps her
            // nursing, and a full weaning after a partial one empties her; any other event during
            // nursing, a second partial weaning included, is unmatched.
            PhysiologicalHerd = PhysiologicalHerd.Nursing,
            EventKind = BreedingEventKind.Farrowing,
            EventNature = BreedingEventNature.Default,
            NextEventKind = BreedingEventKind.Weaning,
            NextEventNature = BreedingEventNature.Weaning
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Nursing,
            EventKind = BreedingEventKind.Farrowing,
            EventNature = BreedingEventNature.Default,
            NextEventKind = BreedingEventKind.Weaning,
            NextEventNature = BreedingEventNature.PartialWeaning
          },
          PhysiologicalHerd.Nursing
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Nursing,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.PartialWeaning,
            NextEventKind = BreedingEventKind.Weaning,
            NextEventNature = BreedingEventNature.Weaning
          },
          PhysiologicalHerd.Empty
        },
      
        // Physiological herd = Empty
        {
          new CareerIntegrityBreedingEventRule()
          {
            // A sow's first event, with no previous event, matches only a gilt entry or a covering
            // before entry, since herd Empty with kind None appears only in these two rows.
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.None,
            EventNature = BreedingEventNature.Default,
            NextEventKind = BreedingEventKind.Entry,
            NextEventNature = BreedingEventNature.GiltEntry
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.None,
            EventNature = BreedingEventNature.Default,
            NextEventKind = BreedingEventKind.Covering,
            NextEventNature = BreedingEventNature.CoveringBeforeEntry
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            // After a gilt entry into the Empty herd the sow may show heat, be covered or exit,
            // but may not go straight to an ultrasonography or a farrowing.
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.GiltEntry,
            NextEventKind = BreedingEventKind.Heat,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.GiltEntry,
            NextEventKind = BreedingEventKind.Covering,
            NextEventNature = BreedingEventNature.Covering
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.GiltEntry,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Culling
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.GiltEntry,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Transfer
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            // A Paro entry into the Empty herd allows the same next events as a gilt entry.
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.ParoEntry,
            NextEventKind = BreedingEventKind.Heat,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.ParoEntry,
            NextEventKind = BreedingEventKind.Covering,
            NextEventNature = BreedingEventNature.Covering
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.ParoEntry,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Culling
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Entry,
            EventNature = BreedingEventNature.ParoEntry,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Transfer
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            // A negative ultrasonography leaves the sow Empty, yet the rows still allow a repeat
            // ultrasonography, an abortion or a farrowing after it.
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyNegative,
            NextEventKind = BreedingEventKind.Ultrasonography,
            NextEventNature = BreedingEventNature.Ultrasonography
          },
          PhysiologicalHerd.Other
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyNegative,
            NextEventKind = BreedingEventKind.Abortion,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyNegative,
            NextEventKind = BreedingEventKind.Farrowing,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Nursing
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyNegative,
            NextEventKind = BreedingEventKind.Heat,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyNegative,
            NextEventKind = BreedingEventKind.Covering,
            NextEventNature = BreedingEventNature.Covering
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyNegative,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Culling
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Ultrasonography,
            EventNature = BreedingEventNature.UltrasonographyNegative,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Transfer
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            // After an abortion the only weaning allowed is an adoptive one, which keeps the sow
            // Empty.
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Abortion,
            EventNature = BreedingEventNature.Default,
            NextEventKind = BreedingEventKind.Weaning,
            NextEventNature = BreedingEventNature.AdoptiveWeaning
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Abortion,
            EventNature = BreedingEventNature.Default,
            NextEventKind = BreedingEventKind.Heat,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Abortion,
            EventNature = BreedingEventNature.Default,
            NextEventKind = BreedingEventKind.Covering,
            NextEventNature = BreedingEventNature.Covering
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Abortion,
            EventNature = BreedingEventNature.Default,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Culling
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Abortion,
            EventNature = BreedingEventNature.Default,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Transfer
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            // An Empty sow after a full or adoptive weaning may take further adoptive weanings, a
            // heat, a covering or an exit.
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.Weaning,
            NextEventKind = BreedingEventKind.Weaning,
            NextEventNature = BreedingEventNature.AdoptiveWeaning
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.Weaning,
            NextEventKind = BreedingEventKind.Heat,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.Weaning,
            NextEventKind = BreedingEventKind.Covering,
            NextEventNature = BreedingEventNature.Covering
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.Weaning,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Culling
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.Weaning,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Transfer
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.AdoptiveWeaning,
            NextEventKind = BreedingEventKind.Weaning,
            NextEventNature = BreedingEventNature.AdoptiveWeaning
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.AdoptiveWeaning,
            NextEventKind = BreedingEventKind.Heat,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.AdoptiveWeaning,
            NextEventKind = BreedingEventKind.Covering,
            NextEventNature = BreedingEventNature.Covering
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.AdoptiveWeaning,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Culling
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Weaning,
            EventNature = BreedingEventNature.AdoptiveWeaning,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Transfer
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            // After anoestrus the table allows a covering or an exit, but no heat.
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Anoestrus,
            EventNature = BreedingEventNature.Default,
            NextEventKind = BreedingEventKind.Covering,
            NextEventNature = BreedingEventNature.Covering
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Anoestrus,
            EventNature = BreedingEventNature.Default,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Culling
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Anoestrus,
            EventNature = BreedingEventNature.Default,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Transfer
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            // Repeated heats keep the sow Empty; the length of the run is checked separately
            // against heatNumberMax.
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Heat,
            EventNature = BreedingEventNature.Default,
            NextEventKind = BreedingEventKind.Heat,
            NextEventNature = BreedingEventNature.Default
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Heat,
            EventNature = BreedingEventNature.Default,
            NextEventKind = BreedingEventKind.Covering,
            NextEventNature = BreedingEventNature.Covering
          },
          PhysiologicalHerd.Gestation
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Heat,
            EventNature = BreedingEventNature.Default,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Culling
          },
          PhysiologicalHerd.Empty
        },
        {
          new CareerIntegrityBreedingEventRule()
          {
            PhysiologicalHerd = PhysiologicalHerd.Empty,
            EventKind = BreedingEventKind.Heat,
            EventNature = BreedingEventNature.Default,
            NextEventKind = BreedingEventKind.Exit,
            NextEventNature = BreedingEventNature.Transfer
          },
          PhysiologicalHerd.Empty
        }
      };
    }
    
    #endregion

    #region Integrity problems methods
    /// <summary>
    /// Builds integrity problems label.
    /// </summary>
    /// <param name="item">Career integrity report.</param>
    /// <param name="isError">True if error, otherwise false.</param>
    /// <returns>Integrity problems label.</returns>
    public static string BuildIntegrityProblemLabel(CareerIntegrityReport item, bool isError)
    {
      // A null item is rejected before any text is built.
      if (item == null)
        throw new ArgumentNullException("item");

      // Texts are appended in a fixed order, each after a comma and a space unless it is the
      // first; an item with no selected flag set gives an empty string.
      string value = string.Empty;

      // Litter management
      if (item.IsEventCombinatoricsError && isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.EventCombinatoricsError");

      // isError selects the set: true keeps only the four major flags, false only the fifteen
      // minor ones; overlapping litters and a rank hole with isError true give their two texts
      // joined by a comma.
      if (item.IsOverlapLitters && isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.OverlapLitters");

      if (item.IsHoleInLittersRank && isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.HoleInLittersRank");

      // From here on the flags require isError to be false, except the same-date flag further
      // down, which is major.
      if (item.IsGapBetweenTwoConsecutiveLittersError && !isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.GapBetweenTwoConsecutiveLittersError");

      if (item.IsEntryAgeMinError && !isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.EntryAgeMinError");

      if (item.IsFirstCoveringAgeError && !isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.FirstCoveringAgeError");

      // Parity control and parity max are separate flags, so one row may carry both texts.
      if (item.IsEventParityControlError && !isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.EventParityControlError");

      if (item.IsEventParityMaxError && !isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.EventParityMaxError");

      if (item.IsHeatNumberError && !isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.HeatNumberError");

      // The covering-number text appears only on the row of the covering that first exceeds the
      // maximum, since Check flags no other.
      if (item.IsCoveringNumberError && !isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.CoveringNumberError");

      if (item.IsUltrasonographyNumberError && !isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.UltrasonographyNumberError");

      // The same-date flag is major, so its text is added only with isError true, even though it
      // sits among the minor checks.
      if (item.IsTwoSameEventsOnSameDateError && isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.TwoSameEventsOnSameDateError");

      if (item.IsIntervalCoveringCoveringError && !isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.IntervalCoveringCoveringError");

      if (item.IsIntervalCoveringUltrasonographyError && !isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.IntervalCoveringUltrasonographyError");

      if (item.IsIntervalCoveringAbortionError && !isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.IntervalCoveringAbortionError");

      if (item.IsIntervalCoveringFarrowingError && !isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.IntervalCoveringFarrowingError");

      // Lactation duration and lactation breaking are separate flags, so one adoptive weaning row
      // may list both.
      if (item.IsLactationDurationError && !isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.LactationDurationError");

      if (item.IsLactationBreakingError && !isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.LactationBreakingError");

      if (item.IsPigletsUnvalidBalance && !isError)
        value += (string.IsNullOrEmpty(value) ? string.Empty : ", ") + ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.PigletsUnvalidBalance");

      // Each text is whatever ApplicationResources returns for the flag's key, so the label's
      // wording comes from that resource.
      return value;
    }
    #endregion
  }
}

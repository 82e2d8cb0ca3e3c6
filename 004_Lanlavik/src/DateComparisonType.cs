/*
 * Date comparison modes 0 to 3. Most extra names alias DateOnly and three alias DateAndTime, while
 * TimeOnly and Month have no other name, so equal values cannot be told apart by a switch or by
 * ToString.
 */
namespace Lanlavik
{
    public enum DateComparisonType
    {
        DateAndTime = 0,
        DateOnly = 1,
        TimeOnly = 2,
        DateAndTimeDay = DateOnly,
        /// <summary>Date et heure, une date nulle ne comparant jamais.</summary>
        DateCanBeNull = DateAndTime,
        ByDay = DateOnly,
        Date = DateOnly,
        DatePart = DateOnly,
        Day = DateOnly,
        Fifteen = DateOnly,
        OnlyDate = DateOnly,
        TruncateToDateWihoutTime = DateOnly,
        WithoutTime = DateOnly,
        ZeroTime = DateOnly,
        DateAndHour = DateAndTime,
        DayOnly = DateOnly,
        Short = DateOnly,
        Month = 3,
        TillTheDay = DateOnly,
        IgnoreTime = DateOnly,
        CompleteDate = DateAndTime,
    }
}

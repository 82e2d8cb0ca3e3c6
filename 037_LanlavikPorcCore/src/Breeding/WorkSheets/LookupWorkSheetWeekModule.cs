using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets
{
    /// <summary>
    /// Weeks come only from the worksheet entity in the params.
    /// </summary>
    public class LookupWorkSheetWeekModule : UICustomLookupModule<LookupWorkSheetWeekModule,
        WorkSheetWeek, string, WorkSheetWeekParams>
    {
        /// <summary>
        /// Gets the entity to be displayed for the given key value.
        /// </summary>
        /// <remarks>Useful when setting the lookup with the current value of a property in the current window.</remarks>
        protected override WorkSheetWeek KeyToEntity(string key)
        {
            // The week list is not checked for null here, unlike the batch lookup; an unknown id
            // gives null.
            return Params.Entity.WorkSheetWeeks.FirstOrDefault(item => item.WeekId == key);
        }

        protected override IEnumerable<WorkSheetWeek> LoadEntities()
        {
            return Params.Entity.WorkSheetWeeks;
        }

        protected override string ViewToText(EntityViewBase<WorkSheetWeek> view)
        {
            if (view == null)
                throw new ArgumentNullException("view");
            // Weeks are shown by week number, while they are keyed by week id.
            return view.Entity.WeekNo;
        }
    }
}

/*
 * Pairs a breeding event kind with its optional date; EventDate stays null when no date is given.
 */
using System;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Common.Tools.DateCalculators
{
    public class DateCalculatorParam
    {
        public BreedingEventKind EventKind
        {
            set;
            get;
        }
        public DateTime? EventDate
        {
            get;
            set;
        }
    }
}

using System;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis
{
    public class DateTimeIntervalView : EntityViewBase<DateTimeInterval>
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<DateTimeInterval, DateTimeIntervalView> DateTimeIntervalViewInstance = new EntityInstanceProperty<DateTimeInterval, DateTimeIntervalView>();
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DateTimeInterval, DateTimeIntervalView, Nullable<DateTime>> StartDateProperty = new EntityValueProperty<DateTimeInterval, DateTimeIntervalView, Nullable<DateTime>>("StartDate");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<DateTime> StartDate
        {
            get
            {
                return this.GetValue<Nullable<DateTime>>(StartDateProperty);
            }
            set
            {
                this.SetValue<Nullable<DateTime>>(StartDateProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DateTimeInterval, DateTimeIntervalView, Nullable<DateTime>> EndDateProperty = new EntityValueProperty<DateTimeInterval, DateTimeIntervalView, Nullable<DateTime>>("EndDate");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<DateTime> EndDate
        {
            get
            {
                return this.GetValue<Nullable<DateTime>>(EndDateProperty);
            }
            set
            {
                this.SetValue<Nullable<DateTime>>(EndDateProperty, value);
            }
        }

        public DateTimeIntervalView()
        {
        }
    }
}

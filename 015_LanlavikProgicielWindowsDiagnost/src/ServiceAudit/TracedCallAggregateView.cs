/*
 * Holds one aggregate row of traced service calls, keyed by service and method name, with a call
 * count and the minimum, maximum and running average of elapsed time, request size and response
 * size. Each stored value is read and written through a static property descriptor with
 * GetValue/SetValue, not through a backing field. UpdateValues folds one TracedCall into these
 * statistics inside a BeginEdit/EndEdit pair. The seconds properties and IsAlerted are computed
 * each time they are read. The four alert flags are plain settable view values, and nothing in
 * this class sets them.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Progiciel.Windows.Diagnostics.ServiceAudit
{
    public class TracedCallAggregateView : EntityViewBase<TracedCallAggregate>
    {
        /// <summary>
        /// Each EntityValueProperty is built with the name of the property it backs, as a string.
        /// The string and the property name match throughout, so renaming one without the other
        /// breaks that match.
        /// </summary>
        public static readonly EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, string> ServiceNameProperty = new EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, string>("ServiceName");
        /// <summary>
        /// Accesseur de lecture/écriture sur la propriété ServiceName
        /// </summary>
        public string ServiceName
        {
            get { return GetValue(ServiceNameProperty); }
            set { SetValue(ServiceNameProperty, value); }
        }

        public static readonly EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, string> MethodNameProperty = new EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, string>("MethodName");
        /// <summary>
        /// Accesseur de lecture/écriture sur la propriété MethodName
        /// </summary>
        public string MethodName
        {
            get { return GetValue(MethodNameProperty); }
            set { SetValue(MethodNameProperty, value); }
        }

        /// <summary>
        /// NbCall counts the calls merged by UpdateValues. The average formulas there rely on it
        /// already including the current call.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Nb")]
        public static readonly EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Int32> NbCallProperty = new EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Int32>("NbCall");
        /// <summary>
        /// Accesseur de lecture/écriture sur la propriété NbCall
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Nb")]
        public Int32 NbCall
        {
            get { return GetValue(NbCallProperty); }
            set { SetValue(NbCallProperty, value); }
        }

        /// <summary>
        /// Nullable, so null means no sample yet. While it is null, UpdateValues uses the incoming
        /// value instead.
        /// </summary>
        public static readonly EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Double>> MinEllapsedTimeProperty = new EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Double>>("MinEllapsedTime");
        /// <summary>
        /// Accesseur de lecture/écriture sur la propriété MinEllapsedTime
        /// </summary>
        public Nullable<Double> MinEllapsedTime
        {
            get { return GetValue(MinEllapsedTimeProperty); }
            set { SetValue(MinEllapsedTimeProperty, value); }
        }

        /// <summary>
        /// Read-only derived value: the stored value divided by 1000, staying null when the source
        /// is null; for example, 1500 becomes 1.5. DependOn names MinEllapsedTime as the property
        /// it is computed from.
        /// </summary>
        [DependOn("MinEllapsedTime")]
        public Nullable<Double> MinEllapsedTimeInSecond
        {
            get { return MinEllapsedTime.HasValue ? MinEllapsedTime / 1000d : null; }
        }

        public static readonly EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Double>> MaxEllapsedTimeProperty = new EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Double>>("MaxEllapsedTime");
        /// <summary>
        /// Accesseur de lecture/écriture sur la propriété MaxEllapsedTime
        /// </summary>
        public Nullable<Double> MaxEllapsedTime
        {
            get { return GetValue(MaxEllapsedTimeProperty); }
            set { SetValue(MaxEllapsedTimeProperty, value); }
        }

        /// <summary>
        /// Same conversion as MinEllapsedTimeInSecond, applied to MaxEllapsedTime.
        /// </summary>
        [DependOn("MaxEllapsedTime")]
        public Nullable<Double> MaxEllapsedTimeInSecond
        {
            get { return MaxEllapsedTime.HasValue ? MaxEllapsedTime / 1000d : null; }
        }

        public static readonly EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Double>> MoyEllapsedTimeProperty = new EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Double>>("MoyEllapsedTime");
        /// <summary>
        /// Accesseur de lecture/écriture sur la propriété MoyEllapsedTime
        /// </summary>
        public Nullable<Double> MoyEllapsedTime
        {
            get { return GetValue(MoyEllapsedTimeProperty); }
            set { SetValue(MoyEllapsedTimeProperty, value); }
        }

        /// <summary>
        /// Same conversion, applied to the running average; for example, an average of 250 reads as
        /// 0.25.
        /// </summary>
        [DependOn("MoyEllapsedTime")]
        public Nullable<Double> MoyEllapsedTimeInSecond
        {
            get { return MoyEllapsedTime.HasValue ? MoyEllapsedTime / 1000d : null; }
        }

        /// <summary>
        /// The request and response size values are Int64, so their running averages in
        /// UpdateValues use integer division and drop the fraction at each step.
        /// </summary>
        public static readonly EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Int64>> MinRequestSizeproperty = new EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Int64>>("MinRequestSize");
        /// <summary>
        /// Accesseur de lecture/écriture sur la propriété MinRequestSize
        /// </summary>
        public Nullable<Int64> MinRequestSize
        {
            get { return GetValue(MinRequestSizeproperty); }
            set { SetValue(MinRequestSizeproperty, value); }
        }

        public static readonly EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Int64>> MaxRequestSizeproperty = new EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Int64>>("MaxRequestSize");
        /// <summary>
        /// Accesseur de lecture/écriture sur la propriété MaxRequestSize
        /// </summary>
        public Nullable<Int64> MaxRequestSize
        {
            get { return GetValue(MaxRequestSizeproperty); }
            set { SetValue(MaxRequestSizeproperty, value); }
        }

        public static readonly EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Int64>> MoyRequestSizeproperty = new EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Int64>>("MoyRequestSize");
        /// <summary>
        /// Accesseur de lecture/écriture sur la propriété MoyRequestSize
        /// </summary>
        public Nullable<Int64> MoyRequestSize
        {
            get { return GetValue(MoyRequestSizeproperty); }
            set { SetValue(MoyRequestSizeproperty, value); }
        }

        public static readonly EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Int64>> MinResponseSizeProperty = new EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Int64>>("MinResponseSize");
        /// <summary>
        /// Accesseur de lecture/écriture sur la propriété MinResponseSize
        /// </summary>
        public Nullable<Int64> MinResponseSize
        {
            get { return GetValue(MinResponseSizeProperty); }
            set { SetValue(MinResponseSizeProperty, value); }
        }

        public static readonly EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Int64>> MaxResponseSizeProperty = new EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Int64>>("MaxResponseSize");
        /// <summary>
        /// Accesseur de lecture/écriture sur la propriété MaxResponseSize
        /// </summary>
        public Nullable<Int64> MaxResponseSize
        {
            get { return GetValue(MaxResponseSizeProperty); }
            set { SetValue(MaxResponseSizeProperty, value); }
        }

        public static readonly EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Int64>> MoyResponseSizeProperty = new EntityValueProperty<TracedCallAggregate, TracedCallAggregateView, Nullable<Int64>>("MoyResponseSize");
        /// <summary>
        /// Accesseur de lecture/écriture sur la propriété MoyResponseSize
        /// </summary>
        public Nullable<Int64> MoyResponseSize
        {
            get { return GetValue(MoyResponseSizeProperty); }
            set { SetValue(MoyResponseSizeProperty, value); }
        }

        /// <summary>
        /// The alert flags use ViewValueProperty descriptors, declared without the
        /// TracedCallAggregate type parameter that the statistics use. Within this class they are
        /// only read, by IsAlerted.
        /// </summary>
        public static readonly ViewValueProperty<TracedCallAggregateView, Boolean> IsNumCallAlertedProperty = new ViewValueProperty<TracedCallAggregateView, Boolean>("IsNumCallAlerted");
        /// <summary>
        /// Accesseur de lecture/écriture sur la propriété IsNumCallAlerted
        /// </summary>
        public Boolean IsNumCallAlerted
        {
            get { return GetValue(IsNumCallAlertedProperty); }
            set { SetValue(IsNumCallAlertedProperty, value); }
        }

        public static readonly ViewValueProperty<TracedCallAggregateView, Boolean> IsRequestSizeAlertedProperty = new ViewValueProperty<TracedCallAggregateView, Boolean>("IsRequestSizeAlerted");
        /// <summary>
        /// Accesseur de lecture/écriture sur la propriété IsRequestSizeAlerted
        /// </summary>
        public Boolean IsRequestSizeAlerted
        {
            get { return GetValue(IsRequestSizeAlertedProperty); }
            set { SetValue(IsRequestSizeAlertedProperty, value); }
        }

        public static readonly ViewValueProperty<TracedCallAggregateView, Boolean> IsResponseSizeAlertedProperty = new ViewValueProperty<TracedCallAggregateView, Boolean>("IsResponseSizeAlerted");
        /// <summary>
        /// Accesseur de lecture/écriture sur la propriété IsResponseSizeAlerted
        /// </summary>
        public Boolean IsResponseSizeAlerted
        {
            get { return GetValue(IsResponseSizeAlertedProperty); }
            set { SetValue(IsResponseSizeAlertedProperty, value); }
        }

        public static readonly ViewValueProperty<TracedCallAggregateView, Boolean> IsEllapsedTimeAlertedProperty = new ViewValueProperty<TracedCallAggregateView, Boolean>("IsEllapsedTimeAlerted");
        /// <summary>
        /// Accesseur de lecture/écriture sur la propriété IsEllapsedTimeAlerted
        /// </summary>
        public Boolean IsEllapsedTimeAlerted
        {
            get { return GetValue(IsEllapsedTimeAlertedProperty); }
            set { SetValue(IsEllapsedTimeAlertedProperty, value); }
        }

        /// <summary>
        /// True when at least one of the four flags is set. The DependOn attributes list exactly
        /// the flags the expression reads, so a new flag must be added to both the expression and
        /// the attribute list.
        /// </summary>
        [DependOn("IsResponseSizeAlerted")]
        [DependOn("IsRequestSizeAlerted")]
        [DependOn("IsNumCallAlerted")]
        [DependOn("IsEllapsedTimeAlerted")]
        public Boolean IsAlerted
        {
            get
            {
                return IsNumCallAlerted || IsRequestSizeAlerted || IsResponseSizeAlerted || IsEllapsedTimeAlerted;
            }
        }

        /// <summary>
        /// Merges one call into the aggregate. All ten assignments sit between BeginEdit and
        /// EndEdit, so they are made as a single edit on the view.
        /// </summary>
        internal void UpdateValues(TracedCall call)
        {
            BeginEdit();
            // Incremented before the averages, so that NbCall - 1 is the number of calls already
            // averaged and NbCall is the count including this one.
            NbCall += 1;
            // While the minimum is null, ?? substitutes the call's own value, so Math.Min compares
            // that value with itself and the first call becomes the minimum. The same pattern
            // seeds every Min and Max below.
            MinEllapsedTime = Math.Min(MinEllapsedTime ?? call.EllapsedTime, call.EllapsedTime);
            MaxEllapsedTime = Math.Max(MaxEllapsedTime ?? call.EllapsedTime, call.EllapsedTime);
            // Running mean: the old average times the previous count, plus the new value, divided
            // by the new count. For example, an average of 200 over 2 calls and a new call of 500
            // give (200 * 2 + 500) / 3 = 300. If the average is null, the lifted arithmetic yields
            // null and ?? seeds it with the call's value.
            MoyEllapsedTime = (MoyEllapsedTime * (NbCall - 1) + call.EllapsedTime) / NbCall ?? call.EllapsedTime;
            MinRequestSize = Math.Min(MinRequestSize ?? call.SizeRequest, call.SizeRequest);
            MaxRequestSize = Math.Max(MaxRequestSize ?? call.SizeRequest, call.SizeRequest);
            // Integer arithmetic here: an average of 10 over 2 calls and a new size of 15 give 35
            // / 3 = 11. The next call then averages from 11, not from 11.67.
            MoyRequestSize = ((MoyRequestSize * (NbCall - 1) + call.SizeRequest) / NbCall) ?? call.SizeRequest; 
            MinResponseSize = Math.Min(MinResponseSize ?? call.SizeResponse, call.SizeResponse);
            MaxResponseSize = Math.Max(MaxResponseSize ?? call.SizeResponse, call.SizeResponse);
            // Same pattern as the request size average, applied to response sizes.
            MoyResponseSize = ((MoyResponseSize * (NbCall - 1) + call.SizeResponse) / NbCall) ?? call.SizeResponse;
            EndEdit();
        }
    }
}

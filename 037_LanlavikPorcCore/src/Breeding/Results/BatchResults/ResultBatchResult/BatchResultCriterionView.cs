/*
 * Exposes the fields of a BatchResultCriterion entity as typed, settable properties so that other
 * code can read and write them through a view object. Each field is paired with a public static
 * EntityValueProperty descriptor, built once from the field's name string and its value type. The
 * matching instance property holds no backing field of its own: its getter calls the base GetValue
 * with that descriptor and its setter calls the base SetValue with it, so storage and any change
 * handling stay in EntityViewBase. A final static EntityInstanceProperty descriptor stands for the
 * view's instance as a whole.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
using Lanlavik.Porc.Core.Breeding.Results.BatchResults;
using Lanlavik.Windows;
using Lanlavik.Porc.Core.Breeding.Results.BatchResults;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults.ResultBatchResult
{
    /// <summary>
    /// View over BatchResultCriterion whose properties all route through EntityViewBase, so this
    /// class keeps no per-instance fields of its own. Values fall into a few kinds: nullable ints
    /// for counts and identifiers, nullable decimals for rates and averages, nullable DateTime
    /// values for dates, a nullable Guid for BatchId and plain strings for the two group names.
    /// Setters store what they are given and call nothing else. No count, rate or date here is
    /// derived from another one inside this class.
    /// </summary>
    public class BatchResultCriterionView : EntityViewBase<BatchResultCriterion>
    {

        #region IN
        #region GroupId
		/// <summary>
        /// On BatchResultCriterion, field GroupId : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> GroupIdProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("GroupId");
  

        /// <summary>
        /// On BatchResultCriterion, field GroupId : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> GroupId
        {
            // Reads GroupId by handing GroupIdProperty to the base GetValue. The int? type
            // argument matches the third generic argument of that descriptor, so the value comes
            // back already typed.
            get
            {
                return this.GetValue<System.Nullable<int>>(GroupIdProperty);
            }
            // Passes the new value and GroupIdProperty to the base SetValue. A null is a valid
            // input here and means that no group id is set, which is not the same as the id 0.
            set
            {
                this.SetValue<System.Nullable<int>>(GroupIdProperty, value);
            }
        }
        #endregion

        #region StartDate
		/// <summary>
        /// On BatchResultCriterion, field StartDate : System.Nullable<DateTime>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<System.DateTime>> StartDateProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<System.DateTime>>("StartDate");
  

        /// <summary>
        /// On BatchResultCriterion, field StartDate : System.Nullable<DateTime>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> StartDate
        {
            // Returns StartDate through the base class, keyed by StartDateProperty. A null result
            // means no start date is held, not a default DateTime.
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(StartDateProperty);
            }
            // Stores StartDate unchanged: this setter does not convert the DateTime Kind or cut
            // off the time part. It also does not compare the value with EndDate, so no order
            // between the two is enforced in this class.
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(StartDateProperty, value);
            }
        }
        #endregion

        #region EndDate
		/// <summary>
        /// On BatchResultCriterion, field EndDate : System.Nullable<DateTime>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<System.DateTime>> EndDateProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<System.DateTime>>("EndDate");
  

        /// <summary>
        /// On BatchResultCriterion, field EndDate : System.Nullable<DateTime>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> EndDate
        {
            // Returns EndDate by looking up EndDateProperty in the base store. The nullable
            // DateTime lets an open-ended range be read as null.
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(EndDateProperty);
            }
            // Writes EndDate through SetValue with no check against StartDate. For example, a
            // StartDate later than the EndDate is stored as it is by these two setters.
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(EndDateProperty, value);
            }
        }
        #endregion

        #region GroupName
		/// <summary>
        /// On BatchResultCriterion, field GroupName : String
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, string> GroupNameProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, string>("GroupName");
  

        /// <summary>
        /// On BatchResultCriterion, field GroupName : String
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string GroupName
        {
            // GroupName is one of only two string members here. Because string is already a
            // reference type, the generic argument is plain string, not a Nullable wrapper.
            get
            {
                return this.GetValue<string>(GroupNameProperty);
            }
            // Hands the string to SetValue as it is. This class does not trim it, does not limit
            // its length and does not turn an empty string into null.
            set
            {
                this.SetValue<string>(GroupNameProperty, value);
            }
        }
        #endregion

        #region GroupNameGraph
		/// <summary>
        /// On BatchResultCriterion, field GroupNameGraph : String
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, string> GroupNameGraphProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, string>("GroupNameGraph");
  

        /// <summary>
        /// On BatchResultCriterion, field GroupNameGraph : String
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string GroupNameGraph
        {
            // Reads GroupNameGraph in the same way as GroupName but through its own descriptor, so
            // the two strings are stored apart and can differ.
            get
            {
                return this.GetValue<string>(GroupNameGraphProperty);
            }
            // Stores GroupNameGraph on its own. Setting GroupName does not copy into this
            // property, and setting this property does not copy into GroupName.
            set
            {
                this.SetValue<string>(GroupNameGraphProperty, value);
            }
        }
        #endregion

        #region BatchId
		/// <summary>
        /// On BatchResultCriterion, field BatchId : System.Nullable<Guid>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<System.Guid>> BatchIdProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<System.Guid>>("BatchId");
  

        /// <summary>
        /// On BatchResultCriterion, field BatchId : System.Nullable<Guid>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            // BatchId is the only Guid member in the view. The getter asks GetValue for a Guid?
            // keyed by BatchIdProperty, so a missing batch reads as null.
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(BatchIdProperty);
            }
            // Forwards the Guid? to SetValue. Null is accepted, and the setter does not check that
            // the id refers to an existing batch.
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(BatchIdProperty, value);
            }
        }
        #endregion

        #region BatchEventDate
		/// <summary>
        /// On BatchResultCriterion, field BatchEventDate : System.Nullable<DateTime>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<System.DateTime>> BatchEventDateProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<System.DateTime>>("BatchEventDate");
  

        /// <summary>
        /// On BatchResultCriterion, field BatchEventDate : System.Nullable<DateTime>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> BatchEventDate
        {
            // Returns BatchEventDate from the base store via BatchEventDateProperty. It is
            // independent of the StartDate and EndDate range members.
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(BatchEventDateProperty);
            }
            // Stores BatchEventDate as given. This class does not check that it falls between
            // StartDate and EndDate.
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(BatchEventDateProperty, value);
            }
        }
        #endregion

        #region CoveringDate
		/// <summary>
        /// On BatchResultCriterion, field CoveringDate : System.Nullable<DateTime>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<System.DateTime>> CoveringDateProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<System.DateTime>>("CoveringDate");
  

        /// <summary>
        /// On BatchResultCriterion, field CoveringDate : System.Nullable<DateTime>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> CoveringDate
        {
            // Reads CoveringDate keyed by CoveringDateProperty. It is one of several dates that
            // run side by side with CoveringDate, FarrowingDate and the weaning dates, and each
            // has its own descriptor.
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(CoveringDateProperty);
            }
            // Writes CoveringDate through SetValue. No ordering against FarrowingDate or the
            // weaning dates is checked in this setter.
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(CoveringDateProperty, value);
            }
        }
        #endregion

        #region FarrowingDate
		/// <summary>
        /// On BatchResultCriterion, field FarrowingDate : System.Nullable<DateTime>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<System.DateTime>> FarrowingDateProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<System.DateTime>>("FarrowingDate");
  

        /// <summary>
        /// On BatchResultCriterion, field FarrowingDate : System.Nullable<DateTime>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> FarrowingDate
        {
            // Returns FarrowingDate through GetValue keyed by FarrowingDateProperty, and null when
            // none is held.
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(FarrowingDateProperty);
            }
            // Stores FarrowingDate unchanged. The setter does not derive it from CoveringDate, and
            // it does not update CoveringDate in turn.
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(FarrowingDateProperty, value);
            }
        }
        #endregion

        #region LastWeaningDate
		/// <summary>
        /// On BatchResultCriterion, field LastWeaningDate : System.Nullable<DateTime>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<System.DateTime>> LastWeaningDateProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<System.DateTime>>("LastWeaningDate");
  

        /// <summary>
        /// On BatchResultCriterion, field LastWeaningDate : System.Nullable<DateTime>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastWeaningDate
        {
            // Reads LastWeaningDate keyed by LastWeaningDateProperty. It is held apart from
            // TheoricaleWeaningDate, so the two can differ.
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(LastWeaningDateProperty);
            }
            // Forwards LastWeaningDate to SetValue as it is. Setting it leaves
            // TheoricaleWeaningDate untouched.
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(LastWeaningDateProperty, value);
            }
        }
        #endregion

        #region TheoricaleWeaningDate
		/// <summary>
        /// On BatchResultCriterion, field TheoricaleWeaningDate : System.Nullable<DateTime>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<System.DateTime>> TheoricaleWeaningDateProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<System.DateTime>>("TheoricaleWeaningDate");
  

        /// <summary>
        /// On BatchResultCriterion, field TheoricaleWeaningDate : System.Nullable<DateTime>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> TheoricaleWeaningDate
        {
            // Returns TheoricaleWeaningDate via its own descriptor. The name is kept exactly as
            // declared, because the descriptor string TheoricaleWeaningDate must be spelled the
            // same way.
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(TheoricaleWeaningDateProperty);
            }
            // Stores TheoricaleWeaningDate through SetValue. Nothing in this class computes it
            // from FarrowingDate or any other date member.
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(TheoricaleWeaningDateProperty, value);
            }
        }
        #endregion

        #region CoveringNumber
		/// <summary>
        /// On BatchResultCriterion, field CoveringNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> CoveringNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("CoveringNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field CoveringNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> CoveringNumber
        {
            // Reads CoveringNumber as an int? keyed by CoveringNumberProperty. A null means the
            // count is not held, which differs from a count of 0.
            get
            {
                return this.GetValue<System.Nullable<int>>(CoveringNumberProperty);
            }
            // Writes CoveringNumber with no range check. For example, a negative value such as -1
            // is passed to SetValue just like 25 would be.
            set
            {
                this.SetValue<System.Nullable<int>>(CoveringNumberProperty, value);
            }
        }
        #endregion

        #region CoveringGiltNumber
		/// <summary>
        /// On BatchResultCriterion, field CoveringGiltNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> CoveringGiltNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("CoveringGiltNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field CoveringGiltNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> CoveringGiltNumber
        {
            // Returns CoveringGiltNumber through GetValue, and null when no value is held.
            get
            {
                return this.GetValue<System.Nullable<int>>(CoveringGiltNumberProperty);
            }
            // Stores CoveringGiltNumber as given. It is not checked against CoveringNumber, so a
            // gilt count above the covering count is not rejected here.
            set
            {
                this.SetValue<System.Nullable<int>>(CoveringGiltNumberProperty, value);
            }
        }
        #endregion

        #region CoveringAverageAgeGilt
		/// <summary>
        /// On BatchResultCriterion, field CoveringAverageAgeGilt : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> CoveringAverageAgeGiltProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("CoveringAverageAgeGilt");
  

        /// <summary>
        /// On BatchResultCriterion, field CoveringAverageAgeGilt : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> CoveringAverageAgeGilt
        {
            // CoveringAverageAgeGilt is a decimal? average, so a fraction such as 245.5 is kept
            // exactly in base 10 rather than rounded as binary floating point would be.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(CoveringAverageAgeGiltProperty);
            }
            // Forwards the average to SetValue. Changing CoveringGiltNumber does not recompute
            // this average in this class.
            set
            {
                this.SetValue<System.Nullable<decimal>>(CoveringAverageAgeGiltProperty, value);
            }
        }
        #endregion

        #region FirstCoveringRate
		/// <summary>
        /// On BatchResultCriterion, field FirstCoveringRate : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> FirstCoveringRateProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("FirstCoveringRate");
  

        /// <summary>
        /// On BatchResultCriterion, field FirstCoveringRate : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FirstCoveringRate
        {
            // Reads FirstCoveringRate as a decimal? keyed by FirstCoveringRateProperty. The getter
            // does not scale the value or limit its range.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(FirstCoveringRateProperty);
            }
            // Stores FirstCoveringRate as it is. A rate of 0m and a null rate stay distinct: null
            // means no rate is held.
            set
            {
                this.SetValue<System.Nullable<decimal>>(FirstCoveringRateProperty, value);
            }
        }
        #endregion

        #region FertilizingCoveringRate
		/// <summary>
        /// On BatchResultCriterion, field FertilizingCoveringRate : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> FertilizingCoveringRateProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("FertilizingCoveringRate");
  

        /// <summary>
        /// On BatchResultCriterion, field FertilizingCoveringRate : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FertilizingCoveringRate
        {
            // Returns FertilizingCoveringRate through its descriptor. It is held on its own and
            // not read from FertilizingCoveringNumber.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(FertilizingCoveringRateProperty);
            }
            // Writes FertilizingCoveringRate with no bounds check. A value such as 1.2m or -0.5m
            // is stored just as 0.85m would be.
            set
            {
                this.SetValue<System.Nullable<decimal>>(FertilizingCoveringRateProperty, value);
            }
        }
        #endregion

        #region FertilizingCoveringNumber
		/// <summary>
        /// On BatchResultCriterion, field FertilizingCoveringNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> FertilizingCoveringNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("FertilizingCoveringNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field FertilizingCoveringNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> FertilizingCoveringNumber
        {
            // Reads FertilizingCoveringNumber as an int?, and null when no count has been set.
            get
            {
                return this.GetValue<System.Nullable<int>>(FertilizingCoveringNumberProperty);
            }
            // Stores the count unchanged. This does not update FertilizingCoveringRate: setting 18
            // here while CoveringNumber is 20 leaves the rate at whatever was stored before.
            set
            {
                this.SetValue<System.Nullable<int>>(FertilizingCoveringNumberProperty, value);
            }
        }
        #endregion

        #region UndefinedCoveringNumber
		/// <summary>
        /// On BatchResultCriterion, field UndefinedCoveringNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> UndefinedCoveringNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("UndefinedCoveringNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field UndefinedCoveringNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> UndefinedCoveringNumber
        {
            // Returns UndefinedCoveringNumber keyed by UndefinedCoveringNumberProperty.
            get
            {
                return this.GetValue<System.Nullable<int>>(UndefinedCoveringNumberProperty);
            }
            // Writes UndefinedCoveringNumber through SetValue. Its sum with
            // FertilizingCoveringNumber and NotFertilizingCoveringNumber is not checked against
            // CoveringNumber here.
            set
            {
                this.SetValue<System.Nullable<int>>(UndefinedCoveringNumberProperty, value);
            }
        }
        #endregion

        #region NotFertilizingCoveringNumber
		/// <summary>
        /// On BatchResultCriterion, field NotFertilizingCoveringNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> NotFertilizingCoveringNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("NotFertilizingCoveringNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field NotFertilizingCoveringNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> NotFertilizingCoveringNumber
        {
            // Reads NotFertilizingCoveringNumber via its own descriptor as an int?.
            get
            {
                return this.GetValue<System.Nullable<int>>(NotFertilizingCoveringNumberProperty);
            }
            // Stores NotFertilizingCoveringNumber as given. No other count in this view changes as
            // a result.
            set
            {
                this.SetValue<System.Nullable<int>>(NotFertilizingCoveringNumberProperty, value);
            }
        }
        #endregion

        #region CoveringOnCoveringNumber
		/// <summary>
        /// On BatchResultCriterion, field CoveringOnCoveringNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> CoveringOnCoveringNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("CoveringOnCoveringNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field CoveringOnCoveringNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> CoveringOnCoveringNumber
        {
            // Returns CoveringOnCoveringNumber through GetValue keyed by
            // CoveringOnCoveringNumberProperty.
            get
            {
                return this.GetValue<System.Nullable<int>>(CoveringOnCoveringNumberProperty);
            }
            // Writes CoveringOnCoveringNumber with no range or sign check in this setter.
            set
            {
                this.SetValue<System.Nullable<int>>(CoveringOnCoveringNumberProperty, value);
            }
        }
        #endregion

        #region EmptyUltrasonographyNumber
		/// <summary>
        /// On BatchResultCriterion, field EmptyUltrasonographyNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> EmptyUltrasonographyNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("EmptyUltrasonographyNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field EmptyUltrasonographyNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> EmptyUltrasonographyNumber
        {
            // Reads EmptyUltrasonographyNumber as an int?, and null when no count is held.
            get
            {
                return this.GetValue<System.Nullable<int>>(EmptyUltrasonographyNumberProperty);
            }
            // Stores EmptyUltrasonographyNumber as it is. It is not linked to
            // NotFertilizingCoveringNumber in this class.
            set
            {
                this.SetValue<System.Nullable<int>>(EmptyUltrasonographyNumberProperty, value);
            }
        }
        #endregion

        #region EmptyReformedFemaleNumber
		/// <summary>
        /// On BatchResultCriterion, field EmptyReformedFemaleNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> EmptyReformedFemaleNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("EmptyReformedFemaleNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field EmptyReformedFemaleNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> EmptyReformedFemaleNumber
        {
            // Returns EmptyReformedFemaleNumber keyed by its descriptor. It is held apart from
            // ReformedFemalesOnWeaningNumber at the end of the view.
            get
            {
                return this.GetValue<System.Nullable<int>>(EmptyReformedFemaleNumberProperty);
            }
            // Writes EmptyReformedFemaleNumber through SetValue. Changing it does not change
            // ReformedFemalesOnWeaningNumber.
            set
            {
                this.SetValue<System.Nullable<int>>(EmptyReformedFemaleNumberProperty, value);
            }
        }
        #endregion

        #region AbortionNumber
		/// <summary>
        /// On BatchResultCriterion, field AbortionNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> AbortionNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("AbortionNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field AbortionNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> AbortionNumber
        {
            // Reads AbortionNumber as an int? from the base store.
            get
            {
                return this.GetValue<System.Nullable<int>>(AbortionNumberProperty);
            }
            // Stores AbortionNumber unchanged, with no check against CoveringNumber or
            // FarrowingNumber.
            set
            {
                this.SetValue<System.Nullable<int>>(AbortionNumberProperty, value);
            }
        }
        #endregion

        #region FarrowingNumber
		/// <summary>
        /// On BatchResultCriterion, field FarrowingNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> FarrowingNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("FarrowingNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field FarrowingNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> FarrowingNumber
        {
            // Returns FarrowingNumber keyed by FarrowingNumberProperty, and null when not set.
            get
            {
                return this.GetValue<System.Nullable<int>>(FarrowingNumberProperty);
            }
            // Writes FarrowingNumber as given. FarrowingRate is not recomputed: with
            // FarrowingNumber 17 and CoveringNumber 20, FarrowingRate still holds its earlier
            // value.
            set
            {
                this.SetValue<System.Nullable<int>>(FarrowingNumberProperty, value);
            }
        }
        #endregion

        #region FarrowingFirstParityNumber
		/// <summary>
        /// On BatchResultCriterion, field FarrowingFirstParityNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> FarrowingFirstParityNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("FarrowingFirstParityNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field FarrowingFirstParityNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> FarrowingFirstParityNumber
        {
            // Reads FarrowingFirstParityNumber, an int? count held apart from FarrowingNumber.
            get
            {
                return this.GetValue<System.Nullable<int>>(FarrowingFirstParityNumberProperty);
            }
            // Stores FarrowingFirstParityNumber through SetValue. It is not capped at
            // FarrowingNumber in this class.
            set
            {
                this.SetValue<System.Nullable<int>>(FarrowingFirstParityNumberProperty, value);
            }
        }
        #endregion

        #region TotalBornByFirstParity
		/// <summary>
        /// On BatchResultCriterion, field TotalBornByFirstParity : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> TotalBornByFirstParityProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("TotalBornByFirstParity");
  

        /// <summary>
        /// On BatchResultCriterion, field TotalBornByFirstParity : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> TotalBornByFirstParity
        {
            // TotalBornByFirstParity is a decimal?, so a per-parity figure such as 13.75 keeps its
            // fraction when read back through GetValue.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(TotalBornByFirstParityProperty);
            }
            // Forwards TotalBornByFirstParity to SetValue. It is not divided out from
            // TotalBornNumber and FarrowingFirstParityNumber here.
            set
            {
                this.SetValue<System.Nullable<decimal>>(TotalBornByFirstParityProperty, value);
            }
        }
        #endregion

        #region StillbornByFirstParity
		/// <summary>
        /// On BatchResultCriterion, field StillbornByFirstParity : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> StillbornByFirstParityProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("StillbornByFirstParity");
  

        /// <summary>
        /// On BatchResultCriterion, field StillbornByFirstParity : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> StillbornByFirstParity
        {
            // Returns StillbornByFirstParity as a decimal? keyed by its own descriptor.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(StillbornByFirstParityProperty);
            }
            // Stores StillbornByFirstParity unchanged, with no link to StillbornNumber in this
            // class.
            set
            {
                this.SetValue<System.Nullable<decimal>>(StillbornByFirstParityProperty, value);
            }
        }
        #endregion

        #region LivebornByFirstParity
		/// <summary>
        /// On BatchResultCriterion, field LivebornByFirstParity : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> LivebornByFirstParityProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("LivebornByFirstParity");
  

        /// <summary>
        /// On BatchResultCriterion, field LivebornByFirstParity : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LivebornByFirstParity
        {
            // Reads LivebornByFirstParity as a decimal?, and null when no value is held.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(LivebornByFirstParityProperty);
            }
            // Writes LivebornByFirstParity through SetValue. The setter does not check that it
            // equals TotalBornByFirstParity minus StillbornByFirstParity.
            set
            {
                this.SetValue<System.Nullable<decimal>>(LivebornByFirstParityProperty, value);
            }
        }
        #endregion

        #region FarrowingAverageAgeFirstParity
		/// <summary>
        /// On BatchResultCriterion, field FarrowingAverageAgeFirstParity : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> FarrowingAverageAgeFirstParityProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("FarrowingAverageAgeFirstParity");
  

        /// <summary>
        /// On BatchResultCriterion, field FarrowingAverageAgeFirstParity : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingAverageAgeFirstParity
        {
            // Returns FarrowingAverageAgeFirstParity, a decimal? average kept exactly in base 10.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(FarrowingAverageAgeFirstParityProperty);
            }
            // Stores FarrowingAverageAgeFirstParity as given. Nothing in the view derives it from
            // dates or counts.
            set
            {
                this.SetValue<System.Nullable<decimal>>(FarrowingAverageAgeFirstParityProperty, value);
            }
        }
        #endregion

        #region FarrowingRate
		/// <summary>
        /// On BatchResultCriterion, field FarrowingRate : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> FarrowingRateProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("FarrowingRate");
  

        /// <summary>
        /// On BatchResultCriterion, field FarrowingRate : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingRate
        {
            // Reads FarrowingRate via FarrowingRateProperty. The getter neither scales the stored
            // decimal nor rounds it.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(FarrowingRateProperty);
            }
            // Writes FarrowingRate unchanged. It does not track FarrowingNumber, so the two can
            // disagree until both are set.
            set
            {
                this.SetValue<System.Nullable<decimal>>(FarrowingRateProperty, value);
            }
        }
        #endregion

        #region TotalBornNumber
		/// <summary>
        /// On BatchResultCriterion, field TotalBornNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> TotalBornNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("TotalBornNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field TotalBornNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> TotalBornNumber
        {
            // Returns TotalBornNumber as an int? keyed by TotalBornNumberProperty.
            get
            {
                return this.GetValue<System.Nullable<int>>(TotalBornNumberProperty);
            }
            // Stores TotalBornNumber through SetValue. LivebornNumber, StillbornNumber and
            // MummifiedNumber are not added up to fill or check it.
            set
            {
                this.SetValue<System.Nullable<int>>(TotalBornNumberProperty, value);
            }
        }
        #endregion

        #region LivebornNumber
		/// <summary>
        /// On BatchResultCriterion, field LivebornNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> LivebornNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("LivebornNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field LivebornNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> LivebornNumber
        {
            // Reads LivebornNumber as an int?. It is held on its own, not computed from the male
            // and female counts.
            get
            {
                return this.GetValue<System.Nullable<int>>(LivebornNumberProperty);
            }
            // Writes LivebornNumber as given. For example, setting 11 here with MaleLivebornNumber
            // 6 and FemaleLivebornNumber 4 is stored without any mismatch being raised.
            set
            {
                this.SetValue<System.Nullable<int>>(LivebornNumberProperty, value);
            }
        }
        #endregion

        #region MaleLivebornNumber
		/// <summary>
        /// On BatchResultCriterion, field MaleLivebornNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> MaleLivebornNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("MaleLivebornNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field MaleLivebornNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> MaleLivebornNumber
        {
            // Returns MaleLivebornNumber from the base store through its descriptor.
            get
            {
                return this.GetValue<System.Nullable<int>>(MaleLivebornNumberProperty);
            }
            // Stores MaleLivebornNumber unchanged. LivebornNumber is not increased or decreased as
            // a result.
            set
            {
                this.SetValue<System.Nullable<int>>(MaleLivebornNumberProperty, value);
            }
        }
        #endregion

        #region FemaleLivebornNumber
		/// <summary>
        /// On BatchResultCriterion, field FemaleLivebornNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> FemaleLivebornNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("FemaleLivebornNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field FemaleLivebornNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> FemaleLivebornNumber
        {
            // Reads FemaleLivebornNumber as an int?, and null when no value is held.
            get
            {
                return this.GetValue<System.Nullable<int>>(FemaleLivebornNumberProperty);
            }
            // Writes FemaleLivebornNumber through SetValue, with no check against LivebornNumber.
            set
            {
                this.SetValue<System.Nullable<int>>(FemaleLivebornNumberProperty, value);
            }
        }
        #endregion

        #region KeptNumber
		/// <summary>
        /// On BatchResultCriterion, field KeptNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> KeptNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("KeptNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field KeptNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> KeptNumber
        {
            // Returns KeptNumber keyed by KeptNumberProperty.
            get
            {
                return this.GetValue<System.Nullable<int>>(KeptNumberProperty);
            }
            // Stores KeptNumber as given. KeptByParity is not recomputed from it in this class.
            set
            {
                this.SetValue<System.Nullable<int>>(KeptNumberProperty, value);
            }
        }
        #endregion

        #region StillbornNumber
		/// <summary>
        /// On BatchResultCriterion, field StillbornNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> StillbornNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("StillbornNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field StillbornNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> StillbornNumber
        {
            // Reads StillbornNumber as an int? via its descriptor.
            get
            {
                return this.GetValue<System.Nullable<int>>(StillbornNumberProperty);
            }
            // Writes StillbornNumber unchanged. StillbornOnTotalBornRate keeps its stored value:
            // setting 2 here with TotalBornNumber 20 does not put any rate into that member.
            set
            {
                this.SetValue<System.Nullable<int>>(StillbornNumberProperty, value);
            }
        }
        #endregion

        #region MummifiedNumber
		/// <summary>
        /// On BatchResultCriterion, field MummifiedNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> MummifiedNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("MummifiedNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field MummifiedNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> MummifiedNumber
        {
            // Returns MummifiedNumber, an int? count held apart from MummifiedByParity.
            get
            {
                return this.GetValue<System.Nullable<int>>(MummifiedNumberProperty);
            }
            // Stores MummifiedNumber through SetValue, with no effect on MummifiedByParity.
            set
            {
                this.SetValue<System.Nullable<int>>(MummifiedNumberProperty, value);
            }
        }
        #endregion

        #region StillbornOnTotalBornRate
		/// <summary>
        /// On BatchResultCriterion, field StillbornOnTotalBornRate : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> StillbornOnTotalBornRateProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("StillbornOnTotalBornRate");
  

        /// <summary>
        /// On BatchResultCriterion, field StillbornOnTotalBornRate : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> StillbornOnTotalBornRate
        {
            // Reads StillbornOnTotalBornRate as a decimal?. It is stored and not computed on read,
            // so it reflects whatever was last set.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(StillbornOnTotalBornRateProperty);
            }
            // Writes the rate as given. A null here, which means no rate, is kept apart from 0m.
            set
            {
                this.SetValue<System.Nullable<decimal>>(StillbornOnTotalBornRateProperty, value);
            }
        }
        #endregion

        #region EarlyLossRateOnLiveborn
		/// <summary>
        /// On BatchResultCriterion, field EarlyLossRateOnLiveborn : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> EarlyLossRateOnLivebornProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("EarlyLossRateOnLiveborn");
  

        /// <summary>
        /// On BatchResultCriterion, field EarlyLossRateOnLiveborn : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> EarlyLossRateOnLiveborn
        {
            // Returns EarlyLossRateOnLiveborn through its own descriptor, held apart from
            // LossRateOnLiveborn.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(EarlyLossRateOnLivebornProperty);
            }
            // Stores EarlyLossRateOnLiveborn unchanged. Setting it leaves LossRateOnLiveborn as it
            // was.
            set
            {
                this.SetValue<System.Nullable<decimal>>(EarlyLossRateOnLivebornProperty, value);
            }
        }
        #endregion

        #region LivebornWeightAverageValue
		/// <summary>
        /// On BatchResultCriterion, field LivebornWeightAverageValue : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> LivebornWeightAverageValueProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("LivebornWeightAverageValue");
  

        /// <summary>
        /// On BatchResultCriterion, field LivebornWeightAverageValue : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LivebornWeightAverageValue
        {
            // Reads LivebornWeightAverageValue, a decimal? average, so a weight such as 1.425
            // keeps all its digits.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(LivebornWeightAverageValueProperty);
            }
            // Writes LivebornWeightAverageValue through SetValue, with no sign or range check.
            set
            {
                this.SetValue<System.Nullable<decimal>>(LivebornWeightAverageValueProperty, value);
            }
        }
        #endregion

        #region AdoptedRemovedBalance
		/// <summary>
        /// On BatchResultCriterion, field AdoptedRemovedBalance : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> AdoptedRemovedBalanceProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("AdoptedRemovedBalance");
  

        /// <summary>
        /// On BatchResultCriterion, field AdoptedRemovedBalance : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> AdoptedRemovedBalance
        {
            // AdoptedRemovedBalance is an int?, and the getter returns it with its sign, so a net
            // figure such as -3 reads back as negative.
            get
            {
                return this.GetValue<System.Nullable<int>>(AdoptedRemovedBalanceProperty);
            }
            // Stores AdoptedRemovedBalance as given. This class does not derive it from the
            // adoptive or artificial weaning counts.
            set
            {
                this.SetValue<System.Nullable<int>>(AdoptedRemovedBalanceProperty, value);
            }
        }
        #endregion

        #region TotalWeaningNumber
		/// <summary>
        /// On BatchResultCriterion, field TotalWeaningNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> TotalWeaningNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("TotalWeaningNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field TotalWeaningNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> TotalWeaningNumber
        {
            // Returns TotalWeaningNumber keyed by TotalWeaningNumberProperty.
            get
            {
                return this.GetValue<System.Nullable<int>>(TotalWeaningNumberProperty);
            }
            // Writes TotalWeaningNumber unchanged. AdoptiveWeaningNumber and
            // ArtificialWeaningNumber are not summed into it here.
            set
            {
                this.SetValue<System.Nullable<int>>(TotalWeaningNumberProperty, value);
            }
        }
        #endregion

        #region AdoptiveWeaningNumber
		/// <summary>
        /// On BatchResultCriterion, field AdoptiveWeaningNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> AdoptiveWeaningNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("AdoptiveWeaningNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field AdoptiveWeaningNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> AdoptiveWeaningNumber
        {
            // Reads AdoptiveWeaningNumber as an int?, and null when no count has been set.
            get
            {
                return this.GetValue<System.Nullable<int>>(AdoptiveWeaningNumberProperty);
            }
            // Stores AdoptiveWeaningNumber through SetValue. TotalWeaningNumber is not adjusted.
            set
            {
                this.SetValue<System.Nullable<int>>(AdoptiveWeaningNumberProperty, value);
            }
        }
        #endregion

        #region ArtificialWeaningNumber
		/// <summary>
        /// On BatchResultCriterion, field ArtificialWeaningNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> ArtificialWeaningNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("ArtificialWeaningNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field ArtificialWeaningNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> ArtificialWeaningNumber
        {
            // Returns ArtificialWeaningNumber through its own descriptor.
            get
            {
                return this.GetValue<System.Nullable<int>>(ArtificialWeaningNumberProperty);
            }
            // Writes ArtificialWeaningNumber as given, with no check against TotalWeaningNumber.
            set
            {
                this.SetValue<System.Nullable<int>>(ArtificialWeaningNumberProperty, value);
            }
        }
        #endregion

        #region WeaningWeanedByNumber
		/// <summary>
        /// On BatchResultCriterion, field WeaningWeanedByNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> WeaningWeanedByNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("WeaningWeanedByNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field WeaningWeanedByNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> WeaningWeanedByNumber
        {
            // Reads WeaningWeanedByNumber as an int? keyed by its descriptor.
            get
            {
                return this.GetValue<System.Nullable<int>>(WeaningWeanedByNumberProperty);
            }
            // Stores WeaningWeanedByNumber unchanged. It is separate from
            // PartialWeaningWeanedByNumber and TotalWeanedByNumber.
            set
            {
                this.SetValue<System.Nullable<int>>(WeaningWeanedByNumberProperty, value);
            }
        }
        #endregion

        #region PartialWeaningWeanedByNumber
		/// <summary>
        /// On BatchResultCriterion, field PartialWeaningWeanedByNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> PartialWeaningWeanedByNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("PartialWeaningWeanedByNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field PartialWeaningWeanedByNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> PartialWeaningWeanedByNumber
        {
            // Returns PartialWeaningWeanedByNumber, and null when it is not set.
            get
            {
                return this.GetValue<System.Nullable<int>>(PartialWeaningWeanedByNumberProperty);
            }
            // Writes PartialWeaningWeanedByNumber through SetValue. No total in this view is
            // updated from it.
            set
            {
                this.SetValue<System.Nullable<int>>(PartialWeaningWeanedByNumberProperty, value);
            }
        }
        #endregion

        #region WeaningWeanedByFirstParity
		/// <summary>
        /// On BatchResultCriterion, field WeaningWeanedByFirstParity : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> WeaningWeanedByFirstParityProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("WeaningWeanedByFirstParity");
  

        /// <summary>
        /// On BatchResultCriterion, field WeaningWeanedByFirstParity : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeaningWeanedByFirstParity
        {
            // Reads WeaningWeanedByFirstParity as a decimal?, which keeps fractions such as 11.6
            // exactly.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeaningWeanedByFirstParityProperty);
            }
            // Stores WeaningWeanedByFirstParity as given. It is not derived from
            // WeaningWeanedByNumber and FarrowingFirstParityNumber here.
            set
            {
                this.SetValue<System.Nullable<decimal>>(WeaningWeanedByFirstParityProperty, value);
            }
        }
        #endregion

        #region TotalWeanedByNumber
		/// <summary>
        /// On BatchResultCriterion, field TotalWeanedByNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> TotalWeanedByNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("TotalWeanedByNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field TotalWeanedByNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> TotalWeanedByNumber
        {
            // Returns TotalWeanedByNumber keyed by TotalWeanedByNumberProperty.
            get
            {
                return this.GetValue<System.Nullable<int>>(TotalWeanedByNumberProperty);
            }
            // Writes TotalWeanedByNumber unchanged. For example, with WeaningWeanedByNumber 150
            // and PartialWeaningWeanedByNumber 12, storing 100 here is accepted and not checked
            // against 162.
            set
            {
                this.SetValue<System.Nullable<int>>(TotalWeanedByNumberProperty, value);
            }
        }
        #endregion

        #region AdoptiveWeaningWeanedByNumber
		/// <summary>
        /// On BatchResultCriterion, field AdoptiveWeaningWeanedByNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> AdoptiveWeaningWeanedByNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("AdoptiveWeaningWeanedByNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field AdoptiveWeaningWeanedByNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> AdoptiveWeaningWeanedByNumber
        {
            // Reads AdoptiveWeaningWeanedByNumber as an int? through its own descriptor.
            get
            {
                return this.GetValue<System.Nullable<int>>(AdoptiveWeaningWeanedByNumberProperty);
            }
            // Stores AdoptiveWeaningWeanedByNumber through SetValue, with no link to
            // AdoptiveWeaningNumber.
            set
            {
                this.SetValue<System.Nullable<int>>(AdoptiveWeaningWeanedByNumberProperty, value);
            }
        }
        #endregion

        #region ArtificialWeaningWeanedByNumber
		/// <summary>
        /// On BatchResultCriterion, field ArtificialWeaningWeanedByNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> ArtificialWeaningWeanedByNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("ArtificialWeaningWeanedByNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field ArtificialWeaningWeanedByNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> ArtificialWeaningWeanedByNumber
        {
            // Returns ArtificialWeaningWeanedByNumber, and null when no count is held.
            get
            {
                return this.GetValue<System.Nullable<int>>(ArtificialWeaningWeanedByNumberProperty);
            }
            // Writes ArtificialWeaningWeanedByNumber as given. LossRateOnArtificialWeaning is not
            // recomputed from it.
            set
            {
                this.SetValue<System.Nullable<int>>(ArtificialWeaningWeanedByNumberProperty, value);
            }
        }
        #endregion

        #region LossRateOnLiveborn
		/// <summary>
        /// On BatchResultCriterion, field LossRateOnLiveborn : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> LossRateOnLivebornProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("LossRateOnLiveborn");
  

        /// <summary>
        /// On BatchResultCriterion, field LossRateOnLiveborn : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LossRateOnLiveborn
        {
            // Reads LossRateOnLiveborn as a decimal? stored value. It is not calculated from
            // LivebornNumber and TotalWeanedByNumber on read.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(LossRateOnLivebornProperty);
            }
            // Stores LossRateOnLiveborn unchanged. EarlyLossRateOnLiveborn and LossRateOnTotalBorn
            // are left untouched.
            set
            {
                this.SetValue<System.Nullable<decimal>>(LossRateOnLivebornProperty, value);
            }
        }
        #endregion

        #region LossRateOnArtificialWeaning
		/// <summary>
        /// On BatchResultCriterion, field LossRateOnArtificialWeaning : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> LossRateOnArtificialWeaningProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("LossRateOnArtificialWeaning");
  

        /// <summary>
        /// On BatchResultCriterion, field LossRateOnArtificialWeaning : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LossRateOnArtificialWeaning
        {
            // Returns LossRateOnArtificialWeaning keyed by its own descriptor.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(LossRateOnArtificialWeaningProperty);
            }
            // Writes LossRateOnArtificialWeaning through SetValue, with no bounds check on the
            // decimal.
            set
            {
                this.SetValue<System.Nullable<decimal>>(LossRateOnArtificialWeaningProperty, value);
            }
        }
        #endregion

        #region LossRateOnTotalBorn
		/// <summary>
        /// On BatchResultCriterion, field LossRateOnTotalBorn : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> LossRateOnTotalBornProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("LossRateOnTotalBorn");
  

        /// <summary>
        /// On BatchResultCriterion, field LossRateOnTotalBorn : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LossRateOnTotalBorn
        {
            // Reads LossRateOnTotalBorn, which is held apart from LossRateOnLiveborn even though
            // both are rates.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(LossRateOnTotalBornProperty);
            }
            // Stores LossRateOnTotalBorn as given. A change to TotalBornNumber does not update it.
            set
            {
                this.SetValue<System.Nullable<decimal>>(LossRateOnTotalBornProperty, value);
            }
        }
        #endregion

        #region WeanedByAgeAverageValue
		/// <summary>
        /// On BatchResultCriterion, field WeanedByAgeAverageValue : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> WeanedByAgeAverageValueProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("WeanedByAgeAverageValue");
  

        /// <summary>
        /// On BatchResultCriterion, field WeanedByAgeAverageValue : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByAgeAverageValue
        {
            // Returns WeanedByAgeAverageValue as a decimal? average, kept exactly in base 10.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeanedByAgeAverageValueProperty);
            }
            // Writes WeanedByAgeAverageValue unchanged. Nothing in this class computes it from
            // LastWeaningDate and FarrowingDate.
            set
            {
                this.SetValue<System.Nullable<decimal>>(WeanedByAgeAverageValueProperty, value);
            }
        }
        #endregion

        #region WeanedByWeightAverageValue
		/// <summary>
        /// On BatchResultCriterion, field WeanedByWeightAverageValue : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> WeanedByWeightAverageValueProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("WeanedByWeightAverageValue");
  

        /// <summary>
        /// On BatchResultCriterion, field WeanedByWeightAverageValue : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByWeightAverageValue
        {
            // Reads WeanedByWeightAverageValue keyed by its descriptor, and null when no average
            // is held.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeanedByWeightAverageValueProperty);
            }
            // Stores WeanedByWeightAverageValue through SetValue, with no sign or range check.
            set
            {
                this.SetValue<System.Nullable<decimal>>(WeanedByWeightAverageValueProperty, value);
            }
        }
        #endregion

        #region WeanedByByYear
		/// <summary>
        /// On BatchResultCriterion, field WeanedByByYear : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> WeanedByByYearProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("WeanedByByYear");
  

        /// <summary>
        /// On BatchResultCriterion, field WeanedByByYear : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByByYear
        {
            // Returns WeanedByByYear, a decimal? figure; the doubled By is part of the declared
            // name and of the descriptor string.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeanedByByYearProperty);
            }
            // Writes WeanedByByYear as given. It is not derived from any count or date in this
            // view.
            set
            {
                this.SetValue<System.Nullable<decimal>>(WeanedByByYearProperty, value);
            }
        }
        #endregion

        #region MummifiedByParity
		/// <summary>
        /// On BatchResultCriterion, field MummifiedByParity : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> MummifiedByParityProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("MummifiedByParity");
  

        /// <summary>
        /// On BatchResultCriterion, field MummifiedByParity : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> MummifiedByParity
        {
            // Reads MummifiedByParity as a decimal?, held apart from the int? MummifiedNumber.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(MummifiedByParityProperty);
            }
            // Stores MummifiedByParity unchanged. For example, MummifiedNumber 4 over
            // FarrowingNumber 16 would give 0.25, but this setter does not work that out or check
            // it.
            set
            {
                this.SetValue<System.Nullable<decimal>>(MummifiedByParityProperty, value);
            }
        }
        #endregion

        #region TotalBornByParity
		/// <summary>
        /// On BatchResultCriterion, field TotalBornByParity : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> TotalBornByParityProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("TotalBornByParity");
  

        /// <summary>
        /// On BatchResultCriterion, field TotalBornByParity : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> TotalBornByParity
        {
            // Returns TotalBornByParity keyed by TotalBornByParityProperty. It is separate from
            // the first-parity figure TotalBornByFirstParity.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(TotalBornByParityProperty);
            }
            // Writes TotalBornByParity through SetValue. TotalBornByFirstParity does not change
            // with it.
            set
            {
                this.SetValue<System.Nullable<decimal>>(TotalBornByParityProperty, value);
            }
        }
        #endregion

        #region KeptByParity
		/// <summary>
        /// On BatchResultCriterion, field KeptByParity : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> KeptByParityProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("KeptByParity");
  

        /// <summary>
        /// On BatchResultCriterion, field KeptByParity : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> KeptByParity
        {
            // Reads KeptByParity as a decimal?, and null when none is held.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(KeptByParityProperty);
            }
            // Stores KeptByParity as given, with no link to KeptNumber in this class.
            set
            {
                this.SetValue<System.Nullable<decimal>>(KeptByParityProperty, value);
            }
        }
        #endregion

        #region StillbornByParity
		/// <summary>
        /// On BatchResultCriterion, field StillbornByParity : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> StillbornByParityProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("StillbornByParity");
  

        /// <summary>
        /// On BatchResultCriterion, field StillbornByParity : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> StillbornByParity
        {
            // Returns StillbornByParity through its own descriptor.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(StillbornByParityProperty);
            }
            // Writes StillbornByParity unchanged. StillbornByFirstParity is a different member and
            // stays as it was.
            set
            {
                this.SetValue<System.Nullable<decimal>>(StillbornByParityProperty, value);
            }
        }
        #endregion

        #region LivebornByParity
		/// <summary>
        /// On BatchResultCriterion, field LivebornByParity : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> LivebornByParityProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("LivebornByParity");
  

        /// <summary>
        /// On BatchResultCriterion, field LivebornByParity : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LivebornByParity
        {
            // Reads LivebornByParity as a decimal? from the base store.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(LivebornByParityProperty);
            }
            // Stores LivebornByParity through SetValue. It is not checked against
            // TotalBornByParity minus StillbornByParity.
            set
            {
                this.SetValue<System.Nullable<decimal>>(LivebornByParityProperty, value);
            }
        }
        #endregion

        #region WeaningWeanedByByParity
		/// <summary>
        /// On BatchResultCriterion, field WeaningWeanedByByParity : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> WeaningWeanedByByParityProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("WeaningWeanedByByParity");
  

        /// <summary>
        /// On BatchResultCriterion, field WeaningWeanedByByParity : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeaningWeanedByByParity
        {
            // Returns WeaningWeanedByByParity keyed by its descriptor, which is spelled with the
            // doubled By as declared.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeaningWeanedByByParityProperty);
            }
            // Writes WeaningWeanedByByParity as given. WeaningWeanedByFirstParity is not updated.
            set
            {
                this.SetValue<System.Nullable<decimal>>(WeaningWeanedByByParityProperty, value);
            }
        }
        #endregion

        #region TotalWeanedByByParity
		/// <summary>
        /// On BatchResultCriterion, field TotalWeanedByByParity : System.Nullable<decimal>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>> TotalWeanedByByParityProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<decimal>>("TotalWeanedByByParity");
  

        /// <summary>
        /// On BatchResultCriterion, field TotalWeanedByByParity : System.Nullable<decimal>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> TotalWeanedByByParity
        {
            // Reads TotalWeanedByByParity as a decimal?, held apart from the int?
            // TotalWeanedByNumber.
            get
            {
                return this.GetValue<System.Nullable<decimal>>(TotalWeanedByByParityProperty);
            }
            // Stores TotalWeanedByByParity unchanged. It is not divided out from
            // TotalWeanedByNumber and FarrowingNumber here.
            set
            {
                this.SetValue<System.Nullable<decimal>>(TotalWeanedByByParityProperty, value);
            }
        }
        #endregion

        #region ReformedFemalesOnWeaningNumber
		/// <summary>
        /// On BatchResultCriterion, field ReformedFemalesOnWeaningNumber : System.Nullable<int>
        /// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>> ReformedFemalesOnWeaningNumberProperty =
            new EntityValueProperty<BatchResultCriterion, BatchResultCriterionView, System.Nullable<int>>("ReformedFemalesOnWeaningNumber");
  

        /// <summary>
        /// On BatchResultCriterion, field ReformedFemalesOnWeaningNumber : System.Nullable<int>
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> ReformedFemalesOnWeaningNumber
        {
            // Returns ReformedFemalesOnWeaningNumber, the last value member before the instance
            // descriptor, as an int?.
            get
            {
                return this.GetValue<System.Nullable<int>>(ReformedFemalesOnWeaningNumberProperty);
            }
            // Writes ReformedFemalesOnWeaningNumber through SetValue. A null is kept apart from 0,
            // and EmptyReformedFemaleNumber is not affected.
            set
            {
                this.SetValue<System.Nullable<int>>(ReformedFemalesOnWeaningNumberProperty, value);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Instance property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BatchResultCriterion, BatchResultCriterionView> BatchResultCriterionViewInstance = new EntityInstanceProperty<BatchResultCriterion, BatchResultCriterionView>();
    }
}

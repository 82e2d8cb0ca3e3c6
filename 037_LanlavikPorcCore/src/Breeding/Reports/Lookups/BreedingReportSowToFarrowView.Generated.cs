/*
 * Exposes one row of a sow-to-farrow breeding report as a view over a BreedingReportSowToFarrow
 * entity. Each column has a static descriptor field built with the column name as a string, and an
 * instance accessor that reads and writes through the base-class GetValue and SetValue calls using
 * that descriptor. The view instance descriptor is the only one built without a name and has no
 * accessor here. The user-code members at the end store nothing of their own: on every read they
 * pass the current stored values to BreederRule or SowRule, which return display labels, a
 * last-event date and sort keys. Setting a stored column therefore changes what those members
 * return on the next read.
 */
#region using

using System;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups{
    /// <summary>BreedingReportSowToFarrowView class.</summary>
    public class BreedingReportSowToFarrowView : EntityViewBase<BreedingReportSowToFarrow>
    {
        #region Generated code

        #region Constructor

        /// <summary>BreedingReportSowToFarrowView default constructor.</summary>
        public BreedingReportSowToFarrowView() : base() {}
            
        #endregion Constructor
            
                
        #region Public and protected methods

        /// <summary>BreedingReportSowToFarrowViewInstance property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView> BreedingReportSowToFarrowViewInstance = new EntityInstanceProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView>();
        /// <summary>Id property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.Guid> IdProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.Guid>("Id");
        /// <summary>RegisterNo property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.String> RegisterNoProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.String>("RegisterNo");
        /// <summary>AdditionalNo property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.String> AdditionalNoProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.String>("AdditionalNo");
        /// <summary>EarTagNo property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.String> EarTagNoProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.String>("EarTagNo");
        /// <summary>EntryDate property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.Nullable<System.DateTime>> EntryDateProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.Nullable<System.DateTime>>("EntryDate");
        /// <summary>EntryParity property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.Int32>> EntryParityProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.Int32>>("EntryParity");
        /// <summary>CoveringDate property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.DateTime>> CoveringDateProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.DateTime>>("CoveringDate");
        /// <summary>CoveringBatchId property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.Guid>> CoveringBatchIdProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.Guid>>("CoveringBatchId");
        /// <summary>LastEventLastParityDate property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.DateTime>> LastEventLastParityDateProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.DateTime>>("LastEventLastParityDate");
        /// <summary>LastEventLastParityKind property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Lanlavik.Porc.Core.Breeding.BreedingEventKind> LastEventLastParityKindProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Lanlavik.Porc.Core.Breeding.BreedingEventKind>("LastEventLastParityKind");
        /// <summary>LastEventLastParityNature property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> LastEventLastParityNatureProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("LastEventLastParityNature");
        /// <summary>LastEventLastParityParity property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.Nullable<int>> LastEventLastParityParityProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.Nullable<int>>("LastEventLastParityParity");
        /// <summary>LastEventLastParityBatchId property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.Guid>> LastEventLastParityBatchIdProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.Guid>>("LastEventLastParityBatchId");
        /// <summary>SowsGroupIds property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.Guid>("SowsGroupIds");
        /// <summary>LocalizationId property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.Guid>>("LocalizationId");
        /// <summary>ExpectedDate property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.DateTime>> ExpectedDateProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.DateTime>>("ExpectedDate");
        /// <summary>ExpectedBatchId property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.Guid>> ExpectedBatchIdProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.Guid>>("ExpectedBatchId");
        /// <summary>ExpectedBatchName property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.String> ExpectedBatchNameProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.String>("ExpectedBatchName");
        /// <summary>ExpectedBatchDate property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.DateTime>> ExpectedBatchDateProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Nullable<System.DateTime>>("ExpectedBatchDate");
        /// <summary>ExpectedWeekId property.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.String> ExpectedWeekIdProperty = new EntityValueProperty<BreedingReportSowToFarrow, BreedingReportSowToFarrowView, System.String>("ExpectedWeekId");

        /// <summary>Id property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id 
        { 
            // The value is read through the static IdProperty descriptor rather than from a field
            // in this class, and every accessor below follows the same pattern with its own
            // descriptor. Id is a plain Guid, so unlike the other Guid columns here, which are
            // Nullable<Guid>, this getter cannot return null.
            get {return GetValue(IdProperty);}
            set 
            {
                // The descriptor was built with the string "Id", which matches this accessor's
                // name. When renaming a column, change the accessor and the string passed to its
                // descriptor together so the two stay in step.
                SetValue(IdProperty, value);
            }
        }
        /// <summary>RegisterNo property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo 
        { 
            // RegisterNo is the only stored string that a computed member reads: RegisterNoForSort
            // passes it to BreederRule. Setting it therefore changes the sort key returned on the
            // next read.
            get {return GetValue(RegisterNoProperty);}
            set 
            {
                SetValue(RegisterNoProperty, value);
            }
        }
        /// <summary>AdditionalNo property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo 
        { 
            // No computed member in this class reads AdditionalNo, so changing it affects none of
            // the display or sort values below.
            get {return GetValue(AdditionalNoProperty);}
            set 
            {
                SetValue(AdditionalNoProperty, value);
            }
        }
        /// <summary>EarTagNo property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EarTagNo 
        { 
            // Like AdditionalNo, EarTagNo is carried as-is, and no computed member here reads it.
            get {return GetValue(EarTagNoProperty);}
            set 
            {
                SetValue(EarTagNoProperty, value);
            }
        }
        /// <summary>EntryDate property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EntryDate 
        { 
            // Nullable here; LastEventKindDisplay and LastEventDateDisplay yield null for a row
            // without an entry date.
            get {return GetValue(EntryDateProperty);}
            // A non-null value set here becomes the first argument, through .Value, of both
            // BreederRule calls in LastEventKindDisplay and LastEventDateDisplay. The parity
            // display and parity sort key do not read it.
            set 
            {
                SetValue(EntryDateProperty, value);
            }
        }
        /// <summary>EntryParity property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.Int32> EntryParity 
        { 
            // Two members read this column differently. LastEventParityDisplay substitutes 0 when
            // it is null, but ParityForSort passes null through unchanged.
            get {return GetValue(EntryParityProperty);}
            set 
            {
                SetValue(EntryParityProperty, value);
            }
        }
        /// <summary>CoveringDate property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> CoveringDate 
        { 
            // Nothing in this class derives from CoveringDate. It is a nullable date, so a row
            // without a covering date holds null here.
            get {return GetValue(CoveringDateProperty);}
            set 
            {
                SetValue(CoveringDateProperty, value);
            }
        }
        /// <summary>CoveringBatchId property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> CoveringBatchId 
        { 
            // Setting CoveringBatchId does not change CoveringDate, and no member here links the
            // two, so the caller must keep them consistent.
            get {return GetValue(CoveringBatchIdProperty);}
            set 
            {
                SetValue(CoveringBatchIdProperty, value);
            }
        }
        /// <summary>LastEventLastParityDate property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> LastEventLastParityDate 
        { 
            // Passed as a nullable date to both BreederRule calls, GetLastEventKindLabel and
            // GetLastEventDate, but only when EntryDate has a value. It is never passed on its
            // own.
            get {return GetValue(LastEventLastParityDateProperty);}
            set 
            {
                SetValue(LastEventLastParityDateProperty, value);
            }
        }
        /// <summary>LastEventLastParityKind property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.BreedingEventKind LastEventLastParityKind 
        { 
            // The kind is a non-nullable enum, unlike the nature below. It is therefore always
            // passed as a value to GetLastEventKindLabel, even when LastEventLastParityDate is
            // null.
            get {return GetValue(LastEventLastParityKindProperty);}
            set 
            {
                SetValue(LastEventLastParityKindProperty, value);
            }
        }
        /// <summary>LastEventLastParityNature property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> LastEventLastParityNature 
        { 
            // Passed unchanged, null included, as the nature argument of GetLastEventKindLabel. It
            // reaches that call only when EntryDate has a value.
            get {return GetValue(LastEventLastParityNatureProperty);}
            set 
            {
                SetValue(LastEventLastParityNatureProperty, value);
            }
        }
        /// <summary>LastEventLastParityParity property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.Int32> LastEventLastParityParity 
        { 
            // Passed unchanged, null included, as the second argument to both SowRule calls:
            // GetParityLabel for the display and GetParityForSort for the sort key.
            get {return GetValue(LastEventLastParityParityProperty);}
            set 
            {
                SetValue(LastEventLastParityParityProperty, value);
            }
        }
        /// <summary>LastEventLastParityBatchId property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> LastEventLastParityBatchId 
        { 
            // This batch id is not read by GetLastEventKindLabel or GetLastEventDate, and setting
            // it changes none of the computed members.
            get {return GetValue(LastEventLastParityBatchIdProperty);}
            set 
            {
                SetValue(LastEventLastParityBatchIdProperty, value);
            }
        }
        /// <summary>SowsGroupIds property list accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<System.Guid> SowsGroupIds 
        { 
            // This is the only collection column. Its descriptor is an EntityListPrimitiveProperty
            // of Guid, and the accessor exposes an IList<Guid> rather than a single value.
            get {return GetValue(SowsGroupIdsProperty);}
            set 
            {
                // The setter passes the given list to SetValue as a whole, and this class does
                // nothing to check the list or its elements.
                SetValue(SowsGroupIdsProperty, value);
            }
        }
        /// <summary>LocalizationId property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.Guid> LocalizationId 
        { 
            // LocalizationId is a nullable Guid, so a row without one holds null. No computed
            // member here reads it.
            get {return GetValue(LocalizationIdProperty);}
            set 
            {
                SetValue(LocalizationIdProperty, value);
            }
        }
        /// <summary>ExpectedDate property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> ExpectedDate 
        { 
            // ExpectedDate is stored apart from ExpectedBatchDate, and neither setter updates the
            // other.
            get {return GetValue(ExpectedDateProperty);}
            set 
            {
                SetValue(ExpectedDateProperty, value);
            }
        }
        /// <summary>ExpectedBatchId property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.Guid> ExpectedBatchId 
        { 
            // Setting ExpectedBatchId does not update ExpectedBatchName or ExpectedBatchDate, or
            // the reverse, because no member in this class links them.
            get {return GetValue(ExpectedBatchIdProperty);}
            set 
            {
                SetValue(ExpectedBatchIdProperty, value);
            }
        }
        /// <summary>ExpectedBatchName property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ExpectedBatchName 
        { 
            // ExpectedBatchName is stored as a plain string alongside ExpectedBatchId and is not
            // derived from it here.
            get {return GetValue(ExpectedBatchNameProperty);}
            set 
            {
                SetValue(ExpectedBatchNameProperty, value);
            }
        }
        /// <summary>ExpectedBatchDate property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> ExpectedBatchDate 
        { 
            // A nullable date, separate from ExpectedDate. A row can hold one of the two without
            // the other.
            get {return GetValue(ExpectedBatchDateProperty);}
            set 
            {
                SetValue(ExpectedBatchDateProperty, value);
            }
        }
        /// <summary>ExpectedWeekId property accessor.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ExpectedWeekId 
        { 
            // Unlike the other expected-batch columns, ExpectedWeekId is a string rather than a
            // date or Guid, so no date arithmetic applies to it here.
            get {return GetValue(ExpectedWeekIdProperty);}
            set 
            {
                SetValue(ExpectedWeekIdProperty, value);
            }
        }
        #endregion Public and protected methods
        #endregion
        #region User code
        /// <summary>
        /// A row whose EntryDate is null yields null without calling BreederRule. The
        /// last two arguments are always passed as null here, so the label depends only on the
        /// entry date and the last event of the last parity.
        /// </summary>
        public string LastEventKindDisplay => EntryDate.HasValue ? BreederRule.GetLastEventKindLabel(EntryDate.Value, LastEventLastParityDate, LastEventLastParityKind, LastEventLastParityNature, null, null) : null;
        /// <summary>
        /// A null EntryParity is replaced by 0 before the call, and the third argument is always
        /// true. For example, EntryParity null with LastEventLastParityParity 2 calls
        /// GetParityLabel(0, 2, true), while EntryParity 3 with LastEventLastParityParity null
        /// calls GetParityLabel(3, null, true). Unlike the kind and date displays, this member does
        /// not test EntryDate, so SowRule is called for every row.
        /// </summary>
        public string LastEventParityDisplay => SowRule.GetParityLabel(EntryParity ?? 0, LastEventLastParityParity, true);
        /// <summary>
        /// Like LastEventKindDisplay, a row without an entry date yields null without calling
        /// BreederRule. The last argument is always null, so the result comes from the entry
        /// date and the last-parity event date alone. The result is nullable, so callers must
        /// handle a row that yields no date.
        /// </summary>
        public DateTime? LastEventDateDisplay => EntryDate.HasValue ? BreederRule.GetLastEventDate(EntryDate.Value, LastEventLastParityDate, null) : (DateTime?)null;

        /// <summary>
        /// The raw RegisterNo, null or empty included, is passed to BreederRule without any check
        /// here. The key is recomputed on each read rather than cached.
        /// </summary>
        public string RegisterNoForSort => BreederRule.RegisterNoForSort(RegisterNo);

        /// <summary>
        /// This uses the same two parity columns and the same fixed true as LastEventParityDisplay,
        /// but EntryParity is passed as-is. For a row whose EntryParity is null, the sort key
        /// therefore receives null where the label receives 0: GetParityForSort(null, 2, true)
        /// against GetParityLabel(0, 2, true).
        /// </summary>
        public int? ParityForSort => SowRule.GetParityForSort(EntryParity, LastEventLastParityParity, true);
        #endregion
    } // End of BreedingReportSowToFarrowView class
} // End of namespace 

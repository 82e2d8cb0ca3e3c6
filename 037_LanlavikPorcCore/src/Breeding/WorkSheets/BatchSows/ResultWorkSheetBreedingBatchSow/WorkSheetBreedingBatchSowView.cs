/*
 * Presents one sow row of a batch worksheet as typed properties whose values live in the
 * EntityViewBase store, each keyed by a shared static descriptor. Plain properties read and write
 * that store through GetValue and SetValue. Display properties derive their text from the stored
 * fields by calling BreederRule, SowRule and WorkSheetBreedingBatchSowRule. A row with a non-empty
 * SowId shows either last-event columns, when NextEventKind is null, or a batch exit text, when
 * NextEventKind has a value, and never both. BatchName and LocalizationFullPathCode call data
 * providers from Module.InstanceFor on every read, with no caching.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common.Localizations;
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows.ResultWorkSheetBreedingBatchSow
{
    public class WorkSheetBreedingBatchSowView : EntityViewBase<WorkSheetBreedingBatchSow>
    {
        /// <summary>
        /// Unlike the value descriptors below, this one is built without a column name string and
        /// is typed on the entity and this view only.
        /// </summary>
        public static readonly EntityInstanceProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView> WorkSheetBreedingBatchSowViewInstance =
            new EntityInstanceProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView>();

        /// <summary>
        /// Each value descriptor pairs a name string with a value type; the accessors below pass
        /// these static instances, so one descriptor is shared by every row instance.
        /// </summary>
        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, Guid> SowIdProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, Guid>("SowId");

        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, string> RegisterNoProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, string>("RegisterNo");

        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, string> AdditionalNoProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, string>("AdditionalNo");

        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, string> BreedCodeProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, string>("BreedCode");

        /// <summary>
        /// The last-event values are nullable and go unchanged to BreederRule, which receives null
        /// for any of them that is missing.
        /// </summary>
        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, BreedingEventKind?> LastEventKindProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, BreedingEventKind?>("LastEventKind");

        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, BreedingEventNature?> LastEventNatureProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, BreedingEventNature?>("LastEventNature");

        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, DateTime?> LastEventDateProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, DateTime?>("LastEventDate");

        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, int?> LastEventParityProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, int?>("LastEventParity");

        /// <summary>
        /// Although nullable, EntryDate is read with .Value by the last-event display properties,
        /// so a row with a non-empty SowId and no NextEventKind needs it set.
        /// </summary>
        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, DateTime?> EntryDateProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, DateTime?>("EntryDate");

        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, int?> EntryParityProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, int?>("EntryParity");

        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, DateTime?> OutputDateProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, DateTime?>("OutputDate");

        /// <summary>
        /// Whether NextEventKind has a value decides which group of display properties fills the
        /// row: the last-event group or BatchExitDisplay.
        /// </summary>
        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, BreedingEventKind?> NextEventKindProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, BreedingEventKind?>("NextEventKind");

        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, BreedingEventNature?> NextEventNatureProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, BreedingEventNature?>("NextEventNature");
        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, DateTime?> NextEventDateProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, DateTime?>("NextEventDate");

        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, int?> NextEventParityProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, int?>("NextEventParity");

        /// <summary>
        /// BatchName uses this id to load the batch and read its name.
        /// </summary>
        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, Guid?> NextEventBatchIdProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, Guid?>("NextEventBatchId");

        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, Guid?> LocalizationIdProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, Guid?>("LocalizationId");

        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, DateTime?> SlaughterDateMinProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, DateTime?>("SlaughterDateMin");

        public static readonly EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, DateTime?> ChineSlaughterDateMinProperty =
            new EntityValueProperty<WorkSheetBreedingBatchSow, WorkSheetBreedingBatchSowView, DateTime?>("ChineSlaughterDateMin");

        /// <summary>
        /// Static and always null, so it carries no per-row value.
        /// </summary>
        public static string ReportEmptyColumn { get { return null; } }

        public Guid SowId
        {
            // Every plain accessor follows this pattern: read or write the store entry keyed by
            // the matching static descriptor, with the generic type matching the descriptor's
            // value type.
            get { return GetValue<Guid>(SowIdProperty); }
            set { SetValue<Guid>(SowIdProperty, value); }
        }

        public string RegisterNo
        {
            get { return GetValue<string>(RegisterNoProperty); }
            set { SetValue<string>(RegisterNoProperty, value); }
        }

        public string AdditionalNo
        {
            get { return GetValue<string>(AdditionalNoProperty); }
            set { SetValue<string>(AdditionalNoProperty, value); }
        }

        public string BreedCode
        {
            get { return GetValue<string>(BreedCodeProperty); }
            set { SetValue<string>(BreedCodeProperty, value); }
        }

        public BreedingEventKind? LastEventKind
        {
            get { return GetValue<BreedingEventKind?>(LastEventKindProperty); }
            set { SetValue<BreedingEventKind?>(LastEventKindProperty, value); }
        }

        public BreedingEventNature? LastEventNature
        {
            get { return GetValue<BreedingEventNature?>(LastEventNatureProperty); }
            set { SetValue<BreedingEventNature?>(LastEventNatureProperty, value); }
        }

        public DateTime? LastEventDate
        {
            get { return GetValue<DateTime?>(LastEventDateProperty); }
            set { SetValue<DateTime?>(LastEventDateProperty, value); }
        }

        public int? LastEventParity
        {
            get { return GetValue<int?>(LastEventParityProperty); }
            set { SetValue<int?>(LastEventParityProperty, value); }
        }

        public DateTime? EntryDate
        {
            get { return GetValue<DateTime?>(EntryDateProperty); }
            set { SetValue<DateTime?>(EntryDateProperty, value); }
        }

        public int? EntryParity
        {
            get { return GetValue<int?>(EntryParityProperty); }
            set { SetValue<int?>(EntryParityProperty, value); }
        }

        public DateTime? OutputDate
        {
            get { return GetValue<DateTime?>(OutputDateProperty); }
            set { SetValue<DateTime?>(OutputDateProperty, value); }
        }

        public BreedingEventKind? NextEventKind
        {
            get { return GetValue<BreedingEventKind?>(NextEventKindProperty); }
            set { SetValue<BreedingEventKind?>(NextEventKindProperty, value); }
        }

        public BreedingEventNature? NextEventNature
        {
            get { return GetValue<BreedingEventNature?>(NextEventNatureProperty); }
            set { SetValue<BreedingEventNature?>(NextEventNatureProperty, value); }
        }

        public DateTime? NextEventDate
        {
            get { return GetValue<DateTime?>(NextEventDateProperty); }
            set { SetValue<DateTime?>(NextEventDateProperty, value); }
        }

        public int? NextEventParity
        {
            get { return GetValue<int?>(NextEventParityProperty); }
            set { SetValue<int?>(NextEventParityProperty, value); }
        }

        public Guid? NextEventBatchId
        {
            get { return GetValue<Guid?>(NextEventBatchIdProperty); }
            set { SetValue<Guid?>(NextEventBatchIdProperty, value); }
        }

        public Guid? LocalizationId
        {
            get { return GetValue<Guid?>(LocalizationIdProperty); }
            set { SetValue<Guid?>(LocalizationIdProperty, value); }
        }

        public DateTime? SlaughterDateMin
        {
            get { return GetValue<DateTime?>(SlaughterDateMinProperty); }
            set { SetValue<DateTime?>(SlaughterDateMinProperty, value); }
        }

        public DateTime? ChineSlaughterDateMin
        {
            get { return GetValue<DateTime?>(ChineSlaughterDateMinProperty); }
            set { SetValue<DateTime?>(ChineSlaughterDateMinProperty, value); }
        }


        /// <summary>
        /// Filled only for a real sow with no next event. For example, with SowId set and
        /// NextEventKind null, the label comes from BreederRule; once NextEventKind has any value,
        /// this returns an empty string and BatchExitDisplay holds the text instead.
        /// </summary>
        public string LastEventKindDisplay
        {
            get
            {
                if (SowId != Guid.Empty && !NextEventKind.HasValue)
                {
                    // EntryDate.Value throws InvalidOperationException if EntryDate is null, so
                    // the entry date must be set whenever this branch is reached.
                    return BreederRule.GetLastEventKindLabel(EntryDate.Value, LastEventDate, LastEventKind, LastEventNature, OutputDate);
                }

                return String.Empty;
            }
        }

        public DateTime? LastEventDateDisplay
        {
            get
            {
                // The guard is the same as in LastEventKindDisplay, but the fallback here is null
                // rather than an empty string, because the type is a nullable date.
                if (SowId != Guid.Empty && !NextEventKind.HasValue)
                    return BreederRule.GetLastEventDate(this.EntryDate.Value, LastEventDate, OutputDate);

                return null;
            }
        }

        public string LastEventParityDisplay
        {
            get
            {
                // A missing entry parity becomes 0 here, while ParityForSort passes it on as null.
                // For example, EntryParity null with LastEventParity 3 calls GetParityLabel(0, 3,
                // true).
                if (SowId != Guid.Empty && !NextEventKind.HasValue)
                    return SowRule.GetParityLabel(EntryParity ?? 0, LastEventParity, true);

                return String.Empty;
            }
        }

        public int? ParityForSort
        {
            get
            {
                // Returns null whenever the label above is empty, so rows with a next event or
                // without a sow sort on a null parity.
                if (SowId != Guid.Empty && !NextEventKind.HasValue)
                    return SowRule.GetParityForSort(EntryParity, LastEventParity, true);

                return null;
            }
        }

        public string RegisterNoForSort
        {
            get
            {
                // Unlike the display properties, this has no SowId or next-event guard, so
                // BreederRule gets RegisterNo for every row, including a null one.
                return BreederRule.RegisterNoForSort(RegisterNo);
            }
        }

        /// <summary>
        /// Read only by BatchExitDisplay. Each read can load the batch again through the provider,
        /// because nothing here caches the name.
        /// </summary>
        private string BatchName
        {
            get
            {
                var name = String.Empty;

                if (this.NextEventBatchId.HasValue)
                {
                    // Reads ProductionUnitId.Value, so the current navigation context must have a
                    // production unit whenever NextEventBatchId is set, or this throws.
                    var unit = ((NavigationDataProvider)this.Module.InstanceFor(NavigationDataProvider.Description)).CurrentNavigationContext.ProductionUnitId.Value;

                    var batchProvider = (BatchDataProvider)this.Module.InstanceFor(BatchDataProvider.Description);
                    // The batch is looked up by the current user's specification id, the
                    // navigation unit and the batch id. If the result fails or holds no batch, the
                    // name stays an empty string and is not passed to CheckBusinessResult.
                    var batch = batchProvider.LoadBatch(UserContext.Current.Specification.Id, unit, this.NextEventBatchId.Value);
                    if (batch.IsSuccess && batch.Value != null)
                    {
                        name = batch.Value.Name;
                    }
                }

                return name;
            }
        }

        public string BatchExitDisplay
        {
            get
            {

                // This guard is the reverse of the last-event properties: here NextEventKind must
                // have a value, and SowId must still be non-empty.
                if (SowId != Guid.Empty && NextEventKind.HasValue)
                {
                    // A missing NextEventNature becomes the enum's default value, but
                    // NextEventDate.Value requires the next event date to be set. The batch lookup
                    // in BatchName runs as part of building this argument list.
                    return WorkSheetBreedingBatchSowRule.CalcBatchExitDisplay(NextEventKind.Value, NextEventNature.GetValueOrDefault(), this.NextEventDate.Value, BatchName);
                }

                return String.Empty;
            }
        }

        public string LocalizationFullPathCode
        {
            get
            {
                var localization = string.Empty;
                // When the id check reports null or empty, the provider is never called and the
                // property returns an empty string.
                if (!LocalizationId.IsNullOrEmpty())
                {
                    // The provider is fetched and queried on every read of this property, using
                    // the id's value or Guid.Empty and null as the second argument.
                    var result = ((LocalizationDataProvider)this.Module.InstanceFor(LocalizationDataProvider.Description)).GetFullPathCode(LocalizationId.GetValueOrDefault(), null);
                    // The result goes to CheckBusinessResult before its value is read, and the
                    // next line still falls back to an empty string when IsSuccess is false.
                    CheckBusinessResult(result);
                    localization = result.IsSuccess ? result.Value : string.Empty;
                }
                return localization;
            }
        }
    }
}

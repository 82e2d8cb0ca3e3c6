/*
 * Wraps a GestationFlowSow entity as a view that exposes one sow's gestation-flow values as typed
 * properties. Each stored property reads and writes through GetValue and SetValue, keyed by a
 * static descriptor that is declared once for the class and shared by every instance. The
 * descriptors and accessors come in pairs that must agree on name and value type. Four read-only
 * properties turn the stored values into text for display and sorting: a week label, a sortable
 * register number, the last event label and the batch exit label. The DependOn attributes link
 * some of these computed properties to the stored values they read.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlowSow {
  public class GestationFlowSowView : EntityViewBase<GestationFlowSow> {
    public static readonly EntityInstanceProperty<GestationFlowSow, GestationFlowSowView> GestationFlowSowViewInstance = new EntityInstanceProperty<GestationFlowSow, GestationFlowSowView>();

    /// <summary>
    /// Each descriptor gets its property name through nameof, so renaming a property renames its
    /// descriptor key too. The generic value type must match the type used in the accessor below,
    /// because the accessor casts the descriptor to IInputPropertyDescriptor of that type.
    /// </summary>
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, int?> GroupIdProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, int?>(nameof(GroupId));
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, Guid> BreederIdProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, Guid>(nameof(BreederId));
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, DateTime?> BatchEntryDateProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, DateTime?>(nameof(BatchEntryDate));
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, int?> WeekOrderProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, int?>(nameof(WeekOrder));
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, string> RegisterNoProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, string>(nameof(RegisterNo));
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, string> AdditionalNoProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, string>(nameof(AdditionalNo));
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, string> EarTagNoProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, string>(nameof(EarTagNo));
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, Guid?> BreedIdProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, Guid?>(nameof(BreedId));
    /// <summary>
    /// This is a list descriptor rather than a value descriptor. Its accessor therefore reads and
    /// writes a whole IList of Guid, and a caller that changes the returned list in place does not
    /// go through SetValue.
    /// </summary>
    public static readonly EntityListPrimitiveProperty<GestationFlowSow, GestationFlowSowView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<GestationFlowSow, GestationFlowSowView, Guid>(nameof(SowsGroupIds));
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, Guid?> BatchIdProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, Guid?>(nameof(BatchId));
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, DateTime?> CoveringStartDateProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, DateTime?>(nameof(CoveringStartDate));
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, DateTime?> CoveringEndDateProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, DateTime?>(nameof(CoveringEndDate));
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, DateTime?> LastEventDateProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, DateTime?>(nameof(LastEventDate));
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, int?> LastEventParityProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, int?>(nameof(LastEventParity));
    /// <summary>
    /// The last event kind and the last event nature are non-nullable enums, unlike most values
    /// here. Code that reads them never sees null and gets the enum's default value when nothing is
    /// set.
    /// </summary>
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, BreedingEventKind> LastEventKindProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, BreedingEventKind>(nameof(LastEventKind));
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, BreedingEventNature> LastEventNatureProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, BreedingEventNature>(nameof(LastEventNature));
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, BatchExitKind?> BatchExitKindProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, BatchExitKind?>(nameof(BatchExitKind));
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, bool?> ToCullProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, bool?>(nameof(ToCull));
    public static readonly EntityValueProperty<GestationFlowSow, GestationFlowSowView, int?> PregnancyDaysProperty = new EntityValueProperty<GestationFlowSow, GestationFlowSowView, int?>(nameof(PregnancyDays));

    /// <summary>
    /// Every accessor casts its static descriptor to IInputPropertyDescriptor of the property's own
    /// type before calling GetValue or SetValue. If a descriptor declared a different value type,
    /// the cast would throw InvalidCastException at run time instead of failing at compile time.
    /// </summary>
    public int? GroupId { get { return GetValue<int?>((IInputPropertyDescriptor<int?>)GroupIdProperty); } set { SetValue<int?>((IInputPropertyDescriptor<int?>)GroupIdProperty, value); } }
    public Guid BreederId { get { return GetValue<Guid>((IInputPropertyDescriptor<Guid>)BreederIdProperty); } set { SetValue<Guid>((IInputPropertyDescriptor<Guid>)BreederIdProperty, value); } }
    public DateTime? BatchEntryDate { get { return GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)BatchEntryDateProperty); } set { SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)BatchEntryDateProperty, value); } }
    public int? WeekOrder { get { return GetValue<int?>((IInputPropertyDescriptor<int?>)WeekOrderProperty); } set { SetValue<int?>((IInputPropertyDescriptor<int?>)WeekOrderProperty, value); } }
    public string RegisterNo { get { return GetValue<string>((IInputPropertyDescriptor<string>)RegisterNoProperty); } set { SetValue<string>((IInputPropertyDescriptor<string>)RegisterNoProperty, value); } }
    public string AdditionalNo { get { return GetValue<string>((IInputPropertyDescriptor<string>)AdditionalNoProperty); } set { SetValue<string>((IInputPropertyDescriptor<string>)AdditionalNoProperty, value); } }
    public string EarTagNo { get { return GetValue<string>((IInputPropertyDescriptor<string>)EarTagNoProperty); } set { SetValue<string>((IInputPropertyDescriptor<string>)EarTagNoProperty, value); } }
    public Guid? BreedId { get { return GetValue<Guid?>((IInputPropertyDescriptor<Guid?>)BreedIdProperty); } set { SetValue<Guid?>((IInputPropertyDescriptor<Guid?>)BreedIdProperty, value); } }
    /// <summary>
    /// The getter returns whatever list is stored for the entity, so it can be null when nothing is
    /// set.
    /// </summary>
    public IList<Guid> SowsGroupIds { get { return GetValue<IList<Guid>>((IInputPropertyDescriptor<IList<Guid>>)SowsGroupIdsProperty); } set { SetValue<IList<Guid>>((IInputPropertyDescriptor<IList<Guid>>)SowsGroupIdsProperty, value); } }
    public Guid? BatchId { get { return GetValue<Guid?>((IInputPropertyDescriptor<Guid?>)BatchIdProperty); } set { SetValue<Guid?>((IInputPropertyDescriptor<Guid?>)BatchIdProperty, value); } }
    public DateTime? CoveringStartDate { get { return GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)CoveringStartDateProperty); } set { SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)CoveringStartDateProperty, value); } }
    public DateTime? CoveringEndDate { get { return GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)CoveringEndDateProperty); } set { SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)CoveringEndDateProperty, value); } }
    public DateTime? LastEventDate { get { return GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)LastEventDateProperty); } set { SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)LastEventDateProperty, value); } }
    public int? LastEventParity { get { return GetValue<int?>((IInputPropertyDescriptor<int?>)LastEventParityProperty); } set { SetValue<int?>((IInputPropertyDescriptor<int?>)LastEventParityProperty, value); } }
    public BreedingEventKind LastEventKind { get { return GetValue<BreedingEventKind>((IInputPropertyDescriptor<BreedingEventKind>)LastEventKindProperty); } set { SetValue<BreedingEventKind>((IInputPropertyDescriptor<BreedingEventKind>)LastEventKindProperty, value); } }
    public BreedingEventNature LastEventNature { get { return GetValue<BreedingEventNature>((IInputPropertyDescriptor<BreedingEventNature>)LastEventNatureProperty); } set { SetValue<BreedingEventNature>((IInputPropertyDescriptor<BreedingEventNature>)LastEventNatureProperty, value); } }
    public BatchExitKind? BatchExitKind { get { return GetValue<BatchExitKind?>((IInputPropertyDescriptor<BatchExitKind?>)BatchExitKindProperty); } set { SetValue<BatchExitKind?>((IInputPropertyDescriptor<BatchExitKind?>)BatchExitKindProperty, value); } }
    public bool? ToCull { get { return GetValue<bool?>((IInputPropertyDescriptor<bool?>)ToCullProperty); } set { SetValue<bool?>((IInputPropertyDescriptor<bool?>)ToCullProperty, value); } }
    public int? PregnancyDays { get { return GetValue<int?>((IInputPropertyDescriptor<int?>)PregnancyDaysProperty); } set { SetValue<int?>((IInputPropertyDescriptor<int?>)PregnancyDaysProperty, value); } }

    /// <summary>
    /// The label is the localized WeekNumber message, formatted with the week order padded to two
    /// digits. For example, 7 becomes "07", 12 stays "12" and 123 stays "123". When WeekOrder is
    /// null, Nullable ToString gives an empty string, which the padding turns into "00".
    /// </summary>
    [DependOn(nameof(WeekOrder))]
    public string WeekOrderLabel { get { return ApplicationResources.Instance.GetString("Core.Common.Messages.WeekNumber", WeekOrder.ToString().PadLeft(2, '0')); } }
    /// <summary>
    /// Returns a sort key for the register number only for rows that have a breeder. DependOn names
    /// only BreederId, so a change to RegisterNo alone is not listed as a dependency of this key.
    /// </summary>
    [DependOn(nameof(BreederId))]
    public string RegisterNoForSort {
      get {
        // When BreederId is null or empty, the key is null instead of a value derived from
        // RegisterNo.
        if (!Lanlavik.GuidHelper.IsNullOrEmpty(BreederId)) {
          return Lanlavik.Porc.Core.Breeding.BreederRule.RegisterNoForSort(RegisterNo);
        } else {
          return null;
        }
      }
    }
    /// <summary>
    /// Builds the label from the last event's date, kind and nature through BreederRule. Every call
    /// passes the same fixed first argument, DateTime.MinValue, and null for the last two
    /// arguments, so this label depends only on the three last-event values.
    /// </summary>
    public string LastEventKindDisplay { get { return Lanlavik.Porc.Core.Breeding.BreederRule.GetLastEventKindLabel(DateTime.MinValue, LastEventDate, LastEventKind, LastEventNature, default(DateTime?), default(BreedingEventNature?)); } }
    /// <summary>
    /// Chooses the exit text by precedence. An output transfer as the last event comes first, then
    /// a missing exit kind, and finally the exit kind's own localized name.
    /// </summary>
    public string BatchExitKindDisplay {
      get {
        // An output transfer overrides any BatchExitKind value that is set. The result is the
        // LastEventKindLabel message filled with the localized Transfer text and an empty second
        // argument.
        if (LastEventNature == BreedingEventNature.OutputTransfer)
          return ApplicationResources.Instance.GetString("Core.Breeding.Animal.LastEventKindLabel", ApplicationResources.Instance.GetString("Core.Breeding.Animal.Transfer"), String.Empty);
        // With no exit kind and no transfer, the result is an empty string rather than null.
        if (!BatchExitKind.HasValue)
          return String.Empty;
        // Otherwise EnumHelper returns the localized resource text for the exit kind's value.
        return EnumHelper.GetResourceString(BatchExitKind.Value);
      }
    }
  }
}

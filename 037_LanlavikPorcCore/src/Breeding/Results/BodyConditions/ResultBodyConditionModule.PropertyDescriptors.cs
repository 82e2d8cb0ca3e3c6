using System;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
  /// <summary>Module for displaying statistic about sows body conditions.</summary>
  public partial class ResultBodyConditionModule : POItemModule<UIBodyConditionAnalysis, ResultBodyCondition.UIBodyConditionAnalysisView>
  {
    #region Specific close functionality

#pragma warning disable 108

    /// <summary>Data context of view.</summary>
    private static readonly UIContextValueProperty<ItemOfEntity<UIBodyConditionAnalysis>, ResultBodyConditionModule, BreedingPreferenceContext> _breedingPreferenceContextProperty =
      new UIContextValueProperty<ItemOfEntity<UIBodyConditionAnalysis>, ResultBodyConditionModule, BreedingPreferenceContext>(nameof(BreedingPreferenceContext));

    /// <summary>Property corresponding to "BreedingPreferenceContextChanged"</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, Boolean> BreedingPreferenceContextChangedProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, Boolean>(nameof(BreedingPreferenceContextChanged));

    /// <summary>Property corresponding to "CurrentTabItem"</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, Int32> CurrentTabItemProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, Int32>(nameof(CurrentTabItem));

    /// <summary>Property corresponding to "IsGrid"</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, Boolean> IsGridProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, Boolean>(nameof(IsGrid));

    /// <summary>Property corresponding to "IsDetailsCompleted"</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, Boolean> IsDetailsCompletedProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, Boolean>(nameof(IsDetailsCompleted));

    /// <summary>Property corresponding to "Chart"</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, String> ChartProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, String>(nameof(Chart));

    /// <summary>Command corresponding to "Class Management"</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewCommandProperty<ResultBodyConditionModule> ClassPreferencesCommandProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewCommandProperty<ResultBodyConditionModule>(nameof(ClassPreferencesCommand), ClassPreferencesCommandProperty_Execute);

    /// <summary> Command corresponding to "Sows to cull"</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewCommandProperty<ResultBodyConditionModule> SowsToCullCommandProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewCommandProperty<ResultBodyConditionModule>(nameof(SowsToCullCommand), SowsToCullCommandProperty_Execute, SowsToCullCommandProperty_CanExecute);

    /// <summary> Command corresponding to "Sows group assign to"</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewCommandProperty<ResultBodyConditionModule> SowsGroupAssignToCommandProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewCommandProperty<ResultBodyConditionModule>(nameof(SowsGroupAssignToCommand), SowsGroupAssignToCommandProperty_Execute, SowsGroupAssignToCommandProperty_CanExecute);

    /// <summary> Command corresponding to "Show sow career sheet preview"</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewCommandProperty<ResultBodyConditionModule> ShowSowCareerSheetPreviewCommandProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewCommandProperty<ResultBodyConditionModule>(nameof(ShowSowCareerSheetPreviewCommand), ShowSowCareerSheetPreviewCommandProperty_Execute, ShowSowCareerSheetPreviewCommandProperty_CanExecute);

    /// <summary> Command corresponding to "Save to excel"</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewCommandProperty<ResultBodyConditionModule> SaveToExcelCommandProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewCommandProperty<ResultBodyConditionModule>(nameof(SaveToExcelCommand), SaveToExcelCommandProperty_Execute, SaveToExcelCommandProperty_CanExecute);

    /// <summary>The body condition distribution graph selected key property</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, BodyConditionKey> DistributionGraphKeyProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, BodyConditionKey>(nameof(DistributionGraphKey));

    /// <summary>The body condition by parity graph selected key property</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, BodyConditionKey> ByParityGraphKeyProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, BodyConditionKey>(nameof(ByParityGraphKey));

    /// <summary>The body condition performance graph selected key property</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, BodyConditionKey> PerformanceGraphKeyProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, BodyConditionKey>(nameof(PerformanceGraphKey));

    /// <summary>The body condition evolution graph selected kind property</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, BodyConditionKind> EvolutionGraphKindProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, BodyConditionKind>(nameof(EvolutionGraphKind));

    /// <summary>The body condition summary selected kind property</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, BodyConditionKind> SummaryBodyConditionKindProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, BodyConditionKind>(nameof(SummaryBodyConditionKind));

#pragma warning restore 108

    /// <summary>The property to mark if the classes were changed in the PreferenceBodyConditions header</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, bool> HeaderClassChangedProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, bool>(nameof(HeaderClassChanged));

    /// <summary>The property to mark if the filter was changed in the PreferenceBodyConditions header</summary>
    public static readonly new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, bool> HeaderFilterChangedProperty =
      new ViewBase<ItemOfEntity<UIBodyConditionAnalysis>>.ViewValueProperty<ResultBodyConditionModule, bool>(nameof(HeaderFilterChanged));

    /// <summary>The class containing parameters of loading detail process</summary>
    private class LoadDetailParameter
    {
      /// <summary>
      /// Identifier of the specification the detail load works on; as an Int32 auto-property it
      /// reads 0 until a caller assigns it, and nothing in this class checks that a real identifier
      /// was set, so the code that builds the parameter must fill it in before passing it on.
      /// </summary>
      public Int32 SpecificationId { get; set; }
      /// <summary>
      /// Filter applied when loading details, carried as a BodyConditionFilter next to the
      /// specification so the two travel together in one object; the setter is public, so any code
      /// holding the parameter can replace the filter after the object was built.
      /// </summary>
      public BodyConditionFilter Filter { get; set; }
      /// <summary>
      /// Reference date for the load, stored as a value rather than read from the clock inside this
      /// class, so code that receives the parameter uses the date fixed when the object was built;
      /// left unset it holds default(DateTime), which is DateTime.MinValue and not the current day.
      /// </summary>
      public DateTime Today { get; set; }
    }
    #endregion
  }
}

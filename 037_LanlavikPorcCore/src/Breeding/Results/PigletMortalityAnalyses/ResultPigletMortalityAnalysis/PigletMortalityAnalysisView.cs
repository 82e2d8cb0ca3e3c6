/*
 * Adds the view members that a display binds to for a piglet mortality analysis laid out in up to
 * ten age groups. Each header property passes the preferences entity held by
 * PigletGroupAgePreferences.UpdatingEntity, along with a one-based group number, to
 * PigletMortalityAnalysisRule.GetAgeGroupHeader. The right properties cover groups 3 to 10. Group
 * N becomes ReadWrite only when MaxAgeGroup(N-1) on that same entity has a value, so the groups
 * unlock one after another. Every member reads PigletGroupAgePreferences.UpdatingEntity, so that
 * reference must already be set before any of them is read.
 */
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;


namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis
{
 /// <summary>
	/// Classe de description de l'élément stocké dans le conteneur de données.
	/// </summary>
	public partial class PigletMortalityAnalysisView : EntityViewBase<PigletMortalityAnalysis>
  {


    /// <summary>
    /// Header of age group 1. The number passed to the rule is the group's position, from 1 to 10,
    /// and it must match the property name in each copy below.
    /// </summary>
    public string AgeGroup1Header 
      {
        get
          {
            // The header text is worked out by the rule from the preference entity currently being
            // edited, not from the saved one.
            return PigletMortalityAnalysisRule.GetAgeGroupHeader(this.PigletGroupAgePreferences.UpdatingEntity, 1);
          }
      }

    public string AgeGroup2Header 
      {
        get
          {
            return PigletMortalityAnalysisRule.GetAgeGroupHeader(this.PigletGroupAgePreferences.UpdatingEntity, 2);
          }
      }

    public string AgeGroup3Header 
      {
        get
          {
            return PigletMortalityAnalysisRule.GetAgeGroupHeader(this.PigletGroupAgePreferences.UpdatingEntity, 3);
          }
      }

    public string AgeGroup4Header 
      {
        get
          {
            return PigletMortalityAnalysisRule.GetAgeGroupHeader(this.PigletGroupAgePreferences.UpdatingEntity, 4);
          }
      }

    public string AgeGroup5Header 
      {
        get
          {
            return PigletMortalityAnalysisRule.GetAgeGroupHeader(this.PigletGroupAgePreferences.UpdatingEntity, 5);
          }
      }

    public string AgeGroup6Header 
      {
        get
          {
            return PigletMortalityAnalysisRule.GetAgeGroupHeader(this.PigletGroupAgePreferences.UpdatingEntity, 6);
          }
      }

    public string AgeGroup7Header 
      {
        get
          {
            return PigletMortalityAnalysisRule.GetAgeGroupHeader(this.PigletGroupAgePreferences.UpdatingEntity, 7);
          }
      }

    public string AgeGroup8Header 
      {
        get
          {
            return PigletMortalityAnalysisRule.GetAgeGroupHeader(this.PigletGroupAgePreferences.UpdatingEntity, 8);
          }
      }

    public string AgeGroup9Header 
      {
        get
          {
            return PigletMortalityAnalysisRule.GetAgeGroupHeader(this.PigletGroupAgePreferences.UpdatingEntity, 9);
          }
      }

    /// <summary>
    /// Header of the last group; the highest index the rule receives from this view is 10.
    /// </summary>
    public string AgeGroup10Header 
      {
        get
          {
            return PigletMortalityAnalysisRule.GetAgeGroupHeader(this.PigletGroupAgePreferences.UpdatingEntity, 10);
          }
      }

    /// <summary>
    /// DependOn names the property path this right is computed from, so a change to MaxAgeGroup2 is
    /// linked to this value.
    /// </summary>
    [DependOn("PigletGroupAgePreferences.UpdatingEntity.MaxAgeGroup2")]
    public RightType AgeGroup3RightType
    {
      get
      {
        // If group 2 has no upper age bound, group 3 is not usable: for example, MaxAgeGroup2 =
        // null gives RightType.None, and any value such as 7 gives ReadWrite.
        if (this.PigletGroupAgePreferences.UpdatingEntity.MaxAgeGroup2 == null)
          {
            return RightType.None;
          }
        return RightType.ReadWrite;
      }
    }
    /// <summary>
    /// Same rule one step on: group 4 opens only once MaxAgeGroup3 is filled in, so a null bound
    /// closes every later group that depends on it in turn.
    /// </summary>
    [DependOn("PigletGroupAgePreferences.UpdatingEntity.MaxAgeGroup3")]
    public RightType AgeGroup4RightType
    {
      get
      {
        if (this.PigletGroupAgePreferences.UpdatingEntity.MaxAgeGroup3 == null)
          {
            return RightType.None;
          }
        return RightType.ReadWrite;
      }
    }
    [DependOn("PigletGroupAgePreferences.UpdatingEntity.MaxAgeGroup4")]
    public RightType AgeGroup5RightType
    {
      get
      {
        if (this.PigletGroupAgePreferences.UpdatingEntity.MaxAgeGroup4 == null)
          {
            return RightType.None;
          }
        return RightType.ReadWrite;
      }
    }
    [DependOn("PigletGroupAgePreferences.UpdatingEntity.MaxAgeGroup5")]
    public RightType AgeGroup6RightType
    {
      get
      {
        if (this.PigletGroupAgePreferences.UpdatingEntity.MaxAgeGroup5 == null)
          {
            return RightType.None;
          }
        return RightType.ReadWrite;
      }
    }
    /// <summary>
    /// Group 7 depends on MaxAgeGroup6, following the same pattern.
    /// </summary>
    [DependOn("PigletGroupAgePreferences.UpdatingEntity.MaxAgeGroup6")]
    public RightType AgeGroup7RightType
    {
      get
      {
        if (this.PigletGroupAgePreferences.UpdatingEntity.MaxAgeGroup6 == null)
          {
            return RightType.None;
          }
        return RightType.ReadWrite;
      }
    }
    [DependOn("PigletGroupAgePreferences.UpdatingEntity.MaxAgeGroup7")]
    public RightType AgeGroup8RightType
    {
      get
      {
        if (this.PigletGroupAgePreferences.UpdatingEntity.MaxAgeGroup7 == null)
          {
            return RightType.None;
          }
        return RightType.ReadWrite;
      }
    }
    [DependOn("PigletGroupAgePreferences.UpdatingEntity.MaxAgeGroup8")]
    public RightType AgeGroup9RightType
    {
      get
      {
        if (this.PigletGroupAgePreferences.UpdatingEntity.MaxAgeGroup8 == null)
          {
            return RightType.None;
          }
        return RightType.ReadWrite;
      }
    }
    /// <summary>
    /// Last link in the chain: group 10 is ReadWrite only when MaxAgeGroup9 is set. No property
    /// here looks at MaxAgeGroup10.
    /// </summary>
    [DependOn("PigletGroupAgePreferences.UpdatingEntity.MaxAgeGroup9")]
    public RightType AgeGroup10RightType
    {
      get
      {
        // Only null counts as unset. Any value, including zero, makes the group ReadWrite.
        if (this.PigletGroupAgePreferences.UpdatingEntity.MaxAgeGroup9 == null)
          {
            return RightType.None;
          }
        return RightType.ReadWrite;
      }
    }
  }
}

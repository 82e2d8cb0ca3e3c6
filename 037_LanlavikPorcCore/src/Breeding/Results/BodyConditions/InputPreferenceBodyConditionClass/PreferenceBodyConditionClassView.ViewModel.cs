/*
 * Edits the upper bounds of 2 to 10 consecutive classes and stores them in the entity's nullable
 * MaxGroup1..MaxGroup9 fields. On initialization the class count is derived from the highest
 * MaxGroup that has a value, and the bounds are loaded into the editable GroupNLast properties.
 * While the user edits, change handlers keep the last class's bound equal to the previous class's
 * bound. They also clear or reload bounds when the class count changes, and the computed labels
 * and rights show or lock the matching rows. On validation the bounds are checked for presence and
 * then for strict ascending order, and only if both checks pass are they written back to
 * MaxGroup1..MaxGroup9.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClass
{
    public partial class PreferenceBodyConditionClassView
    {
        /// <summary>
        /// Number of classes, from 2 to 10 as enforced by the Changing handler. It is derived from
        /// the MaxGroup values at initialization, and every visibility, read-right and label
        /// property below depends on it.
        /// </summary>
        public int GroupNumber { get { return GetValue(GroupNumberProperty); } set { SetValue(GroupNumberProperty, value); } }

        /// <summary>
        /// Row N is hidden unless GroupNumber is at least N. For example, with GroupNumber 4, rows
        /// 3 and 4 show and rows 5 to 10 stay hidden. Rows 1 and 2 have no visibility property
        /// because at least two classes always exist.
        /// </summary>
        [DependOn ("GroupNumber")]
        public RightType Group3VisibilityRightType
        {
          
             get
             {
                 return (GroupNumber <= 2 ? RightType.Hidden : RightType.Default);
             }
            
        } 
        
        [DependOn ("GroupNumber")]
        public RightType Group4VisibilityRightType
        {
          
             get
             {
                 return (GroupNumber <= 3 ? RightType.Hidden : RightType.Default);
             }
            
        } 
        
        [DependOn ("GroupNumber")]
        public RightType Group5VisibilityRightType
        {
          
             get
             {
                 return (GroupNumber <= 4 ? RightType.Hidden : RightType.Default);
             }
            
        } 
        
        [DependOn ("GroupNumber")]
        public RightType Group6VisibilityRightType
        {
          
             get
             {
                 return (GroupNumber <= 5 ? RightType.Hidden : RightType.Default);
             }
            
        } 
        
        [DependOn ("GroupNumber")]
        public RightType Group7VisibilityRightType
        {
          
             get
             {
                 return (GroupNumber <= 6 ? RightType.Hidden : RightType.Default);
             }
            
        } 
        
        [DependOn ("GroupNumber")]
        public RightType Group8VisibilityRightType
        {
          
             get
             {
                 return (GroupNumber <= 7 ? RightType.Hidden : RightType.Default);
             }
            
        } 
        
        [DependOn ("GroupNumber")]
        public RightType Group9VisibilityRightType
        {
          
             get
             {
                 return (GroupNumber <= 8 ? RightType.Hidden : RightType.Default);
             }
            
        } 
             
        [DependOn ("GroupNumber")]
        public RightType Group10VisibilityRightType
        {
          
             get
             {
                 // Row 10 is visible only at the maximum count of 10.
                 return (GroupNumber <= 9 ? RightType.Hidden : RightType.Default);
             }
            
        } 
        
        /// <summary>
        /// Row N's bound is read-only when GroupNumber is at most N. This locks the last visible
        /// row, whose bound is copied from the previous row by the Changed handlers. For example,
        /// with GroupNumber 4, rows 2 and 3 are editable and row 4 is locked. Rows above 4 are also
        /// flagged read-only but are hidden anyway.
        /// </summary>
        [DependOn ("GroupNumber")]
        public RightType Group2ReadRightType
        {
            
             get
             {
                 return (GroupNumber <= 2 ? RightType.ReadOnly : RightType.Default);
             }
           
        } 

        [DependOn ("GroupNumber")]
        public RightType Group3ReadRightType
        {
            
             get
             {
                 return (GroupNumber <= 3 ? RightType.ReadOnly : RightType.Default);
             }
           
        } 
        
        [DependOn ("GroupNumber")]
        public RightType Group4ReadRightType
        {
            
             get
             {
                 return (GroupNumber <= 4 ? RightType.ReadOnly : RightType.Default);
             }
           
        } 
        
        [DependOn ("GroupNumber")]
        public RightType Group5ReadRightType
        {
            
             get
             {
                 return (GroupNumber <= 5 ? RightType.ReadOnly : RightType.Default);
             }
           
        } 
        
        [DependOn ("GroupNumber")]
        public RightType Group6ReadRightType
        {
            
             get
             {
                 return (GroupNumber <= 6 ? RightType.ReadOnly : RightType.Default);
             }
           
        } 
        
        [DependOn ("GroupNumber")]
        public RightType Group7ReadRightType
        {
            
             get
             {
                 return (GroupNumber <= 7 ? RightType.ReadOnly : RightType.Default);
             }
           
        } 
        
        [DependOn ("GroupNumber")]
        public RightType Group8ReadRightType
        {
            
             get
             {
                 return (GroupNumber <= 8 ? RightType.ReadOnly : RightType.Default);
             }
           
        } 
        
        [DependOn ("GroupNumber")]
        public RightType Group9ReadRightType
        {
            
             get
             {
                 // Row 9 becomes editable only when GroupNumber is 10, because only then is it an
                 // intermediate class rather than the last one.
                 return (GroupNumber <= 9 ? RightType.ReadOnly : RightType.Default);
             }
           
        } 
                            
        /// <summary>
        /// Upper bound of the first class. It is non-nullable, so the unset state is 0, and
        /// CheckPreferenceMandatory reports that value as missing.
        /// </summary>
        public decimal Group1Last
        {
            get { return GetValue(Group1LastProperty); }
            set { SetValue(Group1LastProperty, value); }
        }
             
        /// <summary>
        /// Bounds 2 to 10 are nullable. The bound of the last visible class holds a copy of the
        /// previous class's bound, and bounds above the last class are null.
        /// </summary>
        public decimal? Group2Last
        {
            get { return GetValue(Group2LastProperty); }
            set { SetValue(Group2LastProperty, value); }
        }
        
        public decimal? Group3Last
        {
            get { return GetValue(Group3LastProperty); }
            set { SetValue(Group3LastProperty, value); }
        }
        
        public decimal? Group4Last
        {
            get { return GetValue(Group4LastProperty); }
            set { SetValue(Group4LastProperty, value); }
        }
        
        public decimal? Group5Last
        {
            get { return GetValue(Group5LastProperty); }
            set { SetValue(Group5LastProperty, value); }
        }
        
        public decimal? Group6Last
        {
            get { return GetValue(Group6LastProperty); }
            set { SetValue(Group6LastProperty, value); }
        }
        
        public decimal? Group7Last
        {
            get { return GetValue(Group7LastProperty); }
            set { SetValue(Group7LastProperty, value); }
        }
        
        public decimal? Group8Last
        {
            get { return GetValue(Group8LastProperty); }
            set { SetValue(Group8LastProperty, value); }
        }
        
        public decimal? Group9Last
        {
            get { return GetValue(Group9LastProperty); }
            set { SetValue(Group9LastProperty, value); }
        }
        
        /// <summary>
        /// Only written by the initializer, the GroupNumber change cascade and the Group9Last
        /// handler. It is never validated or saved, because class 10 can only ever be the last
        /// class.
        /// </summary>
        public decimal? Group10Last
        {
            get { return GetValue(Group10LastProperty); }
            set { SetValue(Group10LastProperty, value); }
        }
        /// <summary>
        /// The first class has no lower bound, so its label is a fixed "lower or equal" text and
        /// does not depend on instance state.
        /// </summary>
        public static string Group1First
        {
            get {
                return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.LowerOrEqualThan");
            }
        }
        /// <summary>
        /// For an intermediate class, the label is the MinGroupLabel text formatted with the step
        /// after Group1Last. For the last class, it is the UpperThan text. Because Group1Last is a
        /// non-nullable decimal, no null guard is needed here, unlike in Group3First to
        /// Group9First.
        /// </summary>
        [DependOn("GroupNumber")]
        [DependOn("Group1Last")]
        public string Group2First
        {
            get
            {
                // GroupNumber above 2 means class 2 is intermediate. Otherwise class 2 is the last
                // class and only reads as "greater than" the mirrored bound.
                if (GroupNumber > 2)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.MinGroupLabel"
                        , ComputeStepNextClass(Group1Last));
                }
                else
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.UpperThan");
                }
            }
        }
        [DependOn("GroupNumber")]
        [DependOn("Group2Last")]
        public string Group3First
        {
            get
            {
                // With no bound on the previous class there is nothing to start from, so the label
                // is null and the row shows no lower limit.
                if (!Group2Last.HasValue)
                {
                    return null;
                }
                // Same rule for every later row: class N is intermediate only while GroupNumber is
                // greater than N.
                if (GroupNumber > 3)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.MinGroupLabel"
                        , ComputeStepNextClass(Group2Last));
                }
                else
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.UpperThan");
                }
            }
        }
        [DependOn("GroupNumber")]
        [DependOn("Group3Last")]
        public string Group4First
        {
            get
            {
                if (!Group3Last.HasValue)
                {
                    return null;
                }
                if (GroupNumber > 4)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.MinGroupLabel"
                        , ComputeStepNextClass(Group3Last));
                }
                else
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.UpperThan");
                }
            }
        }
        [DependOn("GroupNumber")]
        [DependOn("Group4Last")]
        public string Group5First
        {
            get
            {
                if (!Group4Last.HasValue)
                {
                    return null;
                }
                if (GroupNumber > 5)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.MinGroupLabel"
                        , ComputeStepNextClass(Group4Last));
                }
                else
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.UpperThan");
                }
            }
        }
        [DependOn("GroupNumber")]
        [DependOn("Group5Last")]
        public string Group6First
        {
            get
            {
                if (!Group5Last.HasValue)
                {
                    return null;
                }
                if (GroupNumber > 6)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.MinGroupLabel"
                        , ComputeStepNextClass(Group5Last));
                }
                else
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.UpperThan");
                }
            }
        }
        [DependOn("GroupNumber")]
        [DependOn("Group6Last")]
        public string Group7First
        {
            get
            {
                if (!Group6Last.HasValue)
                {
                    return null;
                }
                if (GroupNumber > 7)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.MinGroupLabel"
                        , ComputeStepNextClass(Group6Last));
                }
                else
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.UpperThan");
                }
            }
        }
        [DependOn("GroupNumber")]
        [DependOn("Group7Last")]
        public string Group8First
        {
            get
            {
                if (!Group7Last.HasValue)
                {
                    return null;
                }
                if (GroupNumber > 8)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.MinGroupLabel"
                        , ComputeStepNextClass(Group7Last));
                }
                else
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.UpperThan");
                }
            }
        }
        [DependOn("GroupNumber")]
        [DependOn("Group8Last")]
        public string Group9First
        {
            get
            {
                if (!Group8Last.HasValue)
                {
                    return null;
                }
                if (GroupNumber > 9)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.MinGroupLabel"
                        , ComputeStepNextClass(Group8Last));
                }
                else
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.UpperThan");
                }
            }
        }
       
        /// <summary>
        /// Computes the lower limit shown for the class that follows one with the given upper
        /// bound. The number of decimals comes from FormatText, and
        /// BodyConditionRule.IncrementValue applies it to the bound. When the bound is null it
        /// returns 1, although the shown callers check HasValue or pass the non-nullable Group1Last
        /// first.
        /// </summary>
        private decimal ComputeStepNextClass(decimal? groupLastValue)
        {
            var resultDecimal = 1m;
            // Counts the digits after the first dot in FormatText. For example, "0.00" splits into
            // "0" and "00", which gives 2, while "0" has no dot and gives 0.
            int nbDec = FormatText.Split('.').Count()>1 ? FormatText.Split('.')[1].Length : 0;           
            if (groupLastValue.HasValue)
            {
                // The increment is delegated to BodyConditionRule together with the decimal count,
                // so the step follows the display precision of the bounds.
                resultDecimal = BodyConditionRule.IncrementValue(groupLastValue.Value,nbDec);
            }                       
            return resultDecimal;
        }
        
         public bool IsBodyConditionKind
        {
            get { return GetValue(IsBodyConditionKindProperty); }
            set { SetValue(IsBodyConditionKindProperty, value); }
        }
         /// <summary>
         /// Display format of the bound values. Only its fractional part is read here, through
         /// ComputeStepNextClass.
         /// </summary>
         public string FormatText
        {
            get { return GetValue(FormatTextProperty); }
            set { SetValue(FormatTextProperty, value); }
        }
       
    
        /// <summary>
        /// Wires the per-property and per-instance handlers, then sets input kinds. Changing vets a
        /// new class count before it applies, Changed reshapes the bounds after it applies,
        /// Initialized loads the entity, and Validating saves it.
        /// </summary>
        public PreferenceBodyConditionClassView()
        {
        
            GroupNumberProperty.Changing
           += GroupNumberProperty_Changing;
       
            GroupNumberProperty.Changed
           += GroupNumberProperty_Changed;
             
           
            // Bounds 1 to 9 each get a handler that copies the bound forward when the next class
            // is the last one. Group10Last needs none because nothing follows it.
            Group1LastProperty.Changed
           += Group1LastProperty_Changed;       
            Group2LastProperty.Changed
           += Group2LastProperty_Changed;           
            Group3LastProperty.Changed
           += Group3LastProperty_Changed;           
            Group4LastProperty.Changed
           += Group4LastProperty_Changed;           
            Group5LastProperty.Changed
           += Group5LastProperty_Changed;           
            Group6LastProperty.Changed
           += Group6LastProperty_Changed;           
            Group7LastProperty.Changed
           += Group7LastProperty_Changed;           
            Group8LastProperty.Changed
           += Group8LastProperty_Changed;           
            Group9LastProperty.Changed
           += Group9LastProperty_Changed;

            // Initialized fills the view from the MaxGroup values, and Validating writes them back
            // after the checks pass.
            PreferenceBodyConditionClassViewInstance.Initialized 
           += PreferenceBodyConditionClassViewInstance_Initialized;
            PreferenceBodyConditionClassViewInstance.Validating
           += PreferenceBodyConditionClassViewInstance_Validating;
            
            // The class count is restricted to the PositiveTwoDigitsIntegerValue input kind, and
            // every bound to PositiveFourDigitsIntegerValue.
            GroupNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            Group1LastProperty.SetInputProperty(POPropertyType.PositiveFourDigitsIntegerValue);
            Group2LastProperty.SetInputProperty(POPropertyType.PositiveFourDigitsIntegerValue);
            Group3LastProperty.SetInputProperty(POPropertyType.PositiveFourDigitsIntegerValue);
            Group4LastProperty.SetInputProperty(POPropertyType.PositiveFourDigitsIntegerValue);
            Group5LastProperty.SetInputProperty(POPropertyType.PositiveFourDigitsIntegerValue);
            Group6LastProperty.SetInputProperty(POPropertyType.PositiveFourDigitsIntegerValue);
            Group7LastProperty.SetInputProperty(POPropertyType.PositiveFourDigitsIntegerValue);
            Group8LastProperty.SetInputProperty(POPropertyType.PositiveFourDigitsIntegerValue);
            Group9LastProperty.SetInputProperty(POPropertyType.PositiveFourDigitsIntegerValue);
            Group10LastProperty.SetInputProperty(POPropertyType.PositiveFourDigitsIntegerValue);
          
        }
      
        /// <summary>
        /// While there are exactly 2 classes, class 2 is the last one, so its bound follows
        /// Group1Last. For example, entering 12 for class 1 also sets Group2Last to 12.
        /// </summary>
        private void Group1LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal> e)
        {
            if (GroupNumber == 2)
            {               
                // Opens an edit on the view before the dependent bound is written, as every
                // handler here does before changing another property.
                base.BeginEdit();
                Group2Last = e.CurrentValue;
            }            
        }
        /// <summary>
        /// Same forwarding one row up: with 3 classes, Group3Last follows Group2Last. A null
        /// entered in Group2Last is copied as null.
        /// </summary>
        private void Group2LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> e)
        {
            if (GroupNumber ==3)
            {
                base.BeginEdit();
                Group3Last = e.CurrentValue;
            }
        }
        private void Group3LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> e)
        {
            if (GroupNumber == 4)
            {
                base.BeginEdit();
                Group4Last = e.CurrentValue;
            }
        }
        private void Group4LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> e)
        {
            if (GroupNumber == 5)
            {
                base.BeginEdit();
                Group5Last = e.CurrentValue;
            }
        }
        private void Group5LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> e)
        {
            if (GroupNumber == 6)
            {
                base.BeginEdit();
                Group6Last = e.CurrentValue;
            }
        }
        private void Group6LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> e)
        {
            if (GroupNumber == 7)
            {
                base.BeginEdit();
                Group7Last = e.CurrentValue;
            }
        }
        private void Group7LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> e)
        {
            if (GroupNumber == 8)
            {
                base.BeginEdit();
                Group8Last = e.CurrentValue;
            }
        }
        private void Group8LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> e)
        {
            if (GroupNumber == 9)
            {
                base.BeginEdit();
                Group9Last = e.CurrentValue;
            }
        }
        /// <summary>
        /// With 10 classes, Group9Last is copied into Group10Last, the only path during editing
        /// that keeps Group10Last in step.
        /// </summary>
        private void Group9LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> e)
        {
            if (GroupNumber == 10)
            {
                base.BeginEdit();
                Group10Last = e.CurrentValue;
            }
        }

        /// <summary>
        /// Vets a proposed class count against the 2 to 10 range. Each out-of-range value records a
        /// PreferenceGroupNumberError through CheckBusinessError, with the limit 2 or 10 as the
        /// message argument.
        /// </summary>
        private void GroupNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, int> e)
        {
            if (e.ProposedValue < 2)
            {
                // Values below 2, including 0 and negatives, report the minimum of 2.
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ReturnAnalysis.PreferenceGroupNumberError,
                "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.GroupNumberErrorMin", 2);
            }
            else if (e.ProposedValue > 10)
            {
                // Values above 10 report 10 and use the same resource key as the minimum case.
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ReturnAnalysis.PreferenceGroupNumberError,
                 "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.GroupNumberErrorMin", 10);
            }
        }
        /// <summary>
        /// Reshapes the bounds once the class count has changed, because the last class's bound is
        /// only a copy and must be cleared or reloaded.
        /// </summary>
        private void GroupNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, int> e)
        {
            base.BeginEdit();

            // On an increase, the previous last class becomes intermediate, so its copied bound is
            // cleared and must be entered by the user. For example, going from 3 to 5 clears
            // Group3Last, leaving it and Group4Last to be filled in.
            if (e.CurrentValue > e.OldValue)
            {
                // The switch keys on the old count. An old count of 10 or outside 2 to 9 matches
                // no case and clears nothing.
                switch (e.OldValue)
                {
                    case 2:
                        Group2Last = default(decimal?);
                        break;
                    case 3:
                        Group3Last = default(decimal?);
                        break;
                    case 4:
                        Group4Last = default(decimal?);
                        break;
                    case 5:
                        Group5Last = default(decimal?);
                        break;
                    case 6:
                        Group6Last = default(decimal?);
                        break;
                    case 7:
                        Group7Last = default(decimal?);
                        break;
                    case 8:
                        Group8Last = default(decimal?);
                        break;
                    case 9:
                        Group9Last = default(decimal?);
                        break;
                }
            }
            else
            {               
                // On a decrease, the steps run from the top down, and each smaller threshold
                // overwrites the previous step. The result is that bounds above the new count are
                // null and the new last class's bound is reloaded from the saved MaxGroup of the
                // class before it. For example, going from 6 to 4 ends with Group4Last equal to
                // MaxGroup3 and Group5Last to Group10Last null.
                if (e.CurrentValue < 10)
                {
                    Group10Last = default(decimal?);
                    // This value lasts only when the new count is exactly 9. Any lower count
                    // clears it again in the next step.
                    Group9Last = MaxGroup8;
                }
                if (e.CurrentValue < 9)
                {
                    Group9Last = default(decimal?);
                    Group8Last = MaxGroup7;
                }

                if (e.CurrentValue < 8)
                {
                    Group8Last = default(decimal?);
                    Group7Last = MaxGroup6;
                }

                if (e.CurrentValue < 7)
                {
                    Group7Last = default(decimal?);
                    Group6Last = MaxGroup5;
                }

                if (e.CurrentValue < 6)
                {
                    Group6Last = default(decimal?);
                    Group5Last = MaxGroup4;
                }
                if (e.CurrentValue < 5)
                {
                    Group5Last = default(decimal?);
                    Group4Last = MaxGroup3;
                }
                if (e.CurrentValue < 4)
                {
                    Group4Last = default(decimal?);
                    Group3Last = MaxGroup2;
                }
                // A count of 2, or anything below it, also clears Group3Last and sets Group2Last
                // to the saved MaxGroup1.
                if (e.CurrentValue < 3)
                {
                    Group3Last = default(decimal?);
                    Group2Last = MaxGroup1;
                }
            }
             
        }

        /// <summary>
        /// Derives the class count from the highest MaxGroup with a value, then copies the saved
        /// bounds into the GroupNLast properties.
        /// </summary>
        private void PreferenceBodyConditionClassViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PreferenceBodyConditionClass, PreferenceBodyConditionClassView> e)
        {
                     
            // init GroupNumber(int nb de classe) et les classes min à partir des valeurs min passées en paramétre (null ou val)
            if (e.EntityView.MaxGroup9.HasValue)
            {
                // The class count is one more than the index of the highest filled MaxGroup.
                // MaxGroup9 filled means 10 classes, MaxGroup2 filled means 3, and MaxGroup1 is
                // not consulted.
                e.EntityView.GroupNumber = 10;
            }
            else if (e.EntityView.MaxGroup8.HasValue)
            {
                e.EntityView.GroupNumber = 9;
            }
            else if (e.EntityView.MaxGroup7.HasValue)
            {
                e.EntityView.GroupNumber = 8;
            }

            else if (e.EntityView.MaxGroup6.HasValue)
            {
                e.EntityView.GroupNumber = 7;
            }
            else if (e.EntityView.MaxGroup5.HasValue)
            {
                e.EntityView.GroupNumber = 6;
            }
            else if (e.EntityView.MaxGroup4.HasValue)
            {
                e.EntityView.GroupNumber = 5;
            }
            else if (e.EntityView.MaxGroup3.HasValue)
            {
                e.EntityView.GroupNumber = 4;
            }

            else if (e.EntityView.MaxGroup2.HasValue)
            {
                e.EntityView.GroupNumber = 3;
            }

            // sinon tous null => 2 groupes
            else
            {
                // With MaxGroup2 to MaxGroup9 all null, the view falls back to the minimum of two
                // classes.
                e.EntityView.GroupNumber = 2;
            }
            // pour remonter en ordre les max groupes pour les mettre dans les dernier group
            if (e.EntityView.GroupNumber >= 2)
            {
                // Group1Last is non-nullable, so a missing MaxGroup1 loads as 0, which the
                // mandatory check later rejects.
                e.EntityView.Group1Last = e.EntityView.MaxGroup1.GetValueOrDefault();
                // Each block sets bound k-1 and bound k to MaxGroup(k-1), and the next block
                // overwrites bound k with its own MaxGroup. The highest executed block therefore
                // leaves the last class holding a copy of the previous bound. For example,
                // MaxGroup1=10 and MaxGroup2=20 give 3 classes, with Group1Last=10, Group2Last=20
                // and Group3Last=20.
                e.EntityView.Group2Last = e.EntityView.MaxGroup1;
            }

            // With 3 or more classes, Group2Last receives its own saved bound and Group3Last a
            // copy of it. Further blocks follow the same pattern.
            if (e.EntityView.GroupNumber >= 3)
            {
                e.EntityView.Group2Last = e.EntityView.MaxGroup2;
                e.EntityView.Group3Last = e.EntityView.MaxGroup2;
            }
            if (e.EntityView.GroupNumber >= 4)
            {
                e.EntityView.Group3Last = e.EntityView.MaxGroup3;
                e.EntityView.Group4Last = e.EntityView.MaxGroup3;
            }
            if (e.EntityView.GroupNumber >= 5)
            {
                e.EntityView.Group4Last = e.EntityView.MaxGroup4;
                e.EntityView.Group5Last = e.EntityView.MaxGroup4;
            }
            if (e.EntityView.GroupNumber >= 6)
            {
                e.EntityView.Group5Last = e.EntityView.MaxGroup5;
                e.EntityView.Group6Last = e.EntityView.MaxGroup5;
            }
            if (e.EntityView.GroupNumber >= 7)
            {
                e.EntityView.Group6Last = e.EntityView.MaxGroup6;
                e.EntityView.Group7Last = e.EntityView.MaxGroup6;
            }
            if (e.EntityView.GroupNumber >= 8)
            {
                e.EntityView.Group7Last = e.EntityView.MaxGroup7;
                e.EntityView.Group8Last = e.EntityView.MaxGroup7;
            }
            if (e.EntityView.GroupNumber >= 9)
            {
                e.EntityView.Group8Last = e.EntityView.MaxGroup8;
                e.EntityView.Group9Last = e.EntityView.MaxGroup8;
            }
            if (e.EntityView.GroupNumber >= 10)
            {
                // With 10 classes, Group9Last holds its own bound, and Group10Last is set just
                // after.
                e.EntityView.Group9Last = e.EntityView.MaxGroup9;
            }
            // Runs for every count. When GroupNumber is below 10, MaxGroup9 is null by the count
            // rule above, so Group10Last becomes null. At 10 it mirrors MaxGroup9.
            e.EntityView.Group10Last = e.EntityView.MaxGroup9;
        }

        /// <summary>
        /// Saves only valid data: the presence check runs first, the order check only after it
        /// succeeds, and the write-back only after both succeed. Each result is reported on the
        /// view.
        /// </summary>
        private void PreferenceBodyConditionClassViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PreferenceBodyConditionClass, PreferenceBodyConditionClassView> e)
        {
            BusinessResult result = CheckPreferenceMandatory();

            // Errors are reported before the order check so missing values are shown even when
            // ordering is not examined.
            e.EntityView.CheckBusinessResult(result);

            if (result.IsSuccess)
            {
                // The order check relies on the presence check having passed, so bounds below the
                // last class are known to be non-null here.
                result = CheckPreferenceOrder();
                e.EntityView.CheckBusinessResult(result);
            }

            if (result.IsSuccess)
            {
                // Group1Last is always saved because the first class always exists.
                e.EntityView.MaxGroup1 = Group1Last; 
                // A bound is saved only when its class is intermediate. The last class's copied
                // bound, and anything above it, are stored as null. This is the inverse of what
                // Initialized reads. For example, with 3 classes, MaxGroup1 and MaxGroup2 are
                // saved and MaxGroup3 to MaxGroup9 are null.
                e.EntityView.MaxGroup2 = GroupNumber > 2 ? Group2Last : default(decimal ?) ;
                e.EntityView.MaxGroup3 = GroupNumber > 3 ? Group3Last : default(decimal?);
                e.EntityView.MaxGroup4 = GroupNumber > 4 ? Group4Last : default(decimal?);
                e.EntityView.MaxGroup5 = GroupNumber > 5 ? Group5Last : default(decimal?);
                e.EntityView.MaxGroup6 = GroupNumber > 6 ? Group6Last : default(decimal?);
                e.EntityView.MaxGroup7 = GroupNumber > 7 ? Group7Last : default(decimal?);
                e.EntityView.MaxGroup8 = GroupNumber > 8 ? Group8Last : default(decimal?);
                e.EntityView.MaxGroup9 = GroupNumber > 9 ? Group9Last : default(decimal?);
            }
        }

        /// <summary>
        /// Collects one PreferenceOrderMandatory error for each missing bound of an intermediate
        /// class, using the class index as the message argument. All missing bounds are reported
        /// together rather than stopping at the first.
        /// </summary>
        private BusinessResult CheckPreferenceMandatory()
        {
            var result = new BusinessResult();
            // test que les champs obligatoires sont non null
            if (Group1Last == 0)
            {
                // Because Group1Last cannot be null, a value of exactly 0 is what counts as
                // missing.
                result.AddError(() => Group1Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory,
                 "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderMandatory", 1);                                    
            }
            // Bound N is required only when GroupNumber is greater than N. The last class's bound
            // is exempt, since it is a copy, and Group10Last is never checked.
            if (GroupNumber > 2 )
            {           
                if (!Group2Last.HasValue)
                {                    
                    result.AddError(() => Group2Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory,
                 "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderMandatory",2);        }
            }
            if (GroupNumber >3)
            {           
                if (!Group3Last.HasValue)
                {                    
                    result.AddError(() => Group3Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory,
                 "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderMandatory", 3);     
                }
            }
            if (GroupNumber > 4)
            {          
                if (!Group4Last.HasValue)
                {                    
                    result.AddError(() => Group4Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory,
                 "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderMandatory", 4);     
                }
            }
            if (GroupNumber > 5)
            {
            
                if (!Group5Last.HasValue)
                {                    
                    result.AddError(() => Group5Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory,
                 "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderMandatory", 5);     
                }
            }
            if (GroupNumber > 6)
            {
            
                if (!Group6Last.HasValue)
                {                    
                    result.AddError(() => Group6Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory,
                 "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderMandatory", 6);     
                }
            }
            if (GroupNumber > 7)
            {
            
                if (!Group7Last.HasValue)
                {                    
                    result.AddError(() => Group7Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory,
                 "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderMandatory", 7);     
                }
            }
            if (GroupNumber > 8)
            {
            
                if (!Group8Last.HasValue)
                {                    
                    result.AddError(() => Group8Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory,
                 "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderMandatory", 8);     
                }
            }
            if (GroupNumber > 9)
            {
            
                if (!Group9Last.HasValue)
                {                    
                    result.AddError(() => Group9Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory,
                 "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderMandatory", 9);     
                }
            }
            return result;
        }

        /// <summary>
        /// Requires the bounds of the intermediate classes to strictly increase. Each violation
        /// adds a PreferenceOrderError on the higher bound, with both class indexes as arguments.
        /// </summary>
        private BusinessResult CheckPreferenceOrder()
        {
            var result = new BusinessResult();
            // Equal bounds fail as well. For example, Group1Last=10 with Group2Last=10 reports an
            // error on class 2 against class 1. A null Group2Last makes the lifted comparison
            // false, so no order error is raised.
            if (Group2Last <= Group1Last && GroupNumber>2)
            {
                result.AddError(() => Group2Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderError,
                "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderError", 2, 1);
            }
            // A missing lower or upper bound skips the comparison, because lifted comparisons with
            // null are false. The class-count term limits the check to rows where the upper class
            // is still intermediate.
            if (Group3Last.HasValue && Group3Last <= Group2Last && GroupNumber > 3)
            {
                result.AddError(() => Group3Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderError,
                "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderError", 3, 2);
            }
            if (Group4Last.HasValue && Group4Last <= Group3Last && GroupNumber > 4)
            {
                result.AddError(() => Group4Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderError,
                "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderError", 4, 3);
            }
            if (Group5Last.HasValue && Group5Last <= Group4Last && GroupNumber > 5)
            {
                result.AddError(() => Group5Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderError,
                "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderError", 5, 4);
            }
            if (Group6Last.HasValue && Group6Last <= Group5Last && GroupNumber > 6)
            {
                result.AddError(() => Group6Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderError,
                "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderError", 6, 5);
            }
            if (Group7Last.HasValue && Group7Last <= Group6Last && GroupNumber > 7)
            {
                result.AddError(() => Group7Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderError,
                "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderError", 7, 6);
            }
            if (Group8Last.HasValue && Group8Last <= Group7Last && GroupNumber > 8)
            {
                result.AddError(() => Group8Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderError,
                "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderError", 8, 7);
            }
            if (Group9Last.HasValue && Group9Last <= Group8Last && GroupNumber > 9)
            {
                result.AddError(() => Group9Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderError,
                "Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm.PreferenceOrderError", 9, 8);
            }
            // Errors accumulate in a single result, so every out-of-order pair is reported at
            // once.
            return result;
        }
    }
}

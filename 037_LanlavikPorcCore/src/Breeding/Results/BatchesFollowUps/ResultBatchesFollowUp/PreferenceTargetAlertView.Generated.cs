using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp 
{
    /// <summary>
    /// Auto-generated view for the PreferenceTargetAlert entity
    /// </summary>
    public class PreferenceTargetAlertView : EntityViewBase<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert>
    {
        #region Property descriptors
        
        #region Entity instance
        
        /// <summary>
        /// Get the full instance of the entity as PreferenceTargetAlert.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView>
            PreferenceTargetAlertViewInstance =
                new EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView>();
        #endregion Entity instance
        #region Entity's properties
        /// <summary>
        /// FarmFirstFarrowingAgeTarget property descriptor. See FarmFirstFarrowingAgeTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
            FarmFirstFarrowingAgeTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
                    ("FarmFirstFarrowingAgeTarget");

        /// <summary>
        /// Nullable int representing the farm's first farrowing age target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<int> FarmFirstFarrowingAgeTarget
        {
            get
            {
                return GetValue<System.Nullable<int>>(FarmFirstFarrowingAgeTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(FarmFirstFarrowingAgeTargetProperty, value);
            }
        }
         
        /// <summary>
        /// FarmAnnualTurnoverRateTarget property descriptor. See FarmAnnualTurnoverRateTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            FarmAnnualTurnoverRateTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("FarmAnnualTurnoverRateTarget");

        /// <summary>
        /// Nullable decimal representing the farm's annual turnover rate target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> FarmAnnualTurnoverRateTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(FarmAnnualTurnoverRateTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(FarmAnnualTurnoverRateTargetProperty, value);
            }
        }
         
        /// <summary>
        /// FarmFirstWeaningsRateTarget property descriptor. See FarmFirstWeaningsRateTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            FarmFirstWeaningsRateTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("FarmFirstWeaningsRateTarget");

        /// <summary>
        /// Nullable decimal representing the farm's first weaning rate target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> FarmFirstWeaningsRateTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(FarmFirstWeaningsRateTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(FarmFirstWeaningsRateTargetProperty, value);
            }
        }
         
        /// <summary>
        /// FarmEntryFirstCoveringIntervalTarget property descriptor. See FarmEntryFirstCoveringIntervalTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
            FarmEntryFirstCoveringIntervalTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
                    ("FarmEntryFirstCoveringIntervalTarget");

        /// <summary>
        /// Nullable int representing the farm's entry to first covering interval target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<int> FarmEntryFirstCoveringIntervalTarget
        {
            get
            {
                return GetValue<System.Nullable<int>>(FarmEntryFirstCoveringIntervalTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(FarmEntryFirstCoveringIntervalTargetProperty, value);
            }
        }
         
        /// <summary>
        /// FarmFertilizingShiftedFirstCoveringRateTarget property descriptor. See FarmFertilizingShiftedFirstCoveringRateTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            FarmFertilizingShiftedFirstCoveringRateTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("FarmFertilizingShiftedFirstCoveringRateTarget");

        /// <summary>
        /// Nullable decimal representing the farm's fertilizing shifted first covering rate target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> FarmFertilizingShiftedFirstCoveringRateTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(FarmFertilizingShiftedFirstCoveringRateTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(FarmFertilizingShiftedFirstCoveringRateTargetProperty, value);
            }
        }
         
        /// <summary>
        /// FarmAnnualOutputRateTarget property descriptor. See FarmAnnualOutputRateTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            FarmAnnualOutputRateTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("FarmAnnualOutputRateTarget");

        /// <summary>
        /// Nullable decimal representing the farm's annual output rate target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> FarmAnnualOutputRateTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(FarmAnnualOutputRateTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(FarmAnnualOutputRateTargetProperty, value);
            }
        }
         
        /// <summary>
        /// FarmParitiesNumberPerReformedSowTarget property descriptor. See FarmParitiesNumberPerReformedSowTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            FarmParitiesNumberPerReformedSowTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("FarmParitiesNumberPerReformedSowTarget");

        /// <summary>
        /// Nullable decimal representing the farm's parities number per reformed sow target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> FarmParitiesNumberPerReformedSowTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(FarmParitiesNumberPerReformedSowTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(FarmParitiesNumberPerReformedSowTargetProperty, value);
            }
        }
         
        /// <summary>
        /// FarmLastWeaningOutputIntervalTarget property descriptor. See FarmLastWeaningOutputIntervalTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
            FarmLastWeaningOutputIntervalTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
                    ("FarmLastWeaningOutputIntervalTarget");

        /// <summary>
        /// Nullable int representing the farm's last weaning output interval target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<int> FarmLastWeaningOutputIntervalTarget
        {
            get
            {
                return GetValue<System.Nullable<int>>(FarmLastWeaningOutputIntervalTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(FarmLastWeaningOutputIntervalTargetProperty, value);
            }
        }
         
        /// <summary>
        /// FarmLastWeaningOutputIntervalAlert property descriptor. See FarmLastWeaningOutputIntervalAlert for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
            FarmLastWeaningOutputIntervalAlertProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
                    ("FarmLastWeaningOutputIntervalAlert");

        /// <summary>
        /// Nullable int representing the farm's last weaning output interval alert.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<int> FarmLastWeaningOutputIntervalAlert
        {
            get
            {
                return GetValue<System.Nullable<int>>(FarmLastWeaningOutputIntervalAlertProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(FarmLastWeaningOutputIntervalAlertProperty, value);
            }
        }
         
        /// <summary>
        /// BatchPeriod property descriptor. See BatchPeriod for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
            BatchPeriodProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
                    ("BatchPeriod");

        /// <summary>
        /// Nullable int representing the batch period.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<int> BatchPeriod
        {
            get
            {
                return GetValue<System.Nullable<int>>(BatchPeriodProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(BatchPeriodProperty, value);
            }
        }
         
        /// <summary>
        /// BatchCoveringNumberTarget property descriptor. See BatchCoveringNumberTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
            BatchCoveringNumberTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
                    ("BatchCoveringNumberTarget");

        /// <summary>
        /// Nullable int representing the batch covering number target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<int> BatchCoveringNumberTarget
        {
            get
            {
                return GetValue<System.Nullable<int>>(BatchCoveringNumberTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(BatchCoveringNumberTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchCoveredGiltsNumberTarget property descriptor. See BatchCoveredGiltsNumberTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
            BatchCoveredGiltsNumberTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
                    ("BatchCoveredGiltsNumberTarget");

        /// <summary>
        /// Nullable int representing the batch covered gilts number target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<int> BatchCoveredGiltsNumberTarget
        {
            get
            {
                return GetValue<System.Nullable<int>>(BatchCoveredGiltsNumberTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(BatchCoveredGiltsNumberTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchInPigSowsNumberTarget property descriptor. See BatchInPigSowsNumberTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
            BatchInPigSowsNumberTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
                    ("BatchInPigSowsNumberTarget");

        /// <summary>
        /// Nullable int representing the batch in-pig sows number target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<int> BatchInPigSowsNumberTarget
        {
            get
            {
                return GetValue<System.Nullable<int>>(BatchInPigSowsNumberTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(BatchInPigSowsNumberTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchReturnsToHeatNumberTarget property descriptor. See BatchReturnsToHeatNumberTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
            BatchReturnsToHeatNumberTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
                    ("BatchReturnsToHeatNumberTarget");

        /// <summary>
        /// Nullable int representing the batch returns to heat number target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<int> BatchReturnsToHeatNumberTarget
        {
            get
            {
                return GetValue<System.Nullable<int>>(BatchReturnsToHeatNumberTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(BatchReturnsToHeatNumberTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchFarrowingNumberTarget property descriptor. See BatchFarrowingNumberTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
            BatchFarrowingNumberTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
                    ("BatchFarrowingNumberTarget");

        /// <summary>
        /// Nullable int representing the batch farrowing number target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<int> BatchFarrowingNumberTarget
        {
            get
            {
                return GetValue<System.Nullable<int>>(BatchFarrowingNumberTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(BatchFarrowingNumberTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchCoveredSowsNumberTarget property descriptor. See BatchCoveredSowsNumberTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
            BatchCoveredSowsNumberTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
                    ("BatchCoveredSowsNumberTarget");

        /// <summary>
        /// Nullable int representing the batch covered sows number target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<int> BatchCoveredSowsNumberTarget
        {
            get
            {
                return GetValue<System.Nullable<int>>(BatchCoveredSowsNumberTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(BatchCoveredSowsNumberTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchFertilityRateTarget property descriptor. See BatchFertilityRateTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            BatchFertilityRateTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("BatchFertilityRateTarget");

        /// <summary>
        /// Nullable decimal representing the batch fertility rate target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> BatchFertilityRateTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(BatchFertilityRateTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(BatchFertilityRateTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchReturnsToHeatRateTarget property descriptor. See BatchReturnsToHeatRateTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            BatchReturnsToHeatRateTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("BatchReturnsToHeatRateTarget");

        /// <summary>
        /// Nullable decimal representing the batch returns to heat rate target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> BatchReturnsToHeatRateTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(BatchReturnsToHeatRateTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(BatchReturnsToHeatRateTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchFarrowingRateTarget property descriptor. See BatchFarrowingRateTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            BatchFarrowingRateTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("BatchFarrowingRateTarget");

        /// <summary>
        /// Nullable decimal representing the batch farrowing rate target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> BatchFarrowingRateTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(BatchFarrowingRateTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(BatchFarrowingRateTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchLivebornNumberTarget property descriptor. See BatchLivebornNumberTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
            BatchLivebornNumberTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
                    ("BatchLivebornNumberTarget");

        /// <summary>
        /// Nullable int representing the batch liveborn number target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<int> BatchLivebornNumberTarget
        {
            get
            {
                return GetValue<System.Nullable<int>>(BatchLivebornNumberTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(BatchLivebornNumberTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchTotalBornNumberTarget property descriptor. See BatchTotalBornNumberTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
            BatchTotalBornNumberTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
                    ("BatchTotalBornNumberTarget");

        /// <summary>
        /// Nullable int representing the batch total born number target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<int> BatchTotalBornNumberTarget
        {
            get
            {
                return GetValue<System.Nullable<int>>(BatchTotalBornNumberTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(BatchTotalBornNumberTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchStillbornRateOnTotalBornTarget property descriptor. See BatchStillbornRateOnTotalBornTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            BatchStillbornRateOnTotalBornTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("BatchStillbornRateOnTotalBornTarget");

        /// <summary>
        /// Nullable decimal representing the batch stillborn rate on total born target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> BatchStillbornRateOnTotalBornTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(BatchStillbornRateOnTotalBornTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(BatchStillbornRateOnTotalBornTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchMortalityRateOnLivebornTarget property descriptor. See BatchMortalityRateOnLivebornTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            BatchMortalityRateOnLivebornTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("BatchMortalityRateOnLivebornTarget");

        /// <summary>
        /// Nullable decimal representing the batch mortality rate on liveborn target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> BatchMortalityRateOnLivebornTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(BatchMortalityRateOnLivebornTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(BatchMortalityRateOnLivebornTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchMortalityRateOnTotalBornTarget property descriptor. See BatchMortalityRateOnTotalBornTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            BatchMortalityRateOnTotalBornTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("BatchMortalityRateOnTotalBornTarget");

        /// <summary>
        /// Nullable decimal representing the batch mortality rate on total born target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> BatchMortalityRateOnTotalBornTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(BatchMortalityRateOnTotalBornTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(BatchMortalityRateOnTotalBornTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchWeanedPigletsNumberTarget property descriptor. See BatchWeanedPigletsNumberTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
            BatchWeanedPigletsNumberTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<int>>
                    ("BatchWeanedPigletsNumberTarget");

        /// <summary>
        /// Nullable int representing the batch weaned piglets number target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<int> BatchWeanedPigletsNumberTarget
        {
            get
            {
                return GetValue<System.Nullable<int>>(BatchWeanedPigletsNumberTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(BatchWeanedPigletsNumberTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchWeanedNumberByYearTarget property descriptor. See BatchWeanedNumberByYearTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            BatchWeanedNumberByYearTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("BatchWeanedNumberByYearTarget");

        /// <summary>
        /// Nullable decimal representing the batch weaned number by year target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> BatchWeanedNumberByYearTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(BatchWeanedNumberByYearTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(BatchWeanedNumberByYearTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchWeanedSowNumberByYearTarget property descriptor. See BatchWeanedSowNumberByYearTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            BatchWeanedSowNumberByYearTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("BatchWeanedSowNumberByYearTarget");

        /// <summary>
        /// Nullable decimal representing the batch weaned sow number by year target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> BatchWeanedSowNumberByYearTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(BatchWeanedSowNumberByYearTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(BatchWeanedSowNumberByYearTargetProperty, value);
            }
        }
         
        /// <summary>
        /// BatchCoveringGroupNumberByYearTarget property descriptor. See BatchCoveringGroupNumberByYearTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            BatchCoveringGroupNumberByYearTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("BatchCoveringGroupNumberByYearTarget");

        /// <summary>
        /// Nullable decimal representing the batch covering group number by year target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> BatchCoveringGroupNumberByYearTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(BatchCoveringGroupNumberByYearTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(BatchCoveringGroupNumberByYearTargetProperty, value);
            }
        }
         
        /// <summary>
        /// CareerWeaning1stCoveringIntervalTarget property descriptor. See CareerWeaning1stCoveringIntervalTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerWeaning1stCoveringIntervalTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerWeaning1stCoveringIntervalTarget");

        /// <summary>
        /// Nullable decimal representing the career weaning -&gt; 1st covering interval target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerWeaning1stCoveringIntervalTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerWeaning1stCoveringIntervalTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerWeaning1stCoveringIntervalTargetProperty, value);
            }
        }
         
        /// <summary>
        /// CareerWeaning1stCoveringIntervalAlert property descriptor. See CareerWeaning1stCoveringIntervalAlert for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerWeaning1stCoveringIntervalAlertProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerWeaning1stCoveringIntervalAlert");

        /// <summary>
        /// Nullable decimal representing the career weaning -&gt; 1st covering interval alert.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerWeaning1stCoveringIntervalAlert
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerWeaning1stCoveringIntervalAlertProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerWeaning1stCoveringIntervalAlertProperty, value);
            }
        }
         
        /// <summary>
        /// CareerWeaningFertCoveringIntervalTarget property descriptor. See CareerWeaningFertCoveringIntervalTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerWeaningFertCoveringIntervalTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerWeaningFertCoveringIntervalTarget");

        /// <summary>
        /// Nullable decimal representing the career weaning -&gt; fert covering interval target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerWeaningFertCoveringIntervalTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerWeaningFertCoveringIntervalTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerWeaningFertCoveringIntervalTargetProperty, value);
            }
        }
         
        /// <summary>
        /// CareerWeaningFertCoveringIntervalAlert property descriptor. See CareerWeaningFertCoveringIntervalAlert for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerWeaningFertCoveringIntervalAlertProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerWeaningFertCoveringIntervalAlert");

        /// <summary>
        /// Nullable decimal representing the career weaning -&gt; fert covering interval alert.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerWeaningFertCoveringIntervalAlert
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerWeaningFertCoveringIntervalAlertProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerWeaningFertCoveringIntervalAlertProperty, value);
            }
        }
         
        /// <summary>
        /// CareerBetweenTwoFarrowingsIntervalTarget property descriptor. See CareerBetweenTwoFarrowingsIntervalTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerBetweenTwoFarrowingsIntervalTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerBetweenTwoFarrowingsIntervalTarget");

        /// <summary>
        /// Nullable decimal representing the career between two farrowings interval target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerBetweenTwoFarrowingsIntervalTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerBetweenTwoFarrowingsIntervalTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerBetweenTwoFarrowingsIntervalTargetProperty, value);
            }
        }
         
        /// <summary>
        /// CareerBetweenTwoFarrowingsIntervalAlert property descriptor. See CareerBetweenTwoFarrowingsIntervalAlert for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerBetweenTwoFarrowingsIntervalAlertProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerBetweenTwoFarrowingsIntervalAlert");

        /// <summary>
        /// Nullable decimal representing the career between two farrowings interval alert.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerBetweenTwoFarrowingsIntervalAlert
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerBetweenTwoFarrowingsIntervalAlertProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerBetweenTwoFarrowingsIntervalAlertProperty, value);
            }
        }
         
        /// <summary>
        /// CareerFertilityRateTarget property descriptor. See CareerFertilityRateTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerFertilityRateTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerFertilityRateTarget");

        /// <summary>
        /// Nullable decimal representing the career fertility rate target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerFertilityRateTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerFertilityRateTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerFertilityRateTargetProperty, value);
            }
        }
         
        /// <summary>
        /// CareerFertilityRateAlert property descriptor. See CareerFertilityRateAlert for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerFertilityRateAlertProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerFertilityRateAlert");

        /// <summary>
        /// Nullable decimal representing the career fertility rate alert.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerFertilityRateAlert
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerFertilityRateAlertProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerFertilityRateAlertProperty, value);
            }
        }
         
        /// <summary>
        /// CareerTotalBornNumberByLitterTarget property descriptor. See CareerTotalBornNumberByLitterTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerTotalBornNumberByLitterTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerTotalBornNumberByLitterTarget");

        /// <summary>
        /// Nullable decimal representing the career total born number by litter target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerTotalBornNumberByLitterTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerTotalBornNumberByLitterTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerTotalBornNumberByLitterTargetProperty, value);
            }
        }
         
        /// <summary>
        /// CareerTotalBornNumberByLitterAlert property descriptor. See CareerTotalBornNumberByLitterAlert for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerTotalBornNumberByLitterAlertProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerTotalBornNumberByLitterAlert");

        /// <summary>
        /// Nullable decimal representing the career total born number by litter alert.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerTotalBornNumberByLitterAlert
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerTotalBornNumberByLitterAlertProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerTotalBornNumberByLitterAlertProperty, value);
            }
        }
         
        /// <summary>
        /// CareerLivebornNumberByLitterTarget property descriptor. See CareerLivebornNumberByLitterTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerLivebornNumberByLitterTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerLivebornNumberByLitterTarget");

        /// <summary>
        /// Nullable decimal representing the career live born number by litter target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerLivebornNumberByLitterTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerLivebornNumberByLitterTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerLivebornNumberByLitterTargetProperty, value);
            }
        }
         
        /// <summary>
        /// CareerLivebornNumberByLitterAlert property descriptor. See CareerLivebornNumberByLitterAlert for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerLivebornNumberByLitterAlertProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerLivebornNumberByLitterAlert");

        /// <summary>
        /// Nullable decimal representing the career live born number by litter alert.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerLivebornNumberByLitterAlert
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerLivebornNumberByLitterAlertProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerLivebornNumberByLitterAlertProperty, value);
            }
        }
         
        /// <summary>
        /// CareerWeanedPigletsNumberByLitterTarget property descriptor. See CareerWeanedPigletsNumberByLitterTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerWeanedPigletsNumberByLitterTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerWeanedPigletsNumberByLitterTarget");

        /// <summary>
        /// Nullable decimal representing the career weaned piglets number by litter target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerWeanedPigletsNumberByLitterTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerWeanedPigletsNumberByLitterTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerWeanedPigletsNumberByLitterTargetProperty, value);
            }
        }
         
        /// <summary>
        /// CareerWeanedPigletsNumberByLitterAlert property descriptor. See CareerWeanedPigletsNumberByLitterAlert for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerWeanedPigletsNumberByLitterAlertProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerWeanedPigletsNumberByLitterAlert");

        /// <summary>
        /// Nullable decimal representing the career weaned piglets number by litter alert.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerWeanedPigletsNumberByLitterAlert
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerWeanedPigletsNumberByLitterAlertProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerWeanedPigletsNumberByLitterAlertProperty, value);
            }
        }
         
        /// <summary>
        /// CareerAverageWeightWeanedPigletTarget property descriptor. See CareerAverageWeightWeanedPigletTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerAverageWeightWeanedPigletTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerAverageWeightWeanedPigletTarget");

        /// <summary>
        /// Nullable decimal representing the career average weight weaned piglet target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerAverageWeightWeanedPigletTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerAverageWeightWeanedPigletTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerAverageWeightWeanedPigletTargetProperty, value);
            }
        }
         
        /// <summary>
        /// CareerAverageWeightWeanedPigletAlert property descriptor. See CareerAverageWeightWeanedPigletAlert for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerAverageWeightWeanedPigletAlertProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerAverageWeightWeanedPigletAlert");

        /// <summary>
        /// Nullable decimal representing the career average weight weaned piglet alert.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerAverageWeightWeanedPigletAlert
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerAverageWeightWeanedPigletAlertProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerAverageWeightWeanedPigletAlertProperty, value);
            }
        }
         
        /// <summary>
        /// CareerStillbornNumberByLitterTarget property descriptor. See CareerStillbornNumberByLitterTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerStillbornNumberByLitterTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerStillbornNumberByLitterTarget");

        /// <summary>
        /// Nullable decimal representing the career stillborn number by litter target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerStillbornNumberByLitterTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerStillbornNumberByLitterTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerStillbornNumberByLitterTargetProperty, value);
            }
        }
         
        /// <summary>
        /// CareerStillbornNumberByLitterAlert property descriptor. See CareerStillbornNumberByLitterAlert for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerStillbornNumberByLitterAlertProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerStillbornNumberByLitterAlert");

        /// <summary>
        /// Nullable decimal representing the career stillborn number by litter alert.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerStillbornNumberByLitterAlert
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerStillbornNumberByLitterAlertProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerStillbornNumberByLitterAlertProperty, value);
            }
        }
         
        /// <summary>
        /// CareerStillbornRateOnTotalBornTarget property descriptor. See CareerStillbornRateOnTotalBornTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerStillbornRateOnTotalBornTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerStillbornRateOnTotalBornTarget");

        /// <summary>
        /// Nullable decimal representing the career stillborn rate on total born target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerStillbornRateOnTotalBornTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerStillbornRateOnTotalBornTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerStillbornRateOnTotalBornTargetProperty, value);
            }
        }
         
        /// <summary>
        /// CareerStillbornRateOnTotalBornAlert property descriptor. See CareerStillbornRateOnTotalBornAlert for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerStillbornRateOnTotalBornAlertProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerStillbornRateOnTotalBornAlert");

        /// <summary>
        /// Nullable decimal representing the career stillborn rate on total born alert.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerStillbornRateOnTotalBornAlert
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerStillbornRateOnTotalBornAlertProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerStillbornRateOnTotalBornAlertProperty, value);
            }
        }
         
        /// <summary>
        /// CareerMortalityRateOnTotalBornTarget property descriptor. See CareerMortalityRateOnTotalBornTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerMortalityRateOnTotalBornTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerMortalityRateOnTotalBornTarget");

        /// <summary>
        /// Nullable decimal representing the career mortality rate on total born target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerMortalityRateOnTotalBornTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerMortalityRateOnTotalBornTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerMortalityRateOnTotalBornTargetProperty, value);
            }
        }
         
        /// <summary>
        /// CareerMortalityRateOnTotalBornAlert property descriptor. See CareerMortalityRateOnTotalBornAlert for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerMortalityRateOnTotalBornAlertProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerMortalityRateOnTotalBornAlert");

        /// <summary>
        /// Nullable decimal representing the career mortality rate on total born alert.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerMortalityRateOnTotalBornAlert
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerMortalityRateOnTotalBornAlertProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerMortalityRateOnTotalBornAlertProperty, value);
            }
        }
         
        /// <summary>
        /// CareerMortalityRateOnLivebornTarget property descriptor. See CareerMortalityRateOnLivebornTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerMortalityRateOnLivebornTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerMortalityRateOnLivebornTarget");

        /// <summary>
        /// Nullable decimal representing the career mortality rate on liveborn target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerMortalityRateOnLivebornTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerMortalityRateOnLivebornTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerMortalityRateOnLivebornTargetProperty, value);
            }
        }
         
        /// <summary>
        /// CareerMortalityRateOnLivebornAlert property descriptor. See CareerMortalityRateOnLivebornAlert for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerMortalityRateOnLivebornAlertProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerMortalityRateOnLivebornAlert");

        /// <summary>
        /// Nullable decimal representing the career mortality rate on liveborn alert.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerMortalityRateOnLivebornAlert
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerMortalityRateOnLivebornAlertProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerMortalityRateOnLivebornAlertProperty, value);
            }
        }
         
        /// <summary>
        /// CareerWeanedNumberBySowByYearTarget property descriptor. See CareerWeanedNumberBySowByYearTarget for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerWeanedNumberBySowByYearTargetProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerWeanedNumberBySowByYearTarget");

        /// <summary>
        /// Nullable decimal representing the career weaned number by sow by year target.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerWeanedNumberBySowByYearTarget
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerWeanedNumberBySowByYearTargetProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerWeanedNumberBySowByYearTargetProperty, value);
            }
        }
         
        /// <summary>
        /// CareerWeanedNumberBySowByYearAlert property descriptor. See CareerWeanedNumberBySowByYearAlert for description
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
            CareerWeanedNumberBySowByYearAlertProperty =
                new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceTargetAlert, PreferenceTargetAlertView, System.Nullable<decimal>>
                    ("CareerWeanedNumberBySowByYearAlert");

        /// <summary>
        /// Nullable decimal representing the career weaned number by sow by year alert.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", 
                                               "9.8.12.0")]
        public System.Nullable<decimal> CareerWeanedNumberBySowByYearAlert
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CareerWeanedNumberBySowByYearAlertProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CareerWeanedNumberBySowByYearAlertProperty, value);
            }
        }
         
        #endregion Entity's properties
        #region Objects instanciation methods
        
        /// <exclude/>
        public PreferenceTargetAlertView()
        {
        }
        #endregion Objects instanciation methods
        #endregion Property descriptors
    }
}

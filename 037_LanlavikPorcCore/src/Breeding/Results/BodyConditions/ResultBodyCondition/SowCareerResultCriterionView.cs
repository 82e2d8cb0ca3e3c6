using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition
{
    public class SowCareerResultCriterionView : EntityViewBase<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion>
    {
        #region Constructors

        /// <summary>
        /// Front Constructor : to use when instance from data grid
        /// </summary>
        public SowCareerResultCriterionView() : base() { }

        #endregion

        #region Generated Method

        #region Instance access

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), 
        System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView> 
                SowCareerResultCriterionViewInstance = new EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView>();
        #endregion

        #region Properties

        #region Properties.ProductionUnitId

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Guid>("ProductionUnitId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return GetValue<System.Guid>(ProductionUnitIdProperty);
            }
            set
            {
                SetValue<System.Guid>(ProductionUnitIdProperty, value);
            }
        }

        #endregion

        #region Properties.BreederId

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Guid> BreederIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Guid>("BreederId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BreederId
        {
            get
            {
                return GetValue<System.Guid>(BreederIdProperty);
            }
            set
            {
                SetValue<System.Guid>(BreederIdProperty, value);
            }
        }

        #endregion

        #region Properties.AdditionalNo

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, string> AdditionalNoProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, string>("AdditionalNo");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get
            {
                return GetValue<string>(AdditionalNoProperty);
            }
            set
            {
                SetValue<string>(AdditionalNoProperty, value);
            }
        }

        #endregion

        #region Properties.Parity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<int>> ParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<int>>("Parity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Parity
        {
            get
            {
                return GetValue<System.Nullable<int>>(ParityProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(ParityProperty, value);
            }
        }

        #endregion

        #region Properties.CoveringNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> CoveringNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("CoveringNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> CoveringNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CoveringNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CoveringNumberProperty, value);
            }
        }

        #endregion

        #region Properties.CoveringNumberByParity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> CoveringNumberByParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("CoveringNumberByParity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> CoveringNumberByParity
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(CoveringNumberByParityProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(CoveringNumberByParityProperty, value);
            }
        }

        #endregion

        #region Properties.FertilityRate

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FertilityRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("FertilityRate");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FertilityRate
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(FertilityRateProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(FertilityRateProperty, value);
            }
        }

        #endregion

        #region Properties.AverageIntervalWeaningFirstCovering

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AverageIntervalWeaningFirstCoveringProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AverageIntervalWeaningFirstCovering");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageIntervalWeaningFirstCovering
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(AverageIntervalWeaningFirstCoveringProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(AverageIntervalWeaningFirstCoveringProperty, value);
            }
        }

        #endregion

        #region Properties.IntervalWeaningFirstCovering

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalWeaningFirstCoveringProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("IntervalWeaningFirstCovering");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalWeaningFirstCovering
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(IntervalWeaningFirstCoveringProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(IntervalWeaningFirstCoveringProperty, value);
            }
        }

        #endregion

        #region Properties.AverageIntervalWeaningFertilizingCovering

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AverageIntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AverageIntervalWeaningFertilizingCovering");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageIntervalWeaningFertilizingCovering
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(AverageIntervalWeaningFertilizingCoveringProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(AverageIntervalWeaningFertilizingCoveringProperty, value);
            }
        }

        #endregion

        #region Properties.IntervalWeaningFertilizingCovering

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("IntervalWeaningFertilizingCovering");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalWeaningFertilizingCovering
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(IntervalWeaningFertilizingCoveringProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(IntervalWeaningFertilizingCoveringProperty, value);
            }
        }

        #endregion

        #region Properties.IntervalEntryFirstCoveringFirstParity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalEntryFirstCoveringFirstParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("IntervalEntryFirstCoveringFirstParity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalEntryFirstCoveringFirstParity
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(IntervalEntryFirstCoveringFirstParityProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(IntervalEntryFirstCoveringFirstParityProperty, value);
            }
        }

        #endregion

        #region Properties.IntervalEntryFertilizingCoveringFirstParity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalEntryFertilizingCoveringFirstParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("IntervalEntryFertilizingCoveringFirstParity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalEntryFertilizingCoveringFirstParity
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(IntervalEntryFertilizingCoveringFirstParityProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(IntervalEntryFertilizingCoveringFirstParityProperty, value);
            }
        }

        #endregion

        #region Properties.FirstCoveringFirstParityAge

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FirstCoveringFirstParityAgeProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("FirstCoveringFirstParityAge");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FirstCoveringFirstParityAge
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(FirstCoveringFirstParityAgeProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(FirstCoveringFirstParityAgeProperty, value);
            }
        }

        #endregion

        #region Properties.LateAbortionParityNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LateAbortionParityNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("LateAbortionParityNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LateAbortionParityNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(LateAbortionParityNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(LateAbortionParityNumberProperty, value);
            }
        }

        #endregion

        #region Properties.FarrowingParityNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FarrowingParityNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("FarrowingParityNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingParityNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(FarrowingParityNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(FarrowingParityNumberProperty, value);
            }
        }

        #endregion

        #region Properties.FarrowingRate

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FarrowingRateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("FarrowingRate");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingRate
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(FarrowingRateProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(FarrowingRateProperty, value);
            }
        }

        #endregion

        #region Properties.FarrowingFirstParityAge

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FarrowingFirstParityAgeProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("FarrowingFirstParityAge");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingFirstParityAge
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(FarrowingFirstParityAgeProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(FarrowingFirstParityAgeProperty, value);
            }
        }

        #endregion

        #region Properties.FarrowingParityAge

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FarrowingParityAgeProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("FarrowingParityAge");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingParityAge
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(FarrowingParityAgeProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(FarrowingParityAgeProperty, value);
            }
        }

        #endregion

        #region Properties.AveragePregnancyDuration

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AveragePregnancyDurationProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AveragePregnancyDuration");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AveragePregnancyDuration
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(AveragePregnancyDurationProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(AveragePregnancyDurationProperty, value);
            }
        }

        #endregion

        #region Properties.PregnancyDuration

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PregnancyDurationProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PregnancyDuration");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PregnancyDuration
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(PregnancyDurationProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(PregnancyDurationProperty, value);
            }
        }

        #endregion

        #region Properties.AverageLactationDuration

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AverageLactationDurationProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AverageLactationDuration");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageLactationDuration
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(AverageLactationDurationProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(AverageLactationDurationProperty, value);
            }
        }

        #endregion

        #region Properties.LactationDuration

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LactationDurationProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("LactationDuration");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LactationDuration
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(LactationDurationProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(LactationDurationProperty, value);
            }
        }

        #endregion

        #region Properties.AverageIntervalBetweenFarrowings

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AverageIntervalBetweenFarrowingsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AverageIntervalBetweenFarrowings");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageIntervalBetweenFarrowings
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(AverageIntervalBetweenFarrowingsProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(AverageIntervalBetweenFarrowingsProperty, value);
            }
        }

        #endregion

        #region Properties.IntervalBetweenFarrowings

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalBetweenFarrowingsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("IntervalBetweenFarrowings");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalBetweenFarrowings
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(IntervalBetweenFarrowingsProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(IntervalBetweenFarrowingsProperty, value);
            }
        }

        #endregion

        #region Properties.LivebornNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LivebornNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("LivebornNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LivebornNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(LivebornNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(LivebornNumberProperty, value);
            }
        }

        #endregion

        #region Properties.LivebornByParity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LivebornByParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("LivebornByParity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LivebornByParity
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(LivebornByParityProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(LivebornByParityProperty, value);
            }
        }

        #endregion

        #region Properties.PercentageOfLiveBornWithWeight

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PercentageOfLiveBornWithWeightProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PercentageOfLiveBornWithWeight");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PercentageOfLiveBornWithWeight
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(PercentageOfLiveBornWithWeightProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(PercentageOfLiveBornWithWeightProperty, value);
            }
        }

        #endregion

        #region Properties.LiveBornWeightAverageValue

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LiveBornWeightAverageValueProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("LiveBornWeightAverageValue");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LiveBornWeightAverageValue
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(LiveBornWeightAverageValueProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(LiveBornWeightAverageValueProperty, value);
            }
        }

        #endregion

        #region Properties.RecordingRateLiveBornSex

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> RecordingRateLiveBornSexProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("RecordingRateLiveBornSex");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> RecordingRateLiveBornSex
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(RecordingRateLiveBornSexProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(RecordingRateLiveBornSexProperty, value);
            }
        }

        #endregion

        #region Properties.MaleLiveBornNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> MaleLiveBornNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("MaleLiveBornNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> MaleLiveBornNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(MaleLiveBornNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(MaleLiveBornNumberProperty, value);
            }
        }

        #endregion

        #region Properties.MaleLiveBornByParity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> MaleLiveBornByParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("MaleLiveBornByParity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> MaleLiveBornByParity
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(MaleLiveBornByParityProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(MaleLiveBornByParityProperty, value);
            }
        }

        #endregion

        #region Properties.FemaleLiveBornNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FemaleLiveBornNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("FemaleLiveBornNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FemaleLiveBornNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(FemaleLiveBornNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(FemaleLiveBornNumberProperty, value);
            }
        }

        #endregion

        #region Properties.FemaleLiveBornByParity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FemaleLiveBornByParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("FemaleLiveBornByParity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FemaleLiveBornByParity
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(FemaleLiveBornByParityProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(FemaleLiveBornByParityProperty, value);
            }
        }

        #endregion

        #region Properties.RecordingRateKept

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> RecordingRateKeptProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("RecordingRateKept");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> RecordingRateKept
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(RecordingRateKeptProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(RecordingRateKeptProperty, value);
            }
        }

        #endregion

        #region Properties.KeptNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> KeptNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("KeptNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> KeptNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(KeptNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(KeptNumberProperty, value);
            }
        }

        #endregion

        #region Properties.KeptByParity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> KeptByParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("KeptByParity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> KeptByParity
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(KeptByParityProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(KeptByParityProperty, value);
            }
        }

        #endregion

        #region Properties.StillBornNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> StillBornNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("StillBornNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> StillBornNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(StillBornNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(StillBornNumberProperty, value);
            }
        }

        #endregion

        #region Properties.StillBornByParity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> StillBornByParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("StillBornByParity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> StillBornByParity
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(StillBornByParityProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(StillBornByParityProperty, value);
            }
        }

        #endregion

        #region Properties.RecordingRateMummified

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> RecordingRateMummifiedProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("RecordingRateMummified");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> RecordingRateMummified
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(RecordingRateMummifiedProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(RecordingRateMummifiedProperty, value);
            }
        }

        #endregion

        #region Properties.MummifiedNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> MummifiedNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("MummifiedNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> MummifiedNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(MummifiedNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(MummifiedNumberProperty, value);
            }
        }

        #endregion

        #region Properties.MummifiedByParity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> MummifiedByParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("MummifiedByParity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> MummifiedByParity
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(MummifiedByParityProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(MummifiedByParityProperty, value);
            }
        }

        #endregion

        #region Properties.TotalBornNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> TotalBornNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("TotalBornNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> TotalBornNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(TotalBornNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(TotalBornNumberProperty, value);
            }
        }

        #endregion

        #region Properties.TotalBornByParity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> TotalBornByParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("TotalBornByParity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> TotalBornByParity
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(TotalBornByParityProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(TotalBornByParityProperty, value);
            }
        }

        #endregion

        #region Properties.PercentageOfStillBornOnTotalBorn

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PercentageOfStillBornOnTotalBornProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PercentageOfStillBornOnTotalBorn");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PercentageOfStillBornOnTotalBorn
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(PercentageOfStillBornOnTotalBornProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(PercentageOfStillBornOnTotalBornProperty, value);
            }
        }

        #endregion

        #region Properties.LastWeanedLitterParity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<int>> LastWeanedLitterParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<int>>("LastWeanedLitterParity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> LastWeanedLitterParity
        {
            get
            {
                return GetValue<System.Nullable<int>>(LastWeanedLitterParityProperty);
            }
            set
            {
                SetValue<System.Nullable<int>>(LastWeanedLitterParityProperty, value);
            }
        }

        #endregion

        #region Properties.WeaningParityNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeaningParityNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeaningParityNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeaningParityNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(WeaningParityNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(WeaningParityNumberProperty, value);
            }
        }

        #endregion

        #region Properties.WeaningAdoptedRemovedBalance

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeaningAdoptedRemovedBalanceProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeaningAdoptedRemovedBalance");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeaningAdoptedRemovedBalance
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(WeaningAdoptedRemovedBalanceProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(WeaningAdoptedRemovedBalanceProperty, value);
            }
        }

        #endregion

        #region Properties.AdoptiveWeaningAdoptedRemovedBalance

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AdoptiveWeaningAdoptedRemovedBalanceProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AdoptiveWeaningAdoptedRemovedBalance");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AdoptiveWeaningAdoptedRemovedBalance
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(AdoptiveWeaningAdoptedRemovedBalanceProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(AdoptiveWeaningAdoptedRemovedBalanceProperty, value);
            }
        }

        #endregion

        #region Properties.AdoptedRemovedTotalBalance

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AdoptedRemovedTotalBalanceProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AdoptedRemovedTotalBalance");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AdoptedRemovedTotalBalance
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(AdoptedRemovedTotalBalanceProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(AdoptedRemovedTotalBalanceProperty, value);
            }
        }

        #endregion

        #region Properties.WeaningDeadNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeaningDeadNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeaningDeadNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeaningDeadNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(WeaningDeadNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(WeaningDeadNumberProperty, value);
            }
        }

        #endregion

        #region Properties.AdoptiveWeaningDeadNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AdoptiveWeaningDeadNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AdoptiveWeaningDeadNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AdoptiveWeaningDeadNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(AdoptiveWeaningDeadNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(AdoptiveWeaningDeadNumberProperty, value);
            }
        }

        #endregion

        #region Properties.DeadTotalNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> DeadTotalNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("DeadTotalNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> DeadTotalNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(DeadTotalNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(DeadTotalNumberProperty, value);
            }
        }

        #endregion

        #region Properties.DeadByParity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> DeadByParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("DeadByParity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> DeadByParity
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(DeadByParityProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(DeadByParityProperty, value);
            }
        }

        #endregion

        #region Properties.WeaningWeanedByNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeaningWeanedByNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeaningWeanedByNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeaningWeanedByNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(WeaningWeanedByNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(WeaningWeanedByNumberProperty, value);
            }
        }

        #endregion

        #region Properties.AdoptiveWeaningWeanedByNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AdoptiveWeaningWeanedByNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AdoptiveWeaningWeanedByNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AdoptiveWeaningWeanedByNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(AdoptiveWeaningWeanedByNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(AdoptiveWeaningWeanedByNumberProperty, value);
            }
        }

        #endregion

        #region Properties.WeanedByTotalNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeanedByTotalNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeanedByTotalNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByTotalNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(WeanedByTotalNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(WeanedByTotalNumberProperty, value);
            }
        }

        #endregion

        #region Properties.WeanedByByParity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeanedByByParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeanedByByParity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByByParity
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(WeanedByByParityProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(WeanedByByParityProperty, value);
            }
        }

        #endregion

        #region Properties.WeanedByAgeAverageValue

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeanedByAgeAverageValueProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeanedByAgeAverageValue");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByAgeAverageValue
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(WeanedByAgeAverageValueProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(WeanedByAgeAverageValueProperty, value);
            }
        }

        #endregion

        #region Properties.WeanedByWeightAverageValue

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeanedByWeightAverageValueProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeanedByWeightAverageValue");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByWeightAverageValue
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(WeanedByWeightAverageValueProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(WeanedByWeightAverageValueProperty, value);
            }
        }

        #endregion

        #region Properties.EarlyLossRateOnLiveBorn

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> EarlyLossRateOnLiveBornProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("EarlyLossRateOnLiveBorn");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> EarlyLossRateOnLiveBorn
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(EarlyLossRateOnLiveBornProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(EarlyLossRateOnLiveBornProperty, value);
            }
        }

        #endregion

        #region Properties.LossRateOnLiveBorn

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LossRateOnLiveBornProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("LossRateOnLiveBorn");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LossRateOnLiveBorn
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(LossRateOnLiveBornProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(LossRateOnLiveBornProperty, value);
            }
        }

        #endregion

        #region Properties.LossRateOnTotalBorn

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LossRateOnTotalBornProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("LossRateOnTotalBorn");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LossRateOnTotalBorn
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(LossRateOnTotalBornProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(LossRateOnTotalBornProperty, value);
            }
        }

        #endregion

        #region Properties.ParitysByYear

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> ParitysByYearProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("ParitysByYear");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> ParitysByYear
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(ParitysByYearProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(ParitysByYearProperty, value);
            }
        }

        #endregion

        #region Properties.LiveBornByYear

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LiveBornByYearProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("LiveBornByYear");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LiveBornByYear
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(LiveBornByYearProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(LiveBornByYearProperty, value);
            }
        }

        #endregion

        #region Properties.TotalBornByYear

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> TotalBornByYearProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("TotalBornByYear");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> TotalBornByYear
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(TotalBornByYearProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(TotalBornByYearProperty, value);
            }
        }

        #endregion

        #region Properties.WeanedByByYear

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeanedByByYearProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeanedByByYear");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByByYear
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(WeanedByByYearProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(WeanedByByYearProperty, value);
            }
        }

        #endregion

        #region Properties.OutputAge

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> OutputAgeProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("OutputAge");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> OutputAge
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(OutputAgeProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(OutputAgeProperty, value);
            }
        }

        #endregion

        #region Properties.OutputParity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> OutputParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("OutputParity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> OutputParity
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(OutputParityProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(OutputParityProperty, value);
            }
        }

        #endregion

        #region Properties.IntervalLastWeaningOutput

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalLastWeaningOutputProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("IntervalLastWeaningOutput");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalLastWeaningOutput
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(IntervalLastWeaningOutputProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(IntervalLastWeaningOutputProperty, value);
            }
        }

        #endregion

        #region Properties.PeriodBeforeFirstCoveringDays

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodBeforeFirstCoveringDaysProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PeriodBeforeFirstCoveringDays");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodBeforeFirstCoveringDays
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(PeriodBeforeFirstCoveringDaysProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(PeriodBeforeFirstCoveringDaysProperty, value);
            }
        }

        #endregion

        #region Properties.PeriodBeforeFertilizingCoveringDays

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodBeforeFertilizingCoveringDaysProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PeriodBeforeFertilizingCoveringDays");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodBeforeFertilizingCoveringDays
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(PeriodBeforeFertilizingCoveringDaysProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(PeriodBeforeFertilizingCoveringDaysProperty, value);
            }
        }

        #endregion

        #region Properties.PeriodAbortionPregnancyDays

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodAbortionPregnancyDaysProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PeriodAbortionPregnancyDays");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodAbortionPregnancyDays
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(PeriodAbortionPregnancyDaysProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(PeriodAbortionPregnancyDaysProperty, value);
            }
        }

        #endregion

        #region Properties.PeriodPregnancyDays

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodPregnancyDaysProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PeriodPregnancyDays");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodPregnancyDays
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(PeriodPregnancyDaysProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(PeriodPregnancyDaysProperty, value);
            }
        }

        #endregion

        #region Properties.PeriodLactationDays

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodLactationDaysProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PeriodLactationDays");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodLactationDays
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(PeriodLactationDaysProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(PeriodLactationDaysProperty, value);
            }
        }

        #endregion

        #region Properties.PeriodWaitingCoveringDays

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodWaitingCoveringDaysProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PeriodWaitingCoveringDays");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodWaitingCoveringDays
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(PeriodWaitingCoveringDaysProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(PeriodWaitingCoveringDaysProperty, value);
            }
        }

        #endregion

        #region Properties.PeriodBeforeOutPutDays

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodBeforeOutPutDaysProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PeriodBeforeOutPutDays");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodBeforeOutPutDays
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(PeriodBeforeOutPutDaysProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(PeriodBeforeOutPutDaysProperty, value);
            }
        }

        #endregion

        #region Properties.PeriodProductionDays

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodProductionDaysProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PeriodProductionDays");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodProductionDays
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(PeriodProductionDaysProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(PeriodProductionDaysProperty, value);
            }
        }

        #endregion

        #region Properties.ProductiveDaysNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> ProductiveDaysNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("ProductiveDaysNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> ProductiveDaysNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(ProductiveDaysNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(ProductiveDaysNumberProperty, value);
            }
        }

        #endregion

        #region Properties.UnproductiveDaysNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> UnproductiveDaysNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("UnproductiveDaysNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> UnproductiveDaysNumber
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(UnproductiveDaysNumberProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(UnproductiveDaysNumberProperty, value);
            }
        }

        #endregion

        #region Properties.UnproductiveDaysByParity

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> UnproductiveDaysByParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("UnproductiveDaysByParity");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> UnproductiveDaysByParity
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(UnproductiveDaysByParityProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(UnproductiveDaysByParityProperty, value);
            }
        }

        #endregion

        #region Properties.BreederAge

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0"), System.Runtime.CompilerServices.CompilerGenerated]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> BreederAgeProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("BreederAge");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> BreederAge
        {
            get
            {
                return GetValue<System.Nullable<decimal>>(BreederAgeProperty);
            }
            set
            {
                SetValue<System.Nullable<decimal>>(BreederAgeProperty, value);
            }
        }

        #endregion

        #endregion

        #endregion
    }
}

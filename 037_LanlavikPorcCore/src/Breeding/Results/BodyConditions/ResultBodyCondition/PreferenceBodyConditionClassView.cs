using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition;


namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition
{
    public class PreferenceBodyConditionClassView : EntityViewBase<PreferenceBodyConditionClass>
    {
        #region Instance

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView> PreferenceBodyConditionClassViewInstance = new EntityInstanceProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView>();

        #endregion

        #region BodyConditionKind

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, BodyConditionKind> BodyConditionKindProperty = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, BodyConditionKind>("BodyConditionKind");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BodyConditionKind BodyConditionKind
        {
            get
            {
                return GetValue<BodyConditionKind>(BodyConditionKindProperty);
            }
            set
            {
                SetValue<BodyConditionKind>(BodyConditionKindProperty, value);
            }
        }

        #endregion

        #region MaxGroup1

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> MaxGroup1Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?>("MaxGroup1");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MaxGroup1
        {
            get
            {
                return GetValue<decimal?>(MaxGroup1Property);
            }
            set
            {
                SetValue<decimal?>(MaxGroup1Property, value);
            }
        }

        #endregion

        #region MaxGroup2

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> MaxGroup2Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?>("MaxGroup2");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MaxGroup2
        {
            get
            {
                return GetValue<decimal?>(MaxGroup2Property);
            }
            set
            {
                SetValue<decimal?>(MaxGroup2Property, value);
            }
        }

        #endregion

        #region MaxGroup3

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> MaxGroup3Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?>("MaxGroup3");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MaxGroup3
        {
            get
            {
                return GetValue<decimal?>(MaxGroup3Property);
            }
            set
            {
                SetValue<decimal?>(MaxGroup3Property, value);
            }
        }

        #endregion

        #region MaxGroup4

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> MaxGroup4Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?>("MaxGroup4");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MaxGroup4
        {
            get
            {
                return GetValue<decimal?>(MaxGroup4Property);
            }
            set
            {
                SetValue<decimal?>(MaxGroup4Property, value);
            }
        }

        #endregion

        #region MaxGroup5

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> MaxGroup5Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?>("MaxGroup5");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MaxGroup5
        {
            get
            {
                return GetValue<decimal?>(MaxGroup5Property);
            }
            set
            {
                SetValue<decimal?>(MaxGroup5Property, value);
            }
        }

        #endregion

        #region MaxGroup6

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> MaxGroup6Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?>("MaxGroup6");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MaxGroup6
        {
            get
            {
                return GetValue<decimal?>(MaxGroup6Property);
            }
            set
            {
                SetValue<decimal?>(MaxGroup6Property, value);
            }
        }

        #endregion

        #region MaxGroup7

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> MaxGroup7Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?>("MaxGroup7");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MaxGroup7
        {
            get
            {
                return GetValue<decimal?>(MaxGroup7Property);
            }
            set
            {
                SetValue<decimal?>(MaxGroup7Property, value);
            }
        }

        #endregion

        #region MaxGroup8

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> MaxGroup8Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?>("MaxGroup8");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MaxGroup8
        {
            get
            {
                return GetValue<decimal?>(MaxGroup8Property);
            }
            set
            {
                SetValue<decimal?>(MaxGroup8Property, value);
            }
        }

        #endregion

        #region MaxGroup9

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?> MaxGroup9Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, decimal?>("MaxGroup9");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MaxGroup9
        {
            get
            {
                return GetValue<decimal?>(MaxGroup9Property);
            }
            set
            {
                SetValue<decimal?>(MaxGroup9Property, value);
            }
        }

        #endregion

    }
}

using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition;


namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition
{
    public class PreferenceBodyConditionRemarkSelectionView : EntityViewBase<PreferenceBodyConditionRemarkSelection>
    {
        #region Instance

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PreferenceBodyConditionRemarkSelection, PreferenceBodyConditionRemarkSelectionView> PreferenceBodyConditionRemarkSelectionViewInstance = new EntityInstanceProperty<PreferenceBodyConditionRemarkSelection, PreferenceBodyConditionRemarkSelectionView>();

        #endregion

        #region BodyConditionKey

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceBodyConditionRemarkSelection, PreferenceBodyConditionRemarkSelectionView, BodyConditionKey> BodyConditionKeyProperty = new EntityValueProperty<PreferenceBodyConditionRemarkSelection, PreferenceBodyConditionRemarkSelectionView, BodyConditionKey>("BodyConditionKey");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BodyConditionKey BodyConditionKey
        {
            get
            {
                return GetValue<BodyConditionKey>(BodyConditionKeyProperty);
            }
            set
            {
                SetValue<BodyConditionKey>(BodyConditionKeyProperty, value);
            }
        }

        #endregion

        #region Code

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceBodyConditionRemarkSelection, PreferenceBodyConditionRemarkSelectionView, string> CodeProperty = new EntityValueProperty<PreferenceBodyConditionRemarkSelection, PreferenceBodyConditionRemarkSelectionView, string>("Code");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Code
        {
            get
            {
                return GetValue<string>(CodeProperty);
            }
            set
            {
                SetValue<string>(CodeProperty, value);
            }
        }

        #endregion

        #region Name

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceBodyConditionRemarkSelection, PreferenceBodyConditionRemarkSelectionView, string> NameProperty = new EntityValueProperty<PreferenceBodyConditionRemarkSelection, PreferenceBodyConditionRemarkSelectionView, string>("Name");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get
            {
                return GetValue<string>(NameProperty);
            }
            set
            {
                SetValue<string>(NameProperty, value);
            }
        }

        #endregion

    }
}

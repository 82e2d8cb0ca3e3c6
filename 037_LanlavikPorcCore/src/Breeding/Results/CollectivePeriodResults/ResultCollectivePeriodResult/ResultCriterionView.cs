using System;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult
{
    /// <summary>
    /// Implémentation C# de la vue d'entité ResultCriterionView
    /// </summary>
    public class ResultCriterionView : Lanlavik.Windows.Data.EntityViewBase<ResultCriterion>
    {
        /// <summary>
        /// Libellé du critère.
        /// </summary>
        public string Label
        {
            get
            {
                return Lanlavik.ApplicationResources.Instance.GetString(Name);
            }
        }
        #region Generated Properties
        /// <summary>
        /// Clef technique.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Results.Result Id
        {
            get
            {
                return GetValue(IdProperty);
            }
            set
            {
                SetValue(IdProperty, value);
            }
        }
        
        /// <summary>
        /// Nom technique du critère.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get
            {
                return GetValue(NameProperty);
            }
            set
            {
                SetValue(NameProperty, value);
            }
        }
        
        /// <summary>
        /// Libellé court du critère.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ShortName
        {
            get
            {
                return GetValue(ShortNameProperty);
            }
            set
            {
                SetValue(ShortNameProperty, value);
            }
        }
        
        /// <summary>
        /// Format d'affichage.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Format
        {
            get
            {
                return GetValue(FormatProperty);
            }
            set
            {
                SetValue(FormatProperty, value);
            }
        }
        
        /// <summary>
        /// Format d'affichage des moyennes.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AverageFormat
        {
            get
            {
                return GetValue(AverageFormatProperty);
            }
            set
            {
                SetValue(AverageFormatProperty, value);
            }
        }
        
        /// <summary>
        /// Type du champs.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Results.ResultKind ResultKind
        {
            get
            {
                return GetValue(ResultKindProperty);
            }
            set
            {
                SetValue(ResultKindProperty, value);
            }
        }
        
        /// <summary>
        /// Nom de la propriété pour le binding.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PropertyName
        {
            get
            {
                return GetValue(PropertyNameProperty);
            }
            set
            {
                SetValue(PropertyNameProperty, value);
            }
        }
        
        /// <summary>
        /// Visibilité du champ.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<bool> ShowInFilter
        {
            get
            {
                return GetValue(ShowInFilterProperty);
            }
            set
            {
                SetValue(ShowInFilterProperty, value);
            }
        }
        
        /// <summary>
        /// Ecart type.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<decimal> StandardDeviation
        {
            get
            {
                return GetValue(StandardDeviationProperty);
            }
            set
            {
                SetValue(StandardDeviationProperty, value);
            }
        }
        
        /// <summary>
        /// Direction déviation.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<int> StandardDeviationDirection
        {
            get
            {
                return GetValue(StandardDeviationDirectionProperty);
            }
            set
            {
                SetValue(StandardDeviationDirectionProperty, value);
            }
        }
        
        /// <summary>
        /// Préférence des valeurs pour le critère.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Lanlavik.Porc.Core.Common.Preference> TargetPreference
        {
            get
            {
                return GetValue(TargetPreferenceProperty);
            }
            set
            {
                SetValue(TargetPreferenceProperty, value);
            }
        }
        
        /// <summary>
        /// Nature du résultat.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Results.ResultNature Nature
        {
            get
            {
                return GetValue(NatureProperty);
            }
            set
            {
                SetValue(NatureProperty, value);
            }
        }
        #endregion Generated Properties
        /// <summary>
        /// Constructeur de l'entité ResultCriterionView
        /// </summary>
        public ResultCriterionView()
            :base()
        {
        }

        #region Generated Fields

        /// <summary>
        /// Fields definition ResultCriterionViewInstance
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ResultCriterion, ResultCriterionView> ResultCriterionViewInstance = new EntityInstanceProperty<ResultCriterion, ResultCriterionView>();

        /// <summary>
        /// Fields definition IdProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, Lanlavik.Porc.Core.Common.Results.Result> IdProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, Lanlavik.Porc.Core.Common.Results.Result>("Id");

        /// <summary>
        /// Fields definition NameProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, string> NameProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, string>("Name");

        /// <summary>
        /// Fields definition ShortNameProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, string> ShortNameProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, string>("ShortName");

        /// <summary>
        /// Fields definition FormatProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, string> FormatProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, string>("Format");

        /// <summary>
        /// Fields definition AverageFormatProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, string> AverageFormatProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, string>("AverageFormat");

        /// <summary>
        /// Fields definition ResultKindProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, Lanlavik.Porc.Core.Common.Results.ResultKind> ResultKindProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, Lanlavik.Porc.Core.Common.Results.ResultKind>("ResultKind");

        /// <summary>
        /// Fields definition PropertyNameProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, string> PropertyNameProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, string>("PropertyName");

        /// <summary>
        /// Fields definition ShowInFilterProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, Nullable<bool>> ShowInFilterProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, Nullable<bool>>("ShowInFilter");

        /// <summary>
        /// Fields definition StandardDeviationProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, Nullable<decimal>> StandardDeviationProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, Nullable<decimal>>("StandardDeviation");

        /// <summary>
        /// Fields definition StandardDeviationDirectionProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, Nullable<int>> StandardDeviationDirectionProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, Nullable<int>>("StandardDeviationDirection");

        /// <summary>
        /// Fields definition TargetPreferenceProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, Nullable<Lanlavik.Porc.Core.Common.Preference>> TargetPreferenceProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, Nullable<Lanlavik.Porc.Core.Common.Preference>>("TargetPreference");

        /// <summary>
        /// Fields definition NatureProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ResultCriterion, ResultCriterionView, Lanlavik.Porc.Core.Common.Results.ResultNature> NatureProperty = new EntityValueProperty<ResultCriterion, ResultCriterionView, Lanlavik.Porc.Core.Common.Results.ResultNature>("Nature");

        #endregion Generated Fields
    }
}

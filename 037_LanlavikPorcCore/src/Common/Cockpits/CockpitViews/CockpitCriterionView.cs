using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using IWC = Lanlavik.Windows.Controls;
using IWD = Lanlavik.Windows.Data;

using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.Porc.Core.Common.Cockpits.CockpitViews
{
    public class CockpitCriterionView : EntityViewBase<CockpitCriterion>
    {
        public Brush TitleBackground
        {
            get
            {
                Brush result;

                switch (CockpitRule.GetCriterionEvaluation(this.PeriodAverageValue, this.TargetValue,
                                                                        this.Criterion.StandardDeviation, this.Criterion.StandardDeviationDirection))
                {
                    case CockpitCriterionEvaluation.Good: result = new SolidColorBrush(Color.FromRgb(83,133,22));
                        break;
                    case CockpitCriterionEvaluation.Medium: result = new SolidColorBrush(Color.FromRgb(212,112,1));
                        break;
                    case CockpitCriterionEvaluation.Bad: result = new SolidColorBrush(Color.FromRgb(198,26,24));
                        break;
                    default: result = new SolidColorBrush(Color.FromRgb(83,133,22));
                        break;
                }

                return result;
            }
        }

        public Brush Background
        {
            get
            {
                Brush result;

                switch (CockpitRule.GetCriterionEvaluation(this.PeriodAverageValue, this.TargetValue,
                                                                        this.Criterion.StandardDeviation, this.Criterion.StandardDeviationDirection))
                {
                    case CockpitCriterionEvaluation.Good:
                        result = new SolidColorBrush(Color.FromRgb(104,167,0));
                        break;
                    case CockpitCriterionEvaluation.Medium:
                        result = new SolidColorBrush(Color.FromRgb(255,143,3));
                        break;
                    case CockpitCriterionEvaluation.Bad:
                        result = new SolidColorBrush(Color.FromRgb(253,58,30));
                        break;
                    default:
                        result = new SolidColorBrush(Color.FromRgb(104, 167, 0));
                        break;
                }

                return result;
            }
        }

        public static readonly ViewValueProperty<CockpitCriterionView, bool> IsTrendUpProperty =
            new ViewValueProperty<CockpitCriterionView, bool>("IsTrendUp");

        public bool IsTrendUp
        {
            get { return this.GetValue(IsTrendUpProperty); }
            set { this.SetValue(IsTrendUpProperty, value); }
        }

        public static readonly ViewValueProperty<CockpitCriterionView, bool> IsTrendDownProperty =
            new ViewValueProperty<CockpitCriterionView, bool>("IsTrendDown");

        public bool IsTrendDown
        {
            get { return this.GetValue(IsTrendDownProperty); }
            set { this.SetValue(IsTrendDownProperty, value); }
        }

        public string FormatedValue
        {
            get
            {
                string result = null;

                if (this.PeriodAverageValue.HasValue)
                {
                    string format = string.IsNullOrEmpty(Criterion.AverageFormat) ? Criterion.Format : Criterion.AverageFormat;
                    result = string.Format(CultureInfo.CurrentCulture, "{0:" + format + "}{1}", this.PeriodAverageValue.Value,
                                Criterion.Nature == Results.ResultNature.percent ? "%" : string.Empty).TrimStart();
                }
                else
                {
                    result = string.Format(CultureInfo.CurrentCulture, "{0}{1}", ApplicationResources.Instance.GetString("Core.Common.Cockpits.CockpitForm.CocpitCriterionNullValue"),
                                          Criterion.Nature == Results.ResultNature.percent ? "%" : string.Empty);
                }

                return result;
            }
        }

        public decimal? TargetValue
        {
            get
            {
                if (Criterion.TargetPreference.HasValue)
                {
                    var navigationContext =
                        Module.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(
                            Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext;

                    var targetAlert = Breeding.Preferences.BreedingPreferenceContext.DefaultContext
                                                        .GetPreferenceTargetAlert(navigationContext.ProductionUnitId.Value);

                    if (targetAlert != null)
                    {
                        object preferenceValue = PreferenceAttribute.GetValue(targetAlert, Criterion.TargetPreference.Value);

                        if(preferenceValue is decimal)
                        {
                            return (decimal)preferenceValue;
                        }
                    }
                }

                return null;
            }
        }

        [Lanlavik.Data.DependOn(@"TargetValue")]
        public string FormatedTarget
        {
            get
            {
                string result = null;

                if (this.TargetValue.HasValue)
                {
                    string format = string.IsNullOrEmpty(Criterion.AverageFormat) ? Criterion.Format : Criterion.AverageFormat;

                    string objectifLabel = Lanlavik.ApplicationResources.Instance.GetString("Core.Common.Cockpits.CockpitForm.Target");
                    result = string.Format(CultureInfo.CurrentCulture, "{0} : {1:" + format + "}{2}",
                                         objectifLabel, this.TargetValue.Value, Criterion.Nature == Results.ResultNature.percent ? "%" : string.Empty).TrimStart();
                }

                return result;
            }
        }


        public IWC.Gauges.RangeDescriptions GaugeRanges
        {
            get
            {
                var ranges = new IWC.Gauges.RangeDescriptions
                                 {
                                     new IWC.Gauges.RangeDescription
                                         {
                                             StartValue = 0,
                                             EndValue = Criterion.StandardDeviationDirection > 0 ? 23 : 48,
                                             StartWidth = 0.4,
                                             EndWidth = 0.4,
                                             BorderThickness = new Thickness(1),
                                             BorderBrush = new SolidColorBrush(Criterion.StandardDeviationDirection > 0 ? Color.FromRgb(202, 23, 28) : Color.FromRgb(166, 198, 56)),
                                             ShadowEnabled = false,
                                             Background = new SolidColorBrush(Criterion.StandardDeviationDirection > 0 ? Color.FromRgb(202, 23, 28) : Color.FromRgb(166, 198, 56))
                                         }
                                     ,
                                     new IWC.Gauges.RangeDescription
                                         {
                                             StartValue = Criterion.StandardDeviationDirection > 0 ? 27 : 52,
                                             EndValue = Criterion.StandardDeviationDirection > 0 ? 48 : 73,
                                             StartWidth = 0.4,
                                             EndWidth = 0.4,
                                             BorderThickness = new Thickness(1),
                                             BorderBrush = new SolidColorBrush(Color.FromRgb(242, 148, 41)),
                                             ShadowEnabled = false,
                                             Background = new SolidColorBrush(Color.FromRgb(242, 148, 41))
                                         }
                                     ,
                                     new IWC.Gauges.RangeDescription
                                         {
                                             StartValue = Criterion.StandardDeviationDirection > 0 ? 52 : 77,
                                             EndValue = 100,
                                             StartWidth = 0.4,
                                             EndWidth = 0.4,
                                             BorderThickness = new Thickness(1),
                                             BorderBrush = new SolidColorBrush(Criterion.StandardDeviationDirection > 0 ? Color.FromRgb(166, 198, 56): Color.FromRgb(202, 23, 28)),
                                             ShadowEnabled = false,
                                             Background = new SolidColorBrush(Criterion.StandardDeviationDirection > 0 ? Color.FromRgb(166, 198, 56): Color.FromRgb(202, 23, 28))
                                         }
                                 };

                return ranges;

            }
        }

        /// <summary>
        /// Pourcentage de déviation pour la norme comparée avec la moyenne. 50% -> la valeur moyenne est égale à la valeur cible
        /// </summary>
        public decimal? GaugePercentage
        {
            get
            {
                return CockpitRule.GetCriterionPercentage(this.PeriodAverageValue, this.TargetValue,this.Criterion.StandardDeviation);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<CockpitCriterion, CockpitCriterionView> CockpitCriterionViewInstance =
            new EntityInstanceProperty<CockpitCriterion, CockpitCriterionView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<CockpitCriterion, CockpitCriterionView, Results.ResultCriterion, ResultCriterionView> CriterionProperty =
            new EntityReferenceProperty<CockpitCriterion, CockpitCriterionView, Results.ResultCriterion, ResultCriterionView>("Criterion");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ResultCriterionView Criterion
        {
            get { return this.GetValue(CriterionProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitCriterion, CockpitCriterionView, decimal?> PeriodAverageValueProperty =
            new EntityValueProperty<CockpitCriterion, CockpitCriterionView, decimal?>("PeriodAverageValue");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? PeriodAverageValue
        {
            get { return this.GetValue(PeriodAverageValueProperty); }
            set { this.SetValue(PeriodAverageValueProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitCriterion, CockpitCriterionView, decimal?> LastSequenceValueProperty =
            new EntityValueProperty<CockpitCriterion, CockpitCriterionView, decimal?>("LastSequenceValue");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? LastSequenceValue
        {
            get { return this.GetValue(LastSequenceValueProperty); }
            set { this.SetValue(LastSequenceValueProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitCriterion, CockpitCriterionView, int?> CockpitChartIdProperty =
            new EntityValueProperty<CockpitCriterion, CockpitCriterionView, int?>("CockpitChartId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? CockpitChartId
        {
            get { return this.GetValue(CockpitChartIdProperty); }
            set { this.SetValue(CockpitChartIdProperty, value); }
        }
    }
}

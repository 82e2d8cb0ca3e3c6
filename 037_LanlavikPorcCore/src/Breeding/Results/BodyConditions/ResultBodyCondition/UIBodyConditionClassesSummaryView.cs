namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition
{
    using Lanlavik.Porc.Core.Common.Results;
    using System.CodeDom.Compiler;
    using System;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data;


    public class UIBodyConditionClassesSummaryView : EntityViewBase<UIBodyConditionClassesSummary>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityInstanceProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView> UIBodyConditionClassesSummaryViewInstance = new EntityInstanceProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView>();


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, BodyConditionKey> BodyConditionKeyProperty = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, BodyConditionKey>("BodyConditionKey");


        /// <summary>
        /// Identifiant complet de la note
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public BodyConditionKey BodyConditionKey
        {
            get
            {
                return base.GetValue<BodyConditionKey>(UIBodyConditionClassesSummaryView.BodyConditionKeyProperty);
            }
            set
            {
                base.SetValue<BodyConditionKey>(UIBodyConditionClassesSummaryView.BodyConditionKeyProperty, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, BodyConditionSummaryKind> KindProperty = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, BodyConditionSummaryKind>("Kind");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.String> NameProperty = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.String>("Name");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public BodyConditionSummaryKind Kind
        {
            get
            {
                return base.GetValue<BodyConditionSummaryKind>(UIBodyConditionClassesSummaryView.KindProperty);
            }
            set
            {
                base.SetValue<BodyConditionSummaryKind>(UIBodyConditionClassesSummaryView.KindProperty, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public string Name
        {
            get
            {
                return base.GetValue<string>(UIBodyConditionClassesSummaryView.NameProperty);
            }
            set
            {
                base.SetValue<string>(UIBodyConditionClassesSummaryView.NameProperty, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> NumberClass01Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("NumberClass01");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> RateClass01Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("RateClass01");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> NumberClass02Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("NumberClass02");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> RateClass02Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("RateClass02");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> NumberClass03Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("NumberClass03");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> RateClass03Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("RateClass03");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> NumberClass04Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("NumberClass04");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> RateClass04Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("RateClass04");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> NumberClass05Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("NumberClass05");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> RateClass05Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("RateClass05");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> NumberClass06Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("NumberClass06");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> RateClass06Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("RateClass06");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> NumberClass07Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("NumberClass07");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> RateClass07Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("RateClass07");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> NumberClass08Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("NumberClass08");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> RateClass08Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("RateClass08");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> NumberClass09Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("NumberClass09");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> RateClass09Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("RateClass09");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> NumberClass10Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("NumberClass10");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> RateClass10Property = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("RateClass10");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public static readonly EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal>> BodyConditionAverageProperty = new EntityValueProperty<UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView, System.Nullable<System.Decimal> >("BodyConditionAverage");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> NumberClass01
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass01Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass01Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> RateClass01
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass01Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass01Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> NumberClass02
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass02Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass02Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> RateClass02
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass02Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass02Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> NumberClass03
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass03Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass03Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> RateClass03
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass03Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass03Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> NumberClass04
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass04Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass04Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> RateClass04
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass04Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass04Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> NumberClass05
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass05Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass05Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> RateClass05
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass05Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass05Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> NumberClass06
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass06Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass06Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> RateClass06
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass06Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass06Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> NumberClass07
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass07Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass07Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> RateClass07
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass07Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass07Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> NumberClass08
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass08Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass08Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> RateClass08
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass08Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass08Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> NumberClass09
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass09Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass09Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> RateClass09
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass09Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass09Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> NumberClass10
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass10Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.NumberClass10Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> RateClass10
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass10Property);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.RateClass10Property, value);
            }
        }


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
                public System.Nullable<System.Decimal> BodyConditionAverage
        {
            get
            {
                return base.GetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.BodyConditionAverageProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.Decimal>>(UIBodyConditionClassesSummaryView.BodyConditionAverageProperty, value);
            }
        }

        public string FormatNombreClass
        {
            get
            {
                string formatNombreClass = "####0";
                if (this.BodyConditionKey.BodyConditionEvent != null)
                {
                    formatNombreClass = "####0";
                }
                else
                {
                    if (this.BodyConditionKey.BodyConditionCriterion != null)
                    {
                        formatNombreClass = "####0.0";

                        switch (this.BodyConditionKey.BodyConditionCriterion)
                        {
                            case BodyConditionCriterion.MusclingBack:
                                {
                                    ResultCriterion resultCrit = this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion((Result)152);
                                    formatNombreClass = (resultCrit != null) ? resultCrit.AverageFormat : formatNombreClass;
                                    break;
                                }
                            case BodyConditionCriterion.MusclingLoins:
                                {
                                    ResultCriterion resultCrit = this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion((Result)164);
                                    formatNombreClass = (resultCrit != null) ? resultCrit.AverageFormat : formatNombreClass;
                                    break;
                                }
                            case BodyConditionCriterion.MusclingShoulder:
                                {
                                    ResultCriterion resultCrit = this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion((Result)180);
                                    formatNombreClass = (resultCrit != null) ? resultCrit.AverageFormat : formatNombreClass;
                                    break;
                                }
                            case BodyConditionCriterion.MusclingHam:
                                {
                                    ResultCriterion resultCrit = this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion((Result)183);
                                    formatNombreClass = (resultCrit != null) ? resultCrit.AverageFormat : formatNombreClass;
                                    break;
                                }
                            case BodyConditionCriterion.FatLoins:
                                {
                                    ResultCriterion resultCrit = this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion((Result)182);
                                    formatNombreClass = (resultCrit != null) ? resultCrit.AverageFormat : formatNombreClass;
                                    break;
                                }
                            case BodyConditionCriterion.SkeletalState:
                            case BodyConditionCriterion.ForeLegs:
                            case BodyConditionCriterion.HindQuarterLegs:
                            case BodyConditionCriterion.BehindLegs:
                                {
                                    ResultCriterion resultCrit = this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion((Result)178);
                                    formatNombreClass = (resultCrit != null) ? resultCrit.AverageFormat : formatNombreClass;
                                    break;
                                }
                            case BodyConditionCriterion.BodyConditionAverage:
                            case BodyConditionCriterion.BodyConditionAverageMaigretNote:
                                {
                                    ResultCriterion resultCrit = this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion((Result)132);
                                    formatNombreClass = (resultCrit != null) ? resultCrit.AverageFormat : formatNombreClass;
                                    break;
                                }
                        }
                    }
                }
                return formatNombreClass;
            }
        }

        public string FormatPercentageClass
        {
            get
            {
                string formatPercentageClass = "####0.0";
                if (this.BodyConditionKey.BodyConditionEvent != null)
                {
                    formatPercentageClass = "####0.0";
                }
                else
                {
                    if (this.BodyConditionKey.BodyConditionCriterion != null)
                    {
                        formatPercentageClass = FormatNombreClass;
                    }
                }
                return formatPercentageClass;
            }
        }

        public string FormatBodyConditionAverageClass
        {
            get
            {
                string formatBodyConditionAverageClass = "####0.0";
                if (this.BodyConditionKey.BodyConditionEvent != null)
                {
                    switch (this.BodyConditionKey.BodyConditionKind)
                    {

                        case BodyConditionKind.LLLGone:
                        case BodyConditionKind.LGone:
                        case BodyConditionKind.FatBack:
                            {
                                formatBodyConditionAverageClass = "####0.0";
                                break;
                            }
                        case BodyConditionKind.FatBreed:
                            {
                                formatBodyConditionAverageClass = "####0";
                                break;
                            }
                    }
                }
                else
                {
                    if (this.BodyConditionKey.BodyConditionCriterion != null)
                    {
                        formatBodyConditionAverageClass = FormatNombreClass;
                    }
                }
                return formatBodyConditionAverageClass;
            }
        }

        public string KindLabel
        {
            get
            {
                return EnumHelper.GetResourceString<BodyConditionSummaryKind>(this.Kind);
            }
        }
    }
}

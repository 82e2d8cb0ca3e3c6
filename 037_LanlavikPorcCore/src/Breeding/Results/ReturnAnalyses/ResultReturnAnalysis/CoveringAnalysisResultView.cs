using System.CodeDom.Compiler;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysis
{
	public class CoveringAnalysisResultView : EntityViewBase<CoveringAnalysisResult>
	{

        /// <summary>La ligne de résultat - criteria associé à ce résultat</summary>
        public ResultCriterion Criterion
        {
            get { return ((IObjectProvider)Module).InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(this.CriteriaId); }
        }

        public string CriteriaTypeLabel
        {
            get { return EnumHelper.GetResourceString(this.CriteriaType); }
        }

        /// <summary>Le nom du critère - va être récupéré soit du critère associé ou de PreferenceReturnAnalysis si on travaille sur les critères directs couvertures ou ISS</summary>
        public string CriterionName
        {
            get
            {
                if (this.Criterion != null)
                {
                    if (this.SubCriterionIndex.HasValue == true)
                    {
                        PreferenceReturnAnalysis preanalyzeCriterion;

                        switch (this.CriteriaId)
                        {
                            case Result.IntervalBetweenCoveringOnCovering:
                                preanalyzeCriterion = ((IObjectProvider)base.Module).InstanceFor<PreferenceReturnAnalysisDataProvider>(PreferenceReturnAnalysisDataProvider.Description).LoadPreference(ClassPreferenceReturnAnalysis.IntervalCoveringOnCovering);
                                if (preanalyzeCriterion != null)
                                {
                                    return ReturnAnalysisRule.GetIntervalCoveringOnCoveringLabel(this.SubCriterionIndex.Value, preanalyzeCriterion.MaxGroup1, preanalyzeCriterion.MaxGroup2, preanalyzeCriterion.MaxGroup3, preanalyzeCriterion.MaxGroup4);
                                }
                                break;
                            case Result.NumberOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCovering:
                                preanalyzeCriterion = ((IObjectProvider)base.Module).InstanceFor<PreferenceReturnAnalysisDataProvider>(PreferenceReturnAnalysisDataProvider.Description).LoadPreference(ClassPreferenceReturnAnalysis.IntervalWeaningFirstCovering);
                                if (preanalyzeCriterion != null)
                                {
                                    return ReturnAnalysisRule.GetIntervalISS1Label(this.SubCriterionIndex.Value, preanalyzeCriterion.MaxGroup1, preanalyzeCriterion.MaxGroup2, preanalyzeCriterion.MaxGroup3, preanalyzeCriterion.MaxGroup4, preanalyzeCriterion.MaxGroup5, preanalyzeCriterion.MaxGroup6, preanalyzeCriterion.MaxGroup7, preanalyzeCriterion.MaxGroup8, preanalyzeCriterion.MaxGroup9);
                                }
                                break;
                        }
                        return string.Empty;
                    }
                    return Lanlavik.ApplicationResources.Instance.GetString(Criterion.Name);
                }
                return string.Empty;
            }
        }

        /// <summary>Le format associé au critère </summary>
        public string CriterionFormat
        {
            get
            {
                if (this.Criterion == null)
                {
                    return string.Empty;
                }
                return this.Criterion.Format;
            }
        }

        /// <summary>Le format associé à la moyenne du critère</summary>
        public string CriterionAverageFormat
        {
            get
            {
                if (this.Criterion == null)
                {
                    return string.Empty;
                }
                return this.Criterion.AverageFormat;
            }
        }

        /// <summary>Le nombre associé au critère des résultats dont la position des mises bas est inférieure à la position 1</summary>
        public decimal? ParityInterval1Number
        {
            get
            {
                if (this.CoveringAnalysisParityResults != null && this.CoveringAnalysisParityResults.Count >= 1)
                {
                    return this.CoveringAnalysisParityResults[0].Number;
                }
                return null;
            }
        }

        /// <summary>Le pourcentage associé au critère des résultats dont la position des mises bas est inférieure à la position 1</summary>
        public decimal? ParityInterval1Rate
        {
            get
            {
                if (this.CoveringAnalysisParityResults != null && this.CoveringAnalysisParityResults.Count >= 1)
                {
                    return this.CoveringAnalysisParityResults[0].Rate;
                }
                return null;
            }
        }

        /// <summary>Le nombre associé au critère des résultats dont la position des mises bas est comprise entre 1 et 2</summary>
        public decimal? ParityInterval2Number
        {
            get
            {
                if (this.CoveringAnalysisParityResults != null && this.CoveringAnalysisParityResults.Count >= 2)
                {
                    return this.CoveringAnalysisParityResults[1].Number;
                }
                return null;
            }
        }

        /// <summary>Le pourcentage associé au critère des résultats dont la position des mises bas est comprise entre 1 et 2</summary>
        public decimal? ParityInterval2Rate
        {
            get
            {
                if (this.CoveringAnalysisParityResults != null && this.CoveringAnalysisParityResults.Count >= 2)
                {
                    return this.CoveringAnalysisParityResults[1].Rate;
                }
                return null;
            }
        }

        /// <summary>Le nombre associé au critère des résultats dont la position des mises bas est comprise entre 2 et 3</summary>
        public decimal? ParityInterval3Number
        {
            get
            {
                if (this.CoveringAnalysisParityResults != null && this.CoveringAnalysisParityResults.Count >= 3)
                {
                    return this.CoveringAnalysisParityResults[2].Number;
                }
                return null;
            }
        }

        /// <summary>Le pourcentage associé au critère des résultats dont la position des mises bas est comprise entre 2 et 3</summary>
        public decimal? ParityInterval3Rate
        {
            get
            {
                if (this.CoveringAnalysisParityResults != null && this.CoveringAnalysisParityResults.Count >= 3)
                {
                    return this.CoveringAnalysisParityResults[2].Rate;
                }
                return null;
            }
        }

        /// <summary>Le nombre associé au critère des résultats dont la position des mises bas est comprise entre 3 et 4</summary>
        public decimal? ParityInterval4Number
        {
            get
            {
                if (this.CoveringAnalysisParityResults != null && this.CoveringAnalysisParityResults.Count >= 4)
                {
                    return this.CoveringAnalysisParityResults[3].Number;
                }
                return null;
            }
        }
        
        /// <summary>Le pourcentage associé au critère des résultats dont la position des mises bas est comprise entre 3 et 4</summary>
        public decimal? ParityInterval4Rate
        {
            get
            {
                if (this.CoveringAnalysisParityResults != null && this.CoveringAnalysisParityResults.Count >= 4)
                {
                    return this.CoveringAnalysisParityResults[3].Rate;
                }
                return null;
            }
        }

        /// <summary>Le nombre associé au critère des résultats dont la position des mises bas est comprise entre 4 et 5</summary>
        public decimal? ParityInterval5Number
        {
            get
            {
                if (this.CoveringAnalysisParityResults != null && this.CoveringAnalysisParityResults.Count >= 5)
                {
                    return this.CoveringAnalysisParityResults[4].Number;
                }
                return null;
            }
        }

        /// <summary>Le pourcentage associé au critère des résultats dont la position des mises bas est comprise entre 4 et 5</summary>
        public decimal? ParityInterval5Rate
        {
            get
            {
                if (this.CoveringAnalysisParityResults != null && this.CoveringAnalysisParityResults.Count >= 5)
                {
                    return this.CoveringAnalysisParityResults[4].Rate;
                }
                return null;
            }
        }

        /// <summary>Le nombre associé au critère des résultats dont la position des mises bas est supérieure ou égale à 5</summary>
        public decimal? ParityInterval6Number
        {
            get
            {
                if (this.CoveringAnalysisParityResults != null && this.CoveringAnalysisParityResults.Count >= 6)
                {
                    return this.CoveringAnalysisParityResults[5].Number;
                }
                return null;
            }
        }

        /// <summary>Le pourcentage associé au critère des résultats dont la position des mises bas est supérieure ou égale à 5</summary>
        public decimal? ParityInterval6Rate
        {
            get
            {
                if (this.CoveringAnalysisParityResults != null && this.CoveringAnalysisParityResults.Count >= 6)
                {
                    return this.CoveringAnalysisParityResults[5].Rate;
                }
                return null;
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<CoveringAnalysisResult, CoveringAnalysisResultView> CoveringAnalysisResultViewInstance = new EntityInstanceProperty<CoveringAnalysisResult, CoveringAnalysisResultView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringAnalysisResult, CoveringAnalysisResultView, ResultAnalysisCriteriaType> CriteriaTypeProperty = new EntityValueProperty<CoveringAnalysisResult, CoveringAnalysisResultView, ResultAnalysisCriteriaType>("CriteriaType");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringAnalysisResult, CoveringAnalysisResultView, int?> SortNoProperty = new EntityValueProperty<CoveringAnalysisResult, CoveringAnalysisResultView, int?>("SortNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringAnalysisResult, CoveringAnalysisResultView, Result> CriteriaIdProperty = new EntityValueProperty<CoveringAnalysisResult, CoveringAnalysisResultView, Result>("CriteriaId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringAnalysisResult, CoveringAnalysisResultView, int?> SubCriterionIndexProperty = new EntityValueProperty<CoveringAnalysisResult, CoveringAnalysisResultView, int?>("SubCriterionIndex");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<CoveringAnalysisResult, CoveringAnalysisResultView, CoveringAnalysisParityResult, CoveringAnalysisParityResultView> CoveringAnalysisParityResultsProperty = new EntityListProperty<CoveringAnalysisResult, CoveringAnalysisResultView, CoveringAnalysisParityResult, CoveringAnalysisParityResultView>("CoveringAnalysisParityResults");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringAnalysisResult, CoveringAnalysisResultView, decimal?> NumberProperty = new EntityValueProperty<CoveringAnalysisResult, CoveringAnalysisResultView, decimal?>("Number");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringAnalysisResult, CoveringAnalysisResultView, decimal?> RateProperty = new EntityValueProperty<CoveringAnalysisResult, CoveringAnalysisResultView, decimal?>("Rate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ResultAnalysisCriteriaType CriteriaType
        {
            get
            {
                return base.GetValue<ResultAnalysisCriteriaType>(CriteriaTypeProperty);
            }
            set
            {
                base.SetValue(CriteriaTypeProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? SortNo
        {
            get
            {
                return base.GetValue<int?>(SortNoProperty);
            }
            set
            {
                base.SetValue(SortNoProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Result CriteriaId
        {
            get
            {
                return base.GetValue<Result>(CriteriaIdProperty);
            }
            set
            {
                base.SetValue(CriteriaIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? SubCriterionIndex
        {
            get
            {
                return base.GetValue<int?>(SubCriterionIndexProperty);
            }
            set
            {
                base.SetValue(SubCriterionIndexProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<CoveringAnalysisParityResultView> CoveringAnalysisParityResults
        {
            get
            {
                return base.GetValue<ListView<CoveringAnalysisParityResultView>>(CoveringAnalysisParityResultsProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? Number
        {
            get
            {
                return base.GetValue<decimal?>(NumberProperty);
            }
            set
            {
                base.SetValue(NumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? Rate
        {
            get
            {
                return base.GetValue<decimal?>(RateProperty);
            }
            set
            {
                base.SetValue(RateProperty, value);
            }
        }


    }
}

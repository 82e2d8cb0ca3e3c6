using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis
{
    public class PigletMortalityAnalysisDetailView : EntityViewBase<PigletMortalityAnalysisDetail>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView> PigletMortalityAnalysisDetailViewInstance = new EntityInstanceProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView, Nullable<System.Guid>> PigletMortalityIdProperty = new EntityValueProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView, Nullable<System.Guid>>("PigletMortalityId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.Guid> PigletMortalityId
        {
            get
            {
                return this.GetValue<Nullable<System.Guid>>(PigletMortalityIdProperty);
            }
            set
            {
                this.SetValue<Nullable<System.Guid>>(PigletMortalityIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView, string> PigletMortalityCauseProperty = new EntityValueProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView, string>("PigletMortalityCause");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PigletMortalityCause
        {
            get
            {
                return this.GetValue<string>(PigletMortalityCauseProperty);
            }
            set
            {
                this.SetValue<string>(PigletMortalityCauseProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView, Nullable<int>> GroupProperty = new EntityValueProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView, Nullable<int>>("Group");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<int> Group
        {
            get
            {
                return this.GetValue<Nullable<int>>(GroupProperty);
            }
            set
            {
                this.SetValue<Nullable<int>>(GroupProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView, string> GroupNameProperty = new EntityValueProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView, string>("GroupName");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string GroupName
        {
            get
            {
                return this.GetValue<string>(GroupNameProperty);
            }
            set
            {
                this.SetValue<string>(GroupNameProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView, Nullable<int>> PigletMortalityNumberProperty = new EntityValueProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView, Nullable<int>>("PigletMortalityNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<int> PigletMortalityNumber
        {
            get
            {
                return this.GetValue<Nullable<int>>(PigletMortalityNumberProperty);
            }
            set
            {
                this.SetValue<Nullable<int>>(PigletMortalityNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView, Nullable<int>> TotalLiveBornProperty = new EntityValueProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView, Nullable<int>>("TotalLiveBorn");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<int> TotalLiveBorn
        {
            get
            {
                return this.GetValue<Nullable<int>>(TotalLiveBornProperty);
            }
            set
            {
                this.SetValue<Nullable<int>>(TotalLiveBornProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView, Nullable<decimal>> RateProperty = new EntityValueProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView, Nullable<decimal>>("Rate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<decimal> Rate
        {
            get
            {
                return this.GetValue<Nullable<decimal>>(RateProperty);
            }
            set
            {
                this.SetValue<Nullable<decimal>>(RateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView, string> RateNameProperty = new EntityValueProperty<PigletMortalityAnalysisDetail, PigletMortalityAnalysisDetailView, string>("RateName");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RateName
        {
            get
            {
                return this.GetValue<string>(RateNameProperty);
            }
            set
            {
                this.SetValue<string>(RateNameProperty, value);
            }
        }
    }
}

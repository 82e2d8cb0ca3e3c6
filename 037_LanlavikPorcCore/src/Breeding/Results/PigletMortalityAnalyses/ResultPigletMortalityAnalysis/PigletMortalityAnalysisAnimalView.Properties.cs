using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis
{
    /// <content>
    /// Contient la définition des EntityInstanceProperty et des EntityValueProperty.
    /// </content>
    public partial class PigletMortalityAnalysisAnimalView
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BreederId
        {
            get { return this.GetValue<System.Guid>(BreederIdProperty); }
            set { this.SetValue<System.Guid>(BreederIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String RegisterNo
        {
            get { return this.GetValue<System.String>(RegisterNoProperty); }
            set { this.SetValue<System.String>(RegisterNoProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String AdditionalNo
        {
            get { return this.GetValue<System.String>(AdditionalNoProperty); }
            set { this.SetValue<System.String>(AdditionalNoProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String EarTagNo
        {
            get { return this.GetValue<System.String>(EarTagNoProperty); }
            set { this.SetValue<System.String>(EarTagNoProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String BreedCode
        {
            get { return this.GetValue<System.String>(BreedCodeProperty); }
            set { this.SetValue<System.String>(BreedCodeProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> Parity
        {
            get { return this.GetValue<System.Nullable<System.Int32>>(ParityProperty); }
            set { this.SetValue<System.Nullable<System.Int32>>(ParityProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BreedingEventId
        {
            get { return this.GetValue<System.Guid>(BreedingEventIdProperty); }
            set { this.SetValue<System.Guid>(BreedingEventIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get { return this.GetValue<System.Nullable<System.Guid>>(BatchIdProperty); }
            set { this.SetValue<System.Nullable<System.Guid>>(BatchIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String BatchName
        {
            get { return this.GetValue<System.String>(BatchNameProperty); }
            set { this.SetValue<System.String>(BatchNameProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> BatchEventDate
        {
            get { return this.GetValue<System.Nullable<System.DateTime>>(BatchEventDateProperty); }
            set { this.SetValue<System.Nullable<System.DateTime>>(BatchEventDateProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> FarrowingDate
        {
            get { return this.GetValue<System.Nullable<System.DateTime>>(FarrowingDateProperty); }
            set { this.SetValue<System.Nullable<System.DateTime>>(FarrowingDateProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> FarrowingOperatorId
        {
            get { return this.GetValue<System.Nullable<System.Guid>>(FarrowingOperatorIdProperty); }
            set { this.SetValue<System.Nullable<System.Guid>>(FarrowingOperatorIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> TotalLiveBorn
        {
            get { return this.GetValue<System.Nullable<System.Int32>>(TotalLiveBornProperty); }
            set { this.SetValue<System.Nullable<System.Int32>>(TotalLiveBornProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> TotalDead
        {
            get { return this.GetValue<System.Nullable<System.Int32>>(TotalDeadProperty); }
            set { this.SetValue<System.Nullable<System.Int32>>(TotalDeadProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> WeaningDate
        {
            get { return this.GetValue<System.Nullable<System.DateTime>>(WeaningDateProperty); }
            set { this.SetValue<System.Nullable<System.DateTime>>(WeaningDateProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> WeaningAge
        {
            get { return this.GetValue<System.Nullable<System.Int32>>(WeaningAgeProperty); }
            set { this.SetValue<System.Nullable<System.Int32>>(WeaningAgeProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> PigletMortalityNumber
        {
            get { return this.GetValue<System.Nullable<System.Int32>>(PigletMortalityNumberProperty); }
            set { this.SetValue<System.Nullable<System.Int32>>(PigletMortalityNumberProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> PigletMortalityId
        {
            get { return this.GetValue<System.Nullable<System.Guid>>(PigletMortalityIdProperty); }
            set { this.SetValue<System.Nullable<System.Guid>>(PigletMortalityIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String PigletMortalityCause
        {
            get { return this.GetValue<System.String>(PigletMortalityCauseProperty); }
            set { this.SetValue<System.String>(PigletMortalityCauseProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> PigletMortalityDate
        {
            get { return this.GetValue<System.Nullable<System.DateTime>>(PigletMortalityDateProperty); }
            set { this.SetValue<System.Nullable<System.DateTime>>(PigletMortalityDateProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> PigletMortalityAge
        {
            get { return this.GetValue<System.Nullable<System.Int32>>(PigletMortalityAgeProperty); }
            set { this.SetValue<System.Nullable<System.Int32>>(PigletMortalityAgeProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Decimal> PigletMortalityWeight
        {
            get { return this.GetValue<System.Nullable<System.Decimal>>(PigletMortalityWeightProperty); }
            set { this.SetValue<System.Nullable<System.Decimal>>(PigletMortalityWeightProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> FarrowingLocalizationId
        {
            get { return this.GetValue<System.Nullable<System.Guid>>(FarrowingLocalizationIdProperty); }
            set { this.SetValue<System.Nullable<System.Guid>>(FarrowingLocalizationIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> WeaningLocalizationId
        {
            get { return this.GetValue<System.Nullable<System.Guid>>(WeaningLocalizationIdProperty); }
            set { this.SetValue<System.Nullable<System.Guid>>(WeaningLocalizationIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView> PigletMortalityAnalysisAnimalViewInstance
            = new EntityInstanceProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Guid> BreederIdProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Guid>("BreederId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.String> RegisterNoProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.String>("RegisterNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.String> AdditionalNoProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.String>("AdditionalNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.String> EarTagNoProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.String>("EarTagNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.String> BreedCodeProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.String>("BreedCode");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Int32>> ParityProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Int32>>("Parity");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Guid> BreedingEventIdProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Guid>("BreedingEventId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Guid>> BatchIdProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Guid>>("BatchId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.String> BatchNameProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.String>("BatchName");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.DateTime>> BatchEventDateProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.DateTime>>("BatchEventDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.DateTime>> FarrowingDateProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.DateTime>>("FarrowingDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Guid>> FarrowingOperatorIdProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Guid>>("FarrowingOperatorId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Int32>> TotalLiveBornProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Int32>>("TotalLiveBorn");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Int32>> TotalDeadProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Int32>>("TotalDead");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.DateTime>> WeaningDateProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.DateTime>>("WeaningDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Int32>> WeaningAgeProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Int32>>("WeaningAge");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Int32>> PigletMortalityNumberProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Int32>>("PigletMortalityNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Guid>> PigletMortalityIdProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Guid>>("PigletMortalityId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.String> PigletMortalityCauseProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.String>("PigletMortalityCause");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.DateTime>> PigletMortalityDateProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.DateTime>>("PigletMortalityDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Int32>> PigletMortalityAgeProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Int32>>("PigletMortalityAge");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Decimal>> PigletMortalityWeightProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Decimal>>("PigletMortalityWeight");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Guid>> FarrowingLocalizationIdProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Guid>>("FarrowingLocalizationId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Guid>> WeaningLocalizationIdProperty
            = new EntityValueProperty<PigletMortalityAnalysisAnimal, PigletMortalityAnalysisAnimalView, System.Nullable<System.Guid>>("WeaningLocalizationId");
    }
}

namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowing
{
    using System;
    using Lanlavik;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    
    
    /// <summary>
    /// Print view of a LogTattooingFarrowing entity.
    /// </summary>
    public class LogTattooingFarrowingView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.LogTattooingFarrowing>
    {
        
        // Boolean pour déterminer si la liste des détails est imprimée sous forme simple (Tatoué N° X) ou complet (Tatoué N° X Mâle Brun(e) Actif)
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<LogTattooingFarrowing>.ViewValueProperty<LogTattooingFarrowingView, bool> SimpleDetailListChangedProperty = new Lanlavik.Windows.Data.Internal.ViewBase<LogTattooingFarrowing>.ViewValueProperty<LogTattooingFarrowingView, bool>("SimpleDetailListChanged");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<LogTattooingFarrowing, LogTattooingFarrowingView> LogTattooingFarrowingViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<LogTattooingFarrowing, LogTattooingFarrowingView>();

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Guid> FarrowingIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Guid>("FarrowingId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Guid> ProductionUnitIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Guid>("ProductionUnitId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Guid> SowIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Guid>("SowId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string> RegisterNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string>("RegisterNo");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string> EarTagNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string>("EarTagNo");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string> AdditionalNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string>("AdditionalNo");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string> SpecificNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string>("SpecificNo");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>> BreedIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>>("BreedId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>> BoarId1Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>>("BoarId1");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>> BoarId2Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>>("BoarId2");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>> BoarId3Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>>("BoarId3");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>> BoarId4Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>>("BoarId4");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>> CoveringBoarBreedIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>>("CoveringBoarBreedId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> ParityProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("Parity");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>> BatchIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>>("BatchId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.DateTime>> CoveringDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.DateTime>>("CoveringDate");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>> CoveringTypeIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>>("CoveringTypeId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.DateTime>> FarrowingDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.DateTime>>("FarrowingDate");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> LivebornNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("LivebornNumber");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> StillbornNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("StillbornNumber");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> TotalBornNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("TotalBornNumber");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> MummifiedNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("MummifiedNumber");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> MaleLivebornNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("MaleLivebornNumber");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> FemaleLivebornNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("FemaleLivebornNumber");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> FemaleLivebornNumberTotalProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("FemaleLivebornNumberTotal");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> AdoptedNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("AdoptedNumber");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> RemovedNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("RemovedNumber");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> KeptNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("KeptNumber");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> DeadNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("DeadNumber");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>> LocalizationIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>>("LocalizationId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Guid> WeaningIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Guid>("WeaningId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.DateTime>> WeaningDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.DateTime>>("WeaningDate");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> WeanedByNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("WeanedByNumber");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<LogTattooingFarrowing, LogTattooingFarrowingView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> FarrowingRemarkValuesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<LogTattooingFarrowing, LogTattooingFarrowingView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("FarrowingRemarkValues");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<LogTattooingFarrowing, LogTattooingFarrowingView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> WeaningRemarkValuesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<LogTattooingFarrowing, LogTattooingFarrowingView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("WeaningRemarkValues");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> FemaleTattooingNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("FemaleTattooingNumber");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> MaleTattooingNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("MaleTattooingNumber");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> TattooingNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("TattooingNumber");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> TattooingLivebornNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("TattooingLivebornNumber");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>> TattooingStillbornNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<int>>("TattooingStillbornNumber");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>> ChildBreedIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, System.Nullable<System.Guid>>("ChildBreedId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string> TattooingNoListProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string>("TattooingNoList");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string> TattooingOrderNoListProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string>("TattooingOrderNoList");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string> TattooingSpecificNoListProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string>("TattooingSpecificNoList");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string> TattooingSexListProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string>("TattooingSexList");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string> TattooingStatusListProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LogTattooingFarrowing, LogTattooingFarrowingView, string>("TattooingStatusList");

        static LogTattooingFarrowingView() {
            Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.Porc.Core.Company.LookupProductionUnitModule, Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Company.ProductionUnit>, System.Guid, Lanlavik.Porc.Core.Company.ProductionUnitParams, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Company.ProductionUnitParams>>.LookupEvents[ProductionUnitIdProperty].Initialize += LogTattooingFarrowingView_Initialize;
        }
        
        private static void LogTattooingFarrowingView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Company.ProductionUnitParams> e)
        {
            e.Params.OnlySiteNumber = true;
        }

        [Lanlavik.Data.DependOn("SowId")]
        public string RegisterNoForSort
        {
            get
            {
                if ((!Lanlavik.GuidHelper.IsNullOrEmpty(SowId)))
                {
                    return Lanlavik.Porc.Core.Breeding.BreederRule.RegisterNoForSort(RegisterNo);
                }
                return null;
            }
        }

        public bool SimpleDetailListChanged
        {
            get
            {
                return this.GetValue<bool>(SimpleDetailListChangedProperty);
            }
            set
            {
                this.SetValue<bool>(SimpleDetailListChangedProperty, value);
            }
        }

        // Ajout des propriétés en charge de l'impression simple avec "Numéro Affichable" ou complet avec le libellé
        [Lanlavik.Data.DependOn("SimpleDetailListChanged")]
        public string TattooingNoListFmt
        {
            get
            {
                if ((this.TattooingNoList == null))
                {
                    return string.Empty;
                }
                return Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.LogTattooingFarrowingRule.GetTattooingNoListFmt(this.TattooingNoList, (base.Module as Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingModule).IsSimpleList);
            }
        }

        [Lanlavik.Data.DependOn("SimpleDetailListChanged")]
        public string TattooingOrderNoListFmt
        {
            get
            {
                if ((this.TattooingOrderNoList == null))
                {
                    return string.Empty;
                }
                return Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.LogTattooingFarrowingRule.GetTattooingNoListFmt(this.TattooingOrderNoList, (base.Module as Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingModule).IsSimpleList);
            }
        }

        [Lanlavik.Data.DependOn("SimpleDetailListChanged")]
        public string TattooingSpecificNoListFmt
        {
            get
            {
                if ((this.TattooingSpecificNoList == null))
                {
                    return string.Empty;
                }
                return Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.LogTattooingFarrowingRule.GetTattooingNoListFmt(this.TattooingSpecificNoList, (base.Module as Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingModule).IsSimpleList);
            }
        }

        [Lanlavik.Data.DependOn("SimpleDetailListChanged")]
        public string TattooingSexListFmt
        {
            get
            {
                if ((this.TattooingSexList == null))
                {
                    return string.Empty;
                }
                return Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.LogTattooingFarrowingRule.GetTattooingSexListFmt(this.TattooingSexList, (base.Module as Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingModule).IsSimpleList);
            }
        }

        [Lanlavik.Data.DependOn("SimpleDetailListChanged")]
        public string TattooingStatusListFmt
        {
            get
            {
                if ((this.TattooingStatusList == null))
                {
                    return string.Empty;
                }
                return Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.LogTattooingFarrowingRule.GetTattooingStatusListFmt(this.TattooingStatusList, (base.Module as Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingModule).IsSimpleList);
            }
        }

        /// <summary>
        /// Collection name of animal when animal group is a batch
        /// </summary>
        public string BatchName
        {
            get
            {
                string bN = string.Empty;
                if(BatchId.HasValue)
                {
                    Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Batches.Batch> bR = this.Module.InstanceFor<Lanlavik.Porc.Core.Breeding.Batches.BatchDataProvider>(Lanlavik.Porc.Core.Breeding.Batches.BatchDataProvider.Description).LoadBatch(Lanlavik.Porc.Core.UserContext.Current.Specification.Id, this.ProductionUnitId, BatchId.Value);
                    if(bR.IsSuccess && bR.Value != null)
                    {
                        bN = bR.Value.Name;
                    }
                }
                return bN;
            }
        }

        /// <summary>
        /// Localization code
        /// </summary>
        public string LocalizationFullPathCode
        {
            get
            {
                string locCode = string.Empty;
                if(!Lanlavik.GuidHelper.IsNullOrEmpty(LocalizationId))
                {
                    Lanlavik.Data.BusinessResult<string> bResLoc = this.Module.InstanceFor<Lanlavik.Porc.Core.Common.Localizations.LocalizationDataProvider>(Lanlavik.Porc.Core.Common.Localizations.LocalizationDataProvider.Description).GetFullPathCode(LocalizationId.GetValueOrDefault(), default(int?));
                    this.CheckBusinessResult(bResLoc);
                    locCode = bResLoc.IsSuccess ? bResLoc.Value : string.Empty;
                }
                return locCode;
            }
        }

        /// <summary>
        /// Boar 1 number
        /// </summary>
        public string Boar1
        {
            get
            {
                if(Lanlavik.GuidHelper.IsNullOrEmpty(BoarId1))
                {
                    return string.Empty;
                }

                BoarResultGeneticIdentity boar = GetBoar(ProductionUnitId, BoarId1);

                if(boar != null)
                {
                    return Lanlavik.Porc.Core.Breeding.BoarRule.GetBoarLabel(boar.RegisterNo, boar.AdditionalNo, boar.Name, boar.EntryDate, boar.OutputDate, CoveringDate, boar.IsBoarAI);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// AdditionalNo Boar 1 number
        /// </summary>
        public string AdditionalNoBoar1
        {
            get
            {
                if(Lanlavik.GuidHelper.IsNullOrEmpty(BoarId1))
                {
                    return string.Empty;
                }

                BoarResultGeneticIdentity boar = GetBoar(ProductionUnitId, BoarId1);

                if (boar != null)
                {
                    return boar.AdditionalNo;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// SpecificNo Boar 1 number
        /// </summary>
        public string SpecificNoBoar1
        {
            get
            {
                if(Lanlavik.GuidHelper.IsNullOrEmpty(BoarId1))
                {
                    return string.Empty;
                }

                BoarResultGeneticIdentity boar = GetBoar(ProductionUnitId, BoarId1);

                if(boar != null)
                {
                    return boar.SpecificNo;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Boar 2 number
        /// </summary>
        public string Boar2
        {
            get
            {
                if(Lanlavik.GuidHelper.IsNullOrEmpty(BoarId2))
                {
                    return string.Empty;
                }

                BoarResultGeneticIdentity boar = GetBoar(ProductionUnitId, BoarId2);

                if(boar != null)
                {
                    return Lanlavik.Porc.Core.Breeding.BoarRule.GetBoarLabel(boar.RegisterNo, boar.AdditionalNo, boar.Name, boar.EntryDate, boar.OutputDate, CoveringDate, boar.IsBoarAI);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// AdditionalNo Boar 2 number
        /// </summary>
        public string AdditionalNoBoar2
        {
            get
            {
                if(Lanlavik.GuidHelper.IsNullOrEmpty(BoarId2))
                {
                    return string.Empty;
                }

                BoarResultGeneticIdentity boar = GetBoar(ProductionUnitId, BoarId2);

                if (boar != null)
                {
                    return boar.AdditionalNo;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// SpecificNo Boar 2 number
        /// </summary>
        public string SpecificNoBoar2
        {
            get
            {
                if(Lanlavik.GuidHelper.IsNullOrEmpty(BoarId2))
                {
                    return string.Empty;
                }

                BoarResultGeneticIdentity boar = GetBoar(ProductionUnitId, BoarId2);

                if(boar != null)
                {
                    return boar.SpecificNo;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Boar 3 number
        /// </summary>
        public string Boar3
        {
            get
            {
                if(Lanlavik.GuidHelper.IsNullOrEmpty(BoarId3))
                {
                    return string.Empty;
                }

                BoarResultGeneticIdentity boar = GetBoar(ProductionUnitId, BoarId3);

                if(boar != null)
                {
                    return Lanlavik.Porc.Core.Breeding.BoarRule.GetBoarLabel(boar.RegisterNo, boar.AdditionalNo, boar.Name, boar.EntryDate, boar.OutputDate, CoveringDate, boar.IsBoarAI);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// AdditionalNo Boar 3 number
        /// </summary>
        public string AdditionalNoBoar3
        {
            get
            {
                if(Lanlavik.GuidHelper.IsNullOrEmpty(BoarId3))
                {
                    return string.Empty;
                }

                BoarResultGeneticIdentity boar = GetBoar(ProductionUnitId, BoarId3);

                if (boar != null)
                {
                    return boar.AdditionalNo;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// SpecificNo Boar 3 number
        /// </summary>
        public string SpecificNoBoar3
        {
            get
            {
                if(Lanlavik.GuidHelper.IsNullOrEmpty(BoarId3))
                {
                    return string.Empty;
                }

                BoarResultGeneticIdentity boar = GetBoar(ProductionUnitId, BoarId3);

                if(boar != null)
                {
                    return boar.SpecificNo;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Boar 4 number
        /// </summary>
        public string Boar4
        {
            get
            {
                if(Lanlavik.GuidHelper.IsNullOrEmpty(BoarId4))
                {
                    return string.Empty;
                }

                BoarResultGeneticIdentity boar = GetBoar(ProductionUnitId, BoarId4);

                if(boar != null)
                {
                    return Lanlavik.Porc.Core.Breeding.BoarRule.GetBoarLabel(boar.RegisterNo, boar.AdditionalNo, boar.Name, boar.EntryDate, boar.OutputDate, CoveringDate, boar.IsBoarAI);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// AdditionalNo Boar 4 number
        /// </summary>
        public string AdditionalNoBoar4
        {
            get
            {
                if(Lanlavik.GuidHelper.IsNullOrEmpty(BoarId4))
                {
                    return string.Empty;
                }

                BoarResultGeneticIdentity boar = GetBoar(ProductionUnitId, BoarId4);

                if (boar != null)
                {
                    return boar.AdditionalNo;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// SpecificNo Boar 4 number
        /// </summary>
        public string SpecificNoBoar4
        {
            get
            {
                if(Lanlavik.GuidHelper.IsNullOrEmpty(BoarId4))
                {
                    return string.Empty;
                }

                BoarResultGeneticIdentity boar = GetBoar(ProductionUnitId, BoarId4);

                if(boar != null)
                {
                    return boar.SpecificNo;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Boar breed
        /// </summary>
        public Guid? BoarBreedId
        {
            get
            {
                if(!Lanlavik.GuidHelper.IsNullOrEmpty(CoveringBoarBreedId))
                {
                    return CoveringBoarBreedId;
                }
                else
                {
                    if(Lanlavik.GuidHelper.IsNullOrEmpty(BoarId1))
                    {
                        return null;
                    }

                    BoarResultGeneticIdentity boar = GetBoar(ProductionUnitId, BoarId1);

                    if(boar != null)
                    {
                        return boar.BreedId;
                    }
                }

                return null;
            }
        }

        private BoarResultGeneticIdentity GetBoar(Guid productionUnitId, Guid? boarId)
        {
            BoarResultGeneticIdentity boar = new BoarResultGeneticIdentity();
            if(!Lanlavik.GuidHelper.IsNullOrEmpty(boarId))
            {
                boar = this.Module.InstanceFor<Lanlavik.Porc.Core.Genetic.Logs.BoarResultGeneticDataProvider>(Lanlavik.Porc.Core.Genetic.Logs.BoarResultGeneticDataProvider.Description).LoadBoar(boarId, productionUnitId);
            }
            return boar;
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid FarrowingId
        {
            get
            {
                return this.GetValue<System.Guid>(FarrowingIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(FarrowingIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return this.GetValue<System.Guid>(ProductionUnitIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(ProductionUnitIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid SowId
        {
            get
            {
                return this.GetValue<System.Guid>(SowIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(SowIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get
            {
                return this.GetValue<string>(RegisterNoProperty);
            }
            set
            {
                this.SetValue<string>(RegisterNoProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EarTagNo
        {
            get
            {
                return this.GetValue<string>(EarTagNoProperty);
            }
            set
            {
                this.SetValue<string>(EarTagNoProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get
            {
                return this.GetValue<string>(AdditionalNoProperty);
            }
            set
            {
                this.SetValue<string>(AdditionalNoProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SpecificNo
        {
            get
            {
                return this.GetValue<string>(SpecificNoProperty);
            }
            set
            {
                this.SetValue<string>(SpecificNoProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BreedId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(BreedIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(BreedIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BoarId1
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(BoarId1Property);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(BoarId1Property, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BoarId2
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(BoarId2Property);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(BoarId2Property, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BoarId3
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(BoarId3Property);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(BoarId3Property, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BoarId4
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(BoarId4Property);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(BoarId4Property, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> CoveringBoarBreedId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(CoveringBoarBreedIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(CoveringBoarBreedIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Parity
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(ParityProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(ParityProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(BatchIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(BatchIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> CoveringDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(CoveringDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(CoveringDateProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> CoveringTypeId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(CoveringTypeIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(CoveringTypeIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> FarrowingDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(FarrowingDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(FarrowingDateProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> LivebornNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(LivebornNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(LivebornNumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> StillbornNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(StillbornNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(StillbornNumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> TotalBornNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(TotalBornNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(TotalBornNumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> MummifiedNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(MummifiedNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(MummifiedNumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> MaleLivebornNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(MaleLivebornNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(MaleLivebornNumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> FemaleLivebornNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(FemaleLivebornNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(FemaleLivebornNumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> FemaleLivebornNumberTotal
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(FemaleLivebornNumberTotalProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(FemaleLivebornNumberTotalProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> AdoptedNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(AdoptedNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(AdoptedNumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> RemovedNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(RemovedNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(RemovedNumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> KeptNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(KeptNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(KeptNumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> DeadNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(DeadNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(DeadNumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> LocalizationId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(LocalizationIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(LocalizationIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid WeaningId
        {
            get
            {
                return this.GetValue<System.Guid>(WeaningIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(WeaningIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> WeaningDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(WeaningDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(WeaningDateProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> WeanedByNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(WeanedByNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(WeanedByNumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView FarrowingRemarkValues
        {
            get
            {
                return this.GetValue<Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>(FarrowingRemarkValuesProperty);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView WeaningRemarkValues
        {
            get
            {
                return this.GetValue<Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>(WeaningRemarkValuesProperty);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> FemaleTattooingNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(FemaleTattooingNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(FemaleTattooingNumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> MaleTattooingNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(MaleTattooingNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(MaleTattooingNumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> TattooingNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(TattooingNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(TattooingNumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> TattooingLivebornNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(TattooingLivebornNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(TattooingLivebornNumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> TattooingStillbornNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(TattooingStillbornNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(TattooingStillbornNumberProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> ChildBreedId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(ChildBreedIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(ChildBreedIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string TattooingNoList
        {
            get
            {
                return this.GetValue<string>(TattooingNoListProperty);
            }
            set
            {
                this.SetValue<string>(TattooingNoListProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string TattooingOrderNoList
        {
            get
            {
                return this.GetValue<string>(TattooingOrderNoListProperty);
            }
            set
            {
                this.SetValue<string>(TattooingOrderNoListProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string TattooingSpecificNoList
        {
            get
            {
                return this.GetValue<string>(TattooingSpecificNoListProperty);
            }
            set
            {
                this.SetValue<string>(TattooingSpecificNoListProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string TattooingSexList
        {
            get
            {
                return this.GetValue<string>(TattooingSexListProperty);
            }
            set
            {
                this.SetValue<string>(TattooingSexListProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string TattooingStatusList
        {
            get
            {
                return this.GetValue<string>(TattooingStatusListProperty);
            }
            set
            {
                this.SetValue<string>(TattooingStatusListProperty, value);
            }
        }
    }
}

using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReport
{
    #region Summary
    /// <summary>
    // View Class representing a list item for complete details of a reproductive breeder folder integrity check in a production site. Report mode.
    /// </summary>
    #endregion Summary
    public class UICareerIntegrityReportView : EntityViewBase<UICareerIntegrityReport>
    {
        #region Property descriptions

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UICareerIntegrityReport, UICareerIntegrityReportView> UICareerIntegrityReportViewInstance;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, Guid> BreederIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, string> AdditionalNoProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, Guid> ProductionUnitIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, string> RegisterNoProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, string> EarTagNoProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, int?> ParityProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, BreedingEventKind> EventKindProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, DateTime?> EventDateProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, CareerIntegrityTitle> TitleGroupProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, string> IntegrityProblemLabelProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, bool?> IsIntegrityErrorProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, bool?> IsCulledProperty;

        #endregion Property descriptions

        #region Constructor

        static UICareerIntegrityReportView()
        {
            UICareerIntegrityReportViewInstance = new EntityInstanceProperty<UICareerIntegrityReport, UICareerIntegrityReportView>();
            BreederIdProperty = new EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, Guid>("BreederId");
            AdditionalNoProperty = new EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, string>("AdditionalNo");
            ProductionUnitIdProperty = new EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, Guid>("ProductionUnitId");
            RegisterNoProperty = new EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, string>("RegisterNo");
            EarTagNoProperty = new EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, string>("EarTagNo");
            ParityProperty = new EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, int?>("Parity");
            EventKindProperty = new EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, BreedingEventKind>("EventKind");
            EventDateProperty = new EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, DateTime?>("EventDate");
            TitleGroupProperty = new EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, CareerIntegrityTitle>("TitleGroup");
            IntegrityProblemLabelProperty = new EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, string>("IntegrityProblemLabel");
            IsIntegrityErrorProperty = new EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, bool?>("IsIntegrityError");
            IsCulledProperty = new EntityValueProperty<UICareerIntegrityReport, UICareerIntegrityReportView, bool?>("IsCulled");

            UILookupModuleBase<LookupProductionUnitModule, ProductionUnit, EntityViewBase<ProductionUnit>, Guid, ProductionUnitParams, EntityViewBase<ProductionUnitParams>>.LookupEvents[ProductionUnitIdProperty].Initialize += ProductionUnitLookup_Initialize;
        }

        private static void ProductionUnitLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e) => e.Params.OnlySiteNumber = true;
        #endregion Constructor
        #region Properties
        #region Sort

        public string RegisterNoForSort => Lanlavik.Porc.Core.Breeding.BreederRule.RegisterNoForSort(RegisterNo);

        public string TitleGroupLabel => EnumHelper.GetResourceString<CareerIntegrityTitle>(TitleGroup);

        #endregion Sort

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid BreederId
        {
            get { return GetValue<Guid>(BreederIdProperty); }
            set { SetValue<Guid>(BreederIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get { return GetValue<string>(AdditionalNoProperty); }
            set { SetValue<string>(AdditionalNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get { return GetValue<Guid>(ProductionUnitIdProperty); }
            set { SetValue<Guid>(ProductionUnitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get { return GetValue<string>(RegisterNoProperty); }
            set { SetValue<string>(RegisterNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EarTagNo
        {
            get { return GetValue<string>(EarTagNoProperty); }
            set { SetValue<string>(EarTagNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Parity
        {
            get { return GetValue<int?>(ParityProperty); }
            set { SetValue<int?>(ParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKind EventKind
        {
            get { return GetValue<BreedingEventKind>(EventKindProperty); }
            set { SetValue<BreedingEventKind>(EventKindProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EventDate
        {
            get { return GetValue<DateTime?>(EventDateProperty); }
            set { SetValue<DateTime?>(EventDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CareerIntegrityTitle TitleGroup
        {
            get { return GetValue<CareerIntegrityTitle>(TitleGroupProperty); }
            set { SetValue<CareerIntegrityTitle>(TitleGroupProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string IntegrityProblemLabel
        {
            get { return GetValue<string>(IntegrityProblemLabelProperty); }
            set { SetValue<string>(IntegrityProblemLabelProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsIntegrityError
        {
            get { return GetValue<bool?>(IsIntegrityErrorProperty); }
            set { SetValue<bool?>(IsIntegrityErrorProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsCulled
        {
            get { return GetValue<bool?>(IsCulledProperty); }
            set { SetValue<bool?>(IsCulledProperty, value); }
        }

        #endregion Properties
    }
}

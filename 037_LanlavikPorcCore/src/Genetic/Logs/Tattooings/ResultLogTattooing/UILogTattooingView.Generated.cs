using System;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Genetic.Logs.Tattooings.ResultLogTattooing;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings.ResultLogTattooing
{
    public partial class UILogTattooingView
    {
        #region UILogTattooingViewInstance

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<UILogTattooing, UILogTattooingView> UILogTattooingViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<UILogTattooing, UILogTattooingView>();

        #endregion

        #region Id

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, System.Guid>("Id");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }
        #endregion
        #region ProductionUnitId

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, System.Guid> ProductionUnitIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, System.Guid>("ProductionUnitId");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return this.GetValue(ProductionUnitIdProperty);
            }
            set
            {
                this.SetValue(ProductionUnitIdProperty, value);
            }
        }
        #endregion
        #region TattooingNo

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string> TattooingNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string>("TattooingNo");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string TattooingNo
        {
            get
            {
                return this.GetValue(TattooingNoProperty);
            }
            set
            {
                this.SetValue(TattooingNoProperty, value);
            }
        }
        #endregion
        #region AdditionalNo

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string> AdditionalNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string>("AdditionalNo");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get
            {
                return this.GetValue(AdditionalNoProperty);
            }
            set
            {
                this.SetValue(AdditionalNoProperty, value);
            }
        }
        #endregion
        #region SpecificNo

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string> SpecificNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string>("SpecificNo");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SpecificNo
        {
            get
            {
                return this.GetValue(SpecificNoProperty);
            }
            set
            {
                this.SetValue(SpecificNoProperty, value);
            }
        }
        #endregion
        #region RegisterNo

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string> RegisterNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string>("RegisterNo");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get
            {
                return this.GetValue(RegisterNoProperty);
            }
            set
            {
                this.SetValue(RegisterNoProperty, value);
            }
        }
        #endregion
        #region EarTagNo

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string> EarTagNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string>("EarTagNo");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EarTagNo
        {
            get
            {
                return this.GetValue(EarTagNoProperty);
            }
            set
            {
                this.SetValue(EarTagNoProperty, value);
            }
        }
        #endregion
        #region OrderNo

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string> OrderNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string>("OrderNo");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string OrderNo
        {
            get
            {
                return this.GetValue(OrderNoProperty);
            }
            set
            {
                this.SetValue(OrderNoProperty, value);
            }
        }
        #endregion
        #region RegisterNoForSort

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string> RegisterNoForSortProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string>("RegisterNoForSort");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNoForSort
        {
            get
            {
                return this.GetValue(RegisterNoForSortProperty);
            }
            set
            {
                this.SetValue(RegisterNoForSortProperty, value);
            }
        }
        #endregion
        #region Sex

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, Sex> SexProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, Sex>("Sex");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Sex Sex
        {
            get
            {
                return this.GetValue(SexProperty);
            }
            set
            {
                this.SetValue(SexProperty, value);
            }
        }
        #endregion
        #region IsStillborn

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, bool?> IsStillbornProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, bool?>("IsStillborn");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsStillborn
        {
            get
            {
                return this.GetValue(IsStillbornProperty);
            }
            set
            {
                this.SetValue(IsStillbornProperty, value);
            }
        }
        #endregion
        #region IsCastrated

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, bool?> IsCastratedProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, bool?>("IsCastrated");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsCastrated
        {
            get
            {
                return this.GetValue(IsCastratedProperty);
            }
            set
            {
                this.SetValue(IsCastratedProperty, value);
            }
        }
        #endregion
        #region TattooingStatus

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, TattooingStatus> TattooingStatusProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, TattooingStatus>("TattooingStatus");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public TattooingStatus TattooingStatus
        {
            get
            {
                return this.GetValue(TattooingStatusProperty);
            }
            set
            {
                this.SetValue(TattooingStatusProperty, value);
            }
        }
        #endregion
        #region StatusName

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string> StatusNameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string>("StatusName");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string StatusName
        {
            get
            {
                return this.GetValue(StatusNameProperty);
            }
            set
            {
                this.SetValue(StatusNameProperty, value);
            }
        }
        #endregion
        #region PigletMortalityDate

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, System.DateTime?> PigletMortalityDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, System.DateTime?>("PigletMortalityDate");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? PigletMortalityDate
        {
            get
            {
                return this.GetValue(PigletMortalityDateProperty);
            }
            set
            {
                this.SetValue(PigletMortalityDateProperty, value);
            }
        }
        #endregion
        #region PigletMortalityCause

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string> PigletMortalityCauseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string>("PigletMortalityCause");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PigletMortalityCause
        {
            get
            {
                return this.GetValue(PigletMortalityCauseProperty);
            }
            set
            {
                this.SetValue(PigletMortalityCauseProperty, value);
            }
        }
        #endregion
        #region GoodTeatsNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, short?> GoodTeatsNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, short?>("GoodTeatsNumber");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public short? GoodTeatsNumber
        {
            get
            {
                return this.GetValue(GoodTeatsNumberProperty);
            }
            set
            {
                this.SetValue(GoodTeatsNumberProperty, value);
            }
        }
        #endregion
        #region GoodRightTeatsNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, short?> GoodRightTeatsNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, short?>("GoodRightTeatsNumber");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public short? GoodRightTeatsNumber
        {
            get
            {
                return this.GetValue(GoodRightTeatsNumberProperty);
            }
            set
            {
                this.SetValue(GoodRightTeatsNumberProperty, value);
            }
        }
        #endregion
        #region GoodLeftTeatsNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, short?> GoodLeftTeatsNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, short?>("GoodLeftTeatsNumber");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public short? GoodLeftTeatsNumber
        {
            get
            {
                return this.GetValue(GoodLeftTeatsNumberProperty);
            }
            set
            {
                this.SetValue(GoodLeftTeatsNumberProperty, value);
            }
        }
        #endregion
        #region BadTeatsNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, short?> BadTeatsNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, short?>("BadTeatsNumber");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public short? BadTeatsNumber
        {
            get
            {
                return this.GetValue(BadTeatsNumberProperty);
            }
            set
            {
                this.SetValue(BadTeatsNumberProperty, value);
            }
        }
        #endregion
        #region BadRightTeatsNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, short?> BadRightTeatsNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, short?>("BadRightTeatsNumber");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public short? BadRightTeatsNumber
        {
            get
            {
                return this.GetValue(BadRightTeatsNumberProperty);
            }
            set
            {
                this.SetValue(BadRightTeatsNumberProperty, value);
            }
        }
        #endregion
        #region BadLeftTeatsNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, short?> BadLeftTeatsNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, short?>("BadLeftTeatsNumber");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public short? BadLeftTeatsNumber
        {
            get
            {
                return this.GetValue(BadLeftTeatsNumberProperty);
            }
            set
            {
                this.SetValue(BadLeftTeatsNumberProperty, value);
            }
        }
        #endregion
        #region Delivery

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<UILogTattooing, UILogTattooingView, LogTattooingDelivery, LogTattooingDeliveryView> DeliveryProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<UILogTattooing, UILogTattooingView, LogTattooingDelivery, LogTattooingDeliveryView>("Delivery");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public LogTattooingDeliveryView Delivery
        {
            get
            {
                return this.GetValue(DeliveryProperty);
            }
        }
        #endregion
        #region DeliveryAge

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, int?> DeliveryAgeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, int?>("DeliveryAge");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? DeliveryAge
        {
            get
            {
                return this.GetValue(DeliveryAgeProperty);
            }
            set
            {
                this.SetValue(DeliveryAgeProperty, value);
            }
        }
        #endregion
        #region RecipientThirdName

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string> RecipientThirdNameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string>("RecipientThirdName");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RecipientThirdName
        {
            get
            {
                return this.GetValue(RecipientThirdNameProperty);
            }
            set
            {
                this.SetValue(RecipientThirdNameProperty, value);
            }
        }
        #endregion
        #region RecipientThirdSiteNumber

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string> RecipientThirdSiteNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooing, UILogTattooingView, string>("RecipientThirdSiteNumber");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RecipientThirdSiteNumber
        {
            get
            {
                return this.GetValue(RecipientThirdSiteNumberProperty);
            }
            set
            {
                this.SetValue(RecipientThirdSiteNumberProperty, value);
            }
        }
        #endregion
        #region RemarkValues

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<UILogTattooing, UILogTattooingView, RemarkValues, RemarkValuesView> RemarkValuesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<UILogTattooing, UILogTattooingView, RemarkValues, RemarkValuesView>("RemarkValues");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkValuesView RemarkValues
        {
            get
            {
                return this.GetValue(RemarkValuesProperty);
            }
        }
        #endregion
        #region BirthEvent

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<UILogTattooing, UILogTattooingView, UILogTattooingBirthEvent, UILogTattooingBirthEventView> BirthEventProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<UILogTattooing, UILogTattooingView, UILogTattooingBirthEvent, UILogTattooingBirthEventView>("BirthEvent");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public UILogTattooingBirthEventView BirthEvent
        {
            get
            {
                return this.GetValue(BirthEventProperty);
            }
        }
        #endregion
    }
}

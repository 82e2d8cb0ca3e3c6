using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory
{
    public class ParityLivestockInventoryView : EntityViewBase<ParityLivestockInventory>
    {
        /// <summary>
        /// Nom de la parité
        /// </summary>
        public string ParityName {
            get {
                if (Parity == null) {
                    return null;
                }
                if (Parity < 10) {
                    return Parity.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
                }
                return ApplicationResources.Instance.GetString("Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.TenAndMore");
            }
        }
        /// <summary>
        /// Libellé du pourcentage de porte par parité
        /// </summary>
        public string FemaleRateName
        {
            get
            {
                if (!FemaleRate.HasValue)
                {
                    return String.Empty;
                }
                return ApplicationResources.Instance.GetString("Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.FemaleRateName"
                    , Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, FemaleRate.Value, 1));
            }
        }
        /// <summary>
        /// Age moyen en mois par parité
        /// </summary>
        public decimal? AverageInventoryAge {
            get
            {
                if (InventoryAgeSum == null || InventoryAgeNumber == null) {
                    return null;
                }
                if (InventoryAgeNumber.Value == 0) {
                    return null;
                }
                return BreederRule.GetMonthsFromDays((decimal) InventoryAgeSum.Value / (decimal) InventoryAgeNumber.Value, 1);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Parity {
            get { return GetValue<int?>(ParityProperty); }
            set { SetValue<int?>(ParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? ToCover {
            get { return GetValue<int?>(ToCoverProperty); }
            set { SetValue<int?>(ToCoverProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? PregnancyPeriod1 {
            get { return GetValue<int?>(PregnancyPeriod1Property); }
            set { SetValue<int?>(PregnancyPeriod1Property, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? PregnancyPeriod2 {
            get { return GetValue<int?>(PregnancyPeriod2Property); }
            set { SetValue<int?>(PregnancyPeriod2Property, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? PregnancyPeriod3 {
            get { return GetValue<int?>(PregnancyPeriod3Property); }
            set { SetValue<int?>(PregnancyPeriod3Property, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? PregnancyPeriod4 {
            get { return GetValue<int?>(PregnancyPeriod4Property); }
            set { SetValue<int?>(PregnancyPeriod4Property, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? PregnancyPeriod5 {
            get { return GetValue<int?>(PregnancyPeriod5Property); }
            set { SetValue<int?>(PregnancyPeriod5Property, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Nursing {
            get { return GetValue<int?>(NursingProperty); }
            set { SetValue<int?>(NursingProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? SucklingPigletsLeft {
            get { return GetValue<int?>(SucklingPigletsLeftProperty); }
            set { SetValue<int?>(SucklingPigletsLeftProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? FemaleTotal {
            get { return GetValue<int?>(FemaleTotalProperty); }
            set { SetValue<int?>(FemaleTotalProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FemaleRate {
            get { return GetValue<decimal?>(FemaleRateProperty); }
            set { SetValue<decimal?>(FemaleRateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? InventoryAgeSum {
            get { return GetValue<int?>(InventoryAgeSumProperty); }
            set { SetValue<int?>(InventoryAgeSumProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? InventoryAgeNumber {
            get { return GetValue<int?>(InventoryAgeNumberProperty); }
            set { SetValue<int?>(InventoryAgeNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ParityLivestockInventory, ParityLivestockInventoryView> ParityLivestockInventoryViewInstance =
            new EntityInstanceProperty<ParityLivestockInventory, ParityLivestockInventoryView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?> ParityProperty =
            new EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?>("Parity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?> ToCoverProperty =
            new EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?>("ToCover");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?> PregnancyPeriod1Property =
            new EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?>("PregnancyPeriod1");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?> PregnancyPeriod2Property =
            new EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?>("PregnancyPeriod2");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?> PregnancyPeriod3Property =
            new EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?>("PregnancyPeriod3");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?> PregnancyPeriod4Property =
            new EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?>("PregnancyPeriod4");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?> PregnancyPeriod5Property =
            new EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?>("PregnancyPeriod5");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?> NursingProperty =
            new EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?>("Nursing");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?> SucklingPigletsLeftProperty =
            new EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?>("SucklingPigletsLeft");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?> FemaleTotalProperty =
            new EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?>("FemaleTotal");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, decimal?> FemaleRateProperty =
            new EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, decimal?>("FemaleRate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?> InventoryAgeSumProperty =
            new EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?>("InventoryAgeSum");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?> InventoryAgeNumberProperty =
            new EntityValueProperty<ParityLivestockInventory, ParityLivestockInventoryView, int?>("InventoryAgeNumber");
    }
}

namespace Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion
{
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Text;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data;
    using Lanlavik.ComponentModel;
    using Lanlavik.Porc.Core.Common;
    using static Lanlavik.Porc.Core.BusinessErrorKindsCore;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Company.Navigations;

    /// <summary>
    /// View de l'entité <see cref="FilterBreederDeletion"/>
    /// </summary>
    public class FilterBreederDeletionView : EntityViewBase<FilterBreederDeletion>
    {


        #region Descriptions

        /// <summary>
        /// Instance property descriptor.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView> FilterBreederDeletionViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView>();

        /// <summary>
        /// <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty"/> Descriptor for <see cref="IsSow"/> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView, System.Nullable<bool>> IsSowProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView, System.Nullable<bool>>("IsSow");
        /// <summary>
        /// <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty"/> Descriptor for <see cref="IsBoar"/> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView, System.Nullable<bool>> IsBoarProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView, System.Nullable<bool>>("IsBoar");
        /// <summary>
        /// <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty"/> Descriptor for <see cref="ProductionUnitId"/> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView, System.Guid> ProductionUnitIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView, System.Guid>("ProductionUnitId");
        /// <summary>
        /// <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty"/> Descriptor for <see cref="OutputState"/> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.OutputState> OutputStateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.OutputState>("OutputState");
        /// <summary>
        /// <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty"/> Descriptor for <see cref="OutputSince"/> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView, System.Nullable<int>> OutputSinceProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView, System.Nullable<int>>("OutputSince");
        /// <summary>
        /// <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty"/> Descriptor for <see cref="Utilization"/> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView, Lanlavik.Porc.Core.Breeding.Utilization> UtilizationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView, Lanlavik.Porc.Core.Breeding.Utilization>("Utilization");
        #endregion Descriptions

        /// <summary>
        /// Ctor
        /// </summary>
        public FilterBreederDeletionView()
        {
            POValuePropertyDescriptorHelper.SetInputProperty(OutputSinceProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
        }

        /// <summary>
        /// Static Ctor
        /// </summary>
        static FilterBreederDeletionView()
        {
            IsBoarProperty.Changed += IsBoarProperty_Changed;
            IsSowProperty.Changed += IsSowProperty_Changed;
            OutputStateProperty.Changed += OutputStateProperty_Changed;
            FilterBreederDeletionViewInstance.SetDefaultValues += FilterBreederDeletionViewInstance_SetDefaultValues;
            FilterBreederDeletionViewInstance.Validating += FilterBreederDeletionViewInstance_Validating;

            LookupProductionUnitModule.LookupEvents[ProductionUnitIdProperty].Initialize += LookupProductionUnitModule_Initialize;
        }

        /// <summary>
        /// Lors changement de l'état de sortie : si OutputState = total alors mettre OutputSince à 24
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void OutputStateProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.OutputState> e)
        {
            if (e.CurrentValue == OutputState.Total)
            {
                e.EntityView.OutputSince = 24;
            }
        }

        static void IsBoarProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView, System.Nullable<bool>> e)
        {
            if (e.CurrentValue == true)
            {
                e.EntityView.Utilization = Breeding.Utilization.All;
            }
            e.EntityView.IsSow = e.CurrentValue == null ? (bool?)null : !e.CurrentValue;
        }

        static void IsSowProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView, System.Nullable<bool>> e)
        {
            e.EntityView.IsBoar = e.CurrentValue == null ? (bool?)null : !e.CurrentValue;
        }

        /// <summary>
        /// Infobulle de l'unité de production sélectionnée : numéro de site et nom.
        /// </summary>
        [DependOn("ProductionUnitId")]
        public string ProductionUnitIdsToolTip
        {
            get
            {
                string productionUnitIdsToolTip = string.Empty;

                POContext poContext = this.Module.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.POContext;

                BusinessResult<ProductionUnit> productionUnitResult;

                productionUnitResult = this.Module.InstanceFor<FarmDataProvider>().LoadProductionUnit(poContext, ProductionUnitId);

                if (productionUnitResult.IsSuccess && productionUnitResult.Value != null)
                {
                    productionUnitIdsToolTip += Lanlavik.ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip",
                                                                               productionUnitResult.Value.SiteNumber, productionUnitResult.Value.Name);
                }
                else
                {
                    productionUnitIdsToolTip += Lanlavik.ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip",
                                                                               string.Empty, string.Empty);
                }

                return productionUnitIdsToolTip;
            }
        }
        #region Validation

        /// <summary>
        /// Validation du filtre : un sexe doit être choisi et l'ancienneté de sortie est obligatoire sauf pour l'état de sortie <see cref="OutputState.All"/>.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        static void FilterBreederDeletionViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.FilterBreederDeletion, Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView> e)
        {
            if (e.EntityView.IsSow != true && e.EntityView.IsBoar != true)
            {
                e.EntityView.CheckBusinessError(() => e.EntityView.IsSow, ErrorUtils.BreederDeletionSex, "Core.Breeding.Utils.BreederDeletions.FilterUtilBreederDeletionControl.BreederDeletionSex");
            }
            if (e.EntityView.OutputState != OutputState.All)
            {
                if (e.EntityView.OutputSince == null)
                {
                    e.EntityView.CheckBusinessError(() => e.EntityView.OutputSince, ErrorUtils.BreederDeletionOutputSince, "Core.Breeding.Utils.BreederDeletions.FilterUtilBreederDeletionControl.BreederDeletionOutputSince");
                }
            }
        }



        #endregion Validation

        static void FilterBreederDeletionViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<FilterBreederDeletion, FilterBreederDeletionView> e)
        {            
            
            e.NewEntity.IsSow = true;
            e.NewEntity.IsBoar = false;
            e.NewEntity.OutputState = OutputState.Partial;
            e.NewEntity.OutputSince = 24;
            e.NewEntity.Utilization = Breeding.Utilization.All;
        }

        /// <summary>
        /// Handles the Initialize event of the LookupProductionUnitModule control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs&lt;Lanlavik.Porc.Core.Company.ProductionUnitParams&gt;"/> instance containing the event data.</param>
        static void LookupProductionUnitModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Company.ProductionUnitParams> e)
        {
            e.Params.Activity = ProductionUnitActivity.Breeding;
            e.Params.OnlyActive = true;
            e.Params.OnlyInPortFolio = true;
            e.Params.OnlySiteNumber = true;
        }

        #region Value Properties

        /// <summary>
        /// Property descriptor
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsSow
        {
            get
            {
                return this.GetValue(Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView.IsSowProperty);
            }
            set
            {
                this.SetValue(Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView.IsSowProperty, value);
            }
        }

        /// <summary>
        /// Property descriptor
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsBoar
        {
            get
            {
                return this.GetValue(Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView.IsBoarProperty);
            }
            set
            {
                this.SetValue(Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView.IsBoarProperty, value);
            }
        }

        /// <summary>
        /// Property descriptor
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return this.GetValue(Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView.ProductionUnitIdProperty);
            }
            set
            {
                this.SetValue(Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView.ProductionUnitIdProperty, value);
            }
        }

        /// <summary>
        /// Property descriptor
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.OutputState OutputState
        {
            get
            {
                return this.GetValue(Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView.OutputStateProperty);
            }
            set
            {
                this.SetValue(Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView.OutputStateProperty, value);
            }
        }

        /// <summary>
        /// Property descriptor
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> OutputSince
        {
            get
            {
                return this.GetValue(Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView.OutputSinceProperty);
            }
            set
            {
                this.SetValue(Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView.OutputSinceProperty, value);
            }
        }

        /// <summary>
        /// Property descriptor
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Utilization Utilization
        {
            get
            {
                return this.GetValue(Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView.UtilizationProperty);
            }
            set
            {
                this.SetValue(Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion.FilterBreederDeletionView.UtilizationProperty, value);
            }
        }
        #endregion Value Properties

    }
}

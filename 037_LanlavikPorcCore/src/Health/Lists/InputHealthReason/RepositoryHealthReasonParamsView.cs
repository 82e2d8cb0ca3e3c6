namespace Lanlavik.Porc.Core.Health.Lists.InputHealthReason
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Lanlavik.Porc.Common.Repositories;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;

    public class RepositoryHealthReasonParamsView : EntityViewBase<RepositoryHealthReasonParams>
    {
        #region Static storage

        /// <summary>
        /// <para>Static storage for the 'RepositoryHealthReasonParamsViewInstance read-only property description.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView> RepositoryHealthReasonParamsViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView>();

        /// <summary>
        /// <para>Static storage for the 'RepositoryId read/write property description.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView, Guid> RepositoryIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView, Guid>("RepositoryId");

        /// <summary>
        /// <para>Static storage for the 'Code read/write property description.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView, string> CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView, string>("Code");

        /// <summary>
        /// <para>Static storage for the 'Name read/write property description.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView, string> NameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView, string>("Name");

        /// <summary>
        /// <para>Static storage for the 'Utilization read/write property description.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView, Breeding.Utilization> UtilizationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView, Breeding.Utilization>("Utilization");

        /// <summary>
        /// <para>Static storage for the 'FamilyIds read/write property description.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView, List<RepositoryConceptEntityKey>> FamilyIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView, List<RepositoryConceptEntityKey>>("FamilyIds");

        /// <summary>
        /// <para>Static storage for the 'ElementsToHide read/write property description.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView, List<RepositoryConceptEntityKey>> ElementsToHideProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView, List<RepositoryConceptEntityKey>>("ElementsToHide");

        /// <summary>
        /// <para>Static storage for the 'ElementsToShow read/write property description.</para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView, List<RepositoryConceptEntityKey>> ElementsToShowProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView, List<RepositoryConceptEntityKey>>("ElementsToShow");

        #endregion

        #region static constructor

        /// <summary>
        /// class constructor
        /// </summary>
        static RepositoryHealthReasonParamsView()
        {
            LookupRepositoryModule.LookupEvents[RepositoryIdProperty].Initialize += LookupRepositoryModule_Initialize;
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryHealthReasonParamsView" /> class.
        /// </summary>
        public RepositoryHealthReasonParamsView()
        {
            LookupRepositoryHealthReasonFamilyModule.LookupEvents[FamilyIdsProperty].Initialize += LookupRepositoryHealthReasonFamilyModule_Initialize;

            RepositoryIdProperty.Changed += KeyProperty_Changed;
        }

        #region private methods

        private static void LookupRepositoryModule_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryParams> e)
        {
            e.Params.Kind = RepositoryKind.Health;
        }

        private void LookupRepositoryHealthReasonFamilyModule_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryHealthReasonFamilyParams> e)
        {
            e.Params.RepositoryId = RepositoryId;
        }

        private void KeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryHealthReasonParams, RepositoryHealthReasonParamsView, Guid> e)
        {
            var farmId = Module.InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();
            CheckBusinessResult(ServiceProviderHelper<Lanlavik.Porc.Core.Health.Lists.IHealthResourceService>.Instance.SaveLastHealthRepository(farmId, e.CurrentValue, RepositoryKind.Health));
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the 'RepositoryId' read/write property value.
        /// </summary>
        /// <value>
        /// This property stores the value of the 'RepositoryId' property.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid RepositoryId
        {
            get
            {
                return GetValue(RepositoryIdProperty);
            }
            set
            {
                SetValue(RepositoryIdProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the 'Code' read/write property value.
        /// </summary>
        /// <value>
        /// This property stores the value of the 'Code' property.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String Code
        {
            get
            {
                return GetValue(CodeProperty);
            }
            set
            {
                SetValue(CodeProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the 'Name' read/write property value.
        /// </summary>
        /// <value>
        /// This property stores the value of the 'Name' property.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String Name
        {
            get
            {
                return GetValue(NameProperty);
            }
            set
            {
                SetValue(NameProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the 'Utilization' read/write property value.
        /// </summary>
        /// <value>
        /// This property stores the value of the 'Utilization' property.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Utilization Utilization
        {
            get
            {
                return GetValue(UtilizationProperty);
            }
            set
            {
                SetValue(UtilizationProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the 'FamilyIds' read/write property value.
        /// </summary>
        /// <value>
        /// This property stores the value of the 'FamilyIds' property.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> FamilyIds
        {
            get
            {
                return GetValue(FamilyIdsProperty);
            }
            set
            {
                SetValue(FamilyIdsProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the 'ElementsToHide' read/write property value.
        /// </summary>
        /// <value>
        /// This property stores the value of the 'ElementsToHide' property.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> ElementsToHide
        {
            get
            {
                return GetValue(ElementsToHideProperty);
            }
            set
            {
                SetValue(ElementsToHideProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the 'ElementsToShow' read/write property value.
        /// </summary>
        /// <value>
        /// This property stores the value of the 'ElementsToShow' property.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> ElementsToShow
        {
            get
            {
                return GetValue(ElementsToShowProperty);
            }
            set
            {
                SetValue(ElementsToShowProperty, value);
            }
        }
        #endregion
    }
}

namespace Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct
{
    #region using directives

    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    #endregion

    #region RepositoryVeterinaryProductView (class)

    /// <summary>
    /// Defines the view of a product
    /// </summary>
    public class RepositoryVeterinaryProductView : EntityViewBase<RepositoryVeterinaryProduct>
    {
        #region RepositoryVeterinaryProductViewInstance (property)

        /// <summary>
        /// <para>
        /// Property used to reference the repository that contains all views and providers
        /// of the width entity
        /// </para>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView> RepositoryVeterinaryProductViewInstance
         = new EntityInstanceProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView>();

        #endregion

        #region Key (property)
        /// <summary>
        /// Definition of the Key property of the view RepositoryVeterinaryProductView
        /// Key identifier
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, RepositoryConceptEntityKey> KeyProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, RepositoryConceptEntityKey>("Key");


        /// <summary>
        /// Gets and sets Key property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RepositoryConceptEntityKey Key
        {

            get
            {
                return GetValue(KeyProperty);
            }

            set
            {
                SetValue(KeyProperty, value);
            }
        }
        #endregion
        #region Code (property)
        /// <summary>
        /// Definition of the Code property of the view RepositoryVeterinaryProductView
        /// Code
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string> CodeProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string>("Code");


        /// <summary>
        /// Gets and sets Code property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Code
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
        #endregion
        #region Name (property)
        /// <summary>
        /// Definition of the Name property of the view RepositoryVeterinaryProductView
        /// Name
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string> NameProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string>("Name");


        /// <summary>
        /// Gets and sets Name property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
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
        #endregion
        #region ShortName (property)
        /// <summary>
        /// Definition of the ShortName property of the view RepositoryVeterinaryProductView
        /// ShortName
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string> ShortNameProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string>("ShortName");


        /// <summary>
        /// Gets and sets ShortName property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ShortName
        {

            get
            {
                return GetValue(ShortNameProperty);
            }

            set
            {
                SetValue(ShortNameProperty, value);
            }
        }
        #endregion
        #region LongName (property)
        /// <summary>
        /// Definition of the LongName property of the view RepositoryVeterinaryProductView
        /// LongName
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string> LongNameProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string>("LongName");


        /// <summary>
        /// Gets and sets LongName property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string LongName
        {

            get
            {
                return GetValue(LongNameProperty);
            }

            set
            {
                SetValue(LongNameProperty, value);
            }
        }
        #endregion
        #region StartUseDate (property)
        /// <summary>
        /// Definition of the StartUseDate property of the view RepositoryVeterinaryProductView
        /// StartUseDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<System.DateTime>> StartUseDateProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<System.DateTime>>("StartUseDate");


        /// <summary>
        /// Gets and sets StartUseDate property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> StartUseDate
        {

            get
            {
                return GetValue(StartUseDateProperty);
            }

            set
            {
                SetValue(StartUseDateProperty, value);
            }
        }
        #endregion
        #region EndUseDate (property)
        /// <summary>
        /// Definition of the EndUseDate property of the view RepositoryVeterinaryProductView
        /// EndUseDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<System.DateTime>> EndUseDateProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<System.DateTime>>("EndUseDate");


        /// <summary>
        /// Gets and sets EndUseDate property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> EndUseDate
        {

            get
            {
                return GetValue(EndUseDateProperty);
            }

            set
            {
                SetValue(EndUseDateProperty, value);
            }
        }
        #endregion
        #region WithdrawalPeriod (property)
        /// <summary>
        /// Definition of the WithdrawalPeriod property of the view RepositoryVeterinaryProductView
        /// WithdrawalPeriod
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<int>> WithdrawalPeriodProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<int>>("WithdrawalPeriod");


        /// <summary>
        /// Gets and sets WithdrawalPeriod property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> WithdrawalPeriod
        {

            get
            {
                return GetValue(WithdrawalPeriodProperty);
            }

            set
            {
                SetValue(WithdrawalPeriodProperty, value);
            }
        }
        #endregion
        #region ChineWithdrawalPeriod (property)
        /// <summary>
        /// Definition of the ChineWithdrawalPeriod property of the view RepositoryVeterinaryProductView
        /// ChineWithdrawalPeriod
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<int>> ChineWithdrawalPeriodProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<int>>("ChineWithdrawalPeriod");


        /// <summary>
        /// Gets and sets ChineWithdrawalPeriod property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> ChineWithdrawalPeriod
        {

            get
            {
                return GetValue(ChineWithdrawalPeriodProperty);
            }

            set
            {
                SetValue(ChineWithdrawalPeriodProperty, value);
            }
        }
        #endregion
        #region MarketingAuthorizationNo (property)
        /// <summary>
        /// Definition of the MarketingAuthorizationNo property of the view RepositoryVeterinaryProductView
        /// MarketingAuthorizationNo
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string> MarketingAuthorizationNoProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string>("MarketingAuthorizationNo");


        /// <summary>
        /// Gets and sets MarketingAuthorizationNo property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string MarketingAuthorizationNo
        {

            get
            {
                return GetValue(MarketingAuthorizationNoProperty);
            }

            set
            {
                SetValue(MarketingAuthorizationNoProperty, value);
            }
        }
        #endregion
        #region Comment (property)
        /// <summary>
        /// Definition of the Comment property of the view RepositoryVeterinaryProductView
        /// Comment
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string> CommentProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string>("Comment");


        /// <summary>
        /// Gets and sets Comment property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Comment
        {

            get
            {
                return GetValue(CommentProperty);
            }

            set
            {
                SetValue(CommentProperty, value);
            }
        }
        #endregion
        #region DoseLevel (property)
        /// <summary>
        /// Definition of the DoseLevel property of the view RepositoryVeterinaryProductView
        /// DoseLevel
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<decimal>> DoseLevelProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<decimal>>("DoseLevel");


        /// <summary>
        /// Gets and sets DoseLevel property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> DoseLevel
        {

            get
            {
                return GetValue(DoseLevelProperty);
            }

            set
            {
                SetValue(DoseLevelProperty, value);
            }
        }
        #endregion
        #region HealthUnitFactorName (property)
        /// <summary>
        /// Definition of the HealthUnitFactorName property of the view RepositoryVeterinaryProductView
        /// HealthUnitFactorName
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string> HealthUnitFactorNameProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string>("HealthUnitFactorName");


        /// <summary>
        /// Gets and sets HealthUnitFactorName property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string HealthUnitFactorName
        {

            get
            {
                return GetValue(HealthUnitFactorNameProperty);
            }

            set
            {
                SetValue(HealthUnitFactorNameProperty, value);
            }
        }
        #endregion
        #region AdministrationRouteName (property)
        /// <summary>
        /// Definition of the AdministrationRouteName property of the view RepositoryVeterinaryProductView
        /// AdministrationRouteName
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string> AdministrationRouteNameProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string>("AdministrationRouteName");


        /// <summary>
        /// Gets and sets AdministrationRouteName property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdministrationRouteName
        {

            get
            {
                return GetValue(AdministrationRouteNameProperty);
            }

            set
            {
                SetValue(AdministrationRouteNameProperty, value);
            }
        }
        #endregion
        #region Duration (property)
        /// <summary>
        /// Definition of the Duration property of the view RepositoryVeterinaryProductView
        /// Duration
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<int>> DurationProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<int>>("Duration");


        /// <summary>
        /// Gets and sets Duration property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Duration
        {

            get
            {
                return GetValue(DurationProperty);
            }

            set
            {
                SetValue(DurationProperty, value);
            }
        }
        #endregion
        #region MedicationInterval (property)
        /// <summary>
        /// Definition of the MedicationInterval property of the view RepositoryVeterinaryProductView
        /// MedicationInterval
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<int>> MedicationIntervalProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<int>>("MedicationInterval");


        /// <summary>
        /// Gets and sets MedicationInterval property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> MedicationInterval
        {

            get
            {
                return GetValue(MedicationIntervalProperty);
            }

            set
            {
                SetValue(MedicationIntervalProperty, value);
            }
        }
        #endregion
        #region TherapeuticClassId (property)
        /// <summary>
        /// Definition of the TherapeuticClassId property of the view RepositoryVeterinaryProductView
        /// Unique key of the therapeutic class
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, RepositoryConceptEntityKey> TherapeuticClassIdProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, RepositoryConceptEntityKey>("TherapeuticClassId");


        /// <summary>
        /// Gets and sets TherapeuticClassId property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RepositoryConceptEntityKey TherapeuticClassId
        {

            get
            {
                return GetValue(TherapeuticClassIdProperty);
            }

            set
            {
                SetValue(TherapeuticClassIdProperty, value);
            }
        }
        #endregion
        #region TherapeuticClassName (property)
        /// <summary>
        /// Definition of the TherapeuticClassName property of the view RepositoryVeterinaryProductView
        /// TherapeuticClassName
        /// </summary>
        public string TherapeuticClassName
        {
            get
            {
                string result = string.Empty;
                if (!TherapeuticClassId.Id.IsNullOrEmpty())
                {
                    BusinessResult<RepositoryTherapeuticClass> busRes = Module.InstanceFor<RepositoryTherapeuticClassDataProvider>(RepositoryTherapeuticClassDataProvider.Description).LoadRepositoryTherapeuticClass(TherapeuticClassId);
                    if (busRes.IsSuccess && busRes.Value != null)
                    {
                        result = busRes.Value.Name;
                    }
                }
                return result;
            }
        }

        #endregion
        #region InstructionLink (property)
        /// <summary>
        /// Definition of the InstructionLink property of the view RepositoryVeterinaryProductView
        /// InstructionLink
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string> InstructionLinkProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string>("InstructionLink");


        /// <summary>
        /// Gets and sets InstructionLink property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string InstructionLink
        {

            get
            {
                return GetValue(InstructionLinkProperty);
            }

            set
            {
                SetValue(InstructionLinkProperty, value);
            }
        }
        #endregion
        #region InnerLinks (property)
        /// <summary>
        /// Definition of the InnerLinks property of the view RepositoryVeterinaryProductView
        /// InnerLinks
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, List<RepositoryConceptEntityKey>> InnerLinksProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, List<RepositoryConceptEntityKey>>("InnerLinks");


        /// <summary>
        /// Gets and sets InnerLinks property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> InnerLinks
        {

            get
            {
                return GetValue(InnerLinksProperty);
            }

            set
            {
                SetValue(InnerLinksProperty, value);
            }
        }
        #endregion
        #region ProjectAdministrationRouteId (property)
        /// <summary>
        /// Definition of the ProjectAdministrationRouteId property of the view RepositoryVeterinaryProductView
        /// ProjectAdministrationRouteId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string> ProjectAdministrationRouteIdProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string>("ProjectAdministrationRouteId");


        /// <summary>
        /// Gets and sets ProjectAdministrationRouteId property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ProjectAdministrationRouteId
        {

            get
            {
                return GetValue(ProjectAdministrationRouteIdProperty);
            }

            set
            {
                SetValue(ProjectAdministrationRouteIdProperty, value);
            }
        }
        #endregion
        #region ProjectTherapeuticClassId (property)
        /// <summary>
        /// Definition of the ProjectTherapeuticClassId property of the view RepositoryVeterinaryProductView
        /// ProjectTherapeuticClassId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string> ProjectTherapeuticClassIdProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, string>("ProjectTherapeuticClassId");


        /// <summary>
        /// Gets and sets ProjectTherapeuticClassId property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ProjectTherapeuticClassId
        {

            get
            {
                return GetValue(ProjectTherapeuticClassIdProperty);
            }

            set
            {
                SetValue(ProjectTherapeuticClassIdProperty, value);
            }
        }
        #endregion
        #region ProjectHealthUnitId (property)
        /// <summary>
        /// Definition of the ProjectHealthUnitId property of the view RepositoryVeterinaryProductView
        /// ProjectHealthUnitId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<int>> ProjectHealthUnitIdProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<int>>("ProjectHealthUnitId");


        /// <summary>
        /// Gets and sets ProjectHealthUnitId property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> ProjectHealthUnitId
        {

            get
            {
                return GetValue(ProjectHealthUnitIdProperty);
            }

            set
            {
                SetValue(ProjectHealthUnitIdProperty, value);
            }
        }
        #endregion
        #region ProjectUnitFactorId (property)
        /// <summary>
        /// Definition of the ProjectUnitFactorId property of the view RepositoryVeterinaryProductView
        /// ProjectUnitFactorId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<int>> ProjectUnitFactorIdProperty
                = new EntityValueProperty<RepositoryVeterinaryProduct, RepositoryVeterinaryProductView, System.Nullable<int>>("ProjectUnitFactorId");


        /// <summary>
        /// Gets and sets ProjectUnitFactorId property value
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> ProjectUnitFactorId
        {

            get
            {
                return GetValue(ProjectUnitFactorIdProperty);
            }

            set
            {
                SetValue(ProjectUnitFactorIdProperty, value);
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// View constructor
        /// </summary>
        public RepositoryVeterinaryProductView()
        {
        }

        static RepositoryVeterinaryProductView()
        {
            POValuePropertyDescriptorHelper.SetInputProperty(DoseLevelProperty, POPropertyType.DoseLevel);
            POValuePropertyDescriptorHelper.SetInputProperty(DurationProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(MedicationIntervalProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(WithdrawalPeriodProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(ChineWithdrawalPeriodProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(CommentProperty, POPropertyType.Comment);
        }
        #endregion
    }
    #endregion
}

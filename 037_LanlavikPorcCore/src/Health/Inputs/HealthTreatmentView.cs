using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;

using TId = System.Guid;

using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Rights;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Health.Inputs
{
    /// <summary>
    /// Fenêtre Soin - Sortie
    /// </summary>
    /// <typeparam name="T">Type d'entité</typeparam>
    public class HealthTreatmentView<T> : EntityViewBase<T>, IHealthTreatmentView where T : HealthTreatment
    {
        #region Descripteurs de propriétés

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<T, HealthTreatmentView<T>> HealthTreatmentViewInstance = new EntityInstanceProperty<T, HealthTreatmentView<T>>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, Guid> IdProperty = new EntityValueProperty<T, HealthTreatmentView<T>, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, TreatmentKind> KindProperty = new EntityValueProperty<T, HealthTreatmentView<T>, TreatmentKind>("Kind");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, Guid?> BreederIdProperty = new EntityValueProperty<T, HealthTreatmentView<T>, Guid?>("BreederId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, Guid?> VeterinaryProductIdProperty = new EntityValueProperty<T, HealthTreatmentView<T>, Guid?>("VeterinaryProductId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, DateTime?> TreatmentDateProperty = new EntityValueProperty<T, HealthTreatmentView<T>, DateTime?>("TreatmentDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, Decimal?> DoseLevelProperty = new EntityValueProperty<T, HealthTreatmentView<T>, Decimal?>("DoseLevel");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, Int32?> HealthUnitIdProperty = new EntityValueProperty<T, HealthTreatmentView<T>, Int32?>("HealthUnitId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, Int32?> UnitFactorIdProperty = new EntityValueProperty<T, HealthTreatmentView<T>, Int32?>("UnitFactorId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, Int32?> DurationProperty = new EntityValueProperty<T, HealthTreatmentView<T>, Int32?>("Duration");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, Int32?> MedicationIntervalProperty = new EntityValueProperty<T, HealthTreatmentView<T>, Int32?>("MedicationInterval");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, String> AdministrationRouteIdProperty = new EntityValueProperty<T, HealthTreatmentView<T>, String>("AdministrationRouteId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, Int32?> WithdrawalPeriodProperty = new EntityValueProperty<T, HealthTreatmentView<T>, Int32?>("WithdrawalPeriod");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, Int32?> ChineWithdrawalPeriodProperty = new EntityValueProperty<T, HealthTreatmentView<T>, Int32?>("ChineWithdrawalPeriod");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, Guid?> HealthReasonIdProperty = new EntityValueProperty<T, HealthTreatmentView<T>, Guid?>("HealthReasonId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, Guid?> OperatorThirdIdProperty = new EntityValueProperty<T, HealthTreatmentView<T>, Guid?>("OperatorThirdId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, Guid?> PrescriberThirdIdProperty = new EntityValueProperty<T, HealthTreatmentView<T>, Guid?>("PrescriberThirdId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, String> PrescriptionNoProperty = new EntityValueProperty<T, HealthTreatmentView<T>, String>("PrescriptionNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, String> CommentProperty = new EntityValueProperty<T, HealthTreatmentView<T>, String>("Comment");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<T, HealthTreatmentView<T>, Guid?> BatchIdProperty = new EntityValueProperty<T, HealthTreatmentView<T>, Guid?>("BatchId");

        #endregion

        #region Propriétés

        /// <summary>
        /// Autorisation de saisir l'ID Logiciel
        /// </summary>
        [DependOn("IsAdding")]
        [DependOn("IsAdded")]
        public RightType RegisterNoRightType
        {
            get
            {
                return !IsAdding && !IsAdded
                    ? RightType.Authorized
                    : RightType.Unauthorized;
            }
        }

        
        /// <summary>
        /// Date d'initialisation du soin : date du jour.
        /// </summary>
        public DateTime TreatmentDateInit
        {
            get { return DateTime.Today; }
        }

        /// <summary>
        /// Proxy de faux initialisateur sur la propriété TreatmentDate.
        /// </summary>
        private DateTime? _treatmentDateInitFake;
        /// <summary>
        /// Proxy de faux initialisateur sur la propriété TreatmentDate.
        /// </summary>
        public DateTime? TreatmentDateInitFake
        {
            get
            {
                if (_treatmentDateInitFake == null)
                {
                    return TreatmentDateInit;
                }

                return _treatmentDateInitFake;
            }
            set
            {
                _treatmentDateInitFake = value;
            }
        }

        /// <summary>
        /// Gère les droits sur le Coefficient (UnitFactor).
        /// </summary>
        [DependOn("HealthUnitId")]
        public RightType UnitFactorRightType
        {
            get
            {
                RightType rightType = RightType.Unauthorized;

                if (HealthUnitId != null)
                {
                    BusinessResult<HealthUnit> businessResult = Module.InstanceFor<HealthUnitDataProvider>().GetHealthUnit(HealthUnitId.Value);

                    if (CheckBusinessResult(businessResult) && businessResult.Value != null)
                    {
                        if (businessResult.Value.InputUnitFactor != HealthInputKind.Visualization)
                        {
                            rightType = RightType.Authorized;
                        }
                    }
                }

                return rightType;
            }
        }

        /// <summary>
        /// Gère les droits sur la durée.
        /// </summary>
        [DependOn("VeterinaryProductId")]
        public RightType DurationRightType
        {
            get
            {
                RightType rightType = RightType.Unauthorized;

                if (VeterinaryProductId != null)
                {
                    BusinessResult<VeterinaryProduct> businessResult = Module.InstanceFor<VeterinaryProductDataProvider>().LoadVeterinaryProduct(VeterinaryProductId.Value);

                    if (CheckBusinessResult(businessResult) && businessResult.Value != null)
                    {
                        BusinessResult<TherapeuticClass> businessResultClass = Module.InstanceFor<TherapeuticClassDataProvider>().GetTherapeuticClass(businessResult.Value.TherapeuticClassId);

                        if (CheckBusinessResult(businessResultClass) && businessResultClass.Value != null)
                        {
                            if (businessResultClass.Value.IsVaccine)
                            {
                                rightType = RightType.Authorized;
                            }
                        }
                    }
                }

                return rightType;
            }
        }

        /// <summary>
        /// Gère les droits sur l'Intervalle entre les médications (MedicationInterval).
        /// </summary>
        [DependOn("VeterinaryProductId")]
        public RightType MedicationIntervalRightType
        {
            get
            {
                RightType rightType = RightType.Unauthorized;

                if (VeterinaryProductId != null)
                {
                    BusinessResult<VeterinaryProduct> businessResult = Module.InstanceFor<VeterinaryProductDataProvider>().LoadVeterinaryProduct(VeterinaryProductId.Value);

                    if (CheckBusinessResult(businessResult) && businessResult.Value != null)
                    {
                        BusinessResult<TherapeuticClass> businessResultClass = Module.InstanceFor<TherapeuticClassDataProvider>().GetTherapeuticClass(businessResult.Value.TherapeuticClassId);

                        if (CheckBusinessResult(businessResultClass) && businessResultClass.Value != null)
                        {
                            if (businessResultClass.Value.IsVaccine)
                            {
                                rightType = RightType.Authorized;
                            }
                        }
                    }
                }

                return rightType;
            }
        }

        /// <summary>
        /// Propriété en readonly di breederBatch
        /// </summary>
        [DependOn("BatchId")]
        public String BreederBatch
        {
            get
            {
                if (BatchId != null)
                {
                    Guid productionunitid = Module.InstanceFor<Porc.Core.Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value;
                    BusinessResult<Lanlavik.Porc.Core.Breeding.Batches.Batch> result = Module.InstanceFor<Lanlavik.Porc.Core.Breeding.Batches.BatchDataProvider>().LoadBatch(UserContext.Current.Specification.Id, productionunitid, BatchId.Value);
                    CheckBusinessResult(result);
                    if (!result.IsSuccess || result.Value == null)
                    {
                        return null;
                    }
                    return result.Value.Name;
                }

                return null;
            }
        }

        #endregion


        #region Construction

        /// <summary>
        /// Constructeur
        /// </summary>
        static HealthTreatmentView()
        {
            #region Affectation des POValues aux propriétés

            POValuePropertyDescriptorHelper.SetInputProperty(DoseLevelProperty, POPropertyType.DoseLevel);
            POValuePropertyDescriptorHelper.SetInputProperty(DurationProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(MedicationIntervalProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(WithdrawalPeriodProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(ChineWithdrawalPeriodProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(CommentProperty, POPropertyType.Comment);
            PrescriptionNoProperty.MaxLength = 20;

            #endregion

            #region Abonnements aux evenements des propriétés

            LookupHealthReasonModule.LookupEvents[HealthReasonIdProperty].Initialize += HealthReasonLookupInitialize;

            TreatmentDateProperty.Changing += TreatmentDateProperty_Changing;
            KindProperty.Changed += KindProperty_Changed;
            VeterinaryProductIdProperty.Changed += VeterinaryProductIdProperty_Changed;
            DurationProperty.Changed += DurationProperty_Changed;
            HealthUnitIdProperty.Changed += HealthUnitIdProperty_Changed;
            MedicationIntervalProperty.Changing += MedicationIntervalProperty_Changing;

            LookupHealthTreatmentBreederModule.LookupEvents[BreederIdProperty].Initialize += HealthTreatmentBreederLookupInitialize;
            LookupVeterinaryProductModule.LookupEvents[VeterinaryProductIdProperty].Initialize += VeterinaryProductLookupInitialize;
            LookupMedicationIntervalModule.LookupEvents[MedicationIntervalProperty].Initialize += MedicationIntervalLookupInitialize;
            LookupThirdModule.LookupEvents[OperatorThirdIdProperty].Initialize += OperatorLookupInitialize;
            LookupThirdModule.LookupEvents[PrescriberThirdIdProperty].Initialize += PrescriberLookupInitialize;

            #endregion
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public HealthTreatmentView()
        {
        }
        #endregion


        #region Initialize DP

        /// <summary>
        /// Gestion de l'initialisation du module Lookup HealthTreatmentBreeder.
        /// </summary>
        /// <param name="sender">HealthTreatmentViewBase</param>
        /// <param name="e"><see cref="InitializeLookupModuleEventArgs{THealthTreatmentBreeder}"/>
        private static void HealthTreatmentBreederLookupInitialize(object sender, InitializeLookupModuleEventArgs<HealthTreatmentBreederParams> e)
        {
            var view = sender as HealthTreatmentView<T>;
            if (view == null)
            {
                return;
            }
            e.Params.TreatmentDate = view.TreatmentDate;
        }

        /// <summary>
        /// Gestion de l'initialisation du module Lookup VeterinaryProduct.
        /// </summary>
        /// <param name="sender">HealthTreatmentViewBase</param>
        /// <param name="e"><see cref="InitializeLookupModuleEventArgs{TVeterinaryProductParams}"/>
        private static void VeterinaryProductLookupInitialize(object sender, InitializeLookupModuleEventArgs<VeterinaryProductParams> e)
        {
            var view = sender as HealthTreatmentView<T>;
            if (view == null)
            {
                return;
            }
            e.Params.IsVaccine = view.Kind == TreatmentKind.Vaccination;
            e.Params.IsNoVaccine = !(view.Kind == TreatmentKind.Vaccination);
            e.Params.OnlyVisible = true;
            e.Params.DateOfUse = view.TreatmentDate;
            e.Params.AddRepository = true;
        }

        /// <summary>
        /// Gestion de l'initialisation du module Lookup MedicationInterval.
        /// </summary>
        /// <param name="sender">HealthTreatmentViewBase</param>
        /// <param name="e"><see cref="InitializeLookupModuleEventArgs{TMedicationIntervalParams}"/>
        private static void MedicationIntervalLookupInitialize(object sender, InitializeLookupModuleEventArgs<MedicationIntervalLookupParams> e)
        {
            var view = sender as HealthTreatmentView<T>;
            if (view == null)
            {
                return;
            }
            e.Params.Duration = view.Duration;
        }

        /// <summary>
        /// Gestion de l'initialisation du module Lookup HealthReason.
        /// </summary>
        /// <param name="sender">HealthTreatmentViewBase</param>
        /// <param name="e"><see cref="InitializeLookupModuleEventArgs{THealthReasonParams}"/>
        private static void HealthReasonLookupInitialize(object sender, InitializeLookupModuleEventArgs<HealthReasonParams> e)
        {
            e.Params.OnlyVisible = true;
        }

        /// <summary>
        /// Gestion de l'initialisation du module Lookup Operator.
        /// </summary>
        /// <param name="sender">HealthTreatmentViewBase</param>
        /// <param name="e"><see cref="InitializeLookupModuleEventArgs{TThirdParam}"/>
        private static void OperatorLookupInitialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            var view = sender as HealthTreatmentView<T>;
            if (view == null)
            {
                return;
            }
            e.Params.FarmId = view.Module.InstanceFor<Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.FarmId.Value;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
            e.Params.OnlyVisible = true;
            e.Params.ThirdTypes = new List<Porc.Core.Thirds.ThirdType>() { Thirds.ThirdType.PersonalEmployee, Thirds.ThirdType.Operator };
        }

        /// <summary>
        /// Gestion de l'initialisation du module Lookup Prescriber.
        /// </summary>
        /// <param name="sender">HealthTreatmentViewBase</param>
        /// <param name="e"><see cref="InitializeLookupModuleEventArgs{TThirdParam}"/>
        private static void PrescriberLookupInitialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            var view = sender as HealthTreatmentView<T>;
            if (view == null)
            {
                return;
            }
            e.Params.FarmId = view.Module.InstanceFor<Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.FarmId.Value;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
            e.Params.OnlyVisible = true;
            e.Params.ThirdTypes = new List<Porc.Core.Thirds.ThirdType>() { Thirds.ThirdType.Operator };
            e.Params.ThirdFunctions = new List<Porc.Core.Thirds.ThirdFunction>() { Thirds.ThirdFunction.AnimalProductionVeterinaryCarePrescribers };
        }

        #endregion

        #region Propriétaire des changements

        /// <summary>
        /// Gère les vérifications et/ou alertes et les confirmations lors de la validation de la saisie de la date de Soin.
        /// </summary>
        /// <param name="sender">HealthTreatmentView</param>
        /// <param name="e">UpdatablePropertyChangingEventArgs<HealthTreatmentView<T>, DateTime?></param>
        private static void TreatmentDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<T, HealthTreatmentView<T>, DateTime?> e)
        {
            if (e.ProposedValue != null)
            {
                BusinessResult<Porc.Core.Common.Preferences.PreferenceSpecification> Value = e.EntityView.Module.InstanceFor<PreferenceDataProvider>().LoadPreferenceSpecification();
                e.BusinessResult.Merge(Value);

                if (Value.IsSuccess)
                {
                    DateTime currentDate = e.ProposedValue.Value;
                    Int32 healthTreatmentDateToleranceMax = Value.Value.HealthTreatmentDateToleranceMax;
                    Int32 healthTreatmentDateToleranceMaxWarning = Value.Value.HealthTreatmentDateToleranceMaxWarning;

                    BusinessResult businessResult = Porc.Core.Common.CheckRule.CheckCurrentDate(currentDate, healthTreatmentDateToleranceMax, healthTreatmentDateToleranceMaxWarning, null);
                    e.BusinessResult.Merge(businessResult);
                }
            }
        }

        /// <summary>
        /// Gère les traitement suite au changement de la propriété Kind.
        /// </summary>
        /// <param name="sender">HealthTreatmentView</param>
        /// <param name="e">UpdatablePropertyChangedEventArgs&lt;HealthTreatmentView&lt;T&gt;, TreatmentKind&gt;</param>
        private static void KindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<T, HealthTreatmentView<T>, TreatmentKind> e)
        {
            if (e.CurrentValue != e.OldValue && !e.EntityView.VeterinaryProductId.IsNullOrEmpty())
            {
                VeterinaryProductDataProvider veterinaryProductDataProvider = e.EntityView.Module.InstanceFor<VeterinaryProductDataProvider>();
                BusinessResult<VeterinaryProduct> vetPro = veterinaryProductDataProvider.LoadVeterinaryProduct(e.EntityView.VeterinaryProductId.Value);
                e.EntityView.CheckBusinessResult(vetPro);

                if (vetPro.IsSuccess && vetPro.Value != null)
                {
                    BusinessResult<TherapeuticClass> businessResult = e.EntityView.Module.InstanceFor<TherapeuticClassDataProvider>().GetTherapeuticClass(vetPro.Value.TherapeuticClassId);
                    if (e.EntityView.CheckBusinessResult(businessResult) && businessResult.Value != null)
                    {
                        if (((e.CurrentValue == TreatmentKind.Butcher || e.CurrentValue == TreatmentKind.Test) && businessResult.Value.IsVaccine == true) || (e.CurrentValue == TreatmentKind.Vaccination && businessResult.Value.IsVaccine == false))
                        {
                            e.EntityView.VeterinaryProductId = null;
                            e.EntityView.DoseLevel = null;
                            e.EntityView.HealthUnitId = null;
                            e.EntityView.UnitFactorId = null;
                            e.EntityView.AdministrationRouteId = null;
                            e.EntityView.Duration = null;
                            e.EntityView.MedicationInterval = null;
                            e.EntityView.WithdrawalPeriod = null;
                            e.EntityView.ChineWithdrawalPeriod = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gère les traitement suite au changement de la propriété VeterinaryProductId.
        /// </summary>
        /// <param name="sender">HealthTreatmentView</param>
        /// <param name="e">UpdatablePropertyChangedEventArgs<HealthTreatmentView<T>, Guid?></param>
        private static void VeterinaryProductIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<T, HealthTreatmentView<T>, Guid?> e)
        {
            if (!e.CurrentValue.IsEqual(e.OldValue) && !e.CurrentValue.IsNullOrEmpty())
            {
                BusinessResult<VeterinaryProduct> vetPro =
                    e.EntityView.Module.InstanceFor<VeterinaryProductDataProvider>().LoadVeterinaryProduct(e.CurrentValue.Value);
                e.EntityView.CheckBusinessResult(vetPro);

                if (vetPro.IsSuccess && vetPro.Value != null)
                {
                    BusinessResult<TherapeuticClass> businessResult = e.EntityView.Module.InstanceFor<TherapeuticClassDataProvider>().GetTherapeuticClass(vetPro.Value.TherapeuticClassId);
                    if(e.EntityView.CheckBusinessResult(businessResult) && businessResult.Value != null)
                    {
                        e.EntityView.DoseLevel = vetPro.Value.DoseLevel;
                        e.EntityView.HealthUnitId = vetPro.Value.HealthUnitId;
                        e.EntityView.UnitFactorId = vetPro.Value.UnitFactorId;
                        e.EntityView.AdministrationRouteId = vetPro.Value.AdministrationRouteId;
                        e.EntityView.Duration = businessResult.Value.IsVaccine ? 1 : vetPro.Value.Duration;
                        e.EntityView.MedicationInterval = !businessResult.Value.IsVaccine ? vetPro.Value.MedicationInterval : (int?)null;
                        e.EntityView.WithdrawalPeriod = vetPro.Value.WithdrawalPeriod;
                        e.EntityView.ChineWithdrawalPeriod = vetPro.Value.ChineWithdrawalPeriod;

                        if (e.EntityView.HealthReasonId == null)
                        {
                            if (vetPro.Value.HealthReasonId != null)
                            {
                                e.EntityView.HealthReasonId = vetPro.Value.HealthReasonId;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gère les traitement suite au changement de la propriété HealthUnitId.
        /// </summary>
        /// <param name="sender">HealthTreatmentView</param>
        /// <param name="e">UpdatablePropertyChangedEventArgs<HealthTreatmentView<T>, int?></param>
        private static void HealthUnitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<T, HealthTreatmentView<T>, Int32?> e)
        {
            if(e.CurrentValue != null)
            {
                HealthUnitDataProvider healthUnitDataProvider = e.EntityView.Module.InstanceFor<HealthUnitDataProvider>();

                BusinessResult<HealthUnit> healthUnit = healthUnitDataProvider.GetHealthUnit(e.CurrentValue.Value);
                if (e.EntityView.CheckBusinessResult(healthUnit))
                {
                    if (healthUnit.Value != null)
                    {
                        if (healthUnit.Value.InputUnitFactor == HealthInputKind.Visualization)
                        {
                            e.EntityView.UnitFactorId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gère les traitement suite au changement de la propriété Duration.
        /// </summary>
        /// <param name="sender">HealthTreatmentView</param>
        /// <param name="e">UpdatablePropertyChangedEventArgs<HealthTreatmentView<T>, int?></param>
        private static void DurationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<T, HealthTreatmentView<T>, Int32?> e)
        {
            if (e.EntityView.Kind != TreatmentKind.Vaccination)
            {
                if (e.CurrentValue != null)
                {
                    if (Convert.ToInt32(e.CurrentValue) == 1)
                    {
                        if (e.EntityView.MedicationInterval == null)
                        {
                            e.EntityView.MedicationInterval = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gère les vérifications et/ou alertes et les confirmations lors de la validation de la saisie de l'Intervalle entre les médications proposé.
        /// </summary>
        /// <param name="sender">HealthTreatmentView</param>
        /// <param name="e">UpdatablePropertyChangingEventArgs<HealthTreatmentView<T>, int?></param>
        private static void MedicationIntervalProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<T, HealthTreatmentView<T>, Int32?> e)
        {
            if (e.EntityView.Kind != TreatmentKind.Vaccination)
            {
                if (e.ProposedValue != null)
                {
                    e.BusinessResult.Merge(VeterinaryProductRule.CheckMedicationInterval(e.EntityView.Kind == TreatmentKind.Vaccination,
                                                                                         e.ProposedValue, null));
                }
            }
        }

        #endregion

        #region Propriétés d'entité

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public TreatmentKind Kind
        {
            get { return GetValue<TreatmentKind>(KindProperty); }
            set { SetValue<TreatmentKind>(KindProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BreederId
        {
            get { return GetValue<Guid?>(BreederIdProperty); }
            set { SetValue<Guid?>(BreederIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? VeterinaryProductId
        {
            get { return GetValue<Guid?>(VeterinaryProductIdProperty); }
            set { SetValue<Guid?>(VeterinaryProductIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? TreatmentDate
        {
            get { return GetValue<DateTime?>(TreatmentDateProperty); }
            set { SetValue<DateTime?>(TreatmentDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Decimal? DoseLevel
        {
            get { return GetValue<Decimal?>(DoseLevelProperty); }
            set { SetValue<Decimal?>(DoseLevelProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? HealthUnitId
        {
            get { return GetValue<Int32?>(HealthUnitIdProperty); }
            set { SetValue<Int32?>(HealthUnitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? UnitFactorId
        {
            get { return GetValue<Int32?>(UnitFactorIdProperty); }
            set { SetValue<Int32?>(UnitFactorIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? Duration
        {
            get { return GetValue<Int32?>(DurationProperty); }
            set { SetValue<Int32?>(DurationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? MedicationInterval
        {
            get { return GetValue<Int32?>(MedicationIntervalProperty); }
            set { SetValue<Int32?>(MedicationIntervalProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String AdministrationRouteId
        {
            get { return GetValue<String>(AdministrationRouteIdProperty); }
            set { SetValue<String>(AdministrationRouteIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? WithdrawalPeriod
        {
            get { return GetValue<Int32?>(WithdrawalPeriodProperty); }
            set { SetValue<Int32?>(WithdrawalPeriodProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? ChineWithdrawalPeriod
        {
            get { return GetValue<Int32?>(ChineWithdrawalPeriodProperty); }
            set { SetValue<Int32?>(ChineWithdrawalPeriodProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? HealthReasonId
        {
            get { return GetValue<Guid?>(HealthReasonIdProperty); }
            set { SetValue<Guid?>(HealthReasonIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? OperatorThirdId
        {
            get { return GetValue<Guid?>(OperatorThirdIdProperty); }
            set { SetValue<Guid?>(OperatorThirdIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? PrescriberThirdId
        {
            get { return GetValue<Guid?>(PrescriberThirdIdProperty); }
            set { SetValue<Guid?>(PrescriberThirdIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String PrescriptionNo
        {
            get { return GetValue<String>(PrescriptionNoProperty); }
            set { SetValue<String>(PrescriptionNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String Comment
        {
            get { return GetValue<String>(CommentProperty); }
            set { SetValue<String>(CommentProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BatchId
        {
            get { return GetValue<Guid?>(BatchIdProperty); }
            set { SetValue<Guid?>(BatchIdProperty, value); }
        }

        #endregion
    }
}

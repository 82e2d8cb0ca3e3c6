#region Usings

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Collections.Generic;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups.Internal;
using Microsoft.CSharp.RuntimeBinder;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing
{
    public partial class BreedingFarrowingView
    {
        #region Properties Set/Get descriptors (static)

        /// <summary>
        /// Description de la vue de l'instance de l'entité encapsulée
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BreedingFarrowing, BreedingFarrowingView> BreedingFarrowingViewInstance;

        /// <summary>
        /// Description de la propriété Id
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Guid> IdProperty;

        /// <summary>
        /// Description de la propriété SowId
        /// </summary>
        /// <remarks>Identifiant de la truie parente</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Guid> SowIdProperty;

        /// <summary>
        /// Description de la propriété BatchId
        /// </summary>
        /// <remarks>Identifiant d'un lot</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Guid>> BatchIdProperty;

        /// <summary>
        /// Description de la propriété SowsGroupIds
        /// </summary>
        /// <remarks>Identifiants des GC où appartient la truie</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<BreedingFarrowing, BreedingFarrowingView, Guid> SowsGroupIdsProperty;

        /// <summary>
        /// Description de la propriété Parity
        /// </summary>
        /// <remarks>Parité de la truie</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>> ParityProperty;

        /// <summary>
        /// Description de la propriété FarrowingDate
        /// </summary>
        /// <remarks>Date de la mise bas</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<DateTime>> FarrowingDateProperty;

        /// <summary>
        /// Description de la propriété LivebornNumber
        /// </summary>
        /// <remarks>Nombre de porcelets nés vivants</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>> LivebornNumberProperty;

        /// <summary>
        /// Description de la propriété StillbornNumber
        /// </summary>
        /// <remarks>Nombre de porcelets mort-nés</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>> StillbornNumberProperty;

        /// <summary>
        /// Description de la propriété TotalBornNumber
        /// </summary>
        /// <remarks>Nombre total de porcelets (nés vivants + mort-nés)</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>> TotalBornNumberProperty;

        /// <summary>
        /// Description de la propriété MummifiedNumber
        /// </summary>
        /// <remarks>Nombre de porcelets momifiés</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>> MummifiedNumberProperty;

        /// <summary>
        /// Description de la propriété MaleLivebornNumber
        /// </summary>
        /// <remarks>Nombre de mâles nés vivants</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>> MaleLivebornNumberProperty;

        /// <summary>
        /// Description de la propriété FemaleLivebornNumber
        /// </summary>
        /// <remarks>Nombre de femelles nées vivantes</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>> FemaleLivebornNumberProperty;

        /// <summary>
        /// Description de la propriété AdoptedNumber
        /// </summary>
        /// <remarks>Nombre de porcelets adoptés</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>> AdoptedNumberProperty;

        /// <summary>
        /// Description de la propriété RemovedNumber
        /// </summary>
        /// <remarks>Nombre de porcelets faisant l'objet d'une adoption sortante</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>> RemovedNumberProperty;

        /// <summary>
        /// Description de la propriété DeadNumber
        /// </summary>
        /// <remarks>Nombre de porcelets morts entre la naissance et l'année au sevrage</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>> DeadNumberProperty;

        /// <summary>
        /// Description de la propriété KeptNumber
        /// </summary>
        /// <remarks>Nombre de porcelets nés vivants maintenus sans prendre le colostrum</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>> KeptNumberProperty;

        /// <summary>
        /// Description de la propriété LivebornTotalWeight
        /// </summary>
        /// <remarks>Poids total des porcelets nés vifs</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Decimal>> LivebornTotalWeightProperty;

        /// <summary>
        /// Description de la propriété OperatorId
        /// </summary>
        /// <remarks>Opérateur</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Guid>> OperatorIdProperty;

        /// <summary>
        /// Description de la propriété FarrowingRemarkValues
        /// </summary>
        /// <remarks>Mise bas -> BreedingFarrowing -> FarrowingRemarkValues</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<BreedingFarrowing, BreedingFarrowingView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> FarrowingRemarkValuesProperty;

        /// <summary>
        /// Description de la propriété PigletsRemarkValues
        /// </summary>
        /// <remarks>Mise bas -> BreedingFarrowing -> PigletsRemarkValues</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<BreedingFarrowing, BreedingFarrowingView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> PigletsRemarkValuesProperty;

        /// <summary>
        /// Description de la propriété PigletMortalityValues
        /// </summary>
        /// <remarks>Mise bas -> BreedingFarrowing -> PigletMortalityValues</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<BreedingFarrowing, BreedingFarrowingView, Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue, Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView> PigletMortalityValuesProperty;

        /// <summary>
        /// Description de la propriété ForceCoveringCreation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Boolean>> ForceCoveringCreationProperty;

        /// <summary>
        /// Description de la propriété ExistChild
        /// </summary>
        /// <remarks>Indique si des plâtres existent</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Boolean>> ExistChildProperty;

        /// <summary>
        /// Description de la propriété LocalizationId
        /// </summary>
        /// <remarks>Localisation</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Guid>> LocalizationIdProperty;

        /// <summary>
        /// Description de la propriété ToCull
        /// </summary>
        /// <remarks>Indique si les porcelets devront être réformés</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Boolean>> ToCullProperty;

        /// <summary>
        /// Description de la propriété MinPigletHealthTreatmentDate
        /// </summary>
        /// <remarks>Date de traitement porcelets associé</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<DateTime>> MinPigletHealthTreatmentDateProperty;

        /// <summary>
        /// Description de la propriété PigletHealthTreatments
        /// </summary>
        /// <remarks>Mise Bas -> BreedingFarrowing -> PigletHealthTreatments</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<BreedingFarrowing, BreedingFarrowingView, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.FarrowingPigletHealthTreatment, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.FarrowingPigletHealthTreatmentView> PigletHealthTreatmentsProperty;

        /// <summary>
        /// Description de la propriété ChildBreedId
        /// </summary>
        /// <remarks>Identifiant de la fiche produit du premier des porcelets</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Guid>> ChildBreedIdProperty;

        /// <summary>
        /// Description de la propriété ExistBreederTattooing
        /// </summary>
        /// <remarks>Indique si des ventes ou aménagement de tatouages existent</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Boolean>> ExistBreederTattooingProperty;

        /// <summary>
        /// Description de la propriété FemalesTattooingNumber
        /// </summary>
        /// <remarks>Nombre de tatouages sur les femelles</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>> FemalesTattooingNumberProperty;

        /// <summary>
        /// Description de la propriété MalesTattooingNumber
        /// </summary>
        /// <remarks>Nombre de tatouages sur les mâles</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>> MalesTattooingNumberProperty;

        /// <summary>
        /// Description de la propriété StillbornsTattooingNumber
        /// </summary>
        /// <remarks>Nombre de tatouages sur les mort-nés tatoués</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>> StillbornsTattooingNumberProperty;

        /// <summary>
        /// Description de la propriété TattooingsMortalityMinDate
        /// </summary>
        /// <remarks>Date minimum de mortalité des animaux vendus</remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<DateTime>> TattooingsMortalityMinDateProperty;
        #endregion

        #region Constructeurs statiques

        /// <summary>
        /// Initialise le contexte statique de la classe BreedingFarrowingView.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "différable mais en attente de validation des responsables")]
        static BreedingFarrowingView()
        {
            #region Commandes
            TattooingCommandProperty = new ViewCommandProperty<BreedingFarrowingView>("TattooingCommand", TattooingCommandProperty_Execute, TattooingCommandProperty_CanExecute, new ExtendedKeyGesture(System.Windows.Input.Key.F4));
            #endregion

            #region Instances

            BreedingFarrowingViewInstance = new EntityInstanceProperty<BreedingFarrowing, BreedingFarrowingView>();
            #endregion

            #region Propriétés
            IdProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Guid>("Id");
            SowIdProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Guid>("SowId");
            BatchIdProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Guid>>("BatchId");
            SowsGroupIdsProperty = new EntityListPrimitiveProperty<BreedingFarrowing, BreedingFarrowingView, Guid>("SowsGroupIds");
            ParityProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>("Parity");
            FarrowingDateProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<DateTime>>("FarrowingDate");
            LivebornNumberProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>("LivebornNumber");
            StillbornNumberProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>("StillbornNumber");
            TotalBornNumberProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>("TotalBornNumber");
            MummifiedNumberProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>("MummifiedNumber");
            MaleLivebornNumberProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>("MaleLivebornNumber");
            FemaleLivebornNumberProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>("FemaleLivebornNumber");
            AdoptedNumberProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>("AdoptedNumber");
            RemovedNumberProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>("RemovedNumber");
            DeadNumberProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>("DeadNumber");
            KeptNumberProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>("KeptNumber");
            LivebornTotalWeightProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Decimal>>("LivebornTotalWeight");
            OperatorIdProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Guid>>("OperatorId");
            FarrowingRemarkValuesProperty = new EntityReferenceProperty<BreedingFarrowing, BreedingFarrowingView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("FarrowingRemarkValues");
            PigletsRemarkValuesProperty = new EntityReferenceProperty<BreedingFarrowing, BreedingFarrowingView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("PigletsRemarkValues");
            PigletMortalityValuesProperty = new EntityListProperty<BreedingFarrowing, BreedingFarrowingView, Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue, Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView>("PigletMortalityValues");
            ForceCoveringCreationProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Boolean>>("ForceCoveringCreation");
            ExistChildProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Boolean>>("ExistChild");
            LocalizationIdProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Guid>>("LocalizationId");
            ToCullProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Boolean>>("ToCull");
            MinPigletHealthTreatmentDateProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<DateTime>>("MinPigletHealthTreatmentDate");
            PigletHealthTreatmentsProperty = new EntityListProperty<BreedingFarrowing, BreedingFarrowingView, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.FarrowingPigletHealthTreatment, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.FarrowingPigletHealthTreatmentView>("PigletHealthTreatments");
            ChildBreedIdProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Guid>>("ChildBreedId");
            ExistBreederTattooingProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Boolean>>("ExistBreederTattooing");
            FemalesTattooingNumberProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>("FemalesTattooingNumber");
            MalesTattooingNumberProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>("MalesTattooingNumber");
            StillbornsTattooingNumberProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>("StillbornsTattooingNumber");
            TattooingsMortalityMinDateProperty = new EntityValueProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<DateTime>>("TattooingsMortalityMinDate");
            #endregion

            #region Evènements
            BreedingFarrowingViewInstance.SetDefaultValues += BreedingFarrowingViewInstance_SetDefaultValues;
            BreedingFarrowingViewInstance.Validating += BreedingFarrowingViewInstance_Validating;
            BreedingFarrowingViewInstance.Initialized += BreedingFarrowingViewInstance_Initialized;

            FarrowingDateProperty.Changing += FarrowingDateProperty_Changing;
            KeptNumberProperty.Changing += KeptNumberProperty_Changing;
            DeadNumberProperty.Changing += DeadNumberProperty_Changing;
            LivebornNumberProperty.Changing += LivebornNumberProperty_Changing;
            StillbornNumberProperty.Changing += StillbornNumberProperty_Changing;
            AdoptedNumberProperty.Changing += AdoptedNumberProperty_Changing;
            RemovedNumberProperty.Changing += RemovedNumberProperty_Changing;
            SowIdProperty.Changing += SowIdProperty_Changing;

            FarrowingDateProperty.Changed += FarrowingDateProperty_Changed;
            MaleLivebornNumberProperty.Changed += MaleLivebornNumberProperty_Changed;
            FemaleLivebornNumberProperty.Changed += FemaleLivebornNumberProperty_Changed;
            LivebornNumberProperty.Changed += LivebornNumberProperty_Changed;
            StillbornNumberProperty.Changed += StillbornNumberProperty_Changed;
            TotalBornNumberProperty.Changed += TotalBornNumberProperty_Changed;
            MummifiedNumberProperty.Changed += MummifiedNumberProperty_Changed;
            KeptNumberProperty.Changed += KeptNumberProperty_Changed;

            // Attached once for the type; each lookup and mortality-row event is handed to the
            // farrowing view it concerns.
            LookupThirdModule.LookupEvents[OperatorIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ThirdParam>>(OnLookupThird_Initialize);
            LookupBatchBreedingEventModule.LookupEvents[BatchIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<BatchBreedingEventParams>>(OnLookupBatch_Initialize);
            LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(OnInputLocalizationLookup_Initialize);
            PigletMortalityValueView.PigletMortalityValueViewInstance.Validating += OnPigletMortalityValueViewInstance_Validating;
            PigletMortalityValueView.PigletMortalityValueViewInstance.Initialized += OnPigletMortalityValueViewInstance_Initialized;
            (PigletMortalityValueView.DateProperty as UpdatablePropertyDescriptor<PigletMortalityValue, PigletMortalityValueView, DateTime?>).Changing += OnPigletMortalityDateProperty_Changing;
            #endregion

            #region Initialisation des propriétés de validations pré-définies
            (TotalBornNumberProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>).IsNullable = false;
            (LivebornNumberProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>).IsNullable = false;
            (StillbornNumberProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>).IsNullable = false;
            (AdoptedNumberProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>).IsNullable = false;
            (RemovedNumberProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>).IsNullable = false;
            (DeadNumberProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>).IsNullable = false;

            POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>(TotalBornNumberProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>(LivebornNumberProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>(StillbornNumberProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>(MummifiedNumberProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>(MaleLivebornNumberProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>(FemaleLivebornNumberProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>(AdoptedNumberProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>(RemovedNumberProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>(DeadNumberProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>(KeptNumberProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Int32>>, POPropertyType.PositiveTwoDigitsIntegerValue);
            (LivebornTotalWeightProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Decimal>>).FormatText = "#0.00";
            (LivebornTotalWeightProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Decimal>>).InputFormatText = "00.00";
            (LivebornTotalWeightProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Decimal>>).FixedDecimal = true;
            (LivebornTotalWeightProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Decimal>>).FixedInteger = true;
            (LivebornTotalWeightProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Decimal>>).FilterChar = "-";
            (LivebornTotalWeightProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Decimal>>).FilterCharMode = FilterCharMode.ForbidCharacters;
            (LivebornTotalWeightProperty as ValuePropertyDescriptor<BreedingFarrowing, BreedingFarrowingView, Nullable<Decimal>>).MinValue = 0;
            #endregion Initialisation des propriétés de validations pré-définies
        }
        #endregion

        #region Propriétés

        #region Properties Get/Set

        /// <summary>
        /// Renvoie ou affecte l'Id de l'instance encapsulée
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get
            {
                return GetValue<Guid>(IdProperty);
            }
            set
            {
                SetValue<Guid>(IdProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte l'identifiant de la truie parente
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid SowId
        {
            get
            {
                return GetValue<Guid>(SowIdProperty);
            }
            set
            {
                SetValue<Guid>(SowIdProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte l'identifiant d'un lot
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> BatchId
        {
            get
            {
                return GetValue<Nullable<Guid>>(BatchIdProperty);
            }
            set
            {
                SetValue<Nullable<Guid>>(BatchIdProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte les identifiants des GC où appartient la truie
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get
            {
                return GetValue<IList<Guid>>(SowsGroupIdsProperty);
            }
            set
            {
                SetValue<IList<Guid>>(SowsGroupIdsProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte la parité de la truie
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> Parity
        {
            get
            {
                return GetValue<Nullable<Int32>>(ParityProperty);
            }
            set
            {
                SetValue<Nullable<Int32>>(ParityProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte la date de la mise bas
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<DateTime> FarrowingDate
        {
            get
            {
                return GetValue<Nullable<DateTime>>(FarrowingDateProperty);
            }
            set
            {
                SetValue<Nullable<DateTime>>(FarrowingDateProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte le nombre de porcelets nés vivants
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> LivebornNumber
        {
            get
            {
                return GetValue<Nullable<Int32>>(LivebornNumberProperty);
            }
            set
            {
                SetValue<Nullable<Int32>>(LivebornNumberProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte le nombre de porcelets mort-nés
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> StillbornNumber
        {
            get
            {
                return GetValue<Nullable<Int32>>(StillbornNumberProperty);
            }
            set
            {
                SetValue<Nullable<Int32>>(StillbornNumberProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte le nombre total de porcelets (nés vivants + mort-nés)
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> TotalBornNumber
        {
            get
            {
                return GetValue<Nullable<Int32>>(TotalBornNumberProperty);
            }
            set
            {
                SetValue<Nullable<Int32>>(TotalBornNumberProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte le nombre de porcelets momifiés
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> MummifiedNumber
        {
            get
            {
                return GetValue<Nullable<Int32>>(MummifiedNumberProperty);
            }
            set
            {
                SetValue<Nullable<Int32>>(MummifiedNumberProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte le nombre de mâles nés vivants
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> MaleLivebornNumber
        {
            get
            {
                return GetValue<Nullable<Int32>>(MaleLivebornNumberProperty);
            }
            set
            {
                SetValue<Nullable<Int32>>(MaleLivebornNumberProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte le nombre de femelles nées vivantes
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> FemaleLivebornNumber
        {
            get
            {
                return GetValue<Nullable<Int32>>(FemaleLivebornNumberProperty);
            }
            set
            {
                SetValue<Nullable<Int32>>(FemaleLivebornNumberProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte le nombre de porcelets adoptés
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> AdoptedNumber
        {
            get
            {
                return GetValue<Nullable<Int32>>(AdoptedNumberProperty);
            }
            set
            {
                SetValue<Nullable<Int32>>(AdoptedNumberProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte le nombre de porcelets faisant l'objet d'une adoption sortante
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> RemovedNumber
        {
            get
            {
                return GetValue<Nullable<Int32>>(RemovedNumberProperty);
            }
            set
            {
                SetValue<Nullable<Int32>>(RemovedNumberProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte le nombre de porcelets morts entre la naissance et l'année au sevrage
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> DeadNumber
        {
            get
            {
                return GetValue<Nullable<Int32>>(DeadNumberProperty);
            }
            set
            {
                SetValue<Nullable<Int32>>(DeadNumberProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte le nombre de porcelets nés vivants maintenus sans prendre le colostrum
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> KeptNumber
        {
            get
            {
                return GetValue<Nullable<Int32>>(KeptNumberProperty);
            }
            set
            {
                SetValue<Nullable<Int32>>(KeptNumberProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte le poids total des porcelets nés vifs
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Decimal> LivebornTotalWeight
        {
            get
            {
                return GetValue<Nullable<Decimal>>(LivebornTotalWeightProperty);
            }
            set
            {
                SetValue<Nullable<Decimal>>(LivebornTotalWeightProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte l'opérateur
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> OperatorId
        {
            get
            {
                return GetValue<Nullable<Guid>>(OperatorIdProperty);
            }
            set
            {
                SetValue<Nullable<Guid>>(OperatorIdProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte Mise bas -> BreedingFarrowing -> FarrowingRemarkValues
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView FarrowingRemarkValues
        {
            get
            {
                return GetValue<Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>(FarrowingRemarkValuesProperty);
            }
        }

        /// <summary>
        /// Renvoie ou affecte Mise bas -> BreedingFarrowing -> PigletsRemarkValues
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView PigletsRemarkValues
        {
            get
            {
                return GetValue<Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>(PigletsRemarkValuesProperty);
            }
        }

        /// <summary>
        /// Renvoie ou affecte Mise bas -> BreedingFarrowing -> PigletMortalityValues
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView> PigletMortalityValues
        {
            get
            {
                return GetValue<ListView<Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView>>(PigletMortalityValuesProperty);
            }
        }

        /// <summary>
        /// Renvoie ou affecte la valeur de la propriété ForceCoveringCreation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Boolean> ForceCoveringCreation
        {
            get
            {
                return GetValue<Nullable<Boolean>>(ForceCoveringCreationProperty);
            }
            set
            {
                SetValue<Nullable<Boolean>>(ForceCoveringCreationProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte indique si des plâtres existent
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Boolean> ExistChild
        {
            get
            {
                return GetValue<Nullable<Boolean>>(ExistChildProperty);
            }
            set
            {
                SetValue<Nullable<Boolean>>(ExistChildProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte l'identifiant de la localisation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> LocalizationId
        {
            get
            {
                return GetValue<Nullable<Guid>>(LocalizationIdProperty);
            }
            set
            {
                SetValue<Nullable<Guid>>(LocalizationIdProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte la valeur de la propriété ToCull
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Boolean> ToCull
        {
            get
            {
                return GetValue<Nullable<Boolean>>(ToCullProperty);
            }
            set
            {
                SetValue<Nullable<Boolean>>(ToCullProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte date de traitement porcelets associé
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<DateTime> MinPigletHealthTreatmentDate
        {
            get
            {
                return GetValue<Nullable<DateTime>>(MinPigletHealthTreatmentDateProperty);
            }
            set
            {
                SetValue<Nullable<DateTime>>(MinPigletHealthTreatmentDateProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte Mise Bas -> BreedingFarrowing -> PigletHealthTreatments
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<FarrowingPigletHealthTreatmentView> PigletHealthTreatments
        {
            get
            {
                return GetValue<ListView<FarrowingPigletHealthTreatmentView>>(PigletHealthTreatmentsProperty);
            }
        }

        /// <summary>
        /// Renvoie ou affecte identifiant de la fiche produit du premier des porcelets
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> ChildBreedId
        {
            get
            {
                return GetValue<Nullable<Guid>>(ChildBreedIdProperty);
            }
            set
            {
                SetValue<Nullable<Guid>>(ChildBreedIdProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte la valeur de la propriété ExistBreederTattooing
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Boolean> ExistBreederTattooing
        {
            get
            {
                return GetValue<Nullable<Boolean>>(ExistBreederTattooingProperty);
            }
            set
            {
                SetValue<Nullable<Boolean>>(ExistBreederTattooingProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte la valeur de la propriété FemalesTattooingNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> FemalesTattooingNumber
        {
            get
            {
                return GetValue<Nullable<Int32>>(FemalesTattooingNumberProperty);
            }
            set
            {
                SetValue<Nullable<Int32>>(FemalesTattooingNumberProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte la valeur de la propriété MalesTattooingNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> MalesTattooingNumber
        {
            get
            {
                return GetValue<Nullable<Int32>>(MalesTattooingNumberProperty);
            }
            set
            {
                SetValue<Nullable<Int32>>(MalesTattooingNumberProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte la valeur de la propriété StillbornsTattooingNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> StillbornsTattooingNumber
        {
            get
            {
                return GetValue<Nullable<Int32>>(StillbornsTattooingNumberProperty);
            }
            set
            {
                SetValue<Nullable<Int32>>(StillbornsTattooingNumberProperty, value);
            }
        }

        /// <summary>
        /// Renvoie ou affecte la valeur de la propriété TattooingsMortalityMinDate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<DateTime> TattooingsMortalityMinDate
        {
            get
            {
                return GetValue<Nullable<DateTime>>(TattooingsMortalityMinDateProperty);
            }
            set
            {
                SetValue<Nullable<DateTime>>(TattooingsMortalityMinDateProperty, value);
            }
        }
        #endregion

        #endregion
    }
}

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls;
using System.Windows;
using Lanlavik.Rights;
using System.Windows.Controls;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Genetic.Preferences;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Genetic.Lists.InputCrossBreed
{ 
	/// <summary>
	/// Vue métier générée à partir de l'entité <see cref="CrossBreed"/>.
	/// </summary>
    
    public class CrossBreedView : EntityViewBase<CrossBreed>
    {
        #region Constantes
        private const string _MaskIncrement = "54321";
        private const string _MinIncrement = "00001";
        private const string _MaxIncrement = "99999";
        #endregion

        #region Propriétés
        [DependOn("ChildBreedId")]
        public Porc.Core.Breeding.Lists.Breed ChildBreed
        {
            get
            {
                Porc.Core.Breeding.Lists.Breed breed = new Porc.Core.Breeding.Lists.Breed();
                if ((this.ChildBreedId.HasValue))
                {
                    BusinessResult<Porc.Core.Breeding.Lists.Breed> result = this.Module.InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreed((Guid)this.ChildBreedId);
                    if ((result.IsSuccess && result.Value != null))
                    {
                        breed = result.Value;
                    }
                }
                return breed;
            }
        }

        [DependOn("ChildBreedId")]
        public string ChildBreedLabel
        {
            get
            {
                string label = string.Empty;
                if ((this.ChildBreedId.HasValue))
                {
                    BusinessResult<Porc.Core.Breeding.Lists.Breed> result = this.Module.InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreed((Guid)this.ChildBreedId);
                    if ((result.IsSuccess && result.Value != null))
                    {
                        label = result.Value.Name;
                    }
                }
                return label;
            }
        }

        [DependOn("FatherBreedId")]
        public string FatherBreedLabel
        {
            get
            {
                string label = string.Empty;
                if ((this.FatherBreedId.HasValue))
                {
                    BusinessResult<Porc.Core.Breeding.Lists.Breed> result = this.Module.InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreed((Guid)this.FatherBreedId);
                    if ((result.IsSuccess && result.Value != null))
                    {
                        label = result.Value.Name;
                    }
                }
                return label;
            }
        }

        [DependOn("MotherBreedId")]
        public string MotherBreedLabel
        {
            get
            {
                string label = string.Empty;
                if ((this.MotherBreedId.HasValue))
                {
                    BusinessResult<Porc.Core.Breeding.Lists.Breed> result = this.Module.InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreed((Guid)this.MotherBreedId);
                    if ((result.IsSuccess && result.Value != null))
                    {
                        label = result.Value.Name;
                    }
                }
                return label;
            }
        }
        
        #region Masque
        public static readonly ViewValueProperty<CrossBreedView, string> MaskProperty = new ViewValueProperty<CrossBreedView, string>("Mask");

        public string Mask
        {
            get { return this.GetValue(MaskProperty); }
            set { this.SetValue(MaskProperty, value); }
        }
        #endregion

        #region SpecificMask
        public static readonly ViewValueProperty<CrossBreedView, string> SpecificMaskProperty = new ViewValueProperty<CrossBreedView, string>("SpecificMask");

        public string SpecificMask
        {
            get { return this.GetValue(SpecificMaskProperty); }
            set { this.SetValue(SpecificMaskProperty, value); }
        }
        #endregion

        #region Droits
        [DependOn("TeatsTest")]
        public RightType TeatsTestRightType
        {
            get { return !TeatsTest.GetValueOrDefault(false) ? RightType.Disabled : RightType.Input; }
        }

        [DependOn("TattooingKind")]
        public RightType TattooingInputRightType
        {
            get { return TattooingKind != Lists.TattooingKind.None ? RightType.Input : RightType.Disabled; }
        }

        [DependOn("TattooingKind")]
        [DependOn("MalesTattooing")]
        [DependOn("FemalesTattooing")]
        public RightType TattooingOrderRightType
        {
            get
            {
                if (TattooingKind != Lists.TattooingKind.Input)
                {
                    return RightType.Disabled;
                }
                else if (MalesTattooing == true && FemalesTattooing == true)
                {
                    return RightType.Input;
                }
                return RightType.Disabled;
            }
        }

        [DependOn("SpecificTattooingKind")]
        public RightType SpecificNumberInputRightType
        {
            get { return SpecificTattooingKind != Lists.TattooingKind.None ? RightType.Input : RightType.Disabled; }
        }
        #endregion

        public PreferenceGeneticProductionUnit PreferenceGeneticProductionUnit
        {
            get
            {
                PreferenceGeneticProductionUnit preference = new PreferenceGeneticContext().GetPreferenceGeneticProductionUnit(this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value);
                if (preference != null)
                {
                    return preference;
                }
                return new PreferenceGeneticProductionUnit();
            }
        }
        #endregion

        #region Constructeur
        static CrossBreedView()
        {
            CrossBreedViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<CrossBreed, CrossBreedView>>(CrossBreedViewInstance_SetDefaultValues);
            CrossBreedViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<CrossBreed, CrossBreedView>>(CrossBreedViewInstance_Initialized);
            LookupBreedModule.LookupEvents[ChildBreedIdProperty].Initialize += new EventHandler<Windows.Lookups.InitializeLookupModuleEventArgs<Porc.Core.Breeding.Lists.BreedParam>>(CrossBreedView_BreedIdInitialize);
            LookupBreedModule.LookupEvents[FatherBreedIdProperty].Initialize += new EventHandler<Windows.Lookups.InitializeLookupModuleEventArgs<Porc.Core.Breeding.Lists.BreedParam>>(CrossBreedView_BreedIdInitialize);
            LookupBreedModule.LookupEvents[MotherBreedIdProperty].Initialize += new EventHandler<Windows.Lookups.InitializeLookupModuleEventArgs<Porc.Core.Breeding.Lists.BreedParam>>(CrossBreedView_BreedIdInitialize);
            
            MalesTattooingProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, bool?>>(MalesTattooingProperty_Changed);

            FemalesTattooingProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, bool?>>(FemalesTattooingProperty_Changed);

            TattooingKindProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, TattooingKind?>>(TattooingKindProperty_Changed);

            TeatsTestProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, bool?>>(TeatsTestProperty_Changed);
            
            FirstTattooingProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<CrossBreed, CrossBreedView, string>>(FirstTattooingProperty_Changing);

            LastTattooingProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<CrossBreed, CrossBreedView, string>>(LastTattooingProperty_Changing);

            MaskProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<CrossBreed, CrossBreedView, string>>(MaskProperty_Changing);

            MaskProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, string>>(MaskProperty_Changed);

            SpecificTattooingKindProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, TattooingKind?>>(SpecificTattooingKindProperty_Changed);

            FirstSpecificNumberProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<CrossBreed, CrossBreedView, string>>(FirstSpecificNumberProperty_Changing);

            LastSpecificNumberProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<CrossBreed, CrossBreedView, string>>(LastSpecificNumberProperty_Changing);

            SpecificMaskProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<CrossBreed, CrossBreedView, string>>(SpecificMaskProperty_Changing);

            SpecificMaskProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, string>>(SpecificMaskProperty_Changed);
        }

        public CrossBreedView()
        {
            //
            // Masques des champs premier SIRE, dernier SIRE, premier numéro spécifique et dernier numéro spécifique.
            //
            FirstTattooingProperty.FilterChar = Core.Common.Constants.AdditionalNoAuthorizedFilterChar;
            FirstTattooingProperty.FilterCharMode = FilterCharMode.Blacklist;
            FirstTattooingProperty.CharacterCasing = CharacterCasing.Upper;
            LastTattooingProperty.FilterChar = Core.Common.Constants.AdditionalNoAuthorizedFilterChar;
            LastTattooingProperty.FilterCharMode = FilterCharMode.Blacklist;
            LastTattooingProperty.CharacterCasing = CharacterCasing.Upper;
            MaskProperty.FilterCharMode = FilterCharMode.Blacklist;
            MaskProperty.CharacterCasing = CharacterCasing.Upper;
            MaskProperty.FilterChar = "01";

            if (UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.Small)
            {
                FirstTattooingProperty.MaxLength = 5;
                LastTattooingProperty.MaxLength = 5;
                MaskProperty.MaxLength = 5;
            }
            else
            {
                FirstTattooingProperty.MaxLength = 20;
                LastTattooingProperty.MaxLength = 20;
                MaskProperty.MaxLength = 20;
            }

            FirstSpecificNumberProperty.FilterChar = Core.Common.Constants.AdditionalNoAuthorizedFilterChar;
            FirstSpecificNumberProperty.FilterCharMode = FilterCharMode.Blacklist;
            FirstSpecificNumberProperty.CharacterCasing = CharacterCasing.Upper;
            FirstSpecificNumberProperty.MaxLength = 20;

            LastSpecificNumberProperty.FilterChar = Core.Common.Constants.AdditionalNoAuthorizedFilterChar;
            LastSpecificNumberProperty.FilterCharMode = FilterCharMode.Blacklist;
            LastSpecificNumberProperty.CharacterCasing = CharacterCasing.Upper;
            LastSpecificNumberProperty.MaxLength = 20;

            SpecificMaskProperty.FilterChar = "01";
            SpecificMaskProperty.FilterCharMode = FilterCharMode.Blacklist;
            SpecificMaskProperty.CharacterCasing = CharacterCasing.Upper;
            SpecificMaskProperty.MaxLength = 20;
        }
        #endregion

        #region Gestionnaires d'événement

        #region Sur initialisation des recherches de race
        static void CrossBreedView_BreedIdInitialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<BreedParam> e)
        {
            e.Params.OnlyVisible = true;
        }
        #endregion

        #region Sur SetDefaultValues
        private static void CrossBreedViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CrossBreed, CrossBreedView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.Visible = true;
            e.NewEntity.MalesTattooing = true;
            e.NewEntity.FemalesTattooing = true;
            e.NewEntity.CoveringCondition = Lists.CoveringCondition.BifeedingOrLactation;
            e.NewEntity.TattooingKind = Lists.TattooingKind.Automatic;
            e.NewEntity.FirstTattooing = CrossBreedView._MinIncrement;
            e.NewEntity.LastTattooing = CrossBreedView._MaxIncrement;
            e.NewEntity.TattooingMask = CrossBreedView._MaskIncrement;
            e.NewEntity.TattooingNewYearIncrement = false;
            e.NewEntity.SpecificTattooingKind = Lists.TattooingKind.Automatic;
            e.NewEntity.FirstSpecificNumber = CrossBreedView._MinIncrement;
            e.NewEntity.LastSpecificNumber = CrossBreedView._MaxIncrement;
            e.NewEntity.SpecificNumberMask = CrossBreedView._MaskIncrement;
            e.NewEntity.TeatsTest = true;

            e.NewEntity.RepositoryConceptLinks = new RepositoryConceptLinks();
            BusinessResult<List<Repository>> result = e.EntityView.Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.GeneticCategoryActivityCriteria);

            //
            // récupération de la liste des libellés de repository pour l'activité génétique et les animaux, et initialisation des identifants des repositories
            //
            if (result.IsSuccess && result.Value.IsNullOrEmpty() == false)
            {
                e.NewEntity.RepositoryConceptLinks = RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks(result.Value);
            }
            e.EntityView.CheckBusinessResult(result);
        }
        #endregion

        #region Gestionnaire de l'événement Initialized
        private static void CrossBreedViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<CrossBreed, CrossBreedView> e)
        {
            if (e.EntityView.TattooingKind != Lists.TattooingKind.None)
            {
                e.EntityView.Mask = CrossBreedRule.BaseIncrementMaskToVisualIncrementMask(e.EntityView.TattooingMask, !e.EntityView.PreferenceGeneticProductionUnit.IsInputTattooingMaskIncrementOrder);
            }
            else
            {
                e.EntityView.Mask = null;
            }

            if (e.EntityView.SpecificTattooingKind != Lists.TattooingKind.None)
            {
                e.EntityView.SpecificMask = CrossBreedRule.BaseIncrementMaskToVisualIncrementMask(e.EntityView.SpecificNumberMask, !e.EntityView.PreferenceGeneticProductionUnit.IsInputTattooingMaskIncrementOrder);
            }
            else
            {
                e.EntityView.SpecificMask = null;
            }
        }
        #endregion

        #region Gestionnaire de l'événement FemalesTattooingProperty_Changed
        private static void FemalesTattooingProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, bool?> e)
        {
            if (!e.CurrentValue.GetValueOrDefault())
                e.EntityView.TattooingOrder = null;
        }
        #endregion

        #region Gestionnaire de l'événement MalesTattooingProperty_Changed
        private static void MalesTattooingProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, bool?> e)
        {
            if (!e.CurrentValue.GetValueOrDefault())
                e.EntityView.TattooingOrder = null;
        }
        #endregion

        #region Gestionnaire de l'événement FirstTattooingProperty_Changing
        private static void FirstTattooingProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<CrossBreed, CrossBreedView, string> e)
        {
            if (!e.ProposedValue.IsNullOrEmpty())
            {
                e.EntityView.CheckBusinessResult(CrossBreedRule.TattooNumberControl(e.ProposedValue, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind, true));
            }
        }
        #endregion

        #region Gestionnaire de l'événement LastTattooingProperty_Changing
        private static void LastTattooingProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<CrossBreed, CrossBreedView, string> e)
        {
            if (!e.ProposedValue.IsNullOrEmpty())
            {
                e.EntityView.CheckBusinessResult(CrossBreedRule.TattooNumberControl(e.ProposedValue, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind, true));
            }
        }
        #endregion

        #region Gestionnaire de l'événement MaskProperty_Changing
        private static void MaskProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<CrossBreed, CrossBreedView, string> e)
        {
            e.EntityView.BeginEdit();
            if (!e.ProposedValue.IsNullOrEmpty())
            {
                e.EntityView.CheckBusinessResult(CrossBreedRule.TattooNumberControl(e.ProposedValue, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind, true));
            }
        }
        #endregion

        #region Gestionnaire de l'événement FirstSpecificNumberProperty_Changing
        private static void FirstSpecificNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<CrossBreed, CrossBreedView, string> e)
        {
            if (!e.ProposedValue.IsNullOrEmpty())
            {
                e.EntityView.CheckBusinessResult(CrossBreedRule.TattooNumberControl(e.ProposedValue, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind, false));
            }
        }
        #endregion

        #region Gestionnaire de l'événement LastSpecificNumberProperty_Changing
        private static void LastSpecificNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<CrossBreed, CrossBreedView, string> e)
        {
            if (!e.ProposedValue.IsNullOrEmpty())
            {
                e.EntityView.CheckBusinessResult(CrossBreedRule.TattooNumberControl(e.ProposedValue, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind, false));
            }
        }
        #endregion

        #region Gestionnaire de l'événement SpecificMaskProperty_Changing
        private static void SpecificMaskProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<CrossBreed, CrossBreedView, string> e)
        {
            e.EntityView.BeginEdit();
            if (!e.ProposedValue.IsNullOrEmpty())
            {
                e.EntityView.CheckBusinessResult(CrossBreedRule.TattooNumberControl(e.ProposedValue, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind, false));
            }
        }
        #endregion

        #region Gestionnaire de l'événement TattooingKindProperty_Changed
        private static void TattooingKindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, TattooingKind?> e)
        {
            if (e.CurrentValue == Lists.TattooingKind.Automatic)
            {
                e.EntityView.TattooingOrder = null;
            }

            if (e.CurrentValue == Lists.TattooingKind.None)
            {
                e.EntityView.FirstTattooing = null;
                e.EntityView.LastTattooing = null;
                e.EntityView.TattooingMask = null;
                e.EntityView.TattooingOrder = null;
                e.EntityView.Mask = null;
            }
            else if (e.EntityView.FirstTattooing.IsNullOrEmpty())
            {
                e.EntityView.FirstTattooing = CrossBreedView._MinIncrement;
                e.EntityView.LastTattooing = CrossBreedView._MaxIncrement;
                e.EntityView.TattooingMask = CrossBreedView._MaskIncrement;
                e.EntityView.Mask = CrossBreedRule.BaseIncrementMaskToVisualIncrementMask(e.EntityView.TattooingMask, !e.EntityView.PreferenceGeneticProductionUnit.IsInputTattooingMaskIncrementOrder);
            }
            e.EntityView.TattooingNewYearIncrement = false;
        }
        #endregion

        #region Gestionnaire de l'événement MaskProperty_Changed
        private static void MaskProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, string> e)
        {
            if (e.EntityView.TattooingKind != Lists.TattooingKind.None)
            {
                e.EntityView.TattooingMask = CrossBreedRule.VisualIncrementMaskToBaseIncrementMask(e.CurrentValue);
            }
            else
            {
                e.EntityView.TattooingMask = null;
            }
        }
        #endregion

        #region Gestionnaire de l'événement SpecificTattooingKindProperty_Changed
        private static void SpecificTattooingKindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, TattooingKind?> e)
        {
            if (e.CurrentValue == Lists.TattooingKind.None)
            {
                e.EntityView.FirstSpecificNumber = null;
                e.EntityView.LastSpecificNumber = null;
                e.EntityView.SpecificNumberMask = null;
                e.EntityView.SpecificMask = null;
            }
            else if (e.EntityView.FirstSpecificNumber.IsNullOrEmpty())
            {
                e.EntityView.FirstSpecificNumber = CrossBreedView._MinIncrement;
                e.EntityView.LastSpecificNumber = CrossBreedView._MaxIncrement;
                e.EntityView.SpecificNumberMask = CrossBreedView._MaskIncrement;
                e.EntityView.SpecificMask = CrossBreedRule.BaseIncrementMaskToVisualIncrementMask(e.EntityView.SpecificNumberMask, !e.EntityView.PreferenceGeneticProductionUnit.IsInputTattooingMaskIncrementOrder);
            }
        }
        #endregion

        #region Gestionnaire de l'événement SpecificMaskProperty_Changed
        private static void SpecificMaskProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, string> e)
        {
            if (e.EntityView.SpecificTattooingKind != Lists.TattooingKind.None)
            {
                e.EntityView.SpecificNumberMask = CrossBreedRule.VisualIncrementMaskToBaseIncrementMask(e.EntityView.SpecificMask);
            }
            else
            {
                e.EntityView.SpecificNumberMask = null;
            }
        }
        #endregion

        #region Gestionnaire de l'événement TeatsTestProperty_Changed
        private static void TeatsTestProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CrossBreed, CrossBreedView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault(false) == false)
            {
                e.EntityView.LeftRightTeatsTest = false;
                e.EntityView.BadGoodTeatsTest = false;
            }
        }
        #endregion

        #endregion

        #region Propriétés de l'entité
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return this.GetValue(IdProperty); }
            set { this.SetValue(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? FatherBreedId
        {
            get { return this.GetValue(FatherBreedIdProperty); }
            set { this.SetValue(FatherBreedIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? MotherBreedId
        {
            get { return this.GetValue(MotherBreedIdProperty); }
            set { this.SetValue(MotherBreedIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? ChildBreedId
        {
            get { return this.GetValue(ChildBreedIdProperty); }
            set { this.SetValue(ChildBreedIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? FemalesTattooing
        {
            get { return this.GetValue(FemalesTattooingProperty); }
            set { this.SetValue(FemalesTattooingProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? MalesTattooing
        {
            get { return this.GetValue(MalesTattooingProperty); }
            set { this.SetValue(MalesTattooingProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? StillbornsTattooing
        {
            get { return this.GetValue(StillbornsTattooingProperty); }
            set { this.SetValue(StillbornsTattooingProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? Visible
        {
            get { return this.GetValue(VisibleProperty); }
            set { this.SetValue(VisibleProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CoveringCondition? CoveringCondition
        {
            get { return this.GetValue(CoveringConditionProperty); }
            set { this.SetValue(CoveringConditionProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public TattooingKind? TattooingKind
        {
            get { return this.GetValue(TattooingKindProperty); }
            set { this.SetValue(TattooingKindProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public TattooingOrder? TattooingOrder
        {
            get { return this.GetValue(TattooingOrderProperty); }
            set { this.SetValue(TattooingOrderProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FirstTattooing
        {
            get { return this.GetValue(FirstTattooingProperty); }
            set { this.SetValue(FirstTattooingProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string LastTattooing
        {
            get { return this.GetValue(LastTattooingProperty); }
            set { this.SetValue(LastTattooingProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string TattooingMask
        {
            get { return this.GetValue(TattooingMaskProperty); }
            set { this.SetValue(TattooingMaskProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? TattooingNewYearIncrement
        {
            get { return this.GetValue(TattooingNewYearIncrementProperty); }
            set { this.SetValue(TattooingNewYearIncrementProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public TattooingKind? SpecificTattooingKind
        {
            get { return this.GetValue(SpecificTattooingKindProperty); }
            set { this.SetValue(SpecificTattooingKindProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FirstSpecificNumber
        {
            get { return this.GetValue(FirstSpecificNumberProperty); }
            set { this.SetValue(FirstSpecificNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string LastSpecificNumber
        {
            get { return this.GetValue(LastSpecificNumberProperty); }
            set { this.SetValue(LastSpecificNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SpecificNumberMask
        {
            get { return this.GetValue(SpecificNumberMaskProperty); }
            set { this.SetValue(SpecificNumberMaskProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? TeatsTest
        {
            get { return this.GetValue(TeatsTestProperty); }
            set { this.SetValue(TeatsTestProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? LeftRightTeatsTest
        {
            get { return this.GetValue(LeftRightTeatsTestProperty); }
            set { this.SetValue(LeftRightTeatsTestProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? BadGoodTeatsTest
        {
            get { return this.GetValue(BadGoodTeatsTestProperty); }
            set { this.SetValue(BadGoodTeatsTestProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RepositoryConceptLinksView RepositoryConceptLinks
        {
            get { return this.GetValue<RepositoryConceptLinksView>(RepositoryConceptLinksProperty); }
        }
        #endregion

        #region Descripteurs de propriétés
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<CrossBreed, CrossBreedView> CrossBreedViewInstance = new EntityInstanceProperty<CrossBreed, CrossBreedView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, Guid> IdProperty = new EntityValueProperty<CrossBreed, CrossBreedView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, Guid?> FatherBreedIdProperty = new EntityValueProperty<CrossBreed, CrossBreedView, Guid?>("FatherBreedId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, Guid?> MotherBreedIdProperty = new EntityValueProperty<CrossBreed, CrossBreedView, Guid?>("MotherBreedId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, Guid?> ChildBreedIdProperty = new EntityValueProperty<CrossBreed, CrossBreedView, Guid?>("ChildBreedId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, bool?> FemalesTattooingProperty = new EntityValueProperty<CrossBreed, CrossBreedView, bool?>("FemalesTattooing");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, bool?> MalesTattooingProperty = new EntityValueProperty<CrossBreed, CrossBreedView, bool?>("MalesTattooing");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, bool?> StillbornsTattooingProperty = new EntityValueProperty<CrossBreed, CrossBreedView, bool?>("StillbornsTattooing");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, bool?> VisibleProperty = new EntityValueProperty<CrossBreed, CrossBreedView, bool?>("Visible");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, CoveringCondition?> CoveringConditionProperty = new EntityValueProperty<CrossBreed, CrossBreedView, CoveringCondition?>("CoveringCondition");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, TattooingKind?> TattooingKindProperty = new EntityValueProperty<CrossBreed, CrossBreedView, TattooingKind?>("TattooingKind");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, TattooingOrder?> TattooingOrderProperty = new EntityValueProperty<CrossBreed, CrossBreedView, TattooingOrder?>("TattooingOrder");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, string> FirstTattooingProperty = new EntityValueProperty<CrossBreed, CrossBreedView, string>("FirstTattooing");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, string> LastTattooingProperty = new EntityValueProperty<CrossBreed, CrossBreedView, string>("LastTattooing");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, string> TattooingMaskProperty = new EntityValueProperty<CrossBreed, CrossBreedView, string>("TattooingMask");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, bool?> TattooingNewYearIncrementProperty = new EntityValueProperty<CrossBreed, CrossBreedView, bool?>("TattooingNewYearIncrement");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, TattooingKind?> SpecificTattooingKindProperty = new EntityValueProperty<CrossBreed, CrossBreedView, TattooingKind?>("SpecificTattooingKind");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, string> FirstSpecificNumberProperty = new EntityValueProperty<CrossBreed, CrossBreedView, string>("FirstSpecificNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, string> LastSpecificNumberProperty = new EntityValueProperty<CrossBreed, CrossBreedView, string>("LastSpecificNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, string> SpecificNumberMaskProperty = new EntityValueProperty<CrossBreed, CrossBreedView, string>("SpecificNumberMask");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, bool?> TeatsTestProperty = new EntityValueProperty<CrossBreed, CrossBreedView, bool?>("TeatsTest");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, bool?> LeftRightTeatsTestProperty = new EntityValueProperty<CrossBreed, CrossBreedView, bool?>("LeftRightTeatsTest");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CrossBreed, CrossBreedView, bool?> BadGoodTeatsTestProperty = new EntityValueProperty<CrossBreed, CrossBreedView, bool?>("BadGoodTeatsTest");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<CrossBreed, CrossBreedView, RepositoryConceptLinks, RepositoryConceptLinksView> RepositoryConceptLinksProperty = new EntityReferenceProperty<CrossBreed, CrossBreedView, RepositoryConceptLinks, RepositoryConceptLinksView>("RepositoryConceptLinks");
        #endregion
    }
}

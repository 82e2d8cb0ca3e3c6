using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Common.Remarks.InputRemarkEvent
{
    /// <summary>Remark view.</summary>
    public class RemarkView : Lanlavik.Windows.Data.EntityViewBase<Remark>
    {
        #region Property descriptions
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Remark, RemarkView> RemarkViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Remark, RemarkView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, System.Guid>("Id");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, string> CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, string>("Code");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, string> NameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, string>("Name");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, System.Guid?> RemarksCategoryIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, System.Guid?>("RemarksCategoryId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, RemarkKind> KindProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, RemarkKind>("Kind");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, RemarkAlert?> AlertProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, RemarkAlert?>("Alert");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, RemarkConceptKind> ConceptKindProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, RemarkConceptKind>("ConceptKind");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, RemarkSubConceptKind> SubConceptKindProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, RemarkSubConceptKind>("SubConceptKind");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, string> FormatTextProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, string>("FormatText");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, decimal?> MinValueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, decimal?>("MinValue");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, decimal?> MaxValueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, decimal?>("MaxValue");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, bool?> IsPreviewedProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, bool?>("IsPreviewed");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, int?> PreviewOrderProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, int?>("PreviewOrder");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, bool?> VisibleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, bool?>("Visible");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, bool?> IsUsedForSowProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, bool?>("IsUsedForSow");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, bool?> IsUsedForBoarProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, bool?>("IsUsedForBoar");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Remark, RemarkView, RemarkListValue, RemarkListValueView> RemarkListValuesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Remark, RemarkView, RemarkListValue, RemarkListValueView>("RemarkListValues");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, bool?> IsUsedAsInputProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, bool?>("IsUsedAsInput");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, bool?> IsUsedAsInputBySowProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, bool?>("IsUsedAsInputBySow");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, bool?> IsUsedAsInputByBoarProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Remark, RemarkView, bool?>("IsUsedAsInputByBoar");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Remark, RemarkView, Repositories.RepositoryConceptLinks, Repositories.RepositoryConceptLinksView> RepositoryConceptLinksProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Remark, RemarkView, Repositories.RepositoryConceptLinks, Repositories.RepositoryConceptLinksView>("RepositoryConceptLinks");
        #endregion #region Property descriptions

        /// <summary>Is repository column enabled.</summary>
        [Data.DependOn("Code")]
        [Data.DependOn("Name")]
        [Data.DependOn("Kind")]
        [Data.DependOn("FormatText")]
        [Data.DependOn("RemarkListValues.Count")]
        [Data.DependOn("IsUsedForBoar")]
        [Data.DependOn("IsUsedForSow")]
        public bool IsRepositoryColumnEnabled
        {
            get
            {
                if (string.IsNullOrEmpty(Code) == false && string.IsNullOrEmpty(Name) == false && 
                    ((Kind == RemarkKind.Numeric && string.IsNullOrEmpty(FormatText) == false) || Kind != RemarkKind.Numeric) &&
                    ((Kind == RemarkKind.List && Data.EnumerableHelper.IsNullOrEmpty(RemarkListValues) == false) || Kind != RemarkKind.List))
                {
                    if (ConceptKind == RemarkConceptKind.Breeder)
                    {
                        if (IsUsedForBoar.GetValueOrDefault())
                        {
                            return true;
                        }

                        return IsUsedForSow.GetValueOrDefault();
                    }

                    return ConceptKind != RemarkConceptKind.Mating;
                }

                return false;
            }
        }

        /// <summary>List value tool tip.</summary>
        [Data.DependOn("RemarkListValues.Count")]
        [Data.DependOn("RemarkListValues[AnyItems].Value")]
        [Data.DependOn("RemarkListValues[AnyItems].Visible")]
        public string RemarkListValueToolTip
        {
            get
            {
                string r = string.Empty;

                foreach (string s in RemarkListValues.OrderBy(item => item.Sort).Where(item => item.Visible == true).Select(item => item.Value))
                {
                    if (Data.EnumerableHelper.IsNullOrEmpty(r) == false)
                    {
                        r += ";";
                    }

                    r += s;
                }

                return r;
            }
        }

        /// <summary>Access breeder without category link sow.</summary>
        [Data.DependOn("ConceptKind")]
        [Data.DependOn("RemarksCategoryId")]
        [Data.DependOn("RepositoryConceptLinks.HasLockedLink")]
        public bool AccessBreederWithoutCategoryLinkSow
        {
            get
            {
                return
                    (ConceptKind == RemarkConceptKind.Breeder || ConceptKind == RemarkConceptKind.Mating) &&
                    RepositoryConceptLinks.HasLockedLink == false && GuidHelper.IsNullOrEmpty(RemarksCategoryId) &&
                    IsUsedAsInputBySow.Value == false;
            }
        }

        /// <summary>Access breeder without category link boar.</summary>
        [Data.DependOn("ConceptKind")]
        [Data.DependOn("RemarksCategoryId")]
        [Data.DependOn("RepositoryConceptLinks.HasLockedLink")]
        public bool AccessBreederWithoutCategoryLinkBoar
        {
            get
            {
                return
                    (ConceptKind == RemarkConceptKind.Breeder || ConceptKind == RemarkConceptKind.Mating) &&
                    RepositoryConceptLinks.HasLockedLink == false && GuidHelper.IsNullOrEmpty(RemarksCategoryId) &&
                    IsUsedAsInputByBoar.Value == false;
            }
        }

        /// <summary>Access numeric without category link.</summary>
        [Data.DependOn("Kind")]
        [Data.DependOn("RemarksCategoryId")]
        [Data.DependOn("RepositoryConceptLinks.HasLockedLink")]
        public bool AccessNumericWithoutCategoryLink
        {
            get
            {
                return
                    Kind == RemarkKind.Numeric &&
                    RepositoryConceptLinks.HasLockedLink == false && GuidHelper.IsNullOrEmpty(RemarksCategoryId);
            }
        }

        /// <summary>Access is previewed.</summary>
        [Data.DependOn("RemarksCategoryId")]
        public bool AccessIsPreviewed
        {
            get { return GuidHelper.IsNullOrEmpty(RemarksCategoryId); }
        }

        /// <summary>Access kind.</summary>
        [Data.DependOn("RemarksCategoryId")]
        [Data.DependOn("RepositoryConceptLinks.HasLockedLink")]
        public bool AccessKind
        {
            get { return RepositoryConceptLinks.HasLockedLink == false && GuidHelper.IsNullOrEmpty(RemarksCategoryId) && IsUsedAsInput.Value == false; }
        }

        /// <summary>Access alert.</summary>
        [Data.DependOn("Kind")]
        public bool AccessAlert
        {
            get { return Kind == RemarkKind.Simple || Kind == RemarkKind.ListEditable; }
        }

        /// <summary>Access numeric value.</summary>
        [Data.DependOn("Kind")]
        [Data.DependOn("RepositoryConceptLinks.HasLockedLink")]
        public bool AccessNumericValue
        {
            get { return RepositoryConceptLinks.HasLockedLink == false && Kind == RemarkKind.Numeric; }
        }

        /// <summary>Access list value.</summary>
        [Data.DependOn("Kind")]
        [Data.DependOn("RepositoryConceptLinks.HasLockedLink")]
        public bool AccessListValue
        {
            get { return RepositoryConceptLinks.HasLockedLink == false && Kind == RemarkKind.List; }
        }

        /// <summary>Initializes the RemarkView class.</summary>
        static RemarkView()
        {
            RemarkViewInstance.SetDefaultValues += RemarkViewInstance_SetDefaultValues;
            RemarkViewInstance.Validating += RemarkViewInstance_Validating;
            RemarksCategoryIdProperty.Changing += RemarksCategoryIdProperty_Changing;
            IsPreviewedProperty.Changed += IsPreviewedProperty_Changed;
            KindProperty.Changed += KindProperty_Changed;
            FormatTextProperty.FilterChar = "9." + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            FormatTextProperty.MaxLength = 20;
            FormatTextProperty.Changing += FormatTextProperty_Changing;
            FormatTextProperty.Changed += FormatTextProperty_Changed;
            MinValueProperty.Changing += MinValueProperty_Changing;
            MinValueProperty.FixedInteger = true;
            MinValueProperty.FixedDecimal = true;
            MaxValueProperty.Changing += MaxValueProperty_Changing;
            MaxValueProperty.FixedInteger = true;
            MaxValueProperty.FixedDecimal = true;
            POValuePropertyDescriptorHelper.SetInputProperty<Remark, RemarkView, string>(CodeProperty, POPropertyType.Code);
            POValuePropertyDescriptorHelper.SetInputProperty<Remark, RemarkView, string>(NameProperty, POPropertyType.Name);
            POValuePropertyDescriptorHelper.SetInputProperty<Remark, RemarkView, int?>(PreviewOrderProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            KindProperty.Changing += Repositories.RepositoryConceptLinksView.MinimalAttributePropertyChanging<Remark, RemarkView, RemarkKind>;
            KindProperty.Changed += Repositories.RepositoryConceptLinksView.MinimalAttributePropertyChanged<Remark, RemarkView, RemarkKind>;
            FormatTextProperty.Changing += Repositories.RepositoryConceptLinksView.MinimalAttributePropertyChanging<Remark, RemarkView, string>;
            FormatTextProperty.Changed += Repositories.RepositoryConceptLinksView.MinimalAttributePropertyChanged<Remark, RemarkView, string>;
            IsUsedForSowProperty.Changing += Repositories.RepositoryConceptLinksView.MinimalAttributePropertyChanging<Remark, RemarkView, bool?>;
            IsUsedForSowProperty.Changed += Repositories.RepositoryConceptLinksView.MinimalAttributePropertyChanged<Remark, RemarkView, bool?>;
            IsUsedForBoarProperty.Changing += Repositories.RepositoryConceptLinksView.MinimalAttributePropertyChanging<Remark, RemarkView, bool?>;
            IsUsedForBoarProperty.Changed += Repositories.RepositoryConceptLinksView.MinimalAttributePropertyChanged<Remark, RemarkView, bool?>;
        }

        private StatesManager _statesManager = new StatesManager();

        private State _remarkFormatTextChangeState = new State("RemarkFormatStateChange");

        /// <summary>Initializes a new instance of the RemarkView class.</summary>
        public RemarkView()
        {
            LookupRepositoryRemarkModule.LookupEvents[Repositories.RepositoryConceptLinkView.KeyProperty].Initialize += LookupRepositoryRemark_Initialize;
        }

        /// <summary>Lookup repository remark_ initialize.</summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void LookupRepositoryRemark_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<RepositoryRemarkParams> e)
        {
            Repositories.RepositoryConceptLinkView repositoryConceptLink = sender as Repositories.RepositoryConceptLinkView;

            e.Params.ConceptKind = ConceptKind;
            e.Params.SubConceptKind = SubConceptKind;

            if (repositoryConceptLink != null)
            {
                e.Params.RepositoryId = repositoryConceptLink.RepositoryId;
            }
        }

        /// <summary>Remark view instance_ set default values.</summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private static void RemarkViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Remark, RemarkView> e)
        {
            Data.BusinessResult<List<Repositories.Repository>> loadRepositoryResult = ((ComponentModel.IObjectProvider)e.EntityView.Module).InstanceFor(Repositories.RepositoryDataProvider.Description).
                LoadRepositories(Repositories.RepositoryKind.CommonRepository, null, null, null);
            e.NewEntity.RepositoryConceptLinks = Repositories.RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks(loadRepositoryResult.Value);

            e.NewEntity.Visible = true;
            e.NewEntity.Kind = RemarkKind.Simple;

            e.EntityView.CheckBusinessResult(loadRepositoryResult);
        }

        /// <summary>Remark view instance_ validating.</summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private static void RemarkViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Remark, RemarkView> e)
        {
            if (e.EntityView.IsUsedForSow.GetValueOrDefault() == true)
            {
                if (e.EntityView.IsUsedForBoar.GetValueOrDefault() == true)
                {
                    e.EntityView.SubConceptKind = RemarkSubConceptKind.BreederBreederAndBoar;
                }
                else
                {
                    e.EntityView.SubConceptKind = RemarkSubConceptKind.BreederBreeder;
                }
            }
            else if (e.EntityView.IsUsedForBoar.GetValueOrDefault() == true)
            {
                e.EntityView.SubConceptKind = RemarkSubConceptKind.BreederBoar;
            }

            e.EntityView.CheckBusinessResult(RemarkRule.CheckRemark(e.EntityView.UpdatingEntity));
        }

        /// <summary>Remarks category id property_changing.</summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private static void RemarksCategoryIdProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Remark, RemarkView, Guid?> e)
        {
            if (GuidHelper.IsNullOrEmpty(e.ProposedValue) == false && e.EntityView.Module.States.IsActive(InputRemarkModule.PreLoadState) == false)
            {
                Data.BusinessResult<RemarksCategory> loadResult = ((ComponentModel.IObjectProvider)e.EntityView.Module).InstanceFor(RemarksCategoryDataProvider.Description).
                    LoadRemarksCategory(e.ProposedValue.GetValueOrDefault());

                if (loadResult.IsSuccess == true)
                {
                    if (e.EntityView.IsUsedAsInput.GetValueOrDefault() == true && e.EntityView.Kind != loadResult.Value.Kind)
                    {
                        e.EntityView.CheckBusinessError(BusinessErrorKindsCore.RemarkKindChangeImpossible, "Core.Common.Remarks.InputRemarkForm.RemarkKindChangeImpossible");
                    }
                    else
                    {
                        RemarksCategory remarksCategory = loadResult.Value;
                        if ((e.EntityView.ConceptKind == RemarkConceptKind.Breeder || e.EntityView.ConceptKind == RemarkConceptKind.Mating)
                            && ((e.EntityView.IsUsedAsInputBySow.GetValueOrDefault() == true && remarksCategory.IsUsedForSow == false)
                                || (e.EntityView.IsUsedAsInputByBoar.GetValueOrDefault() == true && remarksCategory.IsUsedForBoar == false)))
                        {
                            e.EntityView.CheckBusinessError(BusinessErrorKindsCore.RemarkKindChangeImpossible, "Core.Common.Remarks.InputRemarkForm.RemarkKindChangeImpossible");
                        }
                        else
                        {
                            e.EntityView.IsUsedForSow = remarksCategory.IsUsedForSow;
                            e.EntityView.IsUsedForBoar = remarksCategory.IsUsedForBoar;
                            e.EntityView.Kind = remarksCategory.Kind;
                            e.EntityView.IsPreviewed = remarksCategory.IsPreviewed;

                            if (remarksCategory.Kind == RemarkKind.Numeric)
                            {
                                e.EntityView.FormatText = remarksCategory.FormatText;
                            }
                        }
                    }
                }

                e.EntityView.CheckBusinessResult(loadResult);
            }
        }

        /// <summary>Is previewed property_changed.</summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private static void IsPreviewedProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Remark, RemarkView, bool?> e)
        {
            RemarkView view = e.EntityView;
            bool? newValue = e.CurrentValue;
            view.PreviewOrder = newValue == false ? null : e.EntityView.PreviewOrder;
        }

        /// <summary>Kind property_changed.</summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private static void KindProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Remark, RemarkView, RemarkKind> e)
        {
            if (e.CurrentValue != RemarkKind.List)
            {
                e.EntityView.RemarkListValues.Clear();
            }

            // Construct a default format text according to kind
            e.EntityView.FormatText = (e.CurrentValue == RemarkKind.Numeric ? "#0" : string.Empty);

            e.EntityView.MinValue = null;
            e.EntityView.MaxValue = null;
            if (e.CurrentValue != RemarkKind.Simple && e.CurrentValue != RemarkKind.ListEditable)
            {
                e.EntityView.Alert = null;
            }
        }

        /// <summary>Format text property_changing.</summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private static void FormatTextProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Remark, RemarkView, string> e)
        {
            if (string.IsNullOrEmpty(e.ProposedValue) && e.EntityView.Kind == RemarkKind.Numeric)
            {
                e.EntityView.CheckBusinessError(() => e.EntityView.FormatText, BusinessErrorKindsCore.RemarkFormatTextMandatory, "//Core.Common.Errors.RemarkFormatTextMandatory");
            }
            else if (RemarkRule.FormatTextValid(e.EntityView.Kind, e.ProposedValue) == false)
            {
                e.EntityView.CheckBusinessError(() => e.EntityView.FormatText, BusinessErrorKindsCore.RemarkFormatTextIncorrect, "Core.Common.Errors.RemarkFormatTextIncorrect");
            }
            else
            {
                if (e.EntityView._statesManager.IsActive(e.EntityView._remarkFormatTextChangeState) == false)
                {
                    e.EntityView._statesManager.Include(e.EntityView._remarkFormatTextChangeState);
                }

                Data.BusinessResult compatibilityResult = Porc.Common.FormatTextHelper.FormatTextIncompatible(e.EntityView.Entity.FormatText, e.ProposedValue);

                if (e.EntityView.IsUsedAsInput.Value == true)
                {
                    // Should we delete the values of the input remarks that are not compatible wit the new format
                    // Or should we update the value according to the new format
                    if (compatibilityResult.HasViolations(Porc.Common.BusinessErrorKindsCommon.FirstPartChange) || compatibilityResult.HasViolations(Porc.Common.BusinessErrorKindsCommon.AllPartChange))
                    {
                        e.CancelValue = Windows.DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Common.Remarks.RemarkControl.FormatTextRemarkChangingDelete")) == System.Windows.MessageBoxResult.Cancel;
                    }
                }

                // In case new format is incompatible with the remark min and max values
                // should we cancel this change, or update the remark min and max value
                if (e.CancelValue == false && e.EntityView.IsUsedAsInput.Value == true && compatibilityResult.HasViolations(Porc.Common.BusinessErrorKindsCommon.SecondPartChange))
                {
                    e.CancelValue = Windows.DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Common.Remarks.RemarkControl.FormatTextRemarkChangingUpdate")) == System.Windows.MessageBoxResult.Cancel;
                }

                e.EntityView._statesManager.Exclude(e.EntityView._remarkFormatTextChangeState);
            }
        }

        /// <summary>Format text property_changed.</summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private static void FormatTextProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Remark, RemarkView, string> e)
        {
            decimal? newMinValue = Porc.Common.FormatTextHelper.UpdateValueWithFormatText(e.EntityView.MinValue, e.CurrentValue);
            decimal? newMaxValue = Porc.Common.FormatTextHelper.UpdateValueWithFormatText(e.EntityView.MaxValue, e.CurrentValue);
            e.EntityView.MinValue = newMinValue;
            e.EntityView.MaxValue = newMaxValue;
        }

        /// <summary>Min value property_changing.</summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private static void MinValueProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Remark, RemarkView, decimal?> e)
        {
            if (e.EntityView._statesManager.IsActive(e.EntityView._remarkFormatTextChangeState) == false 
                && e.EntityView.IsUsedAsInput.Value == true 
                && (e.EntityView.Entity.MinValue == null || (e.ProposedValue != null && e.EntityView.Entity.MinValue < e.ProposedValue)))
            {
                e.CancelValue = Windows.DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Common.Remarks.RemarkControl.LimitsRemarkChanging")) == System.Windows.MessageBoxResult.Cancel;
            }

            if (e.CancelValue == false)
            {
                decimal? validateValue = Porc.Common.FormatTextHelper.UpdateValueWithFormatText(e.ProposedValue, e.EntityView.FormatText);
                if (e.ProposedValue != validateValue)
                {
                    e.EntityView.CheckBusinessError(() => e.EntityView.MinValue, BusinessErrorKindsCore.RemarkMinIncorrect, "//Core.Common.Errors.RemarkLimitsIncorrect", e.ProposedValue, Porc.Common.FormatTextHelper.SystemToUserFormatText(e.EntityView.FormatText, System.Globalization.CultureInfo.CurrentCulture));
                }
            }
        }

        /// <summary>Max value property_changing.</summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private static void MaxValueProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Remark, RemarkView, decimal?> e)
        {
            if (e.EntityView._statesManager.IsActive(e.EntityView._remarkFormatTextChangeState) == false 
                && e.EntityView.IsUsedAsInput.Value == true 
                && (e.EntityView.Entity.MaxValue == null || (e.ProposedValue != null && e.EntityView.Entity.MaxValue > e.ProposedValue)))
            {
                e.CancelValue = Windows.DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Common.Remarks.RemarkControl.LimitsRemarkChanging")) == System.Windows.MessageBoxResult.Cancel;
            }

            if (e.CancelValue == false)
            {
                decimal? validateValue = Porc.Common.FormatTextHelper.UpdateValueWithFormatText(e.ProposedValue, e.EntityView.FormatText);
                if (e.ProposedValue != validateValue)
                {
                    e.EntityView.CheckBusinessError(BusinessErrorKindsCore.RemarkMinIncorrect, "//Core.Common.Errors.RemarkLimitsIncorrect", e.ProposedValue, Porc.Common.FormatTextHelper.SystemToUserFormatText(e.EntityView.FormatText, System.Globalization.CultureInfo.CurrentCulture));
                }
            }
        }

        #region Properties
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Code
        {
            get { return GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? RemarksCategoryId
        {
            get { return GetValue(RemarksCategoryIdProperty); }
            set { SetValue(RemarksCategoryIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkKind Kind
        {
            get { return GetValue(KindProperty); }
            set { SetValue(KindProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkAlert? Alert
        {
            get { return GetValue(AlertProperty); }
            set { SetValue(AlertProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkConceptKind ConceptKind
        {
            get { return GetValue(ConceptKindProperty); }
            set { SetValue(ConceptKindProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkSubConceptKind SubConceptKind
        {
            get { return GetValue(SubConceptKindProperty); }
            set { SetValue(SubConceptKindProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FormatText
        {
            get { return GetValue(FormatTextProperty); }
            set { SetValue(FormatTextProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MinValue
        {
            get { return GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? MaxValue
        {
            get { return GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsPreviewed
        {
            get { return GetValue(IsPreviewedProperty); }
            set { SetValue(IsPreviewedProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? PreviewOrder
        {
            get { return GetValue(PreviewOrderProperty); }
            set { SetValue(PreviewOrderProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? Visible
        {
            get { return GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUsedForSow
        {
            get { return GetValue(IsUsedForSowProperty); }
            set { SetValue(IsUsedForSowProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUsedForBoar
        {
            get { return GetValue(IsUsedForBoarProperty); }
            set { SetValue(IsUsedForBoarProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<RemarkListValueView> RemarkListValues
        {
            get { return GetValue(RemarkListValuesProperty); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUsedAsInput
        {
            get { return GetValue(IsUsedAsInputProperty); }
            set { SetValue(IsUsedAsInputProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUsedAsInputBySow
        {
            get { return GetValue(IsUsedAsInputBySowProperty); }
            set { SetValue(IsUsedAsInputBySowProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUsedAsInputByBoar
        {
            get { return GetValue(IsUsedAsInputByBoarProperty); }
            set { SetValue(IsUsedAsInputByBoarProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Repositories.RepositoryConceptLinksView RepositoryConceptLinks
        {
            get { return GetValue(RepositoryConceptLinksProperty); }
        }
        #endregion #region Properties
    }
}

/*
 * Holds the sow-sheet form state for a sow's leaving event, mapping the entity's culling cause,
 * leaving mode, sale, price, weight and document fields onto typed properties backed by static
 * EntityValueProperty descriptors. Visibility of the sale fields is derived from the leaving mode.
 * A static constructor wires all behaviour once for the type: it sets filters for the
 * culling-cause and recipient lookups, tags the input fields, and adds change handlers that chain,
 * so a chosen culling cause can fill in the leaving mode, which in turn defaults or clears the
 * sale reason. Clearing the event date resets every output field and rebuilds the remark values
 * from the previewed output/weaning remarks.
 */
using Sale = Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
using System.Data;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Windows;
using Lanlavik.Resources;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    /// <summary>
    /// Each public property reads and writes through the base GetValue/SetValue with its static
    /// descriptor. The handlers are attached to those shared descriptors, not to individual
    /// instances.
    /// </summary>
    public class SowSheetBreedingOutputView : SowSheetBreedingEventView<SowSheetBreedingOutput>
    {
        public static readonly EntityInstanceProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView> SowSheetBreedingOutputViewInstance = new EntityInstanceProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView>();

        public static readonly EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, Guid?> CullingCauseIdProperty = new EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, Guid?>("CullingCauseId");

        public static readonly EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, PregnancyState?> PregnancyStateProperty = new EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, PregnancyState?>("PregnancyState");

        public static readonly EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, LeavingMode> LeavingReasonProperty = new EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, LeavingMode>("LeavingReason");

        public static readonly EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, Sale.SaleReason?> SaleReasonProperty = new EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, Sale.SaleReason?>("SaleReason");

        public static readonly EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, string> InvoiceNumberProperty = new EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, string>("InvoiceNumber");

        public static readonly EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, Guid?> RecipientThirdIdProperty = new EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, Guid?>("RecipientThirdId");

        public static readonly EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, string> VoucherNumberProperty = new EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, string>("VoucherNumber");

        public static readonly EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, decimal?> SalePriceProperty = new EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, decimal?>("SalePrice");

        public static readonly EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, decimal?> WeightProperty = new EntityValueProperty<SowSheetBreedingOutput, SowSheetBreedingOutputView, decimal?>("Weight");

        /// <summary>
        /// The DependOn name matches the string LeavingReasonProperty is registered under. The sale
        /// reason shows as Read only for Sell; any other mode, None included, hides it.
        /// LeavingReasonProperty_Changed likewise clears SaleReason whenever the mode is not Sell.
        /// </summary>
        [Lanlavik.Data.DependOn("LeavingReason")]
        public Rights.RightType IsVisibleSaleReasonRightType
        {
            get
            {
                if (this.LeavingReason == LeavingMode.Sell)
                {
                    return Rights.RightType.Read;
                }
                else
                {
                    return Rights.RightType.Hidden;
                }
            }
        }

        /// <summary>
        /// The price needs two conditions: a Sell or Slaughter mode, and a production-unit
        /// preference with IsInputDepartureInformation set. For example, Slaughter with the flag on
        /// gives Read, while Sell with no preference found for the unit gives Hidden.
        /// </summary>
        [Lanlavik.Data.DependOn("LeavingReason")]
        public Rights.RightType IsVisibleSalePriceRightType
        {
            get
            {

                // The preference is looked up again on every read of this getter, using the view's
                // current ProductionUnitId.
                PreferenceInputProductionUnit preferenceInputProductionUnit = BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this.ProductionUnitId);

                if ((this.LeavingReason != LeavingMode.Sell && this.LeavingReason != LeavingMode.Slaughter) || preferenceInputProductionUnit == null || !preferenceInputProductionUnit.IsInputDepartureInformation)
                {
                    return Rights.RightType.Hidden;
                }
                else
                {
                    return Rights.RightType.Read;
                }
            }
        }

        public Guid? CullingCauseId
        {
            get { return base.GetValue<Guid?>(CullingCauseIdProperty); }
            set { base.SetValue<Guid?>(CullingCauseIdProperty, value); }
        }

        public PregnancyState? PregnancyState
        {
            get { return base.GetValue<PregnancyState?>(PregnancyStateProperty); }
            set { base.SetValue<PregnancyState?>(PregnancyStateProperty, value); }
        }

        /// <summary>
        /// This property is not nullable, so LeavingMode.None stands for "no mode chosen". The
        /// culling-cause handler tests for that value before filling the mode in.
        /// </summary>
        public LeavingMode LeavingReason
        {
            get { return base.GetValue<LeavingMode>(LeavingReasonProperty); }
            set { base.SetValue<LeavingMode>(LeavingReasonProperty, value); }
        }

        public Sale.SaleReason? SaleReason
        {
            get { return base.GetValue<Sale.SaleReason?>(SaleReasonProperty); }
            set { base.SetValue<Sale.SaleReason?>(SaleReasonProperty, value); }
        }

        public string InvoiceNumber
        {
            get { return base.GetValue<string>(InvoiceNumberProperty); }
            set { base.SetValue<string>(InvoiceNumberProperty, value); }
        }

        public Guid? RecipientThirdId
        {
            get { return base.GetValue<Guid?>(RecipientThirdIdProperty); }
            set { base.SetValue<Guid?>(RecipientThirdIdProperty, value); }
        }

        public string VoucherNumber
        {
            get { return base.GetValue<string>(VoucherNumberProperty); }
            set { base.SetValue<string>(VoucherNumberProperty, value); }
        }

        public decimal? SalePrice
        {
            get { return base.GetValue<decimal?>(SalePriceProperty); }
            set { base.SetValue<decimal?>(SalePriceProperty, value); }
        }

        public decimal? Weight
        {
            get { return base.GetValue<decimal?>(WeightProperty); }
            set { base.SetValue<decimal?>(WeightProperty, value); }
        }

        /// <summary>
        /// Limits the culling-cause lookup to causes flagged for sows and leaves out boar-only
        /// causes.
        /// </summary>
        private static void CullingCauseLookup_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<CullingCauseParam> e)
        {
            e.Params.IsUsedForSow = true;
            e.Params.IsUsedForBoar = false;
        }

        /// <summary>
        /// Runs once per type. Because the descriptors are static, each handler receives the
        /// specific view through the event arguments or the sender rather than through this.
        /// </summary>
        static SowSheetBreedingOutputView()
        {
            LookupCullingCauseModule.LookupEvents[SowSheetBreedingOutputView.CullingCauseIdProperty].Initialize += CullingCauseLookup_Initialize;
            SowSheetBreedingOutputView.CullingCauseIdProperty.Changing += CullingCauseIdProperty_Changing;
            SowSheetBreedingOutputView.CullingCauseIdProperty.Changed += CullingCauseIdProperty_Changed;
            SowSheetBreedingOutputView.LeavingReasonProperty.Changed += LeavingReasonProperty_Changed;
            // EventDateProperty is declared for the base event view. Its handler's arguments are
            // typed with SowSheetBreedingEventView, so the handler casts back to this view.
            SowSheetBreedingOutputView.EventDateProperty.Changed += EventDateProperty_Changed;
            // The recipient lookup is raised with the view it is bound to as sender, whose
            // navigation context gives the farm.
            LookupThirdModule.LookupEvents[SowSheetBreedingOutputView.RecipientThirdIdProperty].Initialize += ThirdLookup_Initialize;
            SowSheetBreedingOutputView.SalePriceProperty.SetInputProperty(POPropertyType.Price);
            SowSheetBreedingOutputView.WeightProperty.SetInputProperty(POPropertyType.Weight);
            SowSheetBreedingOutputView.VoucherNumberProperty.SetInputProperty(POPropertyType.VoucherNumber);
            SowSheetBreedingOutputView.InvoiceNumberProperty.SetInputProperty(POPropertyType.InvoiceNumber);
        }

        /// <summary>
        /// Initializes a new instance; the behaviours of this entity view are wired once, in the
        /// static constructor.
        /// </summary>
        public SowSheetBreedingOutputView()
        {
        }

        /// <summary>
        /// Returns without touching the parameters when the sender is not this view type.
        /// FarmId.Value is read without a check, so the navigation context must hold a farm. Types
        /// are appended to the existing list, while the function list is replaced outright.
        /// </summary>
        private static void ThirdLookup_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            var view = sender as SowSheetBreedingOutputView;
            if (view == null)
                return;
            e.Params.FarmId = view.CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Establishment);
            e.Params.OnlyVisible = true;
            // Only visible establishment thirds with one of these five functions can be picked as
            // the recipient.
            e.Params.ThirdFunctions = new List<ThirdFunction>() { ThirdFunction.AveragePorkAdvance, ThirdFunction.Other, ThirdFunction.OvenBreder, ThirdFunction.Sacrifice, ThirdFunction.VealFolio };
        }

        /// <summary>
        /// Acts only when the date has been cleared; setting or changing a date does nothing here.
        /// </summary>
        private static void EventDateProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<SowSheetBreedingOutput, SowSheetBreedingEventView<SowSheetBreedingOutput>, DateTime?> e)
        {
            if (!e.CurrentValue.HasValue)
            {
                // The date is already empty when these setters run, so the culling-cause Changing
                // check is skipped, and the Changed handler ignores the null value. Setting the
                // mode to None also clears SaleReason through LeavingReasonProperty_Changed.
                SowSheetBreedingOutputView outputView = e.EntityView as SowSheetBreedingOutputView;
                outputView.CullingCauseId = null;
                outputView.InvoiceNumber = null;
                outputView.LeavingReason = LeavingMode.None;
                outputView.PregnancyState = null;
                outputView.RecipientThirdId = null;
                outputView.SalePrice = null;
                outputView.SaleReason = null;
                outputView.VoucherNumber = null;
                outputView.Weight = null;
                // Loads the remarks previewed for the output concept with the weaning sub-concept.
                // These are used to rebuild the remark values once the event is emptied.
                BusinessResult<List<PreviewedRemarkValue>> previewedResult = e.EntityView.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                                                                                                 .LoadRemarkValuesPreviewed(RemarkConceptKind.Output, RemarkSubConceptKind.Weaning);

                if (previewedResult.IsSuccess)
                {
                    // The default starts empty but carries the same concept pair as the preview.
                    // It is replaced by a deep copy when the view already has remark values, so
                    // completing it does not alter the edited entity before SetValues runs.
                    RemarkValues currentValues = new RemarkValues() { ConceptKind = RemarkConceptKind.Output, SubConceptKind = RemarkSubConceptKind.Weaning };

                    if (e.EntityView.RemarkValues != null && !e.EntityView.RemarkValues.Values.IsNullOrEmpty())
                    {
                        currentValues = e.EntityView.RemarkValues.UpdatingEntity.DeepCopy();
                    }

                    // Completes currentValues with the previewed list, whichever starting point
                    // was chosen above.
                    RemarkValuesView.CompleteRemarkValues(currentValues, previewedResult.Value);
                    // The values are set only when RemarkValues exists; the null check above only
                    // picks which values get completed.
                    if (e.EntityView.RemarkValues != null)
                    {
                        e.EntityView.RemarkValues.SetValues(currentValues, false);
                    }
                }

                // Runs whether or not the load succeeded, so a failure is reported to the view. In
                // that case the remark values are left as they were.
                outputView.CheckBusinessResult(previewedResult);
            }

        }

        /// <summary>
        /// The proposed cause is validated by SowSheetRule only while the event has a date. What
        /// happens to a failing result is left to CheckBusinessResult.
        /// </summary>
        private static void CullingCauseIdProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<SowSheetBreedingOutput, SowSheetBreedingOutputView, Guid?> e)
        {
            if (e.EntityView.EventDate.HasValue)
            {
                BusinessResult businessResult = SowSheetRule.CheckCullingCause(e.ProposedValue);

                e.EntityView.CheckBusinessResult(businessResult);
            }
        }

        /// <summary>
        /// The cause fills in the leaving mode only while that mode is still None, so a mode
        /// already chosen is never overwritten. Clearing the cause leaves the mode unchanged.
        /// </summary>
        private static void CullingCauseIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<SowSheetBreedingOutput, SowSheetBreedingOutputView, Guid?> e)
        {
            if (e.CurrentValue.HasValue && e.EntityView.LeavingReason == LeavingMode.None)
            {
                CullingCauseDataProvider provider = e.EntityView.Module.InstanceFor<CullingCauseDataProvider>(CullingCauseDataProvider.Description);
                BusinessResult<CullingCause> businessResult = provider.LoadCullingCause(e.CurrentValue.GetValueOrDefault());

                // The mode is copied only when the culling cause loaded and its result passed
                // CheckBusinessResult.
                if (e.EntityView.CheckBusinessResult(businessResult))
                {
                    // For example, a cause whose Mode is Sell turns a None reason into Sell. That
                    // assignment goes through LeavingReasonProperty, whose handler below then
                    // defaults SaleReason.
                    e.EntityView.LeavingReason = businessResult.Value.Mode;
                }
            }
        }

        /// <summary>
        /// A mode of Sell keeps any sale reason already set and otherwise picks a default from the
        /// installed licence's country. Every other mode clears the sale reason, matching the
        /// Hidden right above.
        /// </summary>
        private static void LeavingReasonProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<SowSheetBreedingOutput, SowSheetBreedingOutputView, LeavingMode> e)
        {
            if (e.CurrentValue == LeavingMode.Sell)
            {

                if (!e.EntityView.SaleReason.HasValue)
                {
                    // A France licence gives Domestic; any other country gives Export.
                    e.EntityView.SaleReason = ClientContext.Current.InstalledLicence.Country.GetCountryCode() == Resources.CountryCode.France
                        ? Sale.SaleReason.Domestic
                        : Sale.SaleReason.Export;
                }
            }
            else
            {
                e.EntityView.SaleReason = null;
            }

        }
    }
}

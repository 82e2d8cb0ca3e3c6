/*
 * Defines a row view over a farrowing worksheet entity. Each stored column is held in a static
 * descriptor and read or written through the base class's GetValue and SetValue. Further read-only
 * properties derive display and sort values from those stored columns. Sow event labels, dates and
 * parities come from BreederRule and SowRule. The boar columns and the week number are cut from
 * stored fields. A day count measures the time from the covering date to a reference date, and the
 * filter module instance, resolved on each access, decides which reference date applies.
 * Localization ids are turned into readable path codes by a LocalizationDataProvider module on
 * each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using System.Globalization;


namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings.ResultWorkSheetBreedingFarrowing
{
    /// <summary>
    /// One instance is a single worksheet row bound to a WorkSheetBreedingFarrowing entity. The
    /// generated region stores the raw columns, and the Properties region computes the display
    /// columns from them, so a new stored column needs its own descriptor plus a property that uses
    /// it.
    /// </summary>
    public class WorkSheetBreedingFarrowingView : EntityViewBase<WorkSheetBreedingFarrowing>
    {
        #region METHODES GENEREES
        /// <summary>
        /// Instance descriptor tying the entity type to this view type, alongside the per-column
        /// descriptors below. The string passed to each column descriptor is the column's name, so
        /// renaming a property without changing its string separates the two.
        /// </summary>
        public static readonly EntityInstanceProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView> WorkSheetBreedingFarrowingViewInstance = new EntityInstanceProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView>();
        /// <summary>
        /// The sow id gates most computed properties below. When GuidHelper reports it null or
        /// empty, the event, date and parity displays return empty or null without calling any
        /// rule.
        /// </summary>
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Guid> SowIdProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Guid>("SowId");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.String> RegisterNoProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.String>("RegisterNo");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.String> AdditionalNoProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.String>("AdditionalNo");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.String> BreedCodeProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.String>("BreedCode");
        /// <summary>
        /// Nullable dates below may be absent. The computed properties read EntryDate with .Value
        /// whenever SowId is set, so that pairing must hold in loaded data.
        /// </summary>
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.DateTime>> BirthDateProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.DateTime>>("BirthDate");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.DateTime>> EntryDateProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.DateTime>>("EntryDate");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Int32>> EntryParityProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Int32>>("EntryParity");
        /// <summary>
        /// Unlike LastEventNature, EntryNature is not nullable, so an unset value reads as the
        /// enum's default member.
        /// </summary>
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, Lanlavik.Porc.Core.Breeding.BreedingEventNature> EntryNatureProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, Lanlavik.Porc.Core.Breeding.BreedingEventNature>("EntryNature");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.DateTime>> OutputDateProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.DateTime>>("OutputDate");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>> LastEventKindProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>("LastEventKind");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> LastEventNatureProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("LastEventNature");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.DateTime>> LastEventDateProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.DateTime>>("LastEventDate");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Int32>> LastEventParityProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Int32>>("LastEventParity");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Boolean>> ExistCoveringProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Boolean>>("ExistCovering");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Int32>> CoveringNoProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Int32>>("CoveringNo");
        /// <summary>
        /// CoveringId and CoveringTypeId are plain Guids, not nullable, so an absent covering reads
        /// as Guid.Empty rather than null.
        /// </summary>
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Guid> CoveringIdProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Guid>("CoveringId");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.DateTime>> CoveringDateProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.DateTime>>("CoveringDate");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Guid> CoveringTypeIdProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Guid>("CoveringTypeId");
        /// <summary>
        /// List-valued column of boar strings. Boar1 to Boar4 read its first four positions, and
        /// any entries past the fourth are not exposed by those properties.
        /// </summary>
        public static readonly EntityListPrimitiveProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.String> BoarsProperty = new EntityListPrimitiveProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.String>("Boars");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.String> BoarBreedCodeProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.String>("BoarBreedCode");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Int32>> CoveringParityProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Int32>>("CoveringParity");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Guid>> CoveringBatchIdProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Guid>>("CoveringBatchId");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<Lanlavik.Porc.Core.Common.DayMoment>> CoveringDayMomentProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<Lanlavik.Porc.Core.Common.DayMoment>>("CoveringDayMoment");
        /// <summary>
        /// Reference descriptors pair an entity type with its view type. The matching properties
        /// below have only getters, so callers edit the referenced view's contents instead of
        /// replacing it.
        /// </summary>
        public static readonly EntityReferenceProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, RemarkValuesView> CoveringRemarkValuesProperty = new EntityReferenceProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, RemarkValuesView>("CoveringRemarkValues");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Guid>> FarrowingIdProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Guid>>("FarrowingId");
        public static readonly EntityReferenceProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, RemarkValuesView> FarrowingRemarkValuesProperty = new EntityReferenceProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, RemarkValuesView>("FarrowingRemarkValues");
        /// <summary>
        /// List of sow group ids stored as primitives, with a setter that replaces the whole list.
        /// </summary>
        public static readonly EntityListPrimitiveProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Guid>("SowsGroupIds");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Guid>>("LocalizationId");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Guid>> CoveringLocalizationIdProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Guid>>("CoveringLocalizationId");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.DateTime>> ExpectedDateProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.DateTime>>("ExpectedDate");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Guid>> ExpectedBatchIdProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Guid>>("ExpectedBatchId");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.String> ExpectedBatchNameProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.String>("ExpectedBatchName");
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.DateTime>> ExpectedBatchDateProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.DateTime>>("ExpectedBatchDate");
        /// <summary>
        /// Week identifier kept as a string. ExpectedWeekNo drops its first four characters to
        /// produce the displayed number.
        /// </summary>
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.String> ExpectedWeekIdProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.String>("ExpectedWeekId");
        /// <summary>
        /// SowCareerCriterion and SowLitterCriterion share the SowCareerResultCriterion entity and
        /// view types but are distinct columns with distinct names.
        /// </summary>
        public static readonly EntityReferenceProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView> SowCareerCriterionProperty = new EntityReferenceProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView>("SowCareerCriterion");
        public static readonly EntityReferenceProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView> SowLitterCriterionProperty = new EntityReferenceProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView>("SowLitterCriterion");
        /// <summary>
        /// Nullable integer sort key, stored and exposed like the other value columns with no
        /// computation in this view.
        /// </summary>
        public static readonly EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Int32>> SortFreeLineProperty = new EntityValueProperty<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, System.Nullable<System.Int32>>("SortFreeLine");

        /// <summary>
        /// Every generated property follows this pattern: the getter and setter pass the matching
        /// static descriptor to the base class, so the value lives in the base's storage rather
        /// than in a field here.
        /// </summary>
        public System.Guid SowId
        {
            get { return GetValue<System.Guid>(SowIdProperty); }
            set { SetValue<System.Guid>(SowIdProperty, value); }
        }

        public System.String RegisterNo
        {
            get { return GetValue<System.String>(RegisterNoProperty); }
            set { SetValue<System.String>(RegisterNoProperty, value); }
        }

        public System.String AdditionalNo
        {
            get { return GetValue<System.String>(AdditionalNoProperty); }
            set { SetValue<System.String>(AdditionalNoProperty, value); }
        }

        public System.String BreedCode
        {
            get { return GetValue<System.String>(BreedCodeProperty); }
            set { SetValue<System.String>(BreedCodeProperty, value); }
        }

        public System.Nullable<System.DateTime> BirthDate
        {
            get { return GetValue<System.Nullable<System.DateTime>>(BirthDateProperty); }
            set { SetValue<System.Nullable<System.DateTime>>(BirthDateProperty, value); }
        }

        public System.Nullable<System.DateTime> EntryDate
        {
            get { return GetValue<System.Nullable<System.DateTime>>(EntryDateProperty); }
            set { SetValue<System.Nullable<System.DateTime>>(EntryDateProperty, value); }
        }

        public System.Nullable<System.Int32> EntryParity
        {
            get { return GetValue<System.Nullable<System.Int32>>(EntryParityProperty); }
            set { SetValue<System.Nullable<System.Int32>>(EntryParityProperty, value); }
        }

        public Lanlavik.Porc.Core.Breeding.BreedingEventNature EntryNature
        {
            get { return GetValue<Lanlavik.Porc.Core.Breeding.BreedingEventNature>(EntryNatureProperty); }
            set { SetValue<Lanlavik.Porc.Core.Breeding.BreedingEventNature>(EntryNatureProperty, value); }
        }

        public System.Nullable<System.DateTime> OutputDate
        {
            get { return GetValue<System.Nullable<System.DateTime>>(OutputDateProperty); }
            set { SetValue<System.Nullable<System.DateTime>>(OutputDateProperty, value); }
        }

        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind> LastEventKind
        {
            get { return GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>(LastEventKindProperty); }
            set { SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>(LastEventKindProperty, value); }
        }

        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> LastEventNature
        {
            get { return GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(LastEventNatureProperty); }
            set { SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(LastEventNatureProperty, value); }
        }

        public System.Nullable<System.DateTime> LastEventDate
        {
            get { return GetValue<System.Nullable<System.DateTime>>(LastEventDateProperty); }
            set { SetValue<System.Nullable<System.DateTime>>(LastEventDateProperty, value); }
        }

        public System.Nullable<System.Int32> LastEventParity
        {
            get { return GetValue<System.Nullable<System.Int32>>(LastEventParityProperty); }
            set { SetValue<System.Nullable<System.Int32>>(LastEventParityProperty, value); }
        }

        public System.Nullable<System.Boolean> ExistCovering
        {
            get { return GetValue<System.Nullable<System.Boolean>>(ExistCoveringProperty); }
            set { SetValue<System.Nullable<System.Boolean>>(ExistCoveringProperty, value); }
        }

        public System.Nullable<System.Int32> CoveringNo
        {
            get { return GetValue<System.Nullable<System.Int32>>(CoveringNoProperty); }
            set { SetValue<System.Nullable<System.Int32>>(CoveringNoProperty, value); }
        }

        public System.Guid CoveringId
        {
            get { return GetValue<System.Guid>(CoveringIdProperty); }
            set { SetValue<System.Guid>(CoveringIdProperty, value); }
        }

        public System.Nullable<System.DateTime> CoveringDate
        {
            get { return GetValue<System.Nullable<System.DateTime>>(CoveringDateProperty); }
            set { SetValue<System.Nullable<System.DateTime>>(CoveringDateProperty, value); }
        }

        public System.Guid CoveringTypeId
        {
            get { return GetValue<System.Guid>(CoveringTypeIdProperty); }
            set { SetValue<System.Guid>(CoveringTypeIdProperty, value); }
        }

        /// <summary>
        /// The getter returns whatever list the base holds for Boars. The Boar1 to Boar4 getters
        /// call Count on it directly, so they need a list here, even an empty one.
        /// </summary>
        public IList<System.String> Boars
        {
            get { return GetValue<IList<System.String>>(BoarsProperty); }
            set { SetValue<IList<System.String>>(BoarsProperty, value); }
        }

        public System.String BoarBreedCode
        {
            get { return GetValue<System.String>(BoarBreedCodeProperty); }
            set { SetValue<System.String>(BoarBreedCodeProperty, value); }
        }

        public System.Nullable<System.Int32> CoveringParity
        {
            get { return GetValue<System.Nullable<System.Int32>>(CoveringParityProperty); }
            set { SetValue<System.Nullable<System.Int32>>(CoveringParityProperty, value); }
        }

        public System.Nullable<System.Guid> CoveringBatchId
        {
            get { return GetValue<System.Nullable<System.Guid>>(CoveringBatchIdProperty); }
            set { SetValue<System.Nullable<System.Guid>>(CoveringBatchIdProperty, value); }
        }

        public System.Nullable<Lanlavik.Porc.Core.Common.DayMoment> CoveringDayMoment
        {
            get { return GetValue<System.Nullable<Lanlavik.Porc.Core.Common.DayMoment>>(CoveringDayMomentProperty); }
            set { SetValue<System.Nullable<Lanlavik.Porc.Core.Common.DayMoment>>(CoveringDayMomentProperty, value); }
        }

        /// <summary>
        /// Read-only: only a getter is generated for reference columns, so the remark values are
        /// reached and changed through the returned RemarkValuesView.
        /// </summary>
        public RemarkValuesView CoveringRemarkValues
        {
            get { return GetValue<RemarkValuesView>(CoveringRemarkValuesProperty); }
        }

        public System.Nullable<System.Guid> FarrowingId
        {
            get { return GetValue<System.Nullable<System.Guid>>(FarrowingIdProperty); }
            set { SetValue<System.Nullable<System.Guid>>(FarrowingIdProperty, value); }
        }

        /// <summary>
        /// Same read-only reference pattern as CoveringRemarkValues, for the farrowing's remark
        /// values.
        /// </summary>
        public RemarkValuesView FarrowingRemarkValues
        {
            get { return GetValue<RemarkValuesView>(FarrowingRemarkValuesProperty); }
        }

        public IList<System.Guid> SowsGroupIds
        {
            get { return GetValue<IList<System.Guid>>(SowsGroupIdsProperty); }
            set { SetValue<IList<System.Guid>>(SowsGroupIdsProperty, value); }
        }

        public System.Nullable<System.Guid> LocalizationId
        {
            get { return GetValue<System.Nullable<System.Guid>>(LocalizationIdProperty); }
            set { SetValue<System.Nullable<System.Guid>>(LocalizationIdProperty, value); }
        }

        public System.Nullable<System.Guid> CoveringLocalizationId
        {
            get { return GetValue<System.Nullable<System.Guid>>(CoveringLocalizationIdProperty); }
            set { SetValue<System.Nullable<System.Guid>>(CoveringLocalizationIdProperty, value); }
        }

        public System.Nullable<System.DateTime> ExpectedDate
        {
            get { return GetValue<System.Nullable<System.DateTime>>(ExpectedDateProperty); }
            set { SetValue<System.Nullable<System.DateTime>>(ExpectedDateProperty, value); }
        }

        public System.Nullable<System.Guid> ExpectedBatchId
        {
            get { return GetValue<System.Nullable<System.Guid>>(ExpectedBatchIdProperty); }
            set { SetValue<System.Nullable<System.Guid>>(ExpectedBatchIdProperty, value); }
        }

        public System.String ExpectedBatchName
        {
            get { return GetValue<System.String>(ExpectedBatchNameProperty); }
            set { SetValue<System.String>(ExpectedBatchNameProperty, value); }
        }

        public System.Nullable<System.DateTime> ExpectedBatchDate
        {
            get { return GetValue<System.Nullable<System.DateTime>>(ExpectedBatchDateProperty); }
            set { SetValue<System.Nullable<System.DateTime>>(ExpectedBatchDateProperty, value); }
        }

        public System.String ExpectedWeekId
        {
            get { return GetValue<System.String>(ExpectedWeekIdProperty); }
            set { SetValue<System.String>(ExpectedWeekIdProperty, value); }
        }

        /// <summary>
        /// Read-only reference to the career criterion view. SowLitterCriterion below uses the same
        /// types for a separate column.
        /// </summary>
        public SowCareerResultCriterionView SowCareerCriterion
        {
            get { return GetValue<SowCareerResultCriterionView>(SowCareerCriterionProperty); }
        }

        public SowCareerResultCriterionView SowLitterCriterion
        {
            get { return GetValue<SowCareerResultCriterionView>(SowLitterCriterionProperty); }
        }

        public System.Nullable<System.Int32> SortFreeLine
        {
            get { return GetValue<System.Nullable<System.Int32>>(SortFreeLineProperty); }
            set { SetValue<System.Nullable<System.Int32>>(SortFreeLineProperty, value); }
        }
        #endregion
        #region Constantes & Variables

        /// <summary>
        /// Libelle des colonnes inseres pour le ctat FODT
        /// </summary>
        public static string ReportEmptyColumn
        {
            // Always returns null, so a report column bound to this property shows no value for
            // any row.
            get
            {
                return null;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Acc du du module de filtrage de la FODT
        /// </summary>
        public FilterWorkSheetBreedingFarrowingModule FilterModule
        {
            get
            {
                // Looked up through Module.InstanceFor on every access, with no caching here.
                // CoveringFarrowingValue can read it up to three times in one evaluation while
                // testing the selection flags.
                return Module.InstanceFor<FilterWorkSheetBreedingFarrowingModule>(FilterWorkSheetBreedingFarrowingModule.Description);
            }
        }


        /// <summary>
        /// Retourne le libelle de l'vnement le plus rcemment saisi sur la truie pour l'affichage
        /// </summary>
        public string LastEventKindDisplay
        {
            get
            {
                // Without a sow id, no label is asked for and the column shows an empty string.
                if (!GuidHelper.IsNullOrEmpty(this.SowId))
                {
                    // EntryDate.Value throws InvalidOperationException if EntryDate is null, so
                    // any row with a sow id must carry an entry date. The last event date, kind,
                    // nature and output date are passed on as nullable values, and BreederRule
                    // picks the label.
                    return BreederRule.GetLastEventKindLabel(this.EntryDate.Value, this.LastEventDate, this.LastEventKind,
                                                             this.LastEventNature, this.OutputDate);
                }
                return string.Empty;
            }
        }


        /// <summary>
        /// Retourne la date de l'vnement le plus rcemment saisi sur la truie  afficher
        /// </summary>
        public DateTime? LastEventDateDisplay
        {
            get
            {
                // Same guard as LastEventKindDisplay: with no sow id the column is null rather
                // than a date.
                if (!GuidHelper.IsNullOrEmpty(this.SowId))
                {
                    // As in LastEventKindDisplay, reading .Value requires an entry date whenever a
                    // sow id is present. The nullable last event and output dates are left for
                    // BreederRule to resolve.
                    DateTime dtEntryDate = this.EntryDate.Value;
                    return BreederRule.GetLastEventDate(dtEntryDate, this.LastEventDate, this.OutputDate);
                }
                return null;
            }
        }


        /// <summary>
        /// Retourne la Parit lors du dernier v'nement  afficher
        /// </summary>
        public string LastEventParityDisplay
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(this.SowId))
                {
                    // A missing entry parity becomes 0 before the label is built. For example,
                    // EntryParity null and LastEventParity 3 reach SowRule as (0, 3, true).
                    int iEntryParity = this.EntryParity ?? 0;
                    return SowRule.GetParityLabel(iEntryParity, this.LastEventParity, true);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Retourne la Parit lors du dernier v'nement  afficher
        /// </summary>
        public int? ParityForSort
        {
            get
            {
                // Sort counterpart of LastEventParityDisplay. It returns null with no sow id, so
                // such rows get a null sort key instead of a label.
                if (!GuidHelper.IsNullOrEmpty(this.SowId))
                {
                    // Unlike the display property, the entry parity stays nullable here, so
                    // SowRule receives null rather than 0 when it is missing. The display and sort
                    // values can therefore be built from different inputs for the same row.
                    int? iEntryParity = this.EntryParity;
                    return SowRule.GetParityForSort(iEntryParity, this.LastEventParity, true);
                }
                return null;
            }
        }

        /// <summary>
        /// Retourne le numro  exploit de la truie pour l'affichage trier
        /// </summary>
        public string RegisterNoForSort
        {
            get
            {
                // Delegates fully to BreederRule with no sow id check, so it is evaluated even
                // when RegisterNo is null or empty.
                return BreederRule.RegisterNoForSort(this.RegisterNo);
            }
        }

        /// <summary>
        /// Retourne le jour de la semaine de la monte   afficher
        /// </summary>
        public string CoveringDateDay
        {
            get
            {
                // No covering date gives an empty string, not null, so rows without a covering
                // show a blank day.
                if (this.CoveringDate.HasValue)
                {
                    // The "dddd" format produces the full weekday name in the current UI culture,
                    // such as "Monday" under an English culture, so the text changes with the
                    // user's culture.
                    return this.CoveringDate.Value.ToString("dddd", CultureInfo.CurrentCulture.DateTimeFormat);
                }
                return string.Empty;
            }
        }


        /// <summary>
        /// Retourne le magasin du verrat 1  afficher
        /// </summary>
        public string Boar1
        {
            get
            {
                // A bounds check on Count returns null instead of throwing when the list holds no
                // boars. Boar2 to Boar4 repeat this with thresholds 2, 3 and 4.
                if (this.Boars.Count < 1)
                {
                    return null;
                }
                return this.Boars[0];
            }
        }


        /// <summary>
        /// Retourne le magasin du verrat 2  afficher
        /// </summary>
        public string Boar2
        {
            get
            {
                // For example, with Boars holding two entries, Boar1 and Boar2 return them while
                // Boar3 and Boar4 return null.
                if (this.Boars.Count < 2)
                {
                    return null;
                }
                return this.Boars[1];
            }
        }


        /// <summary>
        /// Retourne le magasin du verrat 3  afficher
        /// </summary>
        public string Boar3
        {
            get
            {
                // The third boar needs at least three entries; with fewer, the column is null.
                if (this.Boars.Count < 3)
                {
                    return null;
                }
                return Boars[2];
            }
        }


        /// <summary>
        /// Retourne le magasin du verrat 4  afficher
        /// </summary>
        public string Boar4
        {
            get
            {
                // The fourth boar needs at least four entries. Entries beyond index 3 have no
                // column of their own.
                if (this.Boars.Count < 4)
                {
                    return null;
                }
                return Boars[3];
            }
        }

        /// <summary>
        /// Retourne le numro de semaine  afficher
        /// </summary>
        public string ExpectedWeekNo
        {
            get
            {
                // Both checks are needed: a null or empty id fails IsNullOrEmpty, and the Length
                // check keeps Substring(4) from throwing when the string is shorter than four
                // characters. With exactly four characters the first check passes but the Length
                // check still rejects it.
                if (!string.IsNullOrEmpty(this.ExpectedWeekId) && this.ExpectedWeekId.Length >= 5)
                {
                    // Returns everything from index 4 on. For example, a six-character id yields
                    // its last two characters, and a five-character id its last one.
                    return this.ExpectedWeekId.Substring(4);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Retourne le delai de gestion entre la date de monte et la date fixe de la semaine ou la date du jour
        /// </summary>
        public int CoveringFarrowingValue
        {
            get
            {
                // Without a covering date the result is 0, whatever the filter selection is.
                if (CoveringDate.HasValue)
                {
                    // The filter flags are tested in the order batch, week, period, so if more
                    // than one is set, batch wins. If none is set, execution falls through to the
                    // final return of 0.
                    if (FilterModule.CurrentEntity.IsBatchSelected)
                    {
                        // Batch mode counts days from the covering date to today. For example, a
                        // covering dated ten days before today gives 10. TimeSpan.Days keeps only
                        // whole days, and a covering date in the future gives a negative number.
                        return DateTime.Today.Subtract(CoveringDate.Value).Days;
                    }
                    else if (FilterModule.CurrentEntity.IsWeekSelected)
                    {
                        //Date fixe = Date de debut de semaine
                        DateTime dtReferenceDateFrom = PODateHelper.GetFirstDayOfWeek(ExpectedDate.GetValueOrDefault(), ClientContext.Current.InstalledLicence.Country);
                        // The count runs from the covering date to the week's first day. For
                        // example, a covering 30 days before that first day gives 30, and a
                        // covering after it gives a negative value.
                        return dtReferenceDateFrom.Subtract(CoveringDate.Value).Days;
                    }
                    else if (FilterModule.CurrentEntity.IsPeriodSelected)
                    {
                        //Date fixe = Date de debut de periode
                        DateTime dtReferenceDateFrom = FilterModule.CurrentEntity.DateFrom.GetValueOrDefault();
                        // Same subtraction as the week case, against the period start. A covering
                        // 14 days before DateFrom yields 14.
                        return dtReferenceDateFrom.Subtract(CoveringDate.Value).Days;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Retourne la localisation actuelle de la truie au format lisible
        /// </summary>
        public string LocalizationFullPathCode
        {
            get
            {
                // Starts empty, so the empty string is returned both when no localization id is
                // set and when the provider call does not succeed.
                string curLocalization = string.Empty;
                if (!GuidHelper.IsNullOrEmpty(LocalizationId))
                {
                    // The provider module is resolved and queried on every read of this property,
                    // with no caching in this view. Each evaluation of the column for a row makes
                    // its own lookup.
                    BusinessResult<string> fullPathCodeResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(this.LocalizationId.GetValueOrDefault());
                    // The result goes through CheckBusinessResult first. The path code itself is
                    // only used when IsSuccess is true; otherwise the empty default is kept.
                    CheckBusinessResult(fullPathCodeResult);
                    if (fullPathCodeResult.IsSuccess)
                        curLocalization = fullPathCodeResult.Value;
                }

                return curLocalization;
            }
        }

        /// <summary>
        /// Retourne la locazion de monte au format lisible
        /// </summary>
        public string CoveringLocalizationFullPathCode
        {
            get
            {
                // Same lookup as LocalizationFullPathCode, applied to the covering localization id
                // instead of the current one.
                string curLocalization = string.Empty;
                if (!GuidHelper.IsNullOrEmpty(CoveringLocalizationId))
                {
                    // One provider call per read, keyed by the covering localization id.
                    // GetValueOrDefault is reached only after GuidHelper has reported the id as
                    // neither null nor empty.
                    BusinessResult<string> fullPathCodeResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(this.CoveringLocalizationId.GetValueOrDefault());
                    CheckBusinessResult(fullPathCodeResult);
                    // On a failed result the empty string from the start of the getter is
                    // returned, matching the case where no covering localization is set.
                    if (fullPathCodeResult.IsSuccess)
                        curLocalization = fullPathCodeResult.Value;
                }

                return curLocalization;
            }
        }

        #endregion
    }
}

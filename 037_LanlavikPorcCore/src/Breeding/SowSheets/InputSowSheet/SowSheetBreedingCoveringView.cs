using System;
using System.Linq;
using System.Windows;

using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Rights;

using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using System.Linq;
using System.Windows.Media;
using Lanlavik.Data;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    public class SowSheetBreedingCoveringView : SowSheetBreedingEventView<SowSheetBreedingCovering>
    {
        #region Fields

        private DateTime? _coveringDateInitFake;

        #endregion

        #region Internal lookups

        #region CoveringTypeLookup

        private static void CoveringTypeLookup_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeParam> e)
        {
            e.Params.OnlyVisible = true;
        }
        #endregion

        #region BoarBreedLookupInMainView
        private static void SowSheetBreedingCoveringView_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Lists.BreedParam> e)
        {
            e.Params.OnlyVisible = true;
        }
        #endregion

        #endregion

        #region Initialisation

        static SowSheetBreedingCoveringView()
        {
            // External Lookups
            LookupCoveringTypeModule.LookupEvents[CoveringTypeIdProperty].Initialize += CoveringTypeLookup_Initialize;
            LookupBreedModule.LookupEvents[BoarBreedIdProperty].Initialize += SowSheetBreedingCoveringView_Initialize;

            SowSheetBreedingCoveringViewInstance.Edit += new EventHandler<EntityInstancePropertyBaseEventArgs<SowSheetBreedingCovering, SowSheetBreedingCoveringView>>(SowSheetBreedingCoveringViewInstance_Edit);

            BoarId1Property.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowSheetBreedingCovering, SowSheetBreedingCoveringView, Guid?>>(BoarIdProperty_Changed);
            BoarId2Property.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowSheetBreedingCovering, SowSheetBreedingCoveringView, Guid?>>(BoarIdProperty_Changed);
            BoarId3Property.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowSheetBreedingCovering, SowSheetBreedingCoveringView, Guid?>>(BoarIdProperty_Changed);
            BoarId4Property.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowSheetBreedingCovering, SowSheetBreedingCoveringView, Guid?>>(BoarIdProperty_Changed);

            // Init internal Lookups
            LookupBoarModule.LookupEvents[BoarId1Property].Initialize += BoarLookup_Initialize;
            LookupBoarModule.LookupEvents[BoarId2Property].Initialize += BoarLookup_Initialize;
            LookupBoarModule.LookupEvents[BoarId3Property].Initialize += BoarLookup_Initialize;
            LookupBoarModule.LookupEvents[BoarId4Property].Initialize += BoarLookup_Initialize;
            LookupBatchBreedingEventModule.LookupEvents[BatchIdProperty].Initialize += BatchBreedingEventLookup_Initialize;
            LookupThirdModule.LookupEvents[OperatorThirdIdProperty].Initialize += ThirdLookup_Initialize;
        }

        /// <summary>
        /// Gestion du changement des verrats : si un verrat est saisi, la race est réinitialisée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void BoarIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingCovering, SowSheetBreedingCoveringView, Guid?> e)
        {
            if (e.EntityView.BoarId1.HasValue || e.EntityView.BoarId2.HasValue || e.EntityView.BoarId3.HasValue || e.EntityView.BoarId4.HasValue)
            {
                e.EntityView.BoarBreedId = null;
            }
        }

        public SowSheetBreedingCoveringView()
        {
        }

        static void SowSheetBreedingCoveringViewInstance_Edit(object sender, EntityInstancePropertyBaseEventArgs<SowSheetBreedingCovering, SowSheetBreedingCoveringView> e)
        {
            e.EntityView.IsReal = true;
        }

        private static void BatchBreedingEventLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchBreedingEventParams> e)
        {
            // La recherche est levée avec la vue à laquelle elle est liée comme émetteur.
            var view = sender as SowSheetBreedingCoveringView;
            if (view == null)
                return;
            e.Params.Id = view.Id;
            e.Params.ProductionUnitId = view.ProductionUnitId;
            e.Params.Kind = view.Kind;
            e.Params.Nature = view.Nature;
            e.Params.BatchId = view.BatchId;
            e.Params.CoveringDate = view.EventDate;
            e.Params.FarrowingDate = null;
            e.Params.WeaningDate = null;
            e.Params.PreviousBatchId = null;
        }

        private static void BoarLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BoarLookupParams> e)
        {
            var view = sender as SowSheetBreedingCoveringView;
            if (view == null)
                return;
            CoveringTypeBoarOrigin? boarOrigin = null;
            if (view.CoveringTypeId != null)
            {
                // cet appel au DataProvider est fait via le module pour préserver le cache client
                BusinessResult<Lanlavik.Porc.Core.Breeding.Lists.CoveringType> loadResult = view.Module.InstanceFor<Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeDataProvider>(Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeDataProvider.Description).LoadCoveringType((Guid)view.CoveringTypeId);
                if (loadResult.IsSuccess && loadResult.Value != null)
                {
                    boarOrigin = loadResult.Value.BoarOrigin;
                }
            }
            LookupBoarModule.InitializeFilterParam(view.ProductionUnitId, e.Params, boarOrigin, view.EventDate);
        }

        private static void ThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            var view = sender as SowSheetBreedingCoveringView;
            if (view == null)
                return;
            e.Params.FarmId = view.CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Worker);
            e.Params.ThirdTypes.Add(ThirdType.TechnicalOperator);
            e.Params.OnlyVisible = true;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
        }

        #endregion

        #region Properties

        #region BoarBreedRightType

        /// <summary>
        /// Gets the boars breed right type.
        /// </summary>
        /// <value>The boars breed right type.</value>
        [DependOn(@"BoarId1")]
        [DependOn(@"BoarId2")]
        [DependOn(@"BoarId3")]
        [DependOn(@"BoarId4")]
        [DependOn("EventDate")]
        public RightType BoarBreedRightType
        {
            get
            {
                RightType rightType = RightType.Invisible;
                PreferenceInputProductionUnit preferenceInputProductionUnit = BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(ProductionUnitId);

                if (preferenceInputProductionUnit.IsInputBreed)
                {
                    rightType = RightType.Authorized;
                    // on met les races en obligatoire en modif s'il y a des verrats
                    if (BoarId1 != null || BoarId2 != null || BoarId3 != null || BoarId4 != null)
                        rightType = RightType.Mandatory;
                }
                // s'il y a des tatouages et si préférence à oui, alors on met les races en obligatoire
                if (rightType == RightType.Authorized && preferenceInputProductionUnit.IsTattooingWithoutCrossBreed == false)
                {
                    UISowSheetView parentView = ParentView as UISowSheetView;
                    if (parentView != null)
                    {
                        SowSheetBreedingFarrowing farrowing = parentView.UpdatingEntity.BreedingEvents.FirstOrDefault(item => item.Parity == Parity && item.Kind == BreedingEventKind.Farrowing) as SowSheetBreedingFarrowing;
                        if (farrowing != null && farrowing.ExistBreederTattooing)
                        {
                            // si la date de sevrage est la plus grande alors c'est sur elle qu'il faut saisir
                            SowSheetBreedingEvent lastFarrowingEvent = parentView.UpdatingEntity.BreedingEvents.Where(item => item.Kind == BreedingEventKind.Weaning && item.Parity == Parity.Value).OrderByDescending(item => item.EventDate).FirstOrDefault();
                            if (lastFarrowingEvent != null && lastFarrowingEvent.Id == this.Id)
                                rightType = RightType.Mandatory;
                        }
                    }
                }

                return rightType;
            }
        }

        /// <summary>
        /// Gestion du droit d'accès du verrat : obligatoire
        /// s'il y a des tatouages sur la portée, sinon le verrat reste accessible
        /// </summary>
        public RightType BoarRightType
        {
            get
            {
                RightType rightType = RightType.Authorized;

                // s'il y a des tatouages et si préférence à oui, alors on met les verrats en obligatoire
                if (BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(ProductionUnitId).IsTattooingWithoutCrossBreed == false)
                {
                    UISowSheetView parentView = ParentView as UISowSheetView;
                    if (parentView != null)
                    {
                        SowSheetBreedingFarrowing farrowing = parentView.UpdatingEntity.BreedingEvents.FirstOrDefault(item => item.Parity == Parity && item.Kind == BreedingEventKind.Farrowing) as SowSheetBreedingFarrowing;
                        if (farrowing != null && farrowing.ExistBreederTattooing)
                        {
                            // si la date de sevrage est la plus grande alors c'est sur elle qu'il faut saisir
                            SowSheetBreedingEvent lastFarrowingEvent = parentView.UpdatingEntity.BreedingEvents.Where(item => item.Kind == BreedingEventKind.Weaning && item.Parity == Parity.Value).OrderByDescending(item => item.EventDate).FirstOrDefault();
                            if (lastFarrowingEvent != null && lastFarrowingEvent.Id == this.Id)
                                rightType = RightType.Mandatory;
                        }
                    }
                }
                return rightType;
            }
        }

        #endregion
        #region BoarBreedToolTipEnabled

        /// <summary>
        /// Indique s'il faut afficher le tooltip du control BoarBreed
        /// </summary>
        [DependOn("BoarBreedRightType")]
        public bool BoarBreedToolTipEnabled
        {
            get
            {
                return BoarBreedRightType == RightType.Mandatory;
            }
        }

        #endregion

        #region MomentAndBoarBreedRightType

        /// <summary>
        /// Gets the moment and boars breed right type.
        /// </summary>
        /// <value>The moment and boars breed right type.</value>
        [DependOn("BoarBreedRightType")]
        public RightType MomentAndBoarBreedRightType
        {
            get
            {
                RightType mandatory = BoarBreedRightType;

                if (mandatory == RightType.Invisible)
                {
                    mandatory = (Module as InputSowSheetModule).PreferenceInputProductionUnit.IsInputCoveringMoment ? RightType.Authorized : RightType.Invisible;
                }
                else
                {
                    if (mandatory == RightType.Mandatory)
                    {
                        mandatory = RightType.Authorized;
                    }
                }
                return mandatory;
            }
        }

        #endregion

        #region DetailLabel

        /// <summary>
        /// Gets the detail label.
        /// </summary>
        /// <value>The detail label.</value>
        [DependOn("CoveringTypeId")]
        [DependOn("DayMoment")]
        public string DetailLabel
        {
            get
            {
                string coveringTypeName = string.Empty;
                if (CoveringTypeId != null)
                {
                    // cet appel au DataProvider est fait via le module pour préserver le cache client
                    BusinessResult<Lanlavik.Porc.Core.Breeding.Lists.CoveringType> loadResult = Module.InstanceFor<Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeDataProvider>(Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeDataProvider.Description).LoadCoveringType((Guid)CoveringTypeId);
                    if (loadResult.IsSuccess && loadResult.Value != null)
                    {
                        coveringTypeName = loadResult.Value.Name;
                    }
                }
                return SowSheetRule.GetBreedingEventDetailLabel(UpdatingEntity, coveringTypeName, false);
            }
        }

        /// <summary>
        /// Gets the event image.
        /// </summary>
        /// <value>The event image.</value>
        [DependOn("Kind")]
        public override DrawingImage EventImage
        {
            get
            {
                return Lanlavik.Progiciel.Windows.Application.Current.FindResource("IconeSaillieNaturelle") as DrawingImage;
            }
        }

        /// <summary>
        /// Gets/Sets the theorical date of the covering
        /// </summary>

        public DateTime? CoveringDateInitFake
        {

            get
            {
                if (_coveringDateInitFake == null)
                    return CoveringDateInit;
                else
                    return _coveringDateInitFake;
            }

            set
            {
                _coveringDateInitFake = value;
            }
        }


        /// <summary>
        /// Gets the theorical date of the covering
        /// </summary>

        public DateTime CoveringDateInit
        {

            get
            {
                DateTime? date = null;
                UISowSheetView parentView = ParentView as UISowSheetView;

                if (parentView != null)
                {
                    date = SowSheetRule.GetCoveringDateParityInit(Parity, parentView.FarmIdentity.BirthDate.Value, parentView.CurrentPUIdentity.UpdatingEntity.Entry.EventDate.Value, parentView.CurrentPUIdentity.UpdatingEntity.Entry.Nature, parentView.UpdatingEntity.BreedingEvents.Where(item => item.Id != Id).ToList(), BreedingPreferenceContext.DefaultContext.PreferenceLimit, BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue((Guid)CurrentNavigationContext.ProductionUnitId), DateTime.Today);
                }

                return date ?? DateTime.Today;
            }
        }

        #endregion

        #endregion

        #region Fields

        #region CoveringTypeId

        /// <summary>
        /// Define the input property description metadata.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView, Nullable<Guid>> CoveringTypeIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView, Nullable<Guid>>("CoveringTypeId");

        #endregion

        #region Boar 1

        /// <summary>
        /// Define the input property description metadata.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView, Nullable<Guid>> BoarId1Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView, Nullable<Guid>>("BoarId1");

        #endregion

        #region Boar 2

        /// <summary>
        /// Define the input property description metadata.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView, Nullable<Guid>> BoarId2Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView, Nullable<Guid>>("BoarId2");

        #endregion

        #region Boar 3

        /// <summary>
        /// Define the input property description metadata.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView, Nullable<Guid>> BoarId3Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView, Nullable<Guid>>("BoarId3");

        #endregion

        #region Boar 4

        /// <summary>
        /// Define the input property description metadata.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView, Nullable<Guid>> BoarId4Property = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView, Nullable<Guid>>("BoarId4");

        #endregion

        #region Operator Third

        /// <summary>
        /// Define the input property description metadata.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView, Nullable<Guid>> OperatorThirdIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView, Nullable<Guid>>("OperatorThirdId");

        #endregion

        #region DayMoment

        /// <summary>
        /// Define the input property description metadata.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView, Nullable<DayMoment>> DayMomentProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView, Nullable<DayMoment>>("DayMoment");

        #endregion

        #region SowSheetBreedingCoveringViewInstance

        /// <summary>
        /// Define the input property description metadata.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView> SowSheetBreedingCoveringViewInstance = new EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView>();

        #endregion

        #region BoarBreedId

        /// <summary>
        /// Define the input property description metadata.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView, Nullable<Guid>> BoarBreedIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.SowSheets.SowSheetBreedingCovering, Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreedingCoveringView, Nullable<Guid>>("BoarBreedId");

        #endregion
        #endregion
        #region Entity values


        #region CoveringTypeId

        /// <summary>
        /// Gets or sets the covering type identifier.
        /// </summary>
        /// <value>The covering type identifier.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> CoveringTypeId
        {
            get
            {
                return GetValue<Nullable<Guid>>(CoveringTypeIdProperty) ;
            }
            set
            {
                SetValue<Nullable<Guid>>(CoveringTypeIdProperty, value);
            }
        }
        #endregion
        #region Boar 1

        /// <summary>
        /// Gets or sets the boar identifier 1.
        /// </summary>
        /// <value>The boar identifier 1.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> BoarId1
        {
            get
            {
                return GetValue<Nullable<Guid>>(BoarId1Property) ;
            }
            set
            {
                SetValue<Nullable<Guid>>(BoarId1Property, value);
            }
        }
        #endregion
        #region Boar 2

        /// <summary>
        /// Gets or sets the boar identifier 2.
        /// </summary>
        /// <value>The boar identifier 2.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> BoarId2
        {
            get
            {
                return GetValue<Nullable<Guid>>(BoarId2Property) ;
            }
            set
            {
                SetValue<Nullable<Guid>>(BoarId2Property, value);
            }
        }
        #endregion
        #region Boar 3

        /// <summary>
        /// Gets or sets the boar identifier 3.
        /// </summary>
        /// <value>The boar identifier 3.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> BoarId3
        {
            get
            {
                return GetValue<Nullable<Guid>>(BoarId3Property) ;
            }
            set
            {
                SetValue<Nullable<Guid>>(BoarId3Property, value);
            }
        }
        #endregion
        #region Boar 4

        /// <summary>
        /// Gets or sets the boar identifier 4.
        /// </summary>
        /// <value>The boar identifier 4.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> BoarId4
        {
            get
            {
                return GetValue<Nullable<Guid>>(BoarId4Property) ;
            }
            set
            {
                SetValue<Nullable<Guid>>(BoarId4Property, value);
            }
        }
        #endregion
        #region Operator Third

        /// <summary>
        /// Gets or sets the operator third identifier.
        /// </summary>
        /// <value>The operator third identifier.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> OperatorThirdId
        {
            get
            {
                return GetValue<Nullable<Guid>>(OperatorThirdIdProperty) ;
            }
            set
            {
                SetValue<Nullable<Guid>>(OperatorThirdIdProperty, value);
            }
        }
        #endregion
        #region DayMoment

        /// <summary>
        /// Gets or sets the day moment.
        /// </summary>
        /// <value>The day moment.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<DayMoment> DayMoment
        {
            get
            {
                return GetValue<Nullable<DayMoment>>(DayMomentProperty) ;
            }
            set
            {
                SetValue<Nullable<DayMoment>>(DayMomentProperty, value);
            }
        }
        #endregion
        #region BoarBreedId

        /// <summary>
        /// Gets or sets the boar breed identifier.
        /// </summary>
        /// <value>The boar breed identifier.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> BoarBreedId
        {
            get
            {
                return GetValue<Nullable<Guid>>(BoarBreedIdProperty) ;
            }
            set
            {
                SetValue<Nullable<Guid>>(BoarBreedIdProperty, value);
            }
        }
        #endregion
        #endregion
    }
}

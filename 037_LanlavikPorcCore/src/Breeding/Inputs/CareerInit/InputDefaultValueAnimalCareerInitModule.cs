/*
 * Edits the default-value entity used for animal career initialization. Initialize stores that
 * entity as CurrentEntity and clears its additional-number fields when the farm preference turns
 * that input off. It also subscribes to the breed, third and covering-type added notifiers, so a
 * newly added item's Id is written into the current item. The birth-third lookup is limited to
 * visible birth-place storage sites of the current farm. Static right properties turn input-farm
 * preferences into visibility rights.
 */
#region Using

using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.Inputs.CareerInit.InputDefaultValueAnimalCareerInit;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit
{
    /// <summary>
    /// Module for an InputDefaultValue
    /// </summary>
    public class InputDefaultValueAnimalCareerInitModule : POInputItemModule<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView>
    {
        #region Public Properties

        /// <summary>
        /// Description of the module
        /// </summary>
        public static readonly ObjectDescription<InputDefaultValueAnimalCareerInitModule> InputDefaultValueAnimalCareerInitModuleDescription = new ObjectDescription<InputDefaultValueAnimalCareerInitModule>(ObjectScope.Module);

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor
        /// </summary>
        public InputDefaultValueAnimalCareerInitModule()
            : base(UIModuleBaseOptions.ReadOnly)
        {
            #region DefaultValueAnimalCareerInitViewInstance init
            // The event belongs to a shared static view instance, so each module constructed
            // attaches its own handler, and each firing gives the view this module's navigation
            // context.
            DefaultValueAnimalCareerInitView.DefaultValueAnimalCareerInitViewInstance.Initialized += DefaultValueAnimalCareerInitViewInstance_Initialized;
            #endregion
        }

        private void DefaultValueAnimalCareerInitViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView> e)
        {
            // Affecte le context de navigation
            e.EntityView.CurrentNavigationContext = CurrentNavigationContext;
        }
        #endregion
        #region Lookups

        /// <summary>
        /// Fills the lookup parameters for the birth-third property. FarmId.Value requires the
        /// navigation context to hold a farm id.
        /// </summary>
        private void ThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
            // ThirdTypes is added to, so types already in the list remain, while ThirdFunctions is
            // replaced by a new one-element list.
            e.Params.ThirdTypes.Add(ThirdType.StorageSite);
            e.Params.OnlyVisible = true;
            e.Params.ThirdFunctions = new List<ThirdFunction>
                { ThirdFunction.BirthPlace };
        }

        #endregion

        #region Rights

        /// <summary>
        /// Gets the visibility type for animal additional No.
        /// </summary>
        public static RightType InputAdditionalNoRightType
        {
            get { return RightTypeHelper.VisibilityToRightType(UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IsInputAdditionalNo); }
        }

        /// <summary>
        /// Gets the visibility type for animal French identification.
        /// </summary>
        public static RightType FrenchIdentificationRightType
        {
            // French and Free rights compare the same IdentificationKind, so for any one
            // preference at most one of these two is visible.
            get { return RightTypeHelper.VisibilityToRightType(UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.French); }
        }

        /// <summary>
        /// Gets the visibility type for animal free identification.
        /// </summary>
        public static RightType FreeIdentificationRightType
        {
            get { return RightTypeHelper.VisibilityToRightType(UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.Free); }
        }

        #endregion
        #region Methods

#pragma warning disable 618

        /// <summary>
        ///  Initialize the input default value view instance when this view instance is initialized
        /// </summary>
        /// <param name="entity"></param>
        public void Initialize(
            DefaultValueAnimalCareerInit entity
            )
        {
            // Attaches the farm and birth-place filter to the shared lookup events for
            // BirthThirdIdProperty, so opening that lookup receives these parameters.
            Lanlavik.Porc.Core.Thirds.LookupThirdModule.LookupEvents[DefaultValueAnimalCareerInitView.BirthThirdIdProperty].Initialize += ThirdLookup_Initialize;
            if (entity == null)
                throw new ArgumentNullException("entity");

            // When the farm takes no additional number, the entity's additional-number parts and
            // register-number flag are cleared before it becomes the current entity.
            if (UIContextBase<BreedingPreferenceContext>.DefaultContext.BreedingPreference.PreferenceInputFarm.IsInputAdditionalNo == false)
            {
                entity.AdditionalNoCountryCode = null;
                entity.AdditionalNoFirstField = null;
                entity.AdditionalNoSecondField = null;
                entity.IsRegisterNoInAdditionalNo = false;
            }

            CurrentEntity = entity;

            // Each notifier is fetched by its description; when an added breed, third or covering
            // type is notified, the matching handler below writes its Id into the current item.
            InstanceFor<UINotifier<UINotifierAddedEventArgs<Breed>>>(UINotifierDescriptions.BreedAddedUINotifierDescription).Notified += AddBreed_Notified;

            InstanceFor<UINotifier<UINotifierAddedEventArgs<Third>>>(UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += Addthird_Notified;

            InstanceFor<UINotifier<UINotifierAddedEventArgs<CoveringType>>>(UINotifierDescriptions.CoveringTypeAddedUINotifierDescription
                            ).Notified += AddCoveringType_Notified;
        }

#pragma warning restore 618

        /// <summary>
        /// BeginEdit comes before the assignment, so the change is made inside an edit; for
        /// example, a notified breed with Id 12 sets BreedId to 12.
        /// </summary>
        private void AddBreed_Notified(object sender, UINotifierAddedEventArgs<Breed> e)
        {
            CurrentItem.BeginEdit();

            CurrentItem.BreedId = e.Value.Id;
        }

        private void Addthird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
        {
            // Only a third that has the BirthPlace function and carries a PropertyCaller is taken.
            // A third without BirthPlace, or with a null PropertyCaller, leaves BirthThirdId
            // unchanged and starts no edit.
            if (e.Value.ThirdFunctions.Contains(ThirdFunction.BirthPlace)
                && (e.PropertyCaller != null))
            {

                CurrentItem.BeginEdit();

                CurrentItem.BirthThirdId = e.Value.Id;
            }
        }

        private void AddCoveringType_Notified(object sender, UINotifierAddedEventArgs<CoveringType> e)
        {
            CurrentItem.BeginEdit();

            CurrentItem.CoveringTypeId = e.Value.Id;
        }

        #endregion

        #region Tools

        ///<summary>
        ///Gets the current preference input for the production unit selected
        ///</summary>
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            // The preference is looked up again on each read. ProductionUnitId.Value requires the
            // navigation context to hold a production unit id.
            get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value); }
        }

        #endregion

    }
}

using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Members of the sow sheet module that its other parts name.
    /// </summary>
    public partial class InputSowSheetModule
    {
        /// <summary>
        /// The sheet reloaded after a save (identity, parity or health), null when none is due.
        /// </summary>
        private SowSheet _sowSheetAfterSave;

        /// <summary>
        /// The event selected before a parity save, selected again once the sheet is reloaded.
        /// </summary>
        private Guid? _lastBreedingEventIdBeforeSave;

        /// <summary>
        /// Gets or sets the tab shown (<see cref="SowSheetTabIdentity"/>, <see cref="SowSheetTabParity"/>...).
        /// </summary>
        public int CurrentTabItem
        {
            get { return GetValue(CurrentTabItemProperty); }
            set { SetValue(CurrentTabItemProperty, value); }
        }

        /// <summary>
        /// Gets or sets the breeding preference context.
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get { return GetValue(_breedingPreferenceContextProperty); }
            set
            {
                SetValue(_breedingPreferenceContextProperty, value);
                // Flipping the flag is what reloads the sow and refreshes what depends on the preferences.
                BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
            }
        }

        private static void BreedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UISowSheet>, InputSowSheetModule, BreedingPreferenceContext> e)
        {
            e.EntityView.BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
        }

        /// <summary>
        /// Gets or sets true if the breeding preference context has changed (its value has no meaning).
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }

        /// <summary>
        /// Gets the input preferences of the navigation's production unit.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value); }
        }

        /// <summary>
        /// Gets the limits of the breeding preferences.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public PreferenceLimit PreferenceLimit
        {
            get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit; }
        }

        /// <summary>
        /// Gets the right of the tattooing command: that of the tattooing input function.
        /// </summary>
        public RightType TattooingCommandRightType
        {
            get { return FunctionManager.Instance.GetFunction("Ribbon_Re_Genetic_InputTattooingFarrowing").RightType; }
        }

        /// <summary>
        /// A breed added from the sow's identity becomes her breed.
        /// </summary>
        private void AddBreed_Notified(object sender, UINotifierAddedEventArgs<Breed> e)
        {
            if (CurrentItem != null)
            {
                CurrentItem.FarmIdentity.BeginEdit();
                CurrentItem.FarmIdentity.BreedId = e.Value.Id;
            }
        }

        /// <summary>
        /// A third added from the entry (origin) or the output (recipient) of the current unit is set on the field that asked.
        /// </summary>
        private void AddThird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
        {
            if (CurrentItem == null || e.PropertyCaller == null)
            {
                return;
            }
            SowSheetBreedingEntryView entry = CurrentItem.CurrentPUIdentity.Entry as SowSheetBreedingEntryView;
            if (entry != null && e.PropertyCaller == SowSheetBreedingEntryView.OriginThirdIdProperty)
            {
                entry.BeginEdit();
                entry.OriginThirdId = e.Value.Id;
            }
            if (e.PropertyCaller == SowSheetBreedingOutputView.RecipientThirdIdProperty)
            {
                CurrentItem.CurrentPUIdentity.Output.BeginEdit();
                CurrentItem.CurrentPUIdentity.Output.RecipientThirdId = e.Value.Id;
            }
        }

        /// <summary>
        /// A covering type added from a covering of the sheet becomes its covering type.
        /// </summary>
        private void AddCoveringType_Notified(object sender, UINotifierAddedEventArgs<CoveringType> e)
        {
            SowSheetBreedingCoveringView covering = CurrentItem == null ? null : CurrentItem.BreedingEvents.CurrentItem as SowSheetBreedingCoveringView;
            if (covering != null)
            {
                covering.BeginEdit();
                covering.CoveringTypeId = e.Value.Id;
            }
        }

        /// <summary>
        /// An AI boar added from a covering of the sheet is set on the boar field that asked.
        /// </summary>
        private void AddBoarAI_Notified(object sender, UINotifierAddedEventArgs<BoarAI> e)
        {
            SowSheetBreedingCoveringView covering = CurrentItem == null ? null : CurrentItem.BreedingEvents.CurrentItem as SowSheetBreedingCoveringView;
            if (covering != null && e.PropertyCaller != null)
            {
                covering.BeginEdit();
                if (e.PropertyCaller == SowSheetBreedingCoveringView.BoarId1Property)
                {
                    covering.BoarId1 = e.Value.Id;
                }
                if (e.PropertyCaller == SowSheetBreedingCoveringView.BoarId2Property)
                {
                    covering.BoarId2 = e.Value.Id;
                }
                if (e.PropertyCaller == SowSheetBreedingCoveringView.BoarId3Property)
                {
                    covering.BoarId3 = e.Value.Id;
                }
                if (e.PropertyCaller == SowSheetBreedingCoveringView.BoarId4Property)
                {
                    covering.BoarId4 = e.Value.Id;
                }
            }
        }
    }
}

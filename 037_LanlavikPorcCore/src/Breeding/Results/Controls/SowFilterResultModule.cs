/*
 * Configures the sow result filter. A handler shared by the whole type turns each change of the
 * breeding preference context property into a toggle of the current item's own flag. After
 * initialization, two lookup modules are given their parameters whenever they initialize. Remark
 * list lookups are bound to the remark behind the requesting filter field and to the sow result
 * concept. Boolean remark lookups only have preview turned off.
 */
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Results.Controls
{
    public class SowFilterResultModule : POFilterBreedingModule<SowFilterResult, SowFilterResultView>
    {
        #region - Description -
        public new static readonly ObjectDescription<SowFilterResultModule> Description =
            new ObjectDescription<SowFilterResultModule>(ObjectScope.View);
        #endregion

        #region - BreedingPreferenceContextChanged -
        /// <summary>
        /// The flag handler is attached once for the type; it runs on the module whose flag flipped.
        /// </summary>
        static SowFilterResultModule()
        {
            BreedingPreferenceContextChangedProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Windows.Data.ItemOfEntity<SowFilterResult>, POFilterBreedingModule<SowFilterResult, SowFilterResultView>, bool>>(BreedingPreferenceContextChangedProperty_Changed);
        }

        private static void BreedingPreferenceContextChangedProperty_Changed(object sender,
                Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Windows.Data.ItemOfEntity<SowFilterResult>, POFilterBreedingModule<SowFilterResult, SowFilterResultView>, bool> e)
        {
            // Inverting the item's flag rather than setting it means each notification changes its
            // value.
            e.EntityView.CurrentItem.BreedingPreferenceContextChanged = !e.EntityView.CurrentItem.BreedingPreferenceContextChanged;
        }
        #endregion

        #region IUIModule members

        public override void OnInitialized()
        {
            base.OnInitialized();

            // Initialisation du module
            this.LookupRemarkListValue.Initialize += new EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<RemarkListValueParams>>(LookupRemarkListValueModule_Initialize);
            this.LookupRemarkBooleanListValue.Initialize += new EventHandler<InitializeLookupModuleEventArgs<RemarkBooleanListValueParams>>(LookupRemarkBooleanListValueModule_Initialize);
        }

        private static void LookupRemarkListValueModule_Initialize(object sender, InitializeLookupModuleEventArgs<RemarkListValueParams> e)
        {
            Lanlavik.Data.AdvancedFilter.FilterField field = sender as Lanlavik.Data.AdvancedFilter.FilterField;

            // The remark parameters are filled only when the sender is a FilterField; for any
            // other sender they are left untouched.
            if (field != null)
            {
                e.Params.ConceptKind = RemarkConceptKind.SowResult;
                e.Params.IsPreviewed = false;
                // The field Id must be text in a Guid format, such as 32 hex digits grouped with
                // hyphens; any other text makes the Guid constructor throw a FormatException.
                e.Params.RemarkId = new Guid(field.Id);
            }
        }

        private static void LookupRemarkBooleanListValueModule_Initialize(object sender, InitializeLookupModuleEventArgs<RemarkBooleanListValueParams> e)
        {
            // Applied whatever the sender is, unlike the list lookup handler, which checks for a
            // FilterField.
            e.Params.IsPreviewed = false;
        }

        #endregion
    }
}

/*
 * Edits one BreedingCovering for a caller that supplies a BreedingEntryCoveringParameter. Load
 * stores that parameter and sets CurrentEntity to a CloneableManager.DeepCopy of its Covering.
 * When the manager raises SaveExecuted, the current entity goes to the parameter's SaveHandler,
 * and the returned BusinessResult decides whether the save succeeded. A boar-added notifier writes
 * the new boar's Id into whichever of the four boar slots asked for it. The remaining read-only
 * properties turn production-unit preferences into batch visibility and the boar breed access
 * right.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntryCovering;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
	/// <summary>
	/// Module to enter a Covering.
	/// </summary>
	public class InputBreedingEntryCoveringModule : POInputItemModule<BreedingCovering, BreedingCoveringView>
	{
		/// <summary>
		/// Declared with ObjectScope.View; the entry form resolves the module through InstanceFor
		/// with this description before calling Load.
		/// </summary>
		public static readonly IObjectDescription<InputBreedingEntryCoveringModule> Description
			= new ObjectDescription<InputBreedingEntryCoveringModule>(ObjectScope.View);

		#region Properties

		/// <summary>
		/// Only Load assigns this; while it or its SaveHandler is null, OnSaveExecuted leaves
		/// e.Success untouched.
		/// </summary>
		public BreedingEntryCoveringParameter EntryParameter { get; set; }

        #endregion

		/// <summary>
		/// InputBreedingEntryCoveringModule constructor.
		/// </summary>
		public InputBreedingEntryCoveringModule()
		{
            // Subscribed in the constructor, so the save hook is live even before Load runs; it
            // just does nothing until EntryParameter is set.
            Manager.SaveExecuted += this.OnSaveExecuted;
        }

		/// <summary>
		/// On Initialized Handler
		/// </summary>
		public override void OnInitialized()
        {
            base.OnInitialized();

            // Boars added through the boar-added notifier from this module's provider are routed
            // to AddBoarAI_Notified.
            this.InstanceFor(Lanlavik.Porc.Core.Common.UINotifierDescriptions.BoarAIAddedUINotifierDescription).Notified += AddBoarAI_Notified; 
        }

        /// <summary>
        /// Add boar ia notified
        /// </summary>
        private void AddBoarAI_Notified(object sender, UINotifierAddedEventArgs<BoarAI> e)
        {
            // Notifications without a PropertyCaller are ignored. PropertyCaller can equal at most
            // one of the four boar properties; for example, BoarId3Property writes e.Value.Id into
            // BoarId3 only.
            if(e.PropertyCaller != null)
            {
                this.CurrentItem.BeginEdit();
                if (e.PropertyCaller == BreedingCoveringView.BoarId1Property)
                {
                    CurrentItem.BoarId1 = e.Value.Id;
                }
                if (e.PropertyCaller == BreedingCoveringView.BoarId2Property)
                {
                    CurrentItem.BoarId2 = e.Value.Id;
                }
                if (e.PropertyCaller == BreedingCoveringView.BoarId3Property)
                {
                    CurrentItem.BoarId3 = e.Value.Id;
                }
                if (e.PropertyCaller == BreedingCoveringView.BoarId4Property)
                {
                    CurrentItem.BoarId4 = e.Value.Id;
                }
            }
        }
        
        /// <summary>
		/// Called when save is executed.
		/// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">
        /// Provides data for
        /// <see cref="!:Lanlavik.Windows.Data.UIModuleManager.SaveExecuted"/>.
        /// </param>
		private void OnSaveExecuted(object sender, ExecutedEventArgs e)
		{
			if (this.EntryParameter != null && this.EntryParameter.SaveHandler != null)
			{
			    var coveringToSave = CurrentEntity;
			    // In the no-date case, only the Id is carried over, so any other fields edited on
			    // CurrentEntity are not passed to the handler.
			    if (!coveringToSave.CoveringDate.HasValue)
			    {
			        // Create a new temp entity so we launch the procedure with empty covering date, so the procedure estimates it from the source animal.
			        coveringToSave = new BreedingCovering {Id = coveringToSave.Id};
			    }

				BusinessResult saveResult = this.EntryParameter.SaveHandler(coveringToSave);
				// The handler's result goes through CheckBusinessResult, and e.Success then
				// mirrors IsSuccess, so a failing handler marks the whole save as unsuccessful.
				this.CheckBusinessResult(saveResult);
				e.Success = saveResult.IsSuccess;
			}
		}

		/// <summary>
		/// Load module.
		/// </summary>
		/// <param name="thirdParameter">Params to initialize module.</param>
		public void Load(BreedingEntryCoveringParameter thirdParameter)
		{
			this.EntryParameter = thirdParameter;
			// Edits apply to the copy in CurrentEntity, not to the Covering object the caller
			// passed in.
			this.CurrentEntity = Lanlavik.Data.CloneableManager.DeepCopy(this.EntryParameter.Covering);
        }

        #region Infos

        /// <summary>
        /// Get batches management preference for the production unit.
        /// </summary>
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            // Needs a current production unit, because ProductionUnitId.Value throws
            // InvalidOperationException when the nullable is empty.
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value); }
        }

        /// <summary>
        /// Input KPU.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value); }
        }


        /// <summary>
        /// Batch visible
        /// </summary>
        public bool BatchVisible
        {
            // True in every batches-management mode except Unmanaged.
            get { return PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.Unmanaged; }
        }

        /// <summary>
        /// Boar breed access right.
        /// </summary>
        [DependOn("CurrentItem.BoarId1")]
        [DependOn("CurrentItem.BoarId2")]
        [DependOn("CurrentItem.BoarId3")]
        [DependOn("CurrentItem.BoarId4")]
        [DependOn("ProductionUnitChanged")]
        public RightType BoarBreedRightType
        {
            get
            {
                // Worked cases: with IsInputBreed false the result is None; with it true and no
                // boar set, Writable; with it true and, say, only BoarId2 set, ReadOnly.
                RightType toRet = RightType.None;
                if (PreferenceInputProductionUnit.IsInputBreed)
                {
                    toRet = RightType.Writable;
                    if (this.CurrentItem.BoarId1 != null
                        || this.CurrentItem.BoarId2 != null
                        || this.CurrentItem.BoarId3 != null
                        || this.CurrentItem.BoarId4 != null)
                    {
                        toRet = RightType.ReadOnly;
                    }
                }
                return toRet;
            }
        }
        #endregion
    }
}

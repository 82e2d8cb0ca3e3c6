/*
 * Saves a new localization together with the related localizations it affects. The save handler is
 * subscribed in OnInitialized. It recomputes sub-stage type on descendants, then place number and
 * surface on ancestors, stopping at the first failed step. It then saves the new item with a fresh
 * Guid in one call, along with every changed localization. FormTitle chooses a resource string
 * from the current item's building location type, and Load positions the manager on a required
 * entity.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Module d'ajout d'une localisation
    /// </summary>
    public class InputAddLocalizationModule : POInputItemModule<Localization, LocalizationView>
    {
        public string FormTitle
        {
            get
            {
                // Returns an empty string when there is no current item or its type is not Barn,
                // Room or Pen.
                if (CurrentItem != null)
                {
                    switch (CurrentItem.BuildingLocationType)
                    {
                        case BuildingLocationType.Barn:
                            return Lanlavik.ApplicationResources.Instance.GetString("Core.Common.Localizations.InputLocalizationForm.Barn");

                        case BuildingLocationType.Room:
                            return Lanlavik.ApplicationResources.Instance.GetString("Core.Common.Localizations.InputLocalizationForm.Room");

                        case BuildingLocationType.Pen:
                            return Lanlavik.ApplicationResources.Instance.GetString("Core.Common.Localizations.InputLocalizationForm.Pen");
                    }
                }
                return string.Empty;
            }
        }

        public void Load(Localization defaultEntity)
        {
            // A null entity throws here rather than leaving the manager on no item.
            if (defaultEntity == null)
            {
                throw new System.ArgumentNullException(nameof(defaultEntity));
            }
            Manager.MoveCurrentTo(defaultEntity);
        }

        public override void OnInitialized()
        {
            base.OnInitialized();
            // Subscribed after base initialization, so every later save runs the handler below.
            this.Manager.SaveExecuted += Manager_SaveExecuted;
        }

        private void Manager_SaveExecuted(System.Object sender, Windows.Data.ExecutedEventArgs e)
        {
            // Every step merges into this result, and each later step runs only while it is still
            // a success.
            var global = new BusinessResult();
            var changedLocalizations = new System.Collections.Generic.Dictionary<System.Guid, Localization>();
            var subStageTypeLocalization = CurrentItem.SetDescendanteSubStageType();
            global.Merge(subStageTypeLocalization);
            if (global.IsSuccess && !EnumerableHelper.IsNullOrEmpty(subStageTypeLocalization.Value))
            {
                foreach (var pLocalization in subStageTypeLocalization.Value)
                {
                    changedLocalizations.Add(pLocalization.Id, pLocalization);
                }
            }

            if (global.IsSuccess)
            {
                var placeNumberLocalization = CurrentItem.SetAncestryPlaceNumber();
                global.Merge(placeNumberLocalization);
                if (global.IsSuccess && !EnumerableHelper.IsNullOrEmpty(placeNumberLocalization.Value))
                {
                    foreach (var pLocalization in placeNumberLocalization.Value)
                    {
                        // Dictionary.Add raises ArgumentException if this Id was already collected
                        // by the sub-stage pass.
                        changedLocalizations.Add(pLocalization.Id, pLocalization);
                    }
                }
            }

            if (global.IsSuccess)
            {
                var surfaceLocalization = CurrentItem.SetAncestrySurface();
                global.Merge(surfaceLocalization);
                if (global.IsSuccess && !EnumerableHelper.IsNullOrEmpty(surfaceLocalization.Value))
                {
                    foreach (var pLocalization in surfaceLocalization.Value)
                    {
                        // An ancestor already collected keeps its instance and only takes the new
                        // Surface, so one entity with the latest surface is saved.
                        if (!changedLocalizations.ContainsKey((pLocalization.Id)))
                        {
                            changedLocalizations.Add(pLocalization.Id, pLocalization);
                        }
                        else
                        {
                            changedLocalizations[pLocalization.Id].Surface = pLocalization.Surface;
                        }
                    }
                }
            }

            if (global.IsSuccess)
            {
                // The Id is generated before saving and copied to Entity only when the save
                // succeeds, so a failed save leaves Entity's Id unchanged.
                CurrentItem.UpdatingEntity.Id = System.Guid.NewGuid();
                // The new localization goes first in the list, followed by the collected related
                // ones.
                var localizations = new System.Collections.Generic.List<Localization> { CurrentItem.UpdatingEntity };
                localizations.AddRange(changedLocalizations.Values);
                var br = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).SaveLocalizations(localizations);
                global.Merge(br);
                if (global.IsSuccess)
                {
                    CurrentItem.Entity.Id = CurrentItem.UpdatingEntity.Id;
                }
            }
            // The event reports success according to the merged result of every step taken.
            e.Success = CheckBusinessResult(global);
        }
    }
}

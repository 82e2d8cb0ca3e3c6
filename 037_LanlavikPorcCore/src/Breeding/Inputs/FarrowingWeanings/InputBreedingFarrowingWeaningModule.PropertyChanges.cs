using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;

using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Localization = Lanlavik.Porc.Core.Common.Localizations.Localization;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
    /// <summary>
    /// Module de saisie des mises bas.
    /// </summary>
    public partial class InputBreedingFarrowingWeaningModule : POInputListModule<BreedingFarrowingWeaning, InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView>
    {
        #region Check
        /// <summary>
        /// Gives BreederAllreadyUsed when another pending row (adding, added, modifying or
        /// modified) of a different farrowing uses the same sow. Rows in other states are not
        /// counted. An empty result means the sow is free.
        /// </summary>
        private BusinessResult CheckSowAllreadyUsed( InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView currentView, Guid currentSowId )
        {
            var result = new BusinessResult();

            if( CurrentItems.Any( item => ( ( item.IsAdding ) || ( item.IsAdded ) || ( item.IsModifying ) || ( item.IsModified ) )
                                       && ( !currentView.FarrowingId.IsEqual( item.FarrowingId ) )
                                       && ( currentSowId.IsEqual( item.SowId ) ) ) )
            {
                result.AddError( BusinessErrorKindsCore.BreederAllreadyUsed, "Core.Breeding.Errors.BreederAllreadyUsed" );
            }
            return result;
        }
        #endregion Check

        #region Changing
        /// <summary>
        /// Before the farrowing date is accepted, checks that a default batch can be derived from
        /// the proposed date. Only the result's errors are shown here. BatchId is set in
        /// FarrowingDateProperty_Changed.
        /// </summary>
        private void FarrowingDateProperty_Changing( object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowingWeaning, InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, DateTime?> e )
        {
            BreedingEvent reproduction = null;
            if( e.EntityView.Sow != null )
            {
                // On récupère s'il y a une monte pour cette truie également, cela nous permet le calcul du lot par défaut depuis la mise bas.
                reproduction = BreedingFarrowingWeaningRule.GetFertilizeCovering( e.EntityView.UpdatingEntity, e.EntityView.Sow );
            }

            InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView currentItem = e.EntityView;
            InputBreedingFarrowingWeaningModule measure = this;
            Int32 specificationId = UserContext.Current.Specification.Id;
            Guid productionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            DateTime? eventDate;
            // The covering date is passed only when the preference does not recompute it from the
            // farrowing date. Otherwise null is passed, and only the farrowing date drives the
            // batch.
            if( ( reproduction != null ) && ( !PreferenceInputProductionUnit.IsCoveringDateRecalculateFromFarrowingDate ) )
                eventDate = reproduction.EventDate;
            else
                eventDate = null;
            DateTime? breedingEventDate = e.ProposedValue;
            // At this step the weaning date is not passed. The Changed handler does pass it, so
            // the two calls can give different results.
            DateTime? earlyEventDate = null;
            BreedingEventKind eventKind = BreedingEventKind.Farrowing;
            BreedingEventNature eventNature = BreedingEventNature.Real;
            Guid? batchId = e.EntityView.BatchId;
            Guid? batchReferenceId;
            // The covering's batch is passed as a reference when one exists for this sow.
            if( reproduction != null )
                batchReferenceId = reproduction.BatchId;
            else
                batchReferenceId = null;
            BusinessResult<Guid?> result = BatchHelper.GetDefaultBatch(
                measure,
                specificationId,
                productionUnitId,
                eventDate,
                breedingEventDate,
                earlyEventDate,
                eventKind,
                eventNature,
                batchId,
                batchReferenceId,
                PreferenceBatchesManagement.BatchesManagementMode,
                PreferenceAverageValue,
                ClientContext.Current.InstalledLicence.Country );
            currentItem.CheckBusinessResult( result );
        }

        private void FarrowingLocalizationIdProperty_Changing( object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowingWeaning, InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, Guid?> e )
        {
            // Returns early while _changeRegisterNo is active, so no place check or prompt runs
            // while that state holds.
            if( States.IsActive( _changeRegisterNo ) )
                return;

            // Les mises bas peuvent participer à l'attribution d'un emplacement unique à la truie. Il faut parcourir l'ensemble des 
            // lignes du module pour vérifier que l'emplacement ne soit pas déjà utilisé par une mise bas.

            if( e.ProposedValue == null )
                return;

            BusinessResult businessResult = new BusinessResult();
            // Stays empty when no row and no breeder holds the place. That skips the prompt and
            // leaves the proposed value as entered.
            String registerNo = String.Empty;

            bool isFreeSow = false; // Permet de libérer les truies si elles sont présentes sur l'emplacement changé.

            // Les arguments d'entrée peuvent être : 
            // e.ProposedValue : l'identifiant de l'emplacement Unique.
            // Le combo Box 'Localization' : l'identifiant de l'emplacement Unique PUIS le libellé complet'.

            LocalizationDataProvider localizationProvider = this.InstanceFor<LocalizationDataProvider>( LocalizationDataProvider.Description );
            BusinessResult<Localization> localizationResult = localizationProvider.LoadLocalization( e.ProposedValue.Value );
            businessResult.Merge( localizationResult );

            // Only a place whose PlaceNumber is 1 is checked for occupancy. Any other place
            // returns without a check.
            const int UNIQUE_PLACE_LEVEL = 1;

            // A failed or missing load returns quietly, without putting the load error on the row.
            if( ( localizationResult == null ) || ( !localizationResult.IsSuccess ) )
                return;

            if( localizationResult.Value.PlaceNumber != UNIQUE_PLACE_LEVEL )
                return;

            ILocalizationService service = ServiceProviderHelper<ILocalizationService>.Instance;
            BusinessResult<List<ProductionUnitBreeder>> breederResult = service.GetLocalizationUniquePlace( e.ProposedValue.Value );
            businessResult.Merge( breederResult );

            // Errors from either lookup are shown on the row. The method stops before any prompt
            // or row change.
            if( !businessResult.IsSuccess )
            {
                e.EntityView.CheckBusinessResult( businessResult );
                return;
            }

            // Si on a un emplacement réel, chercher la truie dans les lignes ajoutés ou modifiées et afficher l'écran demandant de changer l'emplacement unique.
            var breederDescription = CurrentItems
                .Where( item => ( ( !item.FarrowingLocalizationId.IsNullOrEmpty() ) || ( !item.WeaningLocalizationId.IsNullOrEmpty() ) )
                             && ( !item.IsReadOnly )
                             && ( e.ProposedValue.Value.IsEqual( item.FarrowingLocalizationId ) )
                             && ( ( item.IsAdding ) || ( item.IsAdded ) || ( item.IsModified ) || ( item.IsModifying ) ) )
                .ToList();

            // A pending row of this module takes priority over the service list for the name shown
            // in the prompt. Only the first matching row's register number is shown, even if
            // several rows match.
            if( ( !breederDescription.IsNullOrEmpty() ) && ( breederDescription[0].Sow != null ) )
                registerNo = breederDescription[0].Sow.RegisterNo;

            // Breeders recorded on the place by the service. Only these set isFreeSow, so
            // SetFreeSowsLocalization is called only when a breeder occupies the place on the
            // service side, not just on another row.
            if( ( breederResult.IsSuccess ) && ( !breederResult.Value.IsNullOrEmpty() ) )
            {
                // Runs when the service lists any breeder other than this row's sow, or more than
                // one breeder. A single entry for this row's own sow is not treated as occupied,
                // so re-selecting the sow's current place raises no prompt.
                if( ( breederResult.Value.Exists( item => !item.Id.IsEqual( e.EntityView.SowId ) ) ) || ( breederResult.Value.Count > 1 ) )
                {
                    isFreeSow = true;
                    if( registerNo.IsNullOrEmpty() )
                        registerNo = breederResult.Value[ 0 ].RegisterNo;
                }
            }

            if( !registerNo.IsNullOrEmpty() )
            {
                if( DialogBox.Confirm( ApplicationResources.Instance.GetString( "Core.Common.Localizations.Messages.ConfirmLocalizationOccupied", LocalizationFullPathCode( e.ProposedValue.Value ), registerNo ) ) == MessageBoxResult.OK )
                {
                    // On remplace dans les lignes ajoutées ou changées de ce module
                    if( ( breederDescription != null ) && ( breederDescription.Any() ) )
                    {
                        // Dans le cas d'une truie non persistée qui a modifié sa place, on ne conserve pas l'emplacement présent dans la ligne.
                        foreach( var inputBreedingFarrowingWeaning in breederDescription )
                        {
                            // SetValueWithoutEdit clears both the farrowing and weaning place on
                            // the matching rows. The row still holding the place therefore gives
                            // up the whole of it, not only the field that matched.
                            inputBreedingFarrowingWeaning.SetValueWithoutEdit( InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.FarrowingLocalizationIdProperty, null );
                            inputBreedingFarrowingWeaning.SetValueWithoutEdit( InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.WeaningLocalizationIdProperty, null );
                        }
                    }

                    // S'il s'agit d'une truie persistée on change son emplacement.
                    if( isFreeSow )
                    {
                        IBreederService proxy = ServiceProviderHelper<IBreederService>.Instance;
                        // Frees on the service side the sows held on the proposed place. The
                        // result is merged so that any error shows on the current row.
                        var breederResults = proxy.SetFreeSowsLocalization( e.ProposedValue.Value );

                        businessResult.Merge( breederResults );
                    }
                }
                else
                {
                    // On refusal the error goes on e.BusinessResult, not on businessResult, so it
                    // is tied to this proposed change.
                    e.BusinessResult.AddError( BusinessErrorKindsCore.Localization.LocalizationOccupied, "Core.Common.Localizations.Messages.LocalizationOccupied", registerNo );
                }
            }

            e.EntityView.CheckBusinessResult( businessResult );
        }

        /// <summary>
        /// The same check as for the farrowing place, but on WeaningLocalizationId. Any change to
        /// one handler should be made to the other as well.
        /// </summary>
        private void WeaningLocalizationIdProperty_Changing( object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowingWeaning, InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, Guid?> e )
        {
            if( States.IsActive( _changeRegisterNo ) )
                return;

            // Les mises bas peuvent participer à l'attribution d'un emplacement unique à la truie. Il faut parcourir l'ensemble des 
            // lignes du module pour vérifier que l'emplacement ne soit pas déjà utilisé par une mise bas.

            if( e.ProposedValue == null )
                return;

            BusinessResult businessResult = new BusinessResult();
            String registerNo = String.Empty;

            bool isFreeSow = false; // Permet de libérer les truies si elles sont présentes sur l'emplacement changé.

            // Les arguments d'entrée peuvent être : 
            // e.ProposedValue : l'identifiant de l'emplacement Unique.
            // Le combo Box 'Localization' : l'identifiant de l'emplacement Unique PUIS le libellé complet'.

            LocalizationDataProvider localizationProvider = this.InstanceFor<LocalizationDataProvider>( LocalizationDataProvider.Description );
            BusinessResult<Localization> localizationResult = localizationProvider.LoadLocalization( e.ProposedValue.Value );
            businessResult.Merge( localizationResult );

            const int UNIQUE_PLACE_LEVEL = 1;

            if( ( localizationResult == null ) || ( !localizationResult.IsSuccess ) )
                return;

            if( localizationResult.Value.PlaceNumber != UNIQUE_PLACE_LEVEL )
                return;

            ILocalizationService service = ServiceProviderHelper<ILocalizationService>.Instance;
            BusinessResult<List<ProductionUnitBreeder>> breederResult = service.GetLocalizationUniquePlace( e.ProposedValue.Value );
            businessResult.Merge( breederResult );

            if( !businessResult.IsSuccess )
            {
                e.EntityView.CheckBusinessResult( businessResult );
                return;
            }

            // Si on a un emplacement réel, chercher la truie dans les lignes ajoutés ou modifiées et afficher l'écran demandant de changer l'emplacement unique.
            var breederDescription = CurrentItems
                .Where( item => ( ( !item.FarrowingLocalizationId.IsNullOrEmpty() ) || ( !item.WeaningLocalizationId.IsNullOrEmpty() ) )
                             && ( !item.IsReadOnly )
                             && ( e.ProposedValue.Value.IsEqual( item.WeaningLocalizationId ) )
                             && ( ( item.IsAdding ) || ( item.IsAdded ) || ( item.IsModified ) || ( item.IsModifying ) ) )
                .ToList();

            if( ( !breederDescription.IsNullOrEmpty() ) && ( breederDescription[0].Sow != null ) )
                registerNo = breederDescription[0].Sow.RegisterNo;

            if( ( breederResult.IsSuccess ) && ( !breederResult.Value.IsNullOrEmpty() ) )
            {
                if( ( breederResult.Value.Exists( item => !item.Id.IsEqual( e.EntityView.SowId ) ) ) || ( breederResult.Value.Count > 1 ) )
                {
                    isFreeSow = true;
                    if( registerNo.IsNullOrEmpty() )
                        registerNo = breederResult.Value[ 0 ].RegisterNo;
                }
            }

            if( !registerNo.IsNullOrEmpty() )
            {
                if( DialogBox.Confirm( ApplicationResources.Instance.GetString( "Core.Common.Localizations.Messages.ConfirmLocalizationOccupied", LocalizationFullPathCode( e.ProposedValue.Value ), registerNo ) ) == MessageBoxResult.OK )
                {
                    // On remplace dans les lignes ajoutées ou changées de ce module
                    if( ( breederDescription != null ) && ( breederDescription.Any() ) )
                    {
                        // Dans le cas d'une truie non persistée qui a modifié sa place, on ne conserve pas l'emplacement présent dans la ligne.
                        foreach( var inputBreedingFarrowingWeaning in breederDescription )
                        {
                            inputBreedingFarrowingWeaning.SetValueWithoutEdit( InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.FarrowingLocalizationIdProperty, null );
                            inputBreedingFarrowingWeaning.SetValueWithoutEdit( InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView.WeaningLocalizationIdProperty, null );
                        }
                    }

                    // S'il s'agit d'une truie persistée on change son emplacement.
                    if( isFreeSow )
                    {
                        IBreederService proxy = ServiceProviderHelper<IBreederService>.Instance;
                        var breederResults = proxy.SetFreeSowsLocalization( e.ProposedValue.Value );

                        businessResult.Merge( breederResults );
                    }
                }
                else
                {
                    e.BusinessResult.AddError( BusinessErrorKindsCore.Localization.LocalizationOccupied, "Core.Common.Localizations.Messages.LocalizationOccupied", registerNo );
                }
            }

            e.EntityView.CheckBusinessResult( businessResult );
        }
        #endregion Changing

        #region Changed
        /// <summary>
        /// Once the date is committed, recomputes the default batch with the weaning date as the
        /// early event date. BatchId is overwritten only on success, so on failure the previous
        /// batch is kept.
        /// </summary>
        private void FarrowingDateProperty_Changed( object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, InputBreedingFarrowingWeaning.BreedingFarrowingWeaningView, DateTime?> e )
        {
            BreedingEvent reproduction = null;
            if( e.EntityView.Sow != null )
            {
                // On récupère s'il y a une monte pour cette truie également, cela nous permet le calcul du lot par défaut depuis la mise bas.
                reproduction = BreedingFarrowingWeaningRule.GetFertilizeCovering( e.EntityView.UpdatingEntity, e.EntityView.Sow );
            }

            InputBreedingFarrowingWeaningModule measure = this;
            Int32 specificationId = UserContext.Current.Specification.Id;
            Guid productionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            DateTime? eventDate;
            if( ( reproduction != null ) && ( !PreferenceInputProductionUnit.IsCoveringDateRecalculateFromFarrowingDate ) )
                eventDate = reproduction.EventDate;
            else
                eventDate = null;
            DateTime? breedingEventDate = e.CurrentValue;
            DateTime? earlyEventDate = e.EntityView.WeaningDate;
            BreedingEventKind eventKind = BreedingEventKind.Farrowing;
            BreedingEventNature eventNature = BreedingEventNature.Real;
            Guid? batchId = e.EntityView.BatchId;
            Guid? batchReferenceId;
            if( reproduction != null )
                batchReferenceId = reproduction.BatchId;
            else
                batchReferenceId = null;
            BusinessResult<Guid?> result = BatchHelper.GetDefaultBatch(
                measure,
                specificationId,
                productionUnitId,
                eventDate,
                breedingEventDate,
                earlyEventDate,
                eventKind,
                eventNature,
                batchId,
                batchReferenceId,
                PreferenceBatchesManagement.BatchesManagementMode,
                PreferenceAverageValue,
                ClientContext.Current.InstalledLicence.Country );

            // The value assigned can be null when the helper finds no batch. A successful result
            // therefore clears the batch.
            if( result.IsSuccess )
                e.EntityView.BatchId = result.Value;
        }
        #endregion Changed
    }
}

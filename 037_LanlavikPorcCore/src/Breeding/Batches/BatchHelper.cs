using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
	/// <summary>
	/// Utilitaires relatifs à la gestion des lots. 
	/// </summary>
	public static class BatchHelper
	{
		/// <summary>
		/// Obtenir le lot par défaut trouvé à une date donnée et pour un événement donné.
		/// </summary>
        /// <param name="provider">Provider de récupération du service BatchLogic</param>
		/// <param name="specificationId">Identifiant du type de lot par défaut à rechercher.</param>
		/// <param name="productionUnitId">Id du site de production du lot par défaut</param>
		/// <param name="coveringDate">La date de saillie/insémination de l'événement d'origine.</param>
		/// <param name="farrowingDate">La date de mise bas de l'événement d'origine.</param>
		/// <param name="weaningDate">La date de sevrage de l'événement d'origine.</param>
		/// <param name="eventKind">La nature de l'événement de reproduction d'origine.</param>
		/// <param name="eventNature">La mode de saisie de l'événement de reproduction d'origine.</param>
		/// <param name="currentBatchId">L'id du lot courant.</param>
		/// <param name="previousBatchId">L'id du lot précedemment utilisé et éventuellement modifié.</param>
		/// <param name="batchMode">Le mode de gestion des lots.</param>
		/// <param name="preferenceAverageValue">Données des préférences globales servant au calcul des lots.</param>
		/// <param name="countryCode">Code ISO 3166-1 2 lettres du pays de l'exploitation.</param>
		/// <returns></returns>
		public static BusinessResult<Guid?> GetDefaultBatch(IObjectProvider provider, int specificationId, Guid productionUnitId, DateTime? coveringDate, DateTime? farrowingDate, DateTime? weaningDate
			, BreedingEventKind eventKind, BreedingEventNature eventNature, Guid? currentBatchId, Guid? previousBatchId, BatchesManagementMode batchMode, PreferenceAverageValue preferenceAverageValue, string countryCode )
		{
			if( provider == null )
				throw new ArgumentNullException( "provider" );

			if( preferenceAverageValue == null )
				throw new ArgumentNullException( "preferenceAverageValue" );

			var mainResult = new BusinessResult<Guid?>( );
			
			// Only automatic batch management looks for a default batch; in any other mode the
			// result is a success with a null value.
			if( batchMode == BatchesManagementMode.Automatic )
			{
				// Each event kind needs its own date: first covering needs the covering date,
				// farrowing the farrowing date, weaning the weaning date. Without it no batch can
				// be found.
				if( ( eventKind == BreedingEventKind.FirstCovering && coveringDate == null ) || ( eventKind == BreedingEventKind.Farrowing && farrowingDate == null ) || ( eventKind == BreedingEventKind.Weaning && weaningDate == null ) )
				{
					// la date de l'événement d'origine n'est pas définie. Le lot par défaut n'est donc pas trouvable.
					mainResult.Value = null;
				}
				else
				{
					// tentative de trouver le lot par défaut
					BatchBreedingEventParams evntPars = new BatchBreedingEventParams( )
											{
												Id = Guid.Empty
												, Kind = eventKind
												, Nature = eventNature
												, BatchId = currentBatchId
												, PreviousBatchId = previousBatchId
												, CoveringDate = coveringDate
												, FarrowingDate = farrowingDate
												, WeaningDate = weaningDate
											};

					var result = provider.InstanceFor< BatchDataProvider >( BatchDataProvider.Description ).GetDefaultBatch( specificationId, productionUnitId, evntPars );

					// Dans le cas où on a une erreur avec gestion de batch automatique
					// on remet à jour la bande prévisionnelle et pour d'autres raisons parfois cela suffit.
					if( result.HasViolations( BusinessErrorKindsCore.UpdatedBatchSchedule ) )
					{
						// Only the first schedule-update violation's message is shown to the user,
						// even if there are several.
						string warningMessage = result.AllViolations( BusinessErrorKindsCore.UpdatedBatchSchedule )[ 0 ].Message;
						// The schedule is recomputed only after the user confirms; the recomputed
						// result then replaces the first lookup result.
						if( DialogBox.Confirm( warningMessage ) == System.Windows.MessageBoxResult.OK )
						{
							Wait.ShowWaitStatus( );
							
							// Missing preference averages are passed as 0 rather than null.
							result = provider.InstanceFor< BatchDataProvider >( BatchDataProvider.Description ).UpdateBatchSchedule( specificationId
																													, productionUnitId
																													, batchMode
																													, preferenceAverageValue.CoveringFarrowingAverageValue ?? 0
																													, preferenceAverageValue.AverageAgeInTheWeaning ?? 0
																													, evntPars
																													, countryCode );
						}
						else
						{
							// Declining the update marks the main result as failed, so none of the
							// branches below run and the value stays null.
							mainResult.AddError( BusinessErrorKindsCore.CalledBatchSchedule, "Core.Breeding.Errors.CalledBatchSchedule" );
						}
					}

					// Not-accessible and optional-batch violations are expected outcomes: they
					// leave a null value with no error. Any other failure, or a success with no
					// value, is merged into the returned result.
					if( mainResult.IsSuccess )
					{
						if( result.IsSuccess && result.Value.HasValue )
						{
							mainResult.Value = result.Value;
							// lot trouvé
						}
						else if( result.HasViolations( BusinessErrorKindsCore.NotAccessibleBatch ) )
						{
							// Le lot est en cours de saisie.
							// La valeur retournée est nulle et c'est le cas normal d'où l'absence de message d'erreur.
							mainResult.Value = null;
						}
						else if( result.HasViolations( BusinessErrorKindsCore.OptionalBatch ) )
						{
							// plusieurs lots optionnels possibles.
							// La valeur retournée est nulle et c'est le cas normal d'où l'absence de message d'erreur.
						}
						else
						{
							mainResult.Merge( result );
						}
					}
				}
			}

			return mainResult;
		}
	}
}

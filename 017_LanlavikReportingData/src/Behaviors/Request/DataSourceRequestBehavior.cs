
/*
 * Relays report-engine callbacks to public events so that a data source can supply report data by
 * subscribing to them. Each request or render callback raises its matching event only when a
 * handler is attached, and it passes the caller's arguments straight through. Occurrence requests
 * (iteration, array and detail) go to a new adapter object instead, which receives the relevant
 * event delegates. Pass-generation calls build their own argument object and merge its business
 * result back into the caller's. Document and report lifecycle callbacks do nothing.
 */
using System;
namespace Lanlavik.Reporting.Data.Behaviors.Request
{
	/// <summary>
	/// Fournit une implémentation de base pour des classes fournissant les données aux reports.
	/// Il s'agit à minima d'une classe implémentant IRequestBehavior.
	/// Les autres interfaces que l'on peut étendre selon les besoins sont : IRenderBehavior et IBehavior
	/// </summary>
	public sealed class DataSourceRequestBehavior : IRequestBehavior, IBehavior, IRenderBehavior
	{
		#region Evenements IRequestBehavior

		/// <summary>
		/// Handlers receive the caller's own argument object, so anything a handler sets on e is
		/// what the calling engine reads once the method returns.
		/// </summary>
		public event EventHandler<NeedReportEventArgs> NeedReport;
		public event EventHandler<NeedBackgroundEventArgs> NeedBackground;
		public event EventHandler<NeedDisplayFormatStyleEventArgs> NeedDisplayFormatStyle;
		public event EventHandler<NeedDisplayFormatOverLoadEventArgs> NeedDisplayFormatOverload;
		public event EventHandler<NeedGraphicStyleEventArgs> NeedGraphicStyle;
		public event EventHandler<NeedUniqueFieldsDataEventArgs> NeedUniqueFieldsData;
		public event EventHandler<NeedUpdateImageFieldDataEventArgs> NeedUpdateFields;
		public event EventHandler<NeedTilesInfoFieldEventArgs> NeedTilesInfoField;
		public event EventHandler<NeedTileDataFieldEventArgs> NeedTileDataField;
		public event EventHandler<NeedDetailFieldsDataEventArgs> NeedDetailFieldsData;
		/// <summary>
		/// This event and NeedUpdateFields, NeedIterationData, NeedDetailData and NeedArrayData are
		/// never raised directly here; they are only handed to the occurrence adapters below.
		/// </summary>
		public event EventHandler<NeedGraphicStyleForOccurrenceFieldDataEventArgs> NeedGraphicStyleForOccurrenceFieldData;
		public event EventHandler<NeedIterationDataEventArgs> NeedIterationData;
		public event EventHandler<NeedDetailDataEventArgs> NeedDetailData;
		public event EventHandler<NeedArrayDataEventArgs> NeedArrayData;

		#endregion

		#region Evénements IRenderBehavior

		/// <summary>
		/// These events are raised from the IRenderBehavior methods; NewPassGeneration uses the
		/// NewPassGenerationForDSEventArgs type rather than the interface's
		/// NewPassGenerationEventArgs.
		/// </summary>
		public event EventHandler<NewPassGenerationForDSEventArgs> NewPassGeneration;
		public event EventHandler<GenerationStepEventArgs> GenerationStep;
		public event EventHandler<ProvidePageNumberEventArgs> ProvidePageNumber;
		public event EventHandler<ReportLoadedEventArgs> ReportLoaded;

		#endregion

		#region Méthodes IBehavior

		/// <summary>
		/// All four lifecycle callbacks are accepted and ignored, so subscribers get no notice of
		/// document or report start and end.
		/// </summary>
		void IBehavior.InitializeDocument(object sender, DocumentEventArgs e)
		{

		}

		//Méthode de fin pour l'édition de document
		void IBehavior.FinalizeDocument(object sender, DocumentEventArgs e)
		{

		}

		//Méthode d'initialisation avec la définition du doc reçu (le report à éditer) et l'IDataProvider
		void IBehavior.InitializeReport(object sender, ReportEventArgs e)
		{

		}

		//Méthode de fermeture du fchier report
		void IBehavior.FinalizeReport(object sender, ReportEventArgs e)
		{

		}

		#endregion

		#region Méthodes IRequestBehavior

		/// <summary>
		/// Explicit implementation is required because a class cannot declare a method and an event
		/// with the same name, such as NeedReport here.
		/// </summary>
		void IRequestBehavior.NeedReport(object sender, NeedReportEventArgs e)
		{
			// Invoking an event with no subscribers would throw NullReferenceException, so an
			// unhandled request leaves e unchanged.
			if (NeedReport != null)
			{
				NeedReport(sender, e);
			}
		}

		void IRequestBehavior.NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
		{
			if (NeedUniqueFieldsData != null)
			{
				NeedUniqueFieldsData(sender, e);
			}
		}

		void IRequestBehavior.NeedTilesInfoField(object sender, NeedTilesInfoFieldEventArgs e)
		{
			if (NeedTilesInfoField != null)
			{
				NeedTilesInfoField(sender, e);
			}
		}

		void IRequestBehavior.NeedTileDataField(object sender, NeedTileDataFieldEventArgs e)
		{
			if (NeedTileDataField != null)
			{
				NeedTileDataField(sender, e);
			}
		}

		/// <summary>
		/// Appelé pour demander les données destinées aux détails des champs. Les détails des champs permettent de les associer à d'autres informations.
		/// </summary>
		void IRequestBehavior.NeedDetailFieldsData(object sender, NeedDetailFieldsDataEventArgs e)
		{
			if (NeedDetailFieldsData != null)
			{
				NeedDetailFieldsData(sender, e);
			}
		}

		void IRequestBehavior.NeedIterationOccurrenceData(object sender, NeedIterationOccurrenceDataEventArgs e)
		{
			// The event fields are passed by value, so the adapter gets the handler list as it is
			// at this moment; handlers added later are not seen by this request. A new adapter is
			// built for each call.
			var iterationAdapter = new NeedIterationOccurrenceDataAdapter(e, NeedIterationData, NeedGraphicStyleForOccurrenceFieldData, NeedUpdateFields);
			iterationAdapter.NeedOccurrenceData(sender);
		}

		void IRequestBehavior.NeedArrayOccurrenceData(object sender, NeedArrayOccurrenceDataEventArgs e)
		{
			// Unlike the iteration case, the array adapter is given no NeedUpdateFields handler.
			var iterationAdapter = new NeedArrayOccurrenceDataAdapter(e, NeedArrayData, NeedGraphicStyleForOccurrenceFieldData);
			iterationAdapter.NeedOccurrenceData(sender);
		}

		void IRequestBehavior.NeedDetailOccurrenceData(object sender, NeedDetailOccurrenceDataEventArgs e)
		{
			var iterationAdapter = new NeedDetailOccurrenceDataAdapter(e, NeedDetailData, NeedGraphicStyleForOccurrenceFieldData);
			iterationAdapter.NeedOccurrenceData(sender);
		}
		
		/// <summary>
		/// The interface member is plural but it raises the singular NeedDisplayFormatStyle event,
		/// and NeedGraphicStyles below works the same way.
		/// </summary>
		void IRequestBehavior.NeedDisplayFormatStyles(object sender, NeedDisplayFormatStyleEventArgs e)
		{
			if (NeedDisplayFormatStyle != null)
			{
				NeedDisplayFormatStyle(sender, e);
			}
		}

		void IRequestBehavior.NeedDisplayFormatOverload(object sender, NeedDisplayFormatOverLoadEventArgs e)
		{
			if (NeedDisplayFormatOverload != null)
			{
				NeedDisplayFormatOverload(sender, e);
			}
		}
      
      void IRequestBehavior.NeedGraphicStyles(object sender, NeedGraphicStyleEventArgs e)
		{
			if (NeedGraphicStyle != null)
			{
				NeedGraphicStyle(sender, e);
			}
		}

		void IRequestBehavior.NeedBackground(object sender, NeedBackgroundEventArgs e)
		{
			if (NeedBackground != null)
			{
				NeedBackground(sender, e);
			}
		}

		#endregion

		#region Méthodes IRenderBehavior



		/// <summary>
		/// Has no matching event, so notices that a form was not generated are dropped.
		/// </summary>
		void IRenderBehavior.FormNotGenerated(object sender, FormNotGeneratedEventArgs e)
		{

		}

		void IRenderBehavior.NewPassGeneration(object sender, NewPassGenerationEventArgs e)
		{
			if (NewPassGeneration != null)
			{
				// Handlers see only the pass number. Their business result is collected in eArgs
				// and merged into the caller's result afterwards; with no subscribers, nothing is
				// merged.
				NewPassGenerationForDSEventArgs eArgs = new NewPassGenerationForDSEventArgs(e.PassNumber);
				NewPassGeneration(sender, eArgs);
				e.BusinessResult.Merge(eArgs.BusinessResult);
			}
		}

		void IRenderBehavior.GenerationStep(object sender, GenerationStepEventArgs e)
		{
			if (GenerationStep != null)
			{
				GenerationStep(sender, e);
			}
		}

		void IRenderBehavior.ProvidePageNumber(object sender, ProvidePageNumberEventArgs e)
		{
			if (ProvidePageNumber != null)
				ProvidePageNumber(sender, e);
		}

		void IRenderBehavior.ReportLoaded(object sender, ReportLoadedEventArgs e)
		{
			if (ReportLoaded != null)
				ReportLoaded(sender, e);
		}

		#endregion
	}
}

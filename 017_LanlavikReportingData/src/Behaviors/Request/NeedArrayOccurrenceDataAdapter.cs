/*
 * Adapts array-iteration requests to the shared occurrence-reading loop. NeedData raises the data
 * handler with a NeedArrayDataEventArgs built from the iteration and context, and
 * NeedGraphicStyleForOccurrenceFieldData raises the style handler. Both merge the handler's
 * BusinessResult into the occurrence event args. Field updates are not supported.
 */
using System;
using System.Collections.Generic;

using DescrIterationArray = Lanlavik.Reporting.Data.ReportDescription.IterationArray;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
   internal class NeedArrayOccurrenceDataAdapter : NeedOccurrenceDataAdapter<INeedOccurrenceDataEventArgs<DescrIterationArray>, DescrIterationArray>
   {

      #region Private Fields

      private NeedArrayOccurrenceDataEventArgs _eventArgs;
      readonly EventHandler<NeedArrayDataEventArgs> _eventHandlerData;
      readonly EventHandler<NeedGraphicStyleForOccurrenceFieldDataEventArgs> _eventHandlerGS;
      #endregion

      #region Constructor

      public NeedArrayOccurrenceDataAdapter(NeedArrayOccurrenceDataEventArgs eventArgs,
         EventHandler<NeedArrayDataEventArgs> eventHandlerData,
         EventHandler<NeedGraphicStyleForOccurrenceFieldDataEventArgs> eventHandlerGS)
      {
         // eventArgs may be null only when no data handler is given; NeedOccurrenceData then
         // returns early because IsNeedDataAssigned is false.
         if (eventHandlerData != null && eventArgs == null)
         {
            throw new ArgumentNullException("eventArgs");
         }

         OccurrenceData = eventArgs;

         _eventArgs = eventArgs;

         _eventHandlerData = eventHandlerData;

         _eventHandlerGS = eventHandlerGS;
      }
      #endregion

      #region NeedOccurrenceDataAdapter methods


      public override bool IsNeedDataAssigned()
      {
         return _eventHandlerData != null;
      }

      /// <summary>
      /// Returns null when no handler is assigned; the base loop treats that as no data source.
      /// </summary>
      public override NeedDataEventArgs<DescrIterationArray> NeedData(object sender)
      {
         if (IsNeedDataAssigned())
         {
            NeedArrayDataEventArgs eventArgs = new NeedArrayDataEventArgs(_eventArgs.Iteration, _eventArgs.Context);

            _eventHandlerData(sender, eventArgs);

            _eventArgs.BusinessResult.Merge(eventArgs.BusinessResult);

            return eventArgs;
         }

         return null;
      }

      public override bool NeedGraphicStyleForOccurrenceFieldData(object sender, int occurrenceNumber, IEnumerable<FieldData> fieldsData)
      {
         if (_eventHandlerGS != null)
         {
            // The iteration Id is passed as both the parent id and the parent name.
            NeedGraphicStyleForOccurrenceFieldDataEventArgs eventArgs = new NeedGraphicStyleForOccurrenceFieldDataEventArgs(_eventArgs.Iteration.Id, _eventArgs.Iteration.Id, occurrenceNumber, fieldsData);

            _eventHandlerGS(sender, eventArgs);

            _eventArgs.BusinessResult.Merge(eventArgs.BusinessResult);

            return eventArgs.Handled;
         }

         return false;
      }
      
      /// <summary>
      /// Always false, and the base loop ignores the result, so fields are never updated for
      /// arrays.
      /// </summary>
      public override bool NeedUpdateFieldForOccurrenceFieldData(object sender, int occurrenceNumber, IEnumerable<FieldData> fieldsData)
      {
         return false;
      }

      #endregion
   }
}

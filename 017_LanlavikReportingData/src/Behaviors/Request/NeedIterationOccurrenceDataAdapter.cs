/*
 * Adapts plain-iteration requests to the shared occurrence-reading loop. Besides the data and
 * graphic-style handlers, an optional image-update handler can be given; it lets the caller supply
 * a source and tile length for each image field before the row values are loaded.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
   internal class NeedIterationOccurrenceDataAdapter : NeedOccurrenceDataAdapter<INeedOccurrenceDataEventArgs<Iteration>, Iteration>
   {

      #region Private Fields

      private NeedIterationOccurrenceDataEventArgs _eventArgs;
      readonly EventHandler<NeedIterationDataEventArgs> _eventHandlerData;
      readonly EventHandler<NeedGraphicStyleForOccurrenceFieldDataEventArgs> _eventHandlerGS;
      /// <summary>
      /// Set only by the four-argument constructor; otherwise it stays null and field updates are
      /// skipped.
      /// </summary>
      readonly EventHandler<NeedUpdateImageFieldDataEventArgs> _eventHandlerUpdateFields;
      #endregion

      #region Constructor

      public NeedIterationOccurrenceDataAdapter(NeedIterationOccurrenceDataEventArgs eventArgs,
         EventHandler<NeedIterationDataEventArgs> eventHandlerData,
         EventHandler<NeedGraphicStyleForOccurrenceFieldDataEventArgs> eventHandlerGS)
      {
         if (eventHandlerData != null && eventArgs == null)
         {
            throw new ArgumentNullException("eventArgs");
         }

         OccurrenceData = eventArgs;

         _eventArgs = eventArgs;

         _eventHandlerData = eventHandlerData;

         _eventHandlerGS = eventHandlerGS;
      }

      /// <summary>
      /// Chains to the three-argument constructor so the argument checks and shared fields are set
      /// first.
      /// </summary>
      public NeedIterationOccurrenceDataAdapter(NeedIterationOccurrenceDataEventArgs eventArgs,
         EventHandler<NeedIterationDataEventArgs> eventHandlerData,
         EventHandler<NeedGraphicStyleForOccurrenceFieldDataEventArgs> eventHandlerGS,
         EventHandler<NeedUpdateImageFieldDataEventArgs> eventHandlerUpdateFields):
         this(eventArgs, eventHandlerData, eventHandlerGS)
      {
         _eventHandlerUpdateFields = eventHandlerUpdateFields;
      }
      #endregion

      #region NeedOccurrenceDataAdapter methods

      public override Boolean IsNeedDataAssigned()
      {
         return _eventHandlerData != null;
      }

      public override NeedDataEventArgs<Iteration> NeedData(object sender)
      {
         if (IsNeedDataAssigned())
         {
            NeedIterationDataEventArgs eventArgs = new NeedIterationDataEventArgs(_eventArgs.Iteration, _eventArgs.Context);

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
            // Unlike the array and detail adapters, this one passes the iteration's Name as the
            // parent name.
            NeedGraphicStyleForOccurrenceFieldDataEventArgs eventArgs = new NeedGraphicStyleForOccurrenceFieldDataEventArgs(_eventArgs.Iteration.Id, _eventArgs.Iteration.Name, occurrenceNumber, fieldsData);

            _eventHandlerGS(sender, eventArgs);

            _eventArgs.BusinessResult.Merge(eventArgs.BusinessResult);

            return eventArgs.Handled;
         }

         return false;
      }
      /// <summary>
      /// Raises the update handler once for each ImageFieldData. Its result is merged, and Source
      /// and MaxTileLength are copied only when it succeeded. Returns true even when no handler is
      /// assigned.
      /// </summary>
      public override bool NeedUpdateFieldForOccurrenceFieldData(object sender, int occurrenceNumber, IEnumerable<FieldData> fieldsData)
      {
         if (_eventHandlerUpdateFields != null && fieldsData != null)
         {
            foreach (FieldData fi in fieldsData)
            {
               if (fi is ImageFieldData)
               {
                  NeedUpdateImageFieldDataEventArgs ea = new NeedUpdateImageFieldDataEventArgs(fi.Field);
                  _eventHandlerUpdateFields(sender, ea);
                  _eventArgs.BusinessResult.Merge(ea.BusinessResult);
                  if (ea.BusinessResult.IsSuccess)
                  {
                     (fi as ImageFieldData).Source = ea.Source;
                     (fi as ImageFieldData).MaxTileLength = ea.MaxTileLength;
                  }
               }
            }
         }
         return true;
      }

      #endregion
   }
}

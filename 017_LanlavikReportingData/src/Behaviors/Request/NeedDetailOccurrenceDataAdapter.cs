/*
 * Adapts detail-iteration requests to the shared occurrence-reading loop. It is like the array
 * adapter, except that the data handler may also choose a wording column: NeedData copies that
 * column name onto the iteration, and GetSpecificFieldData reads it from each row into the event
 * args' Wording. Handler results are merged into the occurrence event args, and field updates are
 * not supported.
 */
using System;
using System.Collections.Generic;

using DescrIterationDetail = Lanlavik.Reporting.Data.ReportDescription.IterationDetail;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
   internal class NeedDetailOccurrenceDataAdapter : NeedOccurrenceDataAdapter<INeedOccurrenceDataEventArgs<DescrIterationDetail>, DescrIterationDetail>
   {

      #region Private Fields

      private NeedDetailOccurrenceDataEventArgs _eventArgs;
      readonly EventHandler<NeedDetailDataEventArgs> _eventHandlerData;
      readonly EventHandler<NeedGraphicStyleForOccurrenceFieldDataEventArgs> _eventHandlerGS;
      #endregion

      #region Constructor

      public NeedDetailOccurrenceDataAdapter(NeedDetailOccurrenceDataEventArgs eventArgs,
         EventHandler<NeedDetailDataEventArgs> eventHandlerData,
         EventHandler<NeedGraphicStyleForOccurrenceFieldDataEventArgs> eventHandlerGS)
      {
         // A null eventArgs is allowed only without a data handler, because the base loop then
         // exits before using it.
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

      public override NeedDataEventArgs<DescrIterationDetail> NeedData(object sender)
      {
         if (IsNeedDataAssigned())
         {
            NeedDetailDataEventArgs e = new NeedDetailDataEventArgs(_eventArgs.Iteration, _eventArgs.Context);
            _eventHandlerData(sender, e);
            // The column name is copied even if the returned data source is later rejected, so it
            // can persist on the iteration.
            _eventArgs.Iteration.WordingDataColumnName = e.WordingDataColumnName;
            _eventArgs.BusinessResult.Merge(e.BusinessResult);
            return e;
         }

         return null;
      }

      /// <summary>
      /// The iteration Id is passed as both parent id and parent name; the handler sets Handled to
      /// report that it applied styles.
      /// </summary>
      public override bool NeedGraphicStyleForOccurrenceFieldData(object sender, int occurrenceNumber, IEnumerable<FieldData> fieldsData)
      {
         if (_eventHandlerGS != null)
         {
            NeedGraphicStyleForOccurrenceFieldDataEventArgs eventArgs = new NeedGraphicStyleForOccurrenceFieldDataEventArgs(_eventArgs.Iteration.Id, _eventArgs.Iteration.Id, occurrenceNumber, fieldsData);

            _eventHandlerGS(sender, eventArgs);

            _eventArgs.BusinessResult.Merge(eventArgs.BusinessResult);

            return eventArgs.Handled;
         }

         return false;
      }

      /// <summary>
      /// Called by the base loop after each successful Read. When a wording column is set, its
      /// value in the current row is stored as a string in Wording; otherwise Wording is left
      /// unchanged.
      /// </summary>
      public override void GetSpecificFieldData()
      {
         if (!string.IsNullOrEmpty(_eventArgs.Iteration.WordingDataColumnName))
         {
            var ordinal = _eventArgs.Iteration.DataSource.GetOrdinal(_eventArgs.Iteration.WordingDataColumnName);
            _eventArgs.Wording = _eventArgs.Iteration.DataSource.GetValue(ordinal).ToString();
         }
      }

      /// <summary>
      /// Always false; detail fields get no image updates.
      /// </summary>
      public override bool NeedUpdateFieldForOccurrenceFieldData(object sender, int occurrenceNumber, IEnumerable<FieldData> fieldsData)
      {
         return false;
      }
      #endregion
   }
}

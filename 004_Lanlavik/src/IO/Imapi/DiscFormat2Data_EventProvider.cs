/*
 * Lets .NET handlers subscribe to data-write progress on a COM object. ComEventsHelper pairs the
 * DDiscFormat2DataEvents interface GUID with dispatch ID 512.
 */
using System;
using System.Runtime.InteropServices;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// Connects the handlers of DiscFormat2Data_Event to the COM object's DDiscFormat2DataEvents connection point, through IDispatch.
    /// </summary>
    internal sealed class DiscFormat2Data_EventProvider : DiscFormat2Data_Event, IDisposable
    {
        /// <summary>
        /// Must equal the DispId on DDiscFormat2DataEvents.Update, or callbacks are not routed to
        /// the handlers.
        /// </summary>
        private const int UpdateDispId = 512;
        /// <summary>
        /// The COM object whose connection point the handlers join.
        /// </summary>
        private readonly object _source;

        public DiscFormat2Data_EventProvider(object source)
        {
            _source = source;
        }

        public event DiscFormat2Data_EventHandler Update
        {
            add { ComEventsHelper.Combine(_source, typeof(DDiscFormat2DataEvents).GUID, UpdateDispId, value); }
            remove { ComEventsHelper.Remove(_source, typeof(DDiscFormat2DataEvents).GUID, UpdateDispId, value); }
        }

        /// <summary>
        /// Does nothing, so handlers stay attached until they are removed through Update.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

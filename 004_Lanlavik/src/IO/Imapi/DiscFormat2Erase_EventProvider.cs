/*
 * Lets .NET handlers subscribe to erase progress on a COM object. ComEventsHelper pairs the
 * DDiscFormat2EraseEvents interface GUID with dispatch ID 512.
 */
using System;
using System.Runtime.InteropServices;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// Connects the handlers of DiscFormat2Erase_Event to the COM object's DDiscFormat2EraseEvents connection point, through IDispatch.
    /// </summary>
    internal sealed class DiscFormat2Erase_EventProvider : DiscFormat2Erase_Event, IDisposable
    {
        /// <summary>
        /// Must equal the DispId on DDiscFormat2EraseEvents.Update. It shares the value 512 with
        /// the data events, and the GUID tells them apart.
        /// </summary>
        private const int UpdateDispId = 512;
        /// <summary>
        /// The COM object whose connection point the handlers join.
        /// </summary>
        private readonly object _source;

        public DiscFormat2Erase_EventProvider(object source)
        {
            _source = source;
        }

        public event DiscFormat2Erase_EventHandler Update
        {
            add { ComEventsHelper.Combine(_source, typeof(DDiscFormat2EraseEvents).GUID, UpdateDispId, value); }
            remove { ComEventsHelper.Remove(_source, typeof(DDiscFormat2EraseEvents).GUID, UpdateDispId, value); }
        }

        /// <summary>
        /// Does nothing, so handlers stay attached until they are removed through Update.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

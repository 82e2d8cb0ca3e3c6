/*
 * Lets .NET handlers subscribe to image-build progress on a COM object. ComEventsHelper pairs the
 * DFileSystemImageEvents interface GUID with dispatch ID 256.
 */
using System;
using System.Runtime.InteropServices;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// Connects the handlers of DFileSystemImage_Event to the COM object's DFileSystemImageEvents connection point, through IDispatch.
    /// </summary>
    internal sealed class DFileSystemImage_EventProvider : DFileSystemImage_Event, IDisposable
    {
        /// <summary>
        /// Must equal the DispId on DFileSystemImageEvents.Update, or callbacks are not routed to
        /// the handlers.
        /// </summary>
        private const int UpdateDispId = 256;
        /// <summary>
        /// The COM object whose connection point the handlers join.
        /// </summary>
        private readonly object _source;

        public DFileSystemImage_EventProvider(object source)
        {
            _source = source;
        }

        public event DFileSystemImage_EventHandler Update
        {
            add { ComEventsHelper.Combine(_source, typeof(DFileSystemImageEvents).GUID, UpdateDispId, value); }
            remove { ComEventsHelper.Remove(_source, typeof(DFileSystemImageEvents).GUID, UpdateDispId, value); }
        }

        /// <summary>
        /// Does nothing, so handlers stay attached until they are removed through Update.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Diagnostics;

namespace Lanlavik.ServiceModel.Streaming
{
    /// <summary>
    /// Response of a streaming operation holding the returned stream
    /// </summary>
    [MessageContract]
    public class StreamResponse : ResponseBase, IDisposable
    {
        /// <summary>
        /// Stream response
        /// </summary>
        [MessageBodyMember]
        public Stream Stream = Stream.Null;
        /// <summary>
        /// -1 means the length is unset; any value set through the setter, including -1, is used as
        /// is.
        /// </summary>
        private long _length = -1;

        /// <summary>
        /// response stream length
        /// If not set, the length is taken from the stream when it is seekable,
        /// otherwise it is 0.
        /// </summary>
        [MessageHeader]
        public long Length
        {
            get
            {
                // Computed once and then cached; if Stream is replaced later, the cached length is
                // kept.
                if (_length == -1)
                {
                    if (Stream.CanSeek)
                    {
                        // Only a seekable stream reports its length; a network stream gives 0.
                        _length = Stream.Length; // very quick
                    }
                    else
                    {
                        _length = 0;
                    }
                }
                return _length;
            }
            set
            {
                _length = value;
            }
        }

#region IDisposable Membres
     
        /// <summary>
        /// Release some system resources on server side or target computer
        /// </summary>
        public void Dispose()
        {
            if (Stream != null)
            {
                
                try
                {
                    // Closing can fail on the client when the connection is already gone, so WCF
                    // errors are logged rather than rethrown.
                    Stream.Close();                    
                }
                catch (Exception e)
                {
                    // necessité de catcher une erreur WCF  car cette méthode peut être appelé du coté client.
                    if (e is CommunicationObjectAbortedException || e is CommunicationException)
                    {
                        // A failure during a socket read is traced only as a warning; other
                        // communication errors are traced as errors.
                        if (e.StackTrace != null && e.StackTrace.Contains("System.ServiceModel.Channels.SocketConnection.Read"))
                        {
                            Trace.Write(e, TraceLevel.Warning);
                        }
                        else
                        {
                            Trace.Write(e, TraceLevel.Error);
                        }                            
                    }
                    else
                    {
                        // Non-WCF errors propagate, and Stream is then left unset so Dispose can
                        // run again.
                        throw;
                    }                   
                }                
                // Setting Stream to null makes a second Dispose do nothing, but Length then throws
                // if it has not been computed yet.
                Stream = null;
            }
        }
#endregion
    }
}

using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.ServiceModel.Streaming
{
    /// <summary>
    /// Base response of a streaming operation
    /// </summary>
    [MessageContract]
    public class ResponseBase
    {
        /// <summary>
        /// Global message code
        /// </summary>
        [System.ServiceModel.MessageHeader]
        public BusinessResult Br { get; set; }
    }
}

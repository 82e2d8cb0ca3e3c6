using System.ServiceModel;
using System.IO;

namespace Lanlavik.ServiceModel.Streaming
{
    /// <summary>
    /// Collection of parameters for the GetFileStream operation
    /// </summary>
    [MessageContract]
    public class StreamParameters : ParametersBase
    {
        /// <summary>
        /// Stream sent
        /// </summary>
        [MessageBodyMember]
        public Stream InStream = Stream.Null;
    }

}

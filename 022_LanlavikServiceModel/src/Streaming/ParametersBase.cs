using System.ServiceModel;

namespace Lanlavik.ServiceModel.Streaming
{
    /// <summary>
    /// Collection of parameters for the GetFileStream operation
    /// </summary>
    [MessageContract]
    public class ParametersBase
    {
    }

}

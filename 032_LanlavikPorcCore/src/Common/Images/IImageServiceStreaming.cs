/*
 * Declares a WCF contract for images: add and update send an ImageStreamParameter, delete and load
 * identify the image with an ImageParameter, and load answers with an ImageStreamResponse.
 */
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Porc.Core.Common.Images
{
    [StandardFaults]
    [ServiceContract]
    public interface IImageServiceStreaming : IServiceBase
    {
        [OperationContract]
        ResponseBase AddImage(ImageStreamParameter image);

        [OperationContract]
        ResponseBase UpdateImage(ImageStreamParameter image);

        [OperationContract]
        ResponseBase DeleteImage(ImageParameter image);

        [OperationContract]
        ImageStreamResponse LoadImage(ImageParameter image);
    }
}

namespace Lanlavik.Porc.Core.Common.Images
{
    using System.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;

    /// <summary>
    /// Représentation de la réponse d'un stream contenant l'archive d'une image.
    /// </summary>
    [MessageContract]
    public class ImageStreamResponse : StreamResponse
    {
    }
}

namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    using System.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;

    /// <summary>
    /// Réponse en stream du Back Office Référentiels (le stream est fermé au Dispose).
    /// </summary>
    [MessageContract]
    public class SimpleStreamResponseV2 : StreamResponse
    {
    }
}

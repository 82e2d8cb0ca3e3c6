using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Résultat de l'enregistrement des volumes utilisés.
    /// </summary>
    [MessageContract]
    public class SetUsedVolumesResponse : ResponseBase
    {
    }
}

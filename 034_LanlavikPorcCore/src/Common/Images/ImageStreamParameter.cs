namespace Lanlavik.Porc.Core.Common.Images
{
    using System;
    using System.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;

    /// <summary>
    /// Représentation des paramètres de stream de l'archive d'une image.
    /// </summary>
    [MessageContract]
    public class ImageStreamParameter : StreamParameters
    {
        /// <summary>
        /// Obtient ou définit l'identifiant de l'image.
        /// </summary>
        [MessageHeader]
        public Guid ImageId { get; set; }
    }
}

namespace Lanlavik.Porc.Core.Common.Images
{
    using System;
    using System.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;

    /// <summary>
    /// Représentation des paramètres d'une image.
    /// </summary>
    [MessageContract]
    public class ImageParameter : ParametersBase
    {
        /// <summary>
        /// Obtient ou définit l'image.
        /// </summary>
        [MessageHeader]
        public Guid ImageId { get; set; }
    }
}

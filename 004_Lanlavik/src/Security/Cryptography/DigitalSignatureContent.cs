#region Namespaces
using System.IO;
using System.Windows;
#endregion

namespace Lanlavik.Security.Cryptography
{
    #region DigitalSignatureContent
    /// <summary>
    /// Represente les informations de signature electronique
    /// </summary>
    [global::System.Runtime.Serialization.DataContract]
    [global::System.Runtime.Serialization.KnownType(typeof(RenderSignature))]
    [global::System.Runtime.Serialization.KnownType(typeof(AlgorithmId))]
    public class DigitalSignatureContent
    {
        #region DTO properties
        /// <summary>
        /// DTO
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "Reason")]
        public string Reason { get; set; }

        /// <summary>
        /// DTO. Future propriete
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "Applicant")]
        public string Applicant { get; set; }

        /// <summary>
        /// DTO
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "Email")]
        public string EmailAddress { get; set; }

        /// <summary>
        /// DTO
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "AlgorithmId")]
        public AlgorithmId? AlgorithmId { get; set; }

        /// <summary>
        /// DTO. Future propriete
        /// </summary>
        public Stream ImageStream { get; set; }

        /// <summary>
        /// DTO
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "Position")]
        public Point? Position { get; set; }

        /// <summary>
        /// DTO
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "Sizes")]
        public Rect? Sizes { get; set; }

        /// <summary>
        /// DTO
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "Render")]
        public RenderSignature Render { get; set; }

        /// <summary>
        /// DTO
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "PageNumber")]
        public int PageNumber { get; set; }
        #endregion
    }
    #endregion
}
